using UnityEngine;
using DG.Tweening;

/// <summary>
/// A component whose scale animation start and stop methods have empty bodies and do nothing.
/// </summary>
public class ScaleAnimateController : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    public void StartScaleAnimate()
    {
    }

    public void StopScaleAnimate()
    {
    }

}
