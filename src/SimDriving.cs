/*
 * Player-runner behaviour that keeps the current speed from a PlayerSpeed, resets that speed at
 * each stage start, and relays kick-ball events to listeners.
 */
using UnityEngine;

public class SimDriving : MonoBehaviour
{
	public static SimDriving Instance { get; private set; }
	/// <summary>
	/// Reads through Instance, so it needs a runner that has already run Awake.
	/// </summary>
	public static Vector3 PelvisPosition { get { return Instance.pelvis.position; } }

	[SerializeField] Transform pelvis;
	public System.Action onKickBall;
	PlayerSpeed playerSpeed = new PlayerSpeed();
	float currentSpeed;

	void Awake()
	{
		Instance = this;
	}

	void OnEnable()
	{
		// Subscribing only while enabled means a disabled runner does not reset at stage start.
		StageManager.Instance.onStageStart += OnStageStart;
	}

	void OnDisable()
	{
		StageManager.Instance.onStageStart -= OnStageStart;
	}

	void OnStageStart(int stageIndex)
	{
		playerSpeed.Reset();
	}

	void Update()
	{
		playerSpeed.UpdateTimer();
		// UpdateTimer checks the speed itself only while the timed schedule is in effect.
		if (!SysConfig.Instance.SpeedTimeConfig.Effective)
			CheckNewSpeed();
	}

	public float GetCurrentSpeed()
	{
		// Returns the value stored by the last CheckNewSpeed, not a fresh computation; it is zero
		// before the first check.
		return currentSpeed;
	}

	public void CheckNewSpeed()
	{
		currentSpeed = playerSpeed.GetCurrentSpeed();
	}

	public void OnKickBall()
	{
		if (onKickBall != null)
			onKickBall();
	}
}
