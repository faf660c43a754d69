using UnityEngine;

public class Obstacle : MonoBehaviour
{
	[SerializeField] int Attack = 1;
	// Set when the obstacle carries a kicked ball: hitting it then leaves it in place.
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
