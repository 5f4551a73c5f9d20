using UnityEngine;

/// <summary>
/// Spins the aura around its Z axis at 100 degrees per second, independent of frame rate.
/// </summary>
public class Aura : MonoBehaviour {

	// Use this for initialization
	void Start () 
    {
        
	}
	
	// Update is called once per frame
	void Update () 
    {
        transform.Rotate(0, 0, Time.deltaTime * 100);
	}
}
