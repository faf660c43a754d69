/*
 * Replays the tweens on direct children named leafRoot at random intervals, delaying each by its
 * horizontal position so the motion sweeps from left to right.
 */
using UnityEngine;
using System.Collections.Generic;

public class UILeafEffect : MonoBehaviour
{
    static readonly string LeafName = "leafRoot";
    [SerializeField]
    [Header("从左到右需要的时间")]
    private float ltrTime = 1.0f;
    [SerializeField]
    [Header("摆动周期，几秒摆动一次")]
    private Vector2 duraiton = new Vector2(2f, 4f);

    List<UITweener> twList;

    float leftTime = 0;//下一次播放倒计时

    void Awake()
    {
        CheckTws();
    }

    void Update()
    {
        if (leftTime < 0)
        {
            // The next replay comes after a random wait between duraiton.x and duraiton.y seconds.
            // leftTime starts at 0, so the first replay comes on the second Update.
            leftTime = UnityEngine.Random.Range(duraiton.x, duraiton.y);
            PlayTws();
        }
        else
        {
            leftTime -= Time.deltaTime;
        }
    }

    void CheckTws()
    {
        if (twList != null)
            return;

        twList = new List<UITweener>();
        for (int i = 0; i < transform.childCount; ++i)
        {
            Transform tran = transform.GetChild(i);
            if (tran.name == LeafName)
            {
                UITweener tw = tran.GetComponent<UITweener>();
                if (tw != null)
                {
                    twList.Add(tw);
                    // Disabled so the tween waits for PlayTws to start it.
                    tw.enabled = false;

                    // With x = 480, Screen.width 960 and ltrTime 1, rate is 0.5 and the delay is
                    // 0.5 s; a negative x clamps to no delay.
                    float rate = Mathf.Clamp(tran.localPosition.x / Screen.width, 0, 1);
                    tw.delay = rate * ltrTime;
                }
            }
        }
    }

	void PlayTws()
	{
		for (int i = 0; i < twList.Count; ++i) {
			twList [i].ResetToBeginning();
			twList [i].PlayForward();
		}
	}
}
