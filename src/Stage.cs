/*
 * Base for stages driven by a StageData: setData stores the data and rerolls its ranges, and getFx
 * builds the road curve from the five rolled coefficients.
 */
using UnityEngine;

public abstract class Stage : MonoBehaviour
{
    protected StageData data;

    public abstract void init();
    public abstract void addProgress(float value);
    public abstract void addObjetive();
    public abstract void addObjetiveWon();

    protected void setData(StageData stageData)
    {
        data = stageData;
        data.reset();
    }
    public Fx getFx()
    {
        return new Fx(data.a.value, data.b.value, data.c.value, data.d.value, data.e.value);
    }

}
