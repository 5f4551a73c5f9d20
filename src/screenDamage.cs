/*
 * On a frame where timer is zero, places the object one unit ahead of the main camera, with its x
 * angle 90 below the camera's. After 0.45 seconds it deactivates itself and resets timer for
 * reuse.
 */
using UnityEngine;

public class screenDamage : MonoBehaviour {
    float timer;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        if( timer == 0.0f ){
            transform.localPosition = Camera.main.transform.localPosition + Camera.main.transform.forward * 1;
            Vector3 tvector = Camera.main.transform.localEulerAngles; 
            tvector.x -= 90;
            transform.localEulerAngles = tvector;
        }
        timer += Time.deltaTime;
        if( timer >= 0.45f ){
            gameObject.SetActive(false);
            timer = 0;
        }
    }
}
