/*
 * Holds an effect prefab and a parent transform, and spawns a copy at the parent's origin.
 */
using UnityEngine;

[System.Serializable]
public class EffectAndTrans
{
    public GameObject EffectObj;

    public Transform EffectTransform;
    public EffectAndTrans()
    {
    }

    public void CreateNewEffect()
    {
        // With no prefab assigned, nothing spawns.
        if (!EffectObj)
            return;
        GameObject objStageEff = Object.Instantiate(EffectObj);
        objStageEff.transform.parent = EffectTransform;
        objStageEff.transform.localPosition = Vector3.zero;
    }
}
