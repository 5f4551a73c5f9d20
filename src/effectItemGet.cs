/*
 * Pickup effect that rises along y and z, 0.15 units per frame for the first 0.25 s and 0.03 after
 * that, then deactivates after 1 s with its timer reset for reuse. The steps are per frame and not
 * scaled by time.
 */
using UnityEngine;

public class effectItemGet : MonoBehaviour {

    float timer;


    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {
        if (timer == 0) {
        }
        Vector3 pos = transform.position;
        if (timer >= 0.25f) {
            pos.y += 0.03f;
            pos.z += 0.03f;
        } else {
            pos.y += 0.15f;
            pos.z += 0.15f;
        }
        transform.position = pos;

        timer += Time.deltaTime;
        if (timer >= 1f) {
            gameObject.SetActive(false);
            timer = 0f;
        }
    }

}
