using UnityEngine;

public class NguiParticleRenderer : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
        // The sorting layer must exist in the project settings; it decides the draw order of these
        // particles.
        particleSystem.renderer.sortingLayerName = "ParticleLayer";             
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
