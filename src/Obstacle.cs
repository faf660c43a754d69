using UnityEngine;

public class Obstacle : MonoBehaviour
{
	[SerializeField] int Attack = 1;
	// Set by KickBall on the obstacle that carries it.
	public bool NeverFlyAway;

	public int GetAttack()
	{
		return Attack;
	}

	public void MakeDisappear()
	{
		gameObject.SetActive(false);
	}
}
