/*
 * A one-shot countdown: callers feed elapsed time, and the callback fires when the time runs out.
 */
using UnityEngine;

public class LeftTimeObject
{
	public float mLeftTime{ get; protected set; }
	private System.Action mCb;
	private bool finish;

	public LeftTimeObject(float lTime,System.Action cb)
	{
		this.mLeftTime = lTime;
		mCb = cb;
	}

	public void Decrease(float deltaTime)
	{
		// Once the callback has run, further calls do nothing.
		if (finish){return;}
		this.mLeftTime -= deltaTime;

		if (this.mLeftTime <= 0)
		{
			finish = true;
			mCb.Invoke ();
		}	
	}

}
