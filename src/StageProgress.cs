/*
 * Timed gameplay stage: progress fills toward a rolled duration while spawn groups drop prefabs.
 * The win requires all counted objectives to be met; then LevelManager switches stage and a
 * transition prefab is spawned. reset loads the data and must run before init.
 */
using System.Collections;
using UnityEngine;

public class StageProgress : Stage
{
    public int index;
    public Animator animator;
    public Transform progressBar;
    public TextMesh counter;

    private int objectivesTotal;
    private int objectivesWon;
    private float progress;
    private float duration;

    private void Update()
    {
        // Eases the bar 1/32 of the way toward progress/duration each frame: going from 0 toward
        // 1, the first frame gives 0.03125.
        progressBar.localScale = new Vector3((31f * progressBar.localScale.x + progress / duration) / 32f, 1, 1);
    }

    IEnumerator switchStage()
    {
        progress = objectivesTotal = objectivesWon = 0;
        duration = data.stageTime.value;
        // Without other calls, progress grows 0.05 per 0.05 s wait, so a duration of 3 takes 60
        // steps.
        float deltaTime = 0.05f;
        while(progress<duration)
        {
            yield return new WaitForSeconds(deltaTime);
            addProgress(deltaTime);
        }

        // The win is judged first, before switchStage can reset this stage when the level wraps,
        // then the stage switches, then the transition prefab gets this index.
        checkObjetives();
        LevelManager.instance.switchStage();
        LevelManager.instance.instantiatePrefab(data.transitionPrefab).GetComponent<StageWon>().setStageIndex(index);
    }

    IEnumerator generateElements(StageData.SpawnableGroup s)
    {
        // Time for a transition prefab to cross 1.5 screen widths at its minimum speed; width 10
        // and speed 5 give 3 s. Spawning stops once less than that remains.
        float transitionTime = 1.5f*LevelManager.instance.screenWidth/ data.transitionPrefab.GetComponent<Traveler>().speed.min;
        float auxMinTime = s.time.min;
        // The first wait may be as short as 0; the minimum is restored after it.
        s.time.min = 0;
        while (LevelManager.instance.getCurrentStage() == this && s.prefabs.Length > 0 )
        {
            s.time.reset();
            yield return new WaitForSeconds(s.time.value);
            s.time.min = auxMinTime;
            if(LevelManager.instance.getCurrentStage() == this &&  progress+transitionTime < duration)
            {
                LevelManager.instance.instantiatePrefab(s.prefabs[Random.Range(0, s.prefabs.Length)]);
            }
        }
    }
    void updateProgressCounter()
    {
        counter.text = Utils.getDigitsNumber(objectivesWon, 2) + " / " + Utils.getDigitsNumber(objectivesTotal, 2);
    }
    void checkObjetives()
    {
        // A win needs at least one objective with all of them met; 0 of 0 is not a win.
        data.setWon(objectivesWon == objectivesTotal && objectivesWon > 0);
        animator.SetBool("won", data.isWon());
    }

    IEnumerator playAnimation(string animationName, float duration)
    {
        animator.Play(animationName);
        yield return new WaitForSeconds(duration);
        animator.Play("Idle");
    }

    public override void init()
    {
        StartCoroutine(switchStage());

        foreach (StageData.SpawnableGroup s in data.spawnables)
        {
            StartCoroutine(generateElements(s));
        }
    }
    public override void addProgress(float value)
    {
        if (value<0)
        {
            // A negative value plays progressDown for its size in seconds, and a value above 1
            // plays progressUp for half of it, so 0.05 ticks play nothing. The result is clamped
            // to [0, duration].
            StartCoroutine(playAnimation("progressDown", -value));
        }
        if (value>1)
        {
            StartCoroutine(playAnimation("progressUp", value/2));
        }
        progress = Mathf.Max(0, Mathf.Min(duration, progress + value));
    }
    public override void addObjetive()
    {
        objectivesTotal++;
        updateProgressCounter();
    }
    public override void addObjetiveWon()
    {
        objectivesWon++;
        updateProgressCounter();
        // When the bar is already full, a late objective is judged at once.
        if(progress == duration)
        {
            checkObjetives();
        }
    }
    public void reset()
    {
        progress = objectivesTotal = objectivesWon = 0;
        duration = 1;
        counter.text = "";
        setData(LevelManager.instance.worldSelected.getCurrentLevel().getProgressStage(index));
        // With zero counters, setWon(false) leaves the stored flag, so the animator shows past
        // wins.
        checkObjetives();
    }
    
}
