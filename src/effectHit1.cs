/*
 * Pooled hit spark whose sound is chosen by hitType in Start: 1 plays punchHit2, 2 plays blocking
 * and any other value plays punchHit1. Each activation plays the sound once, turns toward the
 * camera and deactivates after 0.3 s, with the timer reset for reuse.
 */
using UnityEngine;

public class effectHit1 : MonoBehaviour {

    /// <summary>
    /// Read only in Start, so changing it later does not change the clip.
    /// </summary>
    public int hitType;
    float timer;
    AudioSource aud;

    // Use this for initialization
    void Start() {
        aud = gameObject.AddComponent<AudioSource>();
        if (aud != null) {
            string path = "sound/punchHit1";
            if (hitType == 1) {
                path = "sound/punchHit2";
            } else if (hitType == 2) {
                path = "sound/blocking";
            }
            AudioClip ac = Resources.Load(path) as AudioClip;
            if (ac != null) {
                aud.clip = ac;
            }
            aud.playOnAwake = false;
        }
    }

    // Update is called once per frame
    void Update() {
        if (timer == 0) {
            if (aud != null) {
                aud.Play();
            }
        }

        transform.LookAt(Camera.main.transform.position);
        timer += Time.deltaTime;

        if (timer >= 0.3f) {
            gameObject.SetActive(false);
            timer = 0f;
        }
    }

}
