/*
 * Rebuilds the leaderboard as a vertical stack of rows. Each SetParam call destroys the previous
 * rows, then adds rows for the upper list, one row for the local player and rows for the lower
 * list, and positions them. uiInfoList order is the display order, so the self row sits between
 * the two lists whatever the rank values.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using DotaProto;


/// <summary>
/// 排行榜界面主体, 负责接收和显示排行列表信息这类的工作
/// </summary>
[Serializable]
public class UIRankInfoList : SubUIInteract
{
    /// <summary>
    /// startHeigh is the y of the first row and heigh is the spacing between rows.
    /// </summary>
    [SerializeField]
    int startHeigh;
    [SerializeField]
    int heigh;
    List<SubUIRankInfo> uiInfoList = new List<SubUIRankInfo>();    

    public void SetParam(List<LadderRowInfo> upper, int myRole, int myRank, int myScore, List<LadderRowInfo> lower)
    {    
        // Without this, rows from earlier calls would stay on screen and keep their slots in the
        // stack.
        ClearItems();
        SetParamByList(upper);
        SetSelfParam(myRole, myRank, myScore);
        SetParamByList(lower);
        SortItems();
    }

    private void ClearItems()
    {
        for (int i = 0; i < uiInfoList.Count; ++i)
            GameObject.Destroy(uiInfoList[i].gameObject);      
        uiInfoList.Clear();
    }

    private void SetParamByList(List<LadderRowInfo> list)
    {
        // A null list adds no rows, and the self row is still placed.
        if (list == null)
            return;

        for (int i = 0; i < list.Count; ++i)
        {
            var item = this.CreateSubUI<SubUIRankInfo>();
            item.SetParam(list[i]);
            uiInfoList.Add(item);            
        }
    }

    private void SetSelfParam(int myRole, int myRank, int myScore)
    {
        var item = this.CreateSubUI<SubUIRankInfo>();        
        item.SetParam(myRole, myRank, myScore);
        uiInfoList.Add(item);
    }

    private void SortItems()
    {
        for (int i = 0; i < uiInfoList.Count; ++i)
            uiInfoList[i].transform.localPosition = Vector3.up * (startHeigh - heigh * i);
    }

    public override void Init() {}
    public override void Purge() {}
}
