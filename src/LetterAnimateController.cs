/*
 * Moves this letter's local position to a given point, using a coroutine started from StartMoving.
 */
using UnityEngine;
using System.Collections;

public class LetterAnimateController : MonoBehaviour {

    Vector3 targetposition;

    public void StartMoving(Vector3 Target)
    {
        targetposition = Target;
      StartCoroutine( MoveLetterToRandomPosition());
    }

    IEnumerator MoveLetterToRandomPosition()
    {
        while (transform.localPosition != targetposition)
        {
            // The step is 100 units per frame and is not scaled by time, so arrival takes a fixed
            // number of frames whatever the frame rate.
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, targetposition, 100f);
            yield return new WaitForEndOfFrame();
        }
    }


    // Update is called once per frame
    void Update () {
    
    }
}
