/*
 * Flies a preview toward TargetPreview while shrinking it to 0.2, then shows the target and hides
 * itself. StartPreviewMoving turns on its own texture and runs the move. FantomPreview's texture
 * is visible only during the flight, and isEnd is called on arrival, before this object is
 * deactivated. speed is static, so all instances share it.
 */
using UnityEngine;
using System.Collections;

public class PreviewMoveController : MonoBehaviour {

    public GameObject TargetPreview;
    public GameObject FantomPreview;
    
    Vector3 NewScale = new Vector3(0.2f, 0.2f, 0.2f);

    public static float speed = 2f;
	// Use this for initialization
	void Start () {
	}

    public void StartPreviewMoving(System.Action isEnd)
    {
        GetComponent<UITexture>().enabled = true;
      
        StartCoroutine(MoveToTheMiniPreview((bool my) => {
            if (my)
            {
                isEnd();
            }
        }));
    }

    IEnumerator MoveToTheMiniPreview(System.Action<bool> Final)
    {
        FantomPreview.GetComponent<UITexture>().enabled = true;
        while (transform.position != TargetPreview.transform.position)
        {
            transform.position = Vector3.MoveTowards(transform.position, TargetPreview.transform.position, speed * Time.deltaTime);
            // Scale uses the same step size as position, so it can reach 0.2 before or after the
            // move ends. Only arrival at the target position ends the loop.
            transform.localScale = Vector3.MoveTowards(transform.localScale, NewScale, speed * Time.deltaTime);

            yield return new WaitForEndOfFrame();
        }

        TargetPreview.SetActive(true);
        Final(true);
        gameObject.SetActive(false);
        FantomPreview.GetComponent<UITexture>().enabled = false;

        yield break;
    }

    // Update is called once per frame
    void Update ()
    {
       
    }
}
