/*
 * Prop table asset that becomes the shared Instance when enabled. getPropNum and AddProp route
 * each prop by its kind: jewels and coins go to their managers, the double-gold flag to
 * PersisitentAttribute, and any other kind to PlayerData under Prop plus the index.
 */
using System.Collections.Generic;
using UnityEngine;

public class PropManager : ScriptableObject
{
    public static PropManager Instance;

    public List<PropInfo> props;

    void OnEnable()
    {
        Instance = this;
    }

    public PropInfo getPropInfo(int id)
    {
        return props.Find(prop => prop.PropIndex == id);
    }

    // Read from where AddProp keeps that prop's type.
    public int getPropNum(int propIndex)
    {
        // The index must be in props; otherwise getPropInfo returns null and reading PropType
        // throws.
        switch (getPropInfo(propIndex).PropType)
        {
            case Prop.Type.Jewel:
                return JewelMgr.Instance.jewel;
            case Prop.Type.Coin:
                return GoldMgr.Instance.coins;
            case Prop.Type.DoubleGold_Forever:
                // The count is 1 once the flag is set, else 0.
                return PersisitentAttribute.Instance.HasPersistentAttr(PersistentFlags.PersistentDoubleGolds) ? 1 : 0;
            default:
                return PlayerData.GetInt("Prop" + propIndex, 0);
        }
    }

    public void AddProp(int id, int num)
    {
        switch (getPropInfo(id).PropType)
        {
            case Prop.Type.Jewel:
                JewelMgr.Instance.AddJewel(num);
                break;
            case Prop.Type.Coin:
                GoldMgr.Instance.AddCoins(num);
                break;
            case Prop.Type.DoubleGold_Forever:
                // The flag is set whatever num is, so the count stays at 1.
                PersisitentAttribute.Instance.SetPersistentAttr(PersistentFlags.PersistentDoubleGolds);
                break;
            default:
                // Example: prop 5 at 2 plus 3 stores 5 under Prop5.
                PlayerData.SetInt("Prop" + id, getPropNum(id) + num);
                break;
        }
    }
}
