/*
 * Starts two endless yoyo tweens, each moving a cube by (-2,2,0) relative to where it started over
 * 1 second. cubeA uses the DOMove shortcut, and cubeB uses a generic getter/setter tween.
 */
using UnityEngine;
using DG.Tweening;

public class Basics : MonoBehaviour
{
    public Transform cubeA;
    public Transform cubeB;

    void Start()
    {
        DOTween.Init(false, true, LogBehaviour.ErrorsOnly);

        cubeA.DOMove(new Vector3(-2f, 2f, 0f), 1)
             .SetRelative()
             .SetLoops(-1, LoopType.Yoyo);
        DOTween.To(() => cubeB.position, x => cubeB.position = x, new Vector3(-2f, 2f, 0f), 1)
               .SetRelative()
               .SetLoops(-1, LoopType.Yoyo);
    }
}
