using UnityEngine;

public class ScoreController : MonoBehaviour {

    public static int Score = 0;

	// Use this for initialization
	void Start () {
        // Static, so it is reset each time an instance starts.
        Score = 0;

    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
