/*
 * Cycles the background through images forever. Each step copies the shown sprite into toFade,
 * advances selected with wraparound, shows the new image on current and plays the transition
 * animation, then waits for a freshly rolled interval.
 */
using UnityEngine;
using System.Collections;

public class BackgroundFade : MonoBehaviour
{
    public SpriteRenderer current;
    public SpriteRenderer toFade;
    public MinMax transitionTime;
    public string transitionName;
    public Sprite[] images;
    private int selected;

    void Start ()
	{
        StartCoroutine(doUpdate());
	}

    IEnumerator doUpdate()
    {
        while (true)
        {
            doTransition(1);
            yield return new WaitForSeconds(transitionTime.value);
        }
    }

    private void doTransition(int offset)
    {
        toFade.sprite = images[selected];
        // Adding images.Length keeps the index non-negative for a backward offset: selected 0,
        // offset -1 and 3 images give (0-1+3)%3 = 2.
        selected = (selected + offset + images.Length) % images.Length;
        current.sprite = images[selected];
        transitionTime.reset();
        GetComponent<Animator>().Play(transitionName);
    }
}
