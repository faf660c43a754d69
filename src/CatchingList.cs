/*
 * Picks the next rival for the player to catch during a run from the player's own record and the
 * arena and global ladders, and dispatches it on Key_ShowNextCatching.
 */
using System.Collections.Generic;
using System.Linq;
using DotaProto;

public class CatchingList
{
	public enum CatchingSource { ArenaLadder, GlobalLadder, FriendLadder, SelfRecord }

	public class CatchingInfo
	{
		public CatchingSource source;
		public LadderRowInfo info;
	}

	public static readonly CatchingList Instance = new CatchingList();

	// Sends the lowest score above the running score, or null when nobody is left to catch.
	public void ShowNext()
	{
		int score = (int)SceneManager.Instance.RunningScore_BeforeBuff;
		// The player's own record is a rival too, so a run below the player's best targets that
		// best.
		var rivals = new List<CatchingInfo> { new CatchingInfo { source = CatchingSource.SelfRecord, info = NetRoutine.MyRecord() } };
		AddLadder(rivals, Arena.LadderInfo, CatchingSource.ArenaLadder);
		AddLadder(rivals, CollectRank.instance.LadderInfo, CatchingSource.GlobalLadder);
		CatchingInfo next = null;
		foreach (CatchingInfo rival in rivals)
			if (rival.info.Score > score && (next == null || rival.info.Score < next.info.Score)) next = rival;
		GlobalDispatcher.dispatchEvent("Key_ShowNextCatching", Events.create(next));
	}

	static void AddLadder(List<CatchingInfo> rivals, CollectRankLadderInfo ladder, CatchingSource source)
	{
		if (ladder == null) return;
		foreach (LadderRowInfo row in ladder.LeadingRanks.Concat(ladder.LowerRanks))
			if (row.UserID != UserInfo.UserID) rivals.Add(new CatchingInfo { source = source, info = row });
	}
}
