/*
 * Arena ladder dialog: on start, if an event is active, it shows a loading panel and asks Arena
 * for the ladder. On success it fills in the event headline, the player's rank and score, the
 * claim button and a scrolling list of ranking rows. Network errors reported through
 * Arena.onNetworkError, which is subscribed only while the dialog is enabled, swap the panels to
 * the error view. The claim button goes through handleOnGet, which either opens a player info
 * dialog or requests the award and credits jewels and coins on success. UILeftTime and
 * UIAwardButton are serialized helpers holding the countdown labels and the two claim button
 * states.
 */
using UnityEngine;
using System.Collections.Generic;
using DotaProto;

public class ArenaDlg : MonoBehaviour
{
    [SerializeField]
    private UIFestivalItem prefab;

    [SerializeField]
    private GameObject loading;
    [SerializeField]
    private GameObject networkError;
    [SerializeField]
    private GameObject content;
    [SerializeField]
    private UIScrollView scroll;

    [SerializeField]
    private UIArenaRuleDlg ruleDlg;

    [SerializeField]
    private UILabel myRank;
    [SerializeField]
    private UILabel myCount;
    [SerializeField]
    private UILabel actName;
    
    [SerializeField]
    private UISprite awardingState;
    
    [SerializeField]
    private UIFestrivlPlayerInfo playerPrefab;

    [SerializeField]
    private NSArena.UILeftTime leftTime;
    [SerializeField]
    private NSArena.UIAwardButton awardBtn;

    /// <summary>
    /// Rows built by the last Refresh, in display order, including any separator row.
    /// </summary>
    private List<UIFestivalItem> itemList;
    /// <summary>
    /// Index in the combined ladder list before which a separator row is inserted; 0 means none.
    /// </summary>
    private int splitIndex;

    void Start()
    {
        // The row template stays hidden; only its copies are shown.
        prefab.gameObject.SetActive(false);
        // State 0 hides both claim buttons until the ladder arrives and RefreshAwardBtnState picks
        // a state.
        awardBtn.SetState(0);
        // With no active event the panels keep their scene state and no query is sent.
        if (!Arena.HasActiveEvent())
        {
            return;
        }
        content.SetActive(false);
        networkError.SetActive(false);
        loading.SetActive(true);
        // Only success is handled here; failures show up through the onNetworkError callback
        // instead.
        StartCoroutine(Arena.instance.QueryArenaLadder_Coroutine((Respond_S2C res) =>
        {
            if (res == Respond_S2C.Succeeded)
            {
                content.SetActive(true);
                networkError.SetActive(false);
                loading.SetActive(false);
                Refresh();
            }
        }));
    }
    void OnEnable()
    {
        Arena.onNetworkError += cb_NetworkError;
    }

    void OnDisable()
    {
        Arena.onNetworkError -= cb_NetworkError;
    }

    public void hanleOnRule()
    {
        UIArenaRuleDlg rule = CommonFunctions.CreateGO(ruleDlg);
        CommonFunctions.ResetTransform(rule.transform, transform);
        rule.Show();
    }

    /// <summary>
    /// Needs both the event and the ladder data and a positive rank; anything else ignores the
    /// click. Ranks up to RealAwardUpRank open the player info dialog instead of a direct claim,
    /// and lower ranks request the award.
    /// </summary>
    public void handleOnGet()
    {
        ArenaInfo info = Arena.ActiveEvent;
        CollectRankLadderInfo rank = Arena.LadderInfo;
        if (info == null || rank == null || rank.Me == null || rank.Me.Rank <= 0) return;
        int myRank = rank.Me.Rank;
        if (myRank <= info.RealAwardUpRank)
        {
            UIFestrivlPlayerInfo dlg = CommonFunctions.CreateGO(playerPrefab);
            CommonFunctions.ResetTransform(dlg.transform, transform);
             dlg.ShowPlayerInfo(UIFestrivlPlayerInfo.Type.Arena, 0);
             dlg.gameObject.SetActive(true);
        }
        else
        {
            // State 2 shows the claimed button while the request runs; OnRequestAwardResult sets 1
            // again on failure.
            awardBtn.SetState(2);
            StartCoroutine(Arena.instance.RequestArenaAward_Coroutine(OnRequestAwardResult));
        }
    }

    void OnRequestAwardResult(RequestCollectRankAward data)
    {
        // On success the rewards are added to the local jewel and coin managers and shown as one
        // list; zero amounts are left out of both.
        if (data.result == Respond_S2C.Succeeded)
        {
            int jewel = data.RewardJewel;
            int coin = data.RewardCoin;
            List<BaseItem> awardList = new List<BaseItem>();
            if (jewel > 0)
            {
                JewelMgr.Instance.AddJewel(jewel);
                awardList.Add(BaseItem.Create(ItemType.Prop, SysConfig.Instance.IdMap_JewelItem, jewel));
            }
            if(coin > 0)
            {
                GoldMgr.Instance.AddCoins(coin);
                awardList.Add(BaseItem.Create(ItemType.Prop, SysConfig.Instance.IdMap_CoinItem, coin));
            }
            AwardInfo.ShowAwardList(awardList);
        }
        else
        {
            // A failed claim turns the button back to claimable, so the player can try again.
            awardBtn.SetState(1);
        }
    }

    /// <summary>
    /// Subscribed in OnEnable and removed in OnDisable, so a disabled dialog does not react.
    /// </summary>
    void cb_NetworkError()
    {
        content.SetActive(false);
        networkError.SetActive(true);
        loading.SetActive(false);
    }

    void Refresh()
    {
        ArenaInfo info = Arena.ActiveEvent;
        CollectRankLadderInfo rank = Arena.LadderInfo;
        if (info == null || rank == null) return;
        actName.text = info.Headline;
        // The awarding marker is visible only in the Awarding state.
        awardingState.enabled = Arena.QueryState() == Arena.State.Awarding;
        leftTime.SetTime(info);

        if (rank == null) return;
        RefreshAwardBtnState(rank.Me.Rank, info, rank.AwardInfo);
        // Ranks below 1 or past RankDisplayCount show the no-award text instead of a number.
        if (rank.Me.Rank < 1 || rank.Me.Rank > info.RankDisplayCount)
        {
            myRank.text = string.Format(Localization.Get("CollectRank_NoAward"));
        }
        else
        {
            myRank.text = string.Format(Localization.Get("CollectRank_MyRank"), rank.Me.Rank);
        }
        myCount.text = rank.Me.Score.ToString();

        itemList = new List<UIFestivalItem>();
        List<LadderRowInfo> realList;
        // Combine sorts and merges the leading and lower rank lists; the returned index marks
        // where a gap in ranks gets a separator row.
        splitIndex = Combine(rank.LeadingRanks, rank.LowerRanks, out realList);
        int myIndex = CreateItemsByList(realList, itemList, splitIndex);
        Repos(myIndex);
    }

    /// <summary>
    /// Picks the claim button state: 0 hides both buttons, 1 shows the claim button and 2 the
    /// claimed one. Outside the Awarding state it is always 0. In Awarding, a rank below 1 gives 0,
    /// a rank up to RealAwardUpRank gives 1, a rank up to the last award tier's UpRank gives 1, or
    /// 2 once awardInfo says Awarded, and any lower rank gives 0.
    /// </summary>
    void RefreshAwardBtnState(int rank, ArenaInfo info,CollectAwardInfo awardInfo)
    {
        int prep = 0;
        Arena.State state = Arena.QueryState();
        if (state != Arena.State.Awarding)
        {
        }
        else
        {
            prep = 1;
            if (rank < 1)
            {
                prep = 0;
            }
            else if (rank > info.RealAwardUpRank)
            {
                // The last entry of info.Award is taken as the lowest rank that still gets a
                // reward.
                RankAward award = info.Award[info.Award.Count - 1];
                if (rank <= award.UpRank)
                {
                    if (awardInfo != null && awardInfo.Awarded)
                    {
                        prep = 2;
                    }
                }
                else //not in list
                {
                    prep = 0;
                }
            }
        }
        awardBtn.SetState(prep);
    }

    /// <summary>
    /// Stacks rows top to bottom starting half a row below the top of the clip region, then scrolls
    /// so the player's row sits about three rows down. Example: clip center y 0, height 600 and row
    /// height 100 place rows at 250, 150, 50 and so on.
    /// </summary>
    void Repos(int myPos)
    {
        int prefabHeight = prefab.height;
        Vector4 rc = scroll.panel.finalClipRegion;
        int startY = (int)(rc.y + rc.w / 2 - prefabHeight / 2);
        for (int i = 0; i < itemList.Count; i++)
        {
            itemList[i].transform.localPosition = startY * Vector3.up;
            startY -= prefabHeight;
        }
        // With myPos 10 and row height 100 the target index is 7 and the view moves by 700; myPos
        // 0 to 3 leaves it at 0.
        float tarIndex = Mathf.Clamp(myPos - 3, 0, itemList.Count - 1);
        Vector3 tarPos = new Vector3(0, tarIndex * prefab.height, 0);
        scroll.MoveRelative(tarPos);
      
    }

    /// <summary>
    /// Returns the merged list through comb and the index in it before which a separator belongs.
    /// If either list is null or empty the other is used as is, unsorted, and 0 is returned.
    /// Otherwise both lists are sorted by rank in place.
    /// </summary>
    int Combine(List<LadderRowInfo> l, List<LadderRowInfo> r, out List<LadderRowInfo> comb)
    {
        if (l == null || l.Count == 0) { comb = r; return 0; }
        if (r == null || r.Count == 0) { comb = l; return 0; }
        l.Sort((left, right) => left.Rank.CompareTo(right.Rank));
        r.Sort((left, right) => left.Rank.CompareTo(right.Rank));
        comb = new List<LadderRowInfo>(l);
        // Disjoint lists are concatenated, and a separator is asked for only when ranks skip.
        // Example: leading ranks 1 to 10 and lower ranks 48 to 52 return 10, while lower ranks
        // starting at 11 return 0.
        if (l[l.Count - 1].Rank < r[0].Rank)
        {
            comb.AddRange(r);
            return l[l.Count - 1].Rank + 1 != r[0].Rank ? l.Count : 0;
        }
        else
        {
            // Overlapping lists: only lower rows ranked past the last leading row are appended,
            // and no separator is used.
            int rank = l[l.Count - 1].Rank;
            int cur = r.FindIndex(info =>
            {
                return info.Rank > rank;
            });
            if (cur == -1) return 0;//unavailable

            comb.AddRange(r.GetRange(cur, r.Count - cur));
            return 0;
        }
    }

    /// <summary>
    /// Creates one row per ladder entry, with a separator row inserted before entry splitIndex when
    /// it is positive, and flips the uneven flag after each entry for striping. Returns the index
    /// in list of the entry whose UserID matches the local user, or 0 if none does; a null or empty
    /// list creates nothing and returns 0.
    /// </summary>
    int CreateItemsByList(List<LadderRowInfo> list, List<UIFestivalItem> itemList, int splitIndex)
    {
        if (list == null || list.Count == 0) return 0;
        bool uneven = itemList.Count % 2 == 1;
        int myIndex = 0;
        for (int i = 0; i < list.Count; i++)
        {
            if (splitIndex > 0)
            {
                if (i == splitIndex)
                {
                    itemList.Add(CreateItem(TranslateParam(null, uneven)));
                }
            }
            itemList.Add(CreateItem(TranslateParam(list[i], uneven)));
            if (list[i].UserID == UserInfo.UserID)
            {
                myIndex = i;
            }
            uneven = !uneven;
        }
        return myIndex;
    }

    /// <summary>
    /// A null entry yields a separator parameter with only isSplit set.
    /// </summary>
    UIFestivalItem.Param TranslateParam(LadderRowInfo info, bool uneven)
    {
        UIFestivalItem.Param param = new UIFestivalItem.Param();
        if (info == null)
        {
            param.isSplit = true;
        }
        else
        {
            param.isSplit = false;
            param.userID = info.UserID;
            param.uneven = uneven;
            param.rank = info.Rank;
            param.name = info.AvatarName;
            param.count = info.Score;
        }
        return param;
    }

    /// <summary>
    /// Each row is a copy of the template parented to the scroll view's transform.
    /// </summary>
    UIFestivalItem CreateItem(UIFestivalItem.Param param)
    {
        UIFestivalItem item = CommonFunctions.CreateGO(prefab);
        CommonFunctions.ResetTransform(item.transform, scroll.transform);
        item.SetParam(param);
        item.gameObject.SetActive(true);
        return item;
    }
    /// <summary>
    /// Drives the countdown label every frame.
    /// </summary>
    void Update()
    {
        leftTime.OnUpdate();
    }
}

namespace NSArena
{
    [System.Serializable]
    public class UILeftTime
    {
        [SerializeField]
        private UILabel activityTime;
        [SerializeField]
        private UILabel leftTiem;

        private ArenaInfo mInfo;

        /// <summary>
        /// Set by SetTime; they stay at DateTime.MinValue until a non-null event is given.
        /// </summary>
        private System.DateTime StartTime = System.DateTime.MinValue;
        private System.DateTime RankEndTime = System.DateTime.MinValue;
        private System.DateTime AwardEndTime = System.DateTime.MinValue;
        
        /// <summary>
        /// A null event only clears mInfo; the earlier times and label stay.
        /// </summary>
        public void SetTime(ArenaInfo info)
        {
            mInfo = info;
            if (mInfo == null)
            {
                return;
            }

            StartTime = CollectRank.TimeConfigToDateTime(info.StartTime);
            RankEndTime = CollectRank.TimeConfigToDateTime(info.RankEndTime);
            AwardEndTime = CollectRank.TimeConfigToDateTime(info.AwardEndTime);
         
            // The span label shows month and day of the start and of the ranking end.
            activityTime.text = string.Format(Localization.Get("CollectRank_Span"),StartTime.Month,StartTime.Day,RankEndTime.Month,RankEndTime.Day);
        }
        public void OnUpdate()
        {
            // Server time is used when ServerTimeSystem has it, otherwise the device clock.
            Arena.State state = Arena.QueryState();
            System.DateTime now = System.DateTime.Now;
            if(ServerTimeSystem.Instance.HasServerTime)
            {
                now = ServerTimeSystem.Instance.ServerTime;
            }
            switch (state)
            {
                case Arena.State.None:
                    leftTiem.text = Localization.Get("CollectRank_Wait");
                    break;
                case Arena.State.Ranking:
                     {
                         System.TimeSpan ts = RankEndTime - now;
                         // A span of a day or more shows whole days only, so 1 day 23 hours shows
                         // 1; under a day it shows hours, minutes and seconds.
                         if (ts.Days >= 1)
                         {
                             leftTiem.text = string.Format(Localization.Get("CollectRank_Days"), ts.Days);
                         }
                         else
                         {
                             leftTiem.text = string.Format(Localization.Get("CollectRank_Time"),ts.Hours,ts.Minutes,ts.Seconds);
                         }
                     }
                    break;
                case Arena.State.Awarding:
                    {
                        System.TimeSpan ts = AwardEndTime - now;
                        if (ts.Days >= 1)
                        {
                            leftTiem.text = string.Format(Localization.Get("CollectRank_AwardTip_Day"), ts.Days);
                        }
                        else
                        {
                            leftTiem.text = string.Format(Localization.Get("CollectRank_AwardTip_Time"), ts.Hours,ts.Minutes,ts.Seconds);
                        }
                    }
                    break;
                case Arena.State.AlreadyEnded:
                    leftTiem.text = Localization.Get("CollectRank_Over");
                    break;
            }
        }
    }

    [System.Serializable]
    public class UIAwardButton
    {
        [SerializeField]
        private GameObject btnGet;
        [SerializeField]
        private GameObject btnHasGot;

        /// <summary>
        /// -1 matches no state, so the first SetState always applies; repeated calls with the same
        /// state do nothing.
        /// </summary>
        int lastState = -1;

        public void SetState(int state)
        {
            if (state != lastState)
            {
                lastState = state;
                // Only states 1 and 2 show a button; 0 or any other value hides both.
                btnGet.SetActive(lastState == 1);
                btnHasGot.SetActive(lastState == 2);
            }
        }
    }
}
