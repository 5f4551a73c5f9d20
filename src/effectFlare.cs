/*
 * Pooled flare that plays the sound/itemget clip on its first frame, faces the camera and hides
 * itself after 0.3 s. Its timer is reset to 0 so the sound plays again on the next activation.
 */
using UnityEngine;

public class effectFlare : MonoBehaviour {

    float timer;
    AudioSource aud;

    // Use this for initialization
    void Start() {
        aud = gameObject.AddComponent<AudioSource>();
        if (aud != null) {
            string path = "sound/itemget";
            AudioClip ac = Resources.Load(path) as AudioClip;
            if (ac != null) {
                aud.clip = ac;
            }
            aud.playOnAwake = false;
        }
    }

    // Update is called once per frame
    void Update() {
        // timer is 0 only on the first frame after each activation.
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
