using System;
using UnityEngine;

public class RoleSoundTrigger : MonoBehaviour
{
	static RoleSoundTriggerObject __counter;
	/// <summary>
	/// Created lazily by the first live trigger, which also mutes role voices; the purge callback
	/// drops it so the next trigger mutes again.
	/// </summary>
	static RoleSoundTriggerObject counter { get {
			if (__counter == null) {
				__counter = new RoleSoundTriggerObject ();
				SoundMgr.Instance.SetPlayRoleSoundEnable(false);
				PurgeMgr.Regist(PurgeDelegate.Create(() => {__counter = null;}));
			}
			return __counter;
		} }

	static Action og;

	void Awake(){
		// The first live trigger mutes role voices, also when the counter outlived the last one.
		if (++counter.count == 1) {
			SoundMgr.Instance.SetPlayRoleSoundEnable(false);
		}
	}
	void OnDestroy(){
		--counter.count;
		// Voices come back only when the last live trigger is destroyed.
		if (counter.count == 0) {
			SoundMgr.Instance.SetPlayRoleSoundEnable(true);
		}
	}
}

class RoleSoundTriggerObject
{
	public int count;
}
