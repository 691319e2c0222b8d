/*
 * Stage that shows the prefabs of its data's first spawn group one at a time as popups.
 * addProgress moves the popup index by its value, never below 0, and stepping past the last popup
 * sets the characters idle and switches stage.
 */
using System.Collections;
using UnityEngine;

public class StageTransition : Stage
{
    private int currentPopup;
    private GameObject popup;
    public Animator animator;
    public override void init()
    {
        currentPopup = -1;
        setData(LevelManager.instance.worldSelected.getCurrentLevel().getCurrentStage());
        // The index starts at -1, so this step shows popup 0 while characters wait.
        addProgress(1);
        LevelManager.instance.characterManager.setStateDefault(new CharacterStateWaiting());
    }
    public override void addProgress(float value)
    {
        currentPopup = (int)Mathf.Max(0, currentPopup + value);
        StartCoroutine(goToCurrentPopup());
    }
    public override void addObjetive()
    {
    }

    public override void addObjetiveWon()
    {
    }

    IEnumerator goToCurrentPopup()
    {
        // The old popup plays its out animation for 0.1 s before it is destroyed.
        if (popup != null)
        {
            animator.Play("Out");
            yield return new WaitForSeconds(.1f);
            Destroy(popup);
        }

        GameObject[] popups = data.spawnables[0].prefabs;

        if (currentPopup < popups.Length)
        {
            popup = Instantiate(popups[currentPopup], transform);
            animator.Play("In");
        }
        else
        {
            LevelManager.instance.characterManager.setStateDefault(new CharacterStateIdle());
            LevelManager.instance.switchStage();
        }
    }
}
