/*
 * Slides two doors apart when the object is enabled and back together on request, with door sounds
 * through SoundManager. OnEnable resets the open flags and starts OpenDoor, which waits 0.2 s and
 * moves each door toward its own target until it is within 0.1. CloseDoors runs CloseDoor, which
 * drives both doors to their home points at 15 units per second, waits half a second on arrival,
 * stops sound effects and calls Yes. OnDisable snaps the doors home, so the next enable opens from
 * closed.
 */
using UnityEngine;
using System.Collections;

public class FixiAnimationManager : MonoBehaviour {

    public GameObject AnimationPanel;
    public GameObject LeftDoor;
    public GameObject RightDoor;
    public Transform LeftTarget;
    public Transform RightTarget;

    public Transform TargetHome;
    public Transform TargetHome2;
    /// <summary>
    /// open ends the OpenDoor loop. CloseDoor also sets it, so an opening still in progress stops
    /// once closing begins.
    /// </summary>
    bool open;
    bool close;

    bool openLeft;
    bool openRight;

    bool closeLeft;
    bool closeRight;
    // Use this for initialization
    void Start () {

        open = false;
        close = false;

    }
    void OnEnable()
    {
        open = openLeft = openRight = false;
        StartCoroutine(OpenDoor());
    }
    void OnDisable()
    {
            LeftDoor.transform.position = TargetHome.transform.position;
            RightDoor.transform.position = TargetHome2.transform.position;
    }
    public void CloseDoors(System.Action Yes, System.Action No)    
    {
        StartCoroutine(CloseDoor( (bool my) =>
        {
            // CloseDoor only ever passes true, so No is not called from this path.
            if (my)
            {
                SoundManager.StopSFX();
                Yes();
            }
            else
            {
                No();
            }
        }));
    }
    IEnumerator CloseDoor(System.Action<bool> callback)
    {
        SoundManager.PlaySFX("CloseDoor");
        close = false;
        while (!close)
        {
            open = true;
            // Both doors step in the same frame, so they close together.
            LeftDoor.transform.position = Vector3.MoveTowards(LeftDoor.transform.position, TargetHome.position, 15f * Time.deltaTime);
            RightDoor.transform.position = Vector3.MoveTowards(RightDoor.transform.position, TargetHome2.position, 15f * Time.deltaTime);
            // Colliders stay on while the doors move and are turned off once the doors rest.
            LeftDoor.gameObject.GetComponent<BoxCollider>().enabled = true;
            RightDoor.gameObject.GetComponent<BoxCollider>().enabled = true;
             
            // MoveTowards lands exactly on the home point, so this tight 0.001 check is still
            // reached.
            if(Vector3.Distance(LeftDoor.transform.position, TargetHome.position) < 0.001f && Vector3.Distance(RightDoor.transform.position, TargetHome2.position) < 0.001f)
            {
                yield return new WaitForSeconds(0.5f);

                close = true;
                LeftDoor.gameObject.GetComponent<BoxCollider>().enabled = false;
                RightDoor.gameObject.GetComponent<BoxCollider>().enabled = false;
                callback(true);
                yield break;            
            }                 

            yield return new WaitForEndOfFrame();
        }
    }
    IEnumerator OpenDoor()
    {
        yield return new WaitForSeconds(0.2f);
        SoundManager.PlaySFX("OpenDoor");
        
        while (!open)
        {
            LeftDoor.gameObject.GetComponent<BoxCollider>().enabled = true;
            RightDoor.gameObject.GetComponent<BoxCollider>().enabled = true;

            // Each door stops on its own, and the loop exits only after both flags are set.
            if(Vector3.Distance(LeftDoor.transform.position, LeftTarget.position) < 0.1f)
            {
                LeftDoor.gameObject.GetComponent<BoxCollider>().enabled = false;
                openLeft = true;
            }
            else
            {
                LeftDoor.transform.position = Vector3.MoveTowards(LeftDoor.transform.position, LeftTarget.position, 13f * Time.deltaTime); 
            }

            if(Vector3.Distance(RightDoor.transform.position, RightTarget.position) < 0.1f)
            {
                RightDoor.gameObject.GetComponent<BoxCollider>().enabled = false;
                openRight = true;
            }
            else
            {
                RightDoor.transform.position = Vector3.MoveTowards(RightDoor.transform.position, RightTarget.position, 13f * Time.deltaTime); 
            }

            if(openLeft && openRight)
            {
                open = true;
                yield break;
            }     
            yield return new WaitForEndOfFrame();
        }
    }
}
