/*
 * Global settings asset whose fields other systems read, such as the speed schedule SimDriving
 * checks; enabling it sets Instance.
 */
using UnityEngine;
using ConfigConst;

public class SysConfig : ScriptableObject
{
	public static SysConfig Instance;

	public int IdMap_EndlessStageIndex;
	public Int_Int IdMap_ReviveTime;
	public SpeedTimeConfig SpeedTimeConfig;
	public int TrainingStageID;
	public int IdMap_JewelItem;
	public int IdMap_CoinItem;

	void OnEnable()
	{
		Instance = this;
	}
}
