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

    public PropInfo getPoppInfo(int id)
    {
        return props.Find(prop => prop.PropIndex == id);
    }

    public int getPropNum(int propIndex)
    {
        return PlayerData.GetInt("Prop" + propIndex, 0);
    }

    public void AddProp(int id, int num)
    {
        switch (getPoppInfo(id).PropType)
        {
            case Prop.Type.Jewel:
                JewelMgr.Instance.AddJewel(num);
                break;
            case Prop.Type.Coin:
                GoldMgr.Instance.AddCoins(num);
                break;
            case Prop.Type.DoubleGold_Forever:
                PersisitentAttribute.Instance.SetPersistentAttr(PersistentFlags.PersistentDoubleGolds);
                break;
            default:
                PlayerData.SetInt("Prop" + id, getPropNum(id) + num);
                break;
        }
    }
}
