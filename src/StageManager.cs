/*
 * Lazily built stage state: when a stage starts, the prepared index becomes current and start
 * listeners are told; passed flags are read from player data.
 */
using UnityEngine;

public class StageManager
{
	static StageManager instance;
	public static StageManager Instance { get { return instance ?? (instance = new StageManager()); } }

	public const string Key_StagePassed = "StagePassed_";

	public int prepareStageIndex;
	public int currentStageIndex;
	public System.Action<int> onStageStart;
	public System.Action<int, bool> onStageEnd;

	public void startStage()
	{
		// Callers set prepareStageIndex before calling startStage.
		currentStageIndex = prepareStageIndex;
		if (onStageStart != null)
			onStageStart(currentStageIndex);
		// The Running window is up now, so its CatchingIcon gets the first rival.
		CatchingList.Instance.ShowNext();
	}

	public bool HasPassedStage(int stageId)
	{
		// For stage ID 3 the key is StagePassed_3; an unset key means the stage is not passed.
		return PlayerData.GetBool(Key_StagePassed + stageId, false);
	}

	public StageInfo GetStageInfo(int stageId)
	{
		// Returns null when no stage has that ID, and the first match when IDs repeat.
		return StageConfig.Instance.stages.Find(stage => stage.ID == stageId);
	}
}
