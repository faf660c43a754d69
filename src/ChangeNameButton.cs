/*
 * Shows the rename button only until the user has changed name once, hides it after a successful
 * rename event, and opens the rename dialog when clicked.
 */
using UnityEngine;

public class ChangeNameButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
		gameObject.SetActive(UserInfo.TimesOfChangingName < 1);
	}
	
	void ChangeNameResult(Events.IEvent e) {
		// A false result keeps the button visible so the user can try again.
		if(e.getBool()) {
			gameObject.SetActive(false);
		}
	}
	
	void OnEnable() {
		GlobalDispatcher.registEvent("Event_ChangeNameSucceeded", ChangeNameResult);
	}
	
	void OnDisable() {
		GlobalDispatcher.removeEvent("Event_ChangeNameSucceeded", ChangeNameResult);
	}
	
	public void handleOnChangeNameButton () {
		UIDlgMount.ShowDlg(UIDlgId.ChangeAvatarName, null);
	}
}
