/*
 * Copies a VersionCollect's mesh and texture onto this object, skipping each missing component or
 * asset.
 */
using UnityEngine;

public class CollectReplace : MonoBehaviour
{
    public void OnRefreshAsset(VersionCollect vc)
    {
        MeshFilter mf = GetComponent<MeshFilter>();
        if ( mf && vc.PropMesh)
        {
            mf.mesh = vc.PropMesh;
        }

        MeshRenderer mr = GetComponent<MeshRenderer>();
        if ( mr && vc.PropTexture)
        {
            // Edits the shared material, so every renderer using it changes.
            mr.sharedMaterial.mainTexture = vc.PropTexture;
        }
    }
}
