/*
 * Floating score text that rises like the pickup effect and copies the camera's x angle each
 * frame, so it tilts with the view. It deactivates after 1 s with its timer reset for reuse.
 */
using UnityEngine;

public class effectPoint : MonoBehaviour {

    float timer;
    public int pointType;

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

        Vector3 camAngle = Camera.main.transform.localEulerAngles;
        Vector3 txtAngle = transform.localEulerAngles;
        txtAngle.x = camAngle.x;
        transform.localEulerAngles = txtAngle;

        timer += Time.deltaTime;
        if (timer >= 1f) {
            gameObject.SetActive(false);
            timer = 0f;
        }
    }
}
