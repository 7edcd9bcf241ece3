/*
 * Loads a demo scene by name. Releasing the left mouse button in any scene other than "Main"
 * returns to "Main".
 */
using UnityEngine;

public class GAFSceneController : MonoBehaviour
{
    public void RunDemoScene(string _SceneName)
    {
        Application.LoadLevel(_SceneName);
    }

    void Update()
    {
        if (Input.GetMouseButtonUp(0) && Application.loadedLevelName != "Main")
        {
            Application.LoadLevel("Main");
        }
    }
}
