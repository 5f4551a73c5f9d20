using UnityEngine;

public class effectFloorText : MonoBehaviour {

    // Use this for initialization
    void Start() {
        // Removes this text three seconds after it appears; it is not pooled.
        Destroy(gameObject, 3.0f);

    }

    // Update is called once per frame
    void Update() {

    }

}
