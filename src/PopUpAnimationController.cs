/*
 * Animates a popup. On enable it enlarges Transparent and grows itself from 0.1 in steps of 0.12.
 * CloseThisPopUp shrinks it the same way and then deactivates it. TestButton places the popup at a
 * given transform's local position, activates it and slides it to the local origin, and
 * CloseWithAnimation slides it back to that remembered spot. Every step is a fixed amount per
 * short wait and is not scaled by frame time.
 */
using UnityEngine;
using System.Collections;

public class PopUpAnimationController : MonoBehaviour {

    Vector3 MyPosition;
    
    Vector3 StartScale = new Vector3(0.1f, 0.1f, 1f);
    Vector3 FinishScale = new Vector3(0.9f, 0.9f, 0.9f);
    Vector3 TransparentScale = new Vector3(10f, 10f, 1f);
    Vector3 FinishPosition = new Vector3(0f, 0f, 0f);

    public GameObject Transparent;

    void OnEnable()
    {
        Transparent.transform.localScale = TransparentScale;
        transform.localScale = StartScale;
        StartCoroutine(ScaleIosAnimationEnable());
    }
    void OnDisable()
    {
    }
    public void TestButton(Transform position)
    {
        Debug.Log(position.localPosition);
        MyPosition = position.localPosition;
        transform.localPosition = MyPosition;
        // If the popup was inactive, this triggers OnEnable, so the grow animation runs alongside
        // the slide.
        gameObject.SetActive(true);
        StartCoroutine(MoveToTheCenterScreen());
    }
    IEnumerator MoveToTheHome()
    {
        while (transform.localPosition != MyPosition)
        {
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, MyPosition, 150f);

            yield return new WaitForSeconds(0.01f);
        }
        yield break;
    }
    IEnumerator MoveToTheCenterScreen()
    {
        while (transform.localPosition != FinishPosition)
        {
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, FinishPosition, 150f);

            yield return new WaitForSeconds(0.01f);
        }
        yield break;
    }
    public void CloseThisPopUp()
    {
        StartCoroutine(ScaleIosAnimationDisable());
    }
    public void CloseWithAnimation()
    {
        StartCoroutine(MoveToTheHome());
    }
    IEnumerator ScaleIosAnimationDisable()
    {
        while (transform.localScale.x > StartScale.x)
        {
            transform.localScale -= new Vector3(0.12f, 0.12f, 0f);

            yield return new WaitForSeconds(0.01f);
        }
        gameObject.SetActive(false);

        yield break;
    }
    IEnumerator ScaleIosAnimationEnable()
    {
        
        // Growth stops on the first step past 0.9. Starting at 0.1, six steps reach 0.82 and the
        // seventh reaches 0.94.
        while (transform.localScale.x < FinishScale.x)
        {
            transform.localScale += new Vector3(0.12f, 0.12f, 0f);

            yield return new WaitForSeconds(0.015f);
        }
        yield break;
    }
}
