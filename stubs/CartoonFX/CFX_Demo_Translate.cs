// Stand-in for CFX_Demo_Translate of the Cartoon FX asset: moves its object every frame while enabled.
using UnityEngine;

public class CFX_Demo_Translate : MonoBehaviour
{
    public float speed = 1f;
    public Vector3 direction = Vector3.forward;

    void Update()
    {
        transform.position += direction * (speed * Time.deltaTime);
    }
}
