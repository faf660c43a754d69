/*
 * Plays the home-to-running camera animation with a callback that starts the stage, then calls the
 * next step right away.
 */
using UnityEngine;

namespace NSSceneManager 
{
class StartGameListener : IOneByOne
{
	int IOneByOne.priority {get{ return 10;}}

	void IOneByOne.Execute(IteratorOneByOne it)
	{
		CameraAnim.Instance.playAnim(CameraAnim.AnimId.HomeToRunning,()=>{
			StageManager.Instance.startStage();
		});
		it.CallNext();
	}
}

}
