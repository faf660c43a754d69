/*
 * Tracks elapsed play time and picks the player's speed, from a time-ordered speed table when the
 * speed-time config is effective and from the current road clip otherwise. UpdateTimer is meant to
 * run once per frame, and Reset restarts the schedule.
 */
using UnityEngine;
using Fantasy;
using ConfigConst;
using System.Collections.Generic;

class PlayerSpeed
{
    float timer = 0;
    public PlayerSpeed()
    {
    }

    public void UpdateTimer()
    {
        timer += Time.deltaTime;
        if (SysConfig.Instance.SpeedTimeConfig.Effective == true)
        {
            SimDriving.Instance.CheckNewSpeed();
        }
    }
    public void Reset()
    {
        this.timer = 0;
    }

    public float GetCurrentSpeed()
    {
        float result = SimDriving.Instance.GetCurrentSpeed();
        if (SysConfig.Instance.SpeedTimeConfig.Effective == true)
        {
            List<SpeedTimeConfig.SpeedTime> list = SysConfig.Instance.SpeedTimeConfig.listSpeedTime;
            // An empty table, or a timer still before the first entry's start, gives the
            // configured initial speed.
            if ((list.Count == 0) || ((timer) < (SysConfig.Instance.SpeedTimeConfig.listSpeedTime[0].TimeStart))) {
                return SysConfig.Instance.SpeedTimeConfig.InitSpeed;
            }
            else
            {
                foreach(SpeedTimeConfig.SpeedTime item in SysConfig.Instance.SpeedTimeConfig.listSpeedTime)
                {
                    // Entries are read in list order, so the last one reached wins; with starts 0,
                    // 10, 20 and a timer of 12, the second speed is used.
                    if (timer >= item.TimeStart)
                    {
                        result = item.Speed;
                    }
                    else
                    {
                        break; 
                    }
                }
            }
        }
        else
        {
            result = SceneGen.Instance.GetCurrentRoadClipSpeed();
        }
        return result;
    }
}
