/*
 * Settings asset for one stage: a duration range, road colours, ranges for the five road-curve
 * coefficients, and timed spawn groups. reset rerolls all six ranges, and a flag records whether
 * the stage was won.
 */
using System;
using UnityEngine;

[CreateAssetMenu(menuName = "RoadTrip/StageData", order = 2)]
public class StageData : ScriptableObject
{
    [Header("Road")]
    public MinMax stageTime;
    public Color[] roadColors;
    [Header("f(x) = a * sin(b*x) + c * cos(d*x) + e * x")]
    public MinMax a;
    public MinMax b;
    public MinMax c;
    public MinMax d;
    public MinMax e;
    [Header("Prefabs")]
    public GameObject transitionPrefab;
    public SpawnableGroup[] spawnables;

    private bool isAlreadyWon;
    public void reset()
    {
        stageTime.reset();
        a.reset();
        b.reset();
        c.reset();
        d.reset();
        e.reset();
    }
    public void setWon(bool value)
    {
        // OR-assignment: once won, a later false never clears it, and only cleanProgress does.
        isAlreadyWon |= value;
    }
    public bool isWon()
    {
        return isAlreadyWon;
    }
    /// <summary>
    /// A negative minimum time marks a transition stage, and a positive maximum marks a stage
    /// counted in world progress.
    /// </summary>
    public bool isATransitionSequence()
    {
        return stageTime.min < 0;
    }
    public bool hasProgress()
    {
        return stageTime.max > 0;
    }
    public void cleanProgress()
    {
        isAlreadyWon = false;
    }

    [Serializable]
    public struct SpawnableGroup
    {
        public GameObject[] prefabs;
        public MinMax time;
    }

}
