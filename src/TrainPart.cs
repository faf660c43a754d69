/*
 * Serializable pairing of a prefab with its Odd value.
 */
using UnityEngine;

[System.Serializable]
public class TrainPart
{
	public int Odd;
	public GameObject prefab;
}
