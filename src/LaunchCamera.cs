/*
 * Startup routine for the chosen game. Awake records the game globally, sets quality, loads the
 * plugin config resource and builds the UI if that config enables it. A coroutine then spawns the
 * start-scene prefab after half a second. When this object is destroyed, a purge is prepared.
 */
using UnityEngine;
using System.Collections.Generic;
using static SceneControl;
using System.Collections;

public class LaunchCamera : MonoBehaviour {
    [SerializeField]
    private Game game;

    void Awake()
    {
        Global.Instance.GameName = game;
        QualityDetermine.SetQuality();

        // The config resource is loaded before LoadUI reads PluginActive.Instance.UI.
        PreLoadConfig();
        LoadUI();

        StartCoroutine(LoadSceneStart());
    }

    private void PreLoadConfig()
    {
        Resources.Load(GameNameTool.GetCommonName(Global.Instance.GameName)+ "/PluginActive");
    }

    private void LoadUI()
    {
        if(PluginActive.Instance.UI)
        {
            UIControl.Create(game).SetupUI();
        }
    }

    private IEnumerator LoadSceneStart()
    {
        // The half-second delay runs before any start scene is looked up or spawned.
        yield return new WaitForSeconds(0.5f);
        string path = string.Empty;
        switch (game)
        {
            case Game.Huluwa:
            case Game.HuluwaSpare:
                path = "Huluwa/prefab/Huluwa_SceneStart";
                break;
            case Game.Doraemon:
                break;
            case Game.Dota:
                break;
            default:
                break;
        }
		// Only Huluwa games set a path; the others have no start scene to spawn.
		if (path != string.Empty)
			GameObject.Instantiate(Resources.Load(path) as GameObject);
    }

    void OnDestroy()
    {
        PurgeMgr.PrePurge();
    }
}
