/*
 * Shows the next score target to catch in a panel and the points still needed to pass it. A
 * "Key_ShowNextCatching" event stores the new target in nextInfo; if nothing is on screen it
 * emerges at once, otherwise the fade-out tweeners start. Emerge moves nextInfo into curInfo and
 * fills the labels. Update then counts down the gap each frame and asks CatchingList for the next
 * target once the running score reaches it.
 */
using UnityEngine;

public class CatchingIcon : MonoBehaviour {
	public GameObject Panel;
	
	[Header("信息来源")]
	[SerializeField] UILabel sourceLabel;
	[Header("角色图标")]
	[SerializeField] UISprite RoleIcon;
	[Header("分数")]
	[SerializeField] UILabel scoreLabel;
	[Header("角色名")]
	[SerializeField] UILabel nameLabel;
	
	CatchingList.CatchingInfo curInfo;
	CatchingList.CatchingInfo nextInfo;
	bool IsFadingOut = false;
	
	[Header("出现时的位置Tweener")]
	[SerializeField] UITweener Emerge_PosTweener;
	[Header("出现时的渐隐Tweener")]
	[SerializeField] UITweener Emerge_AlphaTweener;
	
	[Header("消失时的位置Tweener")]
	[SerializeField] UITweener FadeOut_PosTweener;
	[Header("消失时的渐隐Tweener")]
	[SerializeField] UITweener FadeOut_AlphaTweener;
	
	
	void OnEnable() {
		// All state is reset on enable, so a re-enabled icon starts hidden with no target.
		curInfo = null;
		nextInfo = null;
		IsFadingOut = false;
		GlobalDispatcher.registEvent("Key_ShowNextCatching", handleOnNewInfo);
		
		Panel.gameObject.SetActive(false);
	}
	
	void OnDisable() {
		GlobalDispatcher.removeEvent("Key_ShowNextCatching", handleOnNewInfo);
	}
	
	void handleOnNewInfo(Events.IEvent e) {
		 
		// The cast gives null for any other payload, and a later Emerge then hides the panel.
		nextInfo = e.getObject() as CatchingList.CatchingInfo;
		
		if(curInfo == null)
			Emerge();
		else
			FadeOut();
	}
	
	void SetInfo() {
		if(curInfo == null)
			return;

		string strSource = string.Empty;
		// Sources not listed here leave the source label empty.
		switch(curInfo.source) {
			case CatchingList.CatchingSource.ArenaLadder:
				strSource = Localization.Get("SourceArena");
				break;
			case CatchingList.CatchingSource.GlobalLadder:
				strSource = Localization.Get("SourceGlobalLadder");
				break;
			case CatchingList.CatchingSource.FriendLadder:
				strSource = Localization.Get("SourceFriends");
				break;
			case CatchingList.CatchingSource.SelfRecord:
				strSource = Localization.Get("SourceSelf");
				break;
		}
		
		sourceLabel.text = strSource;
		nameLabel.text = curInfo.info.AvatarName;
		scoreLabel.text = curInfo.info.Score.ToString();
		RoleInfo role =
			 RoleManager.Instance.GetRoleInfoByIndex(curInfo.info.Role);
		if(role != null)
			RoleIcon.spriteName = role.PicName;
	}
	
	public void Emerge() {
		
		IsFadingOut = false;

		Panel.SetActive(true);
		// Clearing nextInfo means a second Emerge without a new event hides the panel.
		curInfo = nextInfo;
		nextInfo = null;
		
		if(curInfo != null) {
			Emerge_PosTweener.ResetToBeginning();
			Emerge_PosTweener.enabled = true;
			Emerge_AlphaTweener.ResetToBeginning();
			Emerge_AlphaTweener.enabled = true;
			
			SetInfo();			
		}
		else {
			Panel.SetActive(false);
		}
		
	}
	
	public void FadeOut() {
		
		IsFadingOut = true;
		
		FadeOut_PosTweener.ResetToBeginning();
		FadeOut_PosTweener.enabled = true;
		FadeOut_AlphaTweener.ResetToBeginning();
		FadeOut_AlphaTweener.enabled = true;
	}
	
	void Update() {
		if(curInfo != null) {
			int CurScore = (int)SceneManager.Instance.RunningScore_BeforeBuff;
			// For a target of 500 and a running score of 320 this shows 180; past the target it
			// stays at 0.
			int diffScore = Mathf.Max(curInfo.info.Score - CurScore, 0);
			scoreLabel.text = diffScore.ToString();

			// The IsFadingOut check stops ShowNext from being requested again on every frame while
			// the fade-out plays.
			if(diffScore <= 0 && ! IsFadingOut)
				CatchingList.Instance.ShowNext();
		}
	}
}
