/*
 * World-selection popup: each step changes the selected world and starts a timed transition that
 * flashes random sprites on the tv image, then shows the chosen world's picture.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StagePopupCarousel : StagePopup
{
    public WorldData[] worlds;
    public Image tv;
    public MinMax waitingTime;
    public MinMax transitionTime;
    public Sprite[] transitionSequence;
    private bool playingSequence;

    private void Start()
    {
        selectWorld(0);
    }

    public void selectWorld(int offset)
    {
        // While a transition plays, further selections are ignored.
        if (!playingSequence)
        {
            // Wraps both ways: with 3 worlds, index 0 and offset -1 give (0-1+3)%3 = 2. A
            // selection not in the array gives IndexOf -1, so offset 0 picks the last world.
            LevelManager.instance.worldSelected = worlds[(System.Array.IndexOf(worlds, LevelManager.instance.worldSelected) + offset + worlds.Length) % worlds.Length];
            StartCoroutine(doTransition());
        }
    }

    IEnumerator doTransition()
    {
        playingSequence = true;
        StartCoroutine(playSequence());
        waitingTime.reset();
        yield return new WaitForSeconds(waitingTime.value);
        playingSequence = false;
        tv.sprite = LevelManager.instance.worldSelected.worldImageTV;
    }

    IEnumerator playSequence()
    {
        // Loops until doTransition clears the flag after its wait; doTransition then sets the
        // final picture.
        while (playingSequence)
        {
            tv.sprite = transitionSequence[Random.Range(0, transitionSequence.Length)];
            transitionTime.reset();
            yield return new WaitForSeconds(transitionTime.value);
        }
    }

}
