/*
 * Weighted train-part picker. Index 0 always yields the locomotive, and other indices draw a body
 * prefab by Odd weights.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class TrainList
{
	[Header("概率")]
	public int Odd = 100;

	[Header("车头Prefab")]
	public GameObject locomotive;

	[NonSerialized]
	public int BodyTotalOdd;

	[Header("车身Prefab列表")]
	public List<TrainPart> listBody;

	public GameObject ChooseATrainPart(int idx)
	{
		if (idx == 0)
		{
			return this.locomotive;
		}
		// BodyTotalOdd is not serialized and should equal the sum of body Odds. For example, with
		// Odds 30 and 70, seeds 0–29 pick the first part and 30–99 pick the second. A larger total
		// can fall through to null.
		int seed = UnityEngine.Random.Range (0, BodyTotalOdd);

		foreach (TrainPart part in this.listBody)
		{
			if (seed < part.Odd)
			{
				return part.prefab;
			}
			seed -= part.Odd;
		}

		return null;
	}
}
