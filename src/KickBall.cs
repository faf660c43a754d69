/*
 * A ball held under a parent Obstacle that the player kicks at the boss. FixedUpdate runs a
 * three-state machine. While Idle, it measures the distance from the player's pelvis, shows a
 * one-time tip and kicks when close. While Attacking, it flies toward the boss's target collider
 * at the player's speed plus a random extra. On arrival it reports the hit and switches to
 * Exploded, which does nothing further.
 */
using UnityEngine;

public class KickBall : MonoBehaviour
{
	private const string Key_KickedBallTipped = "Key_KickedBallTipped";

	public enum State
	{
		Idle,
		Attacking,
		Exploded,
	}
	[Header("玩家踢到瞬间的特效（需要自动销毁）")]
	public GameObject TriggerEffect;
	[Header("玩家踢到瞬间的音效")]
	public AudioClip TriggerAudioClip;
	[Header("玩家的速度差值")]
	public float SpeedDiff_Min = 90f;
	public float SpeedDiff_Max = 110f;
	[Header("撞上Boss后调用的特效（需要自动销毁）")]
	public GameObject ExplodeEffect;
	[Header("撞上Boss后调用的音效")]
	public AudioClip ExplodeAudioClip;
	[Header("玩家距离多少米时检测是否需要弹出新手提示")]
	public float TipDistance = 20f;

	private Obstacle obstacle;
	private State state;
	private float SpeedDiff;

	void Awake()
	{
		this.obstacle = this.GetComponentInParent<Obstacle>();
		this.obstacle.NeverFlyAway = true;
	}
	void OnEnable()
	{
		// Reset on every enable so a reactivated ball can be kicked again.
		this.state = State.Idle;
	}

	public int Attack
	{
		get{ return this.obstacle.GetAttack (); }
	}

	void CheckFirstTimeTip()
	{
		// The saved flag is written before the event is sent, so each player sees this tip at most
		// once.
		if (!PlayerData.GetBool(Key_KickedBallTipped, false))
		{
			PlayerData.SetBool (Key_KickedBallTipped , true);
			EventDispatchers.Dispatch(EventKeys.EventKey_KickBallTip,Events.create(transform.position));
		}
	}

	public void IgniteKicking()
	{
		// Kicking happens only once: proximity checks and any outside caller stop here after the
		// first kick.
		if (this.state != State.Idle)
		{
			return;
		}

		this.state = State.Attacking;
		if (this.TriggerEffect)
		{
			GameObject effect = Object.Instantiate (this.TriggerEffect);
			effect.transform.parent = this.transform;
			effect.transform.localPosition = Vector3.zero;
		}
		// The extra speed is drawn once per kick. With the defaults of 90 to 110 and a current
		// speed of 50, the ball moves at 140 to 160 units per second.
		this.SpeedDiff = UnityEngine.Random.Range (this.SpeedDiff_Min, this.SpeedDiff_Max);
		SoundMgr.Instance.playEffect (this.TriggerAudioClip);
		SimDriving.Instance.OnKickBall();
	}

	void FixedUpdate()
	{
		// With no boss or no obstacle, the ball hides itself and never starts moving.
		if (!BossBehaviour.Instance || this.obstacle == null)
		{
			gameObject.SetActive(false);
			return;
		}

		//得到距离
		if (this.state == State.Idle)
		{
			// One distance serves both thresholds: the tip at TipDistance (20 by default) and the
			// kick at 1.6.
			float dis = Vector3.Magnitude(SimDriving.PelvisPosition - gameObject.transform.position);
			if (dis <= this.TipDistance)
			{
				this.CheckFirstTimeTip();
			}

			if (dis <= 1.6f)
			{
				this.IgniteKicking();
			}
		}
		else if (this.state == State.Attacking)
		{
			float speed = SimDriving.Instance.GetCurrentSpeed() + SpeedDiff;
			Transform trans = BossBehaviour.Instance.TargetCollider.transform;
			Vector3 target = transform.position;
			// MoveTowards never overshoots, so the ball lands on the target once the remaining gap
			// fits within one step.
			target = Vector3.MoveTowards(target, trans.position, Time.deltaTime * speed);
			transform.position = target;

			if (Vector3.Magnitude (target - trans.position) < 0.5f)
			{
				// The state changes before the boss is notified, so the hit is reported only once.
				this.state = State.Exploded;
				BossBehaviour.Instance.OnKickBallHit(this);

				if (this.ExplodeEffect)
				{
					GameObject effect = Object.Instantiate (this.ExplodeEffect);
					// The explosion effect is parented to the boss target so it follows the
					// target.
					effect.transform.parent = trans;
					effect.transform.localPosition = Vector3.zero;
				}
				SoundMgr.Instance.playEffect (this.ExplodeAudioClip);
				this.obstacle.MakeDisappear();
			}
		}
	}
}
