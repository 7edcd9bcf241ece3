/*
 * Receives OnClick and takes no action.
 */
using UnityEngine;

public class ShowAdvertisingController : MonoBehaviour {

    void OnClick()
    {

    }
}
