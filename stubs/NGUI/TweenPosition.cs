// Stand-in for the NGUI UI library: TweenPosition (moves localPosition in game time, then runs onFinished).
using System.Collections.Generic;
using UnityEngine;

public class TweenPosition : MonoBehaviour
{
    public Vector3 from;
    public Vector3 to;
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    float factor;
    bool playing;

    public void ResetToBeginning()
    {
        factor = 0f;
        transform.localPosition = from;
    }

    public void SetStartToCurrentValue()
    {
        from = transform.localPosition;
    }

    public void PlayForward()
    {
        playing = true;
        enabled = true;
    }

    void Update()
    {
        if (!playing) return;
        factor = duration > 0f ? Mathf.Min(1f, factor + Time.deltaTime / duration) : 1f;
        transform.localPosition = Vector3.Lerp(from, to, factor);
        if (factor < 1f) return;
        // When it finishes, the tween stays enabled here, unlike NGUI's tweeners, which disable
        // themselves.
        playing = false;
        EventDelegate.Execute(onFinished);
    }
}
