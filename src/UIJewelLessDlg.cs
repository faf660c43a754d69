/*
 * Dialog shown when the player lacks jewels, offering a purchase that covers a given need. Init
 * builds a countdown from the revive-time config and wires click handlers on the event collider.
 * OnShow reads the needed count and a result callback from the UINewDlg parameter, then fills
 * labels with a matched purchase offer. Update drains the countdown each frame and draws its
 * fraction, clicks drain it further, and abandon reveals the close button. handleOnOK buys and
 * reports true before closing, while handleOnClose reports false.
 */
using UnityEngine;
using Debugger = Engine.Utility.Log.Debugger;

/// <summary>
/// 钻石不足弹板
/// </summary>
public class UIJewelLessDlg : UIDisplayBase
{
	[SerializeField] private UILabel needNum;
	[SerializeField] private UILabel buyNum;
	[SerializeField] private UILabel needNum2;
	[SerializeField] private UILabel buyNum2;
	[SerializeField] private Buy2GetBtn btnSwithc;
	
	private System.Action<bool> cb;
	private LeftTimeObject mLeftTime;
	private Int_Int leftTimeConfig;
	[SerializeField] private UISprite leftTimeSprite;
	[SerializeField] [Header("点击事件触发器")] private BoxCollider eventListener;
	[Header("是否响应单击")][SerializeField] private bool isSingleClick;
	[SerializeField] private GameObject closeBtn;
	[SerializeField] private UILabel jewels;			//拥有的钻石数
	private int mNeedNum;
	
	protected override void Init()
	{
		try {
			leftTimeConfig = SysConfig.Instance.IdMap_ReviveTime;
			// i1 is the full duration, also used as the divisor for the fill bar in Update.
			mLeftTime = new LeftTimeObject(leftTimeConfig.i1, abandon);
			
			UIEventListener UIEL = UIEventListener.Get(eventListener.gameObject);
			UIEL.onClick += handleOnClick;
			UIEL.onDoubleClick += handleOnDoubleClick;
			// Hidden until abandon runs, so the player cannot close before then.
			closeBtn.SetActive(false);

		} catch (System.Exception e) {	
			Debugger.LogError(e.Message);
			Destroy(gameObject);
		}
	}
	
	protected override void OnShow ()
	{	
		try {
			UINewDlg newDlg = GetComponent<UINewDlg>();
			// Returning early leaves mNeedNum at its previous value and cb possibly null.
			if(newDlg == null || newDlg.mParam == null) {
				return;	
			}
			Tuple<int, System.Action<bool>> itemNum = newDlg.mParam.GetObject() as Tuple<int, System.Action<bool>>;
			if(itemNum == null) {
				return;
			}
			mNeedNum = itemNum.mVal1;
			cb = itemNum.mVal2;
			needNum.text = string.Format(Localization.Get("LessJewel_Need"), mNeedNum);
			needNum2.text = string.Format(Localization.Get("LessJewel_Need"), mNeedNum);
			//计算满足复活需求的促销项
			PurchaseData pd = ExpendMgr.instance.GetMatchedIap(IAPStyle.getRevivePayList(), mNeedNum);
			int price = pd.price.val;
        	ConfigIAP.Item config = IAPMgr.instance.getItem(price);
			float money = config.price;
			int jewel = pd.item.num;
			buyNum.text = string.Format(Localization.Get("LessJewel_Buy"), money, jewel);
			buyNum2.text = string.Format(Localization.Get("LessJewel_Buy"), money, jewel);

			jewels.text = JewelMgr.Instance.jewel.ToString();

			btnSwithc.SetState(IAPStyle.IsGetButton());
			UMengAPI.Revive_LessJewel_Show();


		} catch (System.Exception e) {
			Debugger.LogError(e.Message);
			Destroy(gameObject);
		}
	}
	
	//购买
	public void handleOnOK () 
	{ 
		try {
			UMengAPI.Revive_LessJewel_Ok();
			//直接支付
			ExpendMgr.instance.BuyJewelByNum(mNeedNum, delegate(bool b) {
				try {
					// A failed purchase neither calls cb nor closes, leaving the dialog open.
					if(b) {
						UMengAPI.Revive_LessJewel_OK_Success(ReviveSystem.Instance.GetPrice(), mNeedNum);
						if(cb != null) {
							cb(true);
						}
					    close();
					}
				} catch (System.Exception ex) {
					Debugger.LogError(ex.Message);
				}
			});
		
		} catch (System.Exception e) {
			Debugger.LogError(e.Message);
		}
	}
	
	public void handleOnClick(GameObject go)
	{
		if(isSingleClick) {
			// Each counted click removes i2 from the remaining time, and isSingleClick picks
			// whether single or double clicks count.
			mLeftTime.Decrease(leftTimeConfig.i2);
		}
	}
	
	public void handleOnDoubleClick(GameObject go)
	{
		if(!isSingleClick) {
			mLeftTime.Decrease(leftTimeConfig.i2);
		}
	}

	public void handleOnClose()
	{
		if(cb != null) {
			cb(false);
		}
		close();
	}

	
	private void Update()
	{
		mLeftTime.Decrease(RealTime.deltaTime);
		leftTimeSprite.fillAmount = mLeftTime.mLeftTime / leftTimeConfig.i1;
	}
	
	private void abandon()
	{
		closeBtn.SetActive(true);
	}
	
	private void close()
	{
		// Unity defers Destroy to the end of the frame, so UnMount below still runs.
		Destroy(gameObject);
		UIDlgMount.UnMount(UIDlgId.JewelLessDlg);
	}
	
}
