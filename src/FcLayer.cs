/*
 * Holds inspector values only; its Start and Update are empty.
 */
using UnityEngine;

public class FcLayer : MonoBehaviour
{
    public int from;
    public int to;
    public float scaleMin;

    void Start()
    {
    }

    void Update()
    {
    }
}
