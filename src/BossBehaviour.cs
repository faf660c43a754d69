using UnityEngine;

public class BossBehaviour : MonoBehaviour
{
	public static BossBehaviour Instance { get; private set; }

	[SerializeField] Collider targetCollider;
	public RoleData roleData = new RoleData();

	public Collider TargetCollider { get { return targetCollider; } }

	void OnEnable()
	{
		Instance = this;
	}

	void OnDisable()
	{
		if (Instance == this)
			Instance = null;
	}

	public void OnKickBallHit(KickBall ball)
	{
		roleData.HP -= ball.Attack;
		if (roleData.HP <= 0)
		{
			// No longer the target, so other balls hide; the boss stays active for the explosion under its target.
			Instance = null;
			if (SceneManager.Instance.onBossKilled != null)
				SceneManager.Instance.onBossKilled(roleData);
		}
	}
}
