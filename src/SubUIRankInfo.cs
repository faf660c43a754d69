/*
 * Fills one leaderboard row with a role portrait, a rank medal or rank number, a player name and a
 * score. One overload takes these from a LadderRowInfo for another player; the other takes
 * explicit values plus UserInfo.AvatarName for the local player. Both run the same icon, rank and
 * colour helpers and then show one of the two backings, so every call fully resets the row's look.
 */
using UnityEngine;
using DotaProto;

/// <summary>
/// 排行榜中具体条目的界面
/// </summary>
public class SubUIRankInfo : MonoBehaviour
{    
    [SerializeField]
    [Header("其他玩家颜色")]
    Color otherColor;    
    [Header("自己颜色")]
    [SerializeField]
    Color selfColor;

    public UILabel RankLabel;            //对应排行榜的名次
    public UISprite GoldMedal;                  //前三名会带有金银铜奖章
    public UISprite SilverMedal;
    public UISprite BronzeMedal;
    public UISprite RoleIcon;                   //角色的头像
    public UILabel AvatarName;           //玩家名字
    public UILabel Score;                //也就是比分

    public UISprite Other;   //其他人的底板
    public UISprite MyBack;   //自己的底板

    /// <summary>
    /// 设置角色自然信息
    /// </summary>    
    public void SetParam(LadderRowInfo info)
    {
        SetIcon(info.Role);
        SetRank(info.Rank);
        // Other-player rows get otherColor and the Other backing, while the self overload sets
        // selfColor and MyBack, so a row can be refilled either way.
        SetColor(otherColor);

        AvatarName.text = info.AvatarName;
        this.Score.text = info.Score.ToString();
        this.MyBack.gameObject.SetActive(false);
        this.Other.gameObject.SetActive(true);
    }

    /// <summary>
    /// 设置自己的信息      
    /// </summary>
    /// <param name="roleIndex"></param>
    /// <param name="Rank"></param>
    /// <param name="score"></param>
    public void SetParam(int roleIndex, int Rank, int score)
    {
        SetIcon(roleIndex);
        SetRank(Rank);
        SetColor(selfColor);

        this.Score.text = score.ToString();
        // The local player's name comes from UserInfo, not from a parameter.
        AvatarName.text = UserInfo.AvatarName;
        this.Other.gameObject.SetActive(false);
        this.MyBack.gameObject.SetActive(true);
    }

    private void SetIcon(int iRoleIndex)
    {
        var info = RoleManager.Instance.GetRoleInfoByIndex(iRoleIndex);
        // When no role matches the index, a fixed fallback sprite name is set instead of keeping
        // the previous icon.
        if (info == null)
            this.RoleIcon.spriteName = "XXXX";
        else
            this.RoleIcon.spriteName = info.PicName;
    }

    private void SetRank(int Rank)
    {
        // Ranks 1 to 3 show one medal and hide the label; rank 4 and above show only the label, so
        // Rank 5 hides all medals and a rank of 0 or below shows neither.
        this.GoldMedal.gameObject.SetActive(Rank == 1);
        this.SilverMedal.gameObject.SetActive(Rank == 2);
        this.BronzeMedal.gameObject.SetActive(Rank == 3);
        this.RankLabel.gameObject.SetActive(Rank >= 4);

        // The text is written even when the label is hidden.
        RankLabel.text = Rank.ToString();
    }

    private void SetColor(Color c)
    {
        // Medals are not recoloured; only the three labels take the colour.
        RankLabel.color = c;
        this.Score.color = c;
        this.AvatarName.color = c;
    }
}
