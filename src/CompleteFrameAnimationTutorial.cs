/*
 * Moves this window to the world origin, plays a scale pulse, then ends the tutorial.
 * MoveWindowOnCenterScreenAndScale starts one coroutine that runs four stages in order, each
 * stepping 3 units per second once per frame: move to zero, grow to 2, shrink to 1, settle at 1.5.
 * After the last stage it calls Tutorial.SkipTutorial.
 */
using UnityEngine;
using System.Collections;

public class CompleteFrameAnimationTutorial : MonoBehaviour {

    public CartoonTutorialController Tutorial;

    public void MoveWindowOnCenterScreenAndScale()
    {
        StartCoroutine(StartMove());
    }

    IEnumerator StartMove()
    {
        // MoveTowards returns the target itself once it is within one step, so the exact != test
        // does end each loop.
        while (transform.position != Vector3.zero)
        {
            transform.position = Vector3.MoveTowards(transform.position, Vector3.zero, 3f * Time.deltaTime);

            yield return new WaitForEndOfFrame();
        }


        while (transform.localScale != new Vector3(2f, 2f, 2f))
        {
            transform.localScale = Vector3.MoveTowards(transform.localScale, new Vector3(2f, 2f, 2f), 3f * Time.deltaTime);

            yield return new WaitForEndOfFrame();
        }

        while (transform.localScale != new Vector3(1f, 1f, 1f))
        {
            transform.localScale = Vector3.MoveTowards(transform.localScale, new Vector3(1f, 1f, 1f), 3f * Time.deltaTime);

            yield return new WaitForEndOfFrame();
        }

        while (transform.localScale != new Vector3(1.5f, 1.5f, 1.5f))
        {
            transform.localScale = Vector3.MoveTowards(transform.localScale, new Vector3(1.5f, 1.5f, 1.5f), 3f * Time.deltaTime);

            yield return new WaitForEndOfFrame();
        }
       
        Tutorial.SkipTutorial();
    }
}
