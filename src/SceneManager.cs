/*
 * Lazily built game-session hub: it starts the game by running the start-game listener chain,
 * computes the buffed stage score, and records a passed stage in player data under the
 * stage-passed key followed by the current stage ID.
 */
using System.Collections.Generic;

public class SceneManager
{
	static SceneManager instance;
	public static SceneManager Instance { get { return instance ?? (instance = new SceneManager()); } }

	public System.Action<RoleData> onBossKilled;
	public float RunningScore_BeforeBuff;
	public float ScoreBuff = 1f;
	// The start-game chain: its listeners run one by one in priority order.
	public List<IOneByOne> startGameListeners = new List<IOneByOne> { new NSSceneManager.StartGameListener() };

	/// <summary>
	/// For example, a running score of 200 with a buff of 1.5 gives 300.
	/// </summary>
	public float StageScore_AfterBuff { get { return RunningScore_BeforeBuff * ScoreBuff; } }

	public void StartGame()
	{
		// Each start walks the chain with a fresh iterator.
		new IteratorOneByOne(startGameListeners).CallNext();
	}

	public int GetCurrentStageID()
	{
		return StageConfig.Instance.stages[StageManager.Instance.currentStageIndex].ID;
	}

	public void OnStageFinish(bool success)
	{
		// A failure writes nothing, so an earlier passed flag stays set.
		if (success)
			PlayerData.SetBool(StageManager.Key_StagePassed + GetCurrentStageID(), true);
	}
}
