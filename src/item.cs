/*
 * Pickup that spins at 180 degrees per second and stops falling at height 0.8, where it becomes a
 * trigger with gravity off. It bobs during its last 3 s, keeps a child shadow beneath it and
 * removes itself after 10 s. removeItem also unregisters it from itemMgr, and collectors call it
 * after claiming the item.
 */
using UnityEngine;

public class item : MonoBehaviour {

    float startTime;
    float lifeTime = 10f;
    float lifeTimeLeave = 3f;
    eItemType type;

    GameObject shadow;

    int seq = 0;
    SphereCollider sc;
    Rigidbody rb;

    // Use this for initialization
    void Start() {
        startTime = Time.time;

        sc = GetComponent<SphereCollider> ();
        rb = GetComponent<Rigidbody> ();
    }

    // Update is called once per frame
    void Update() {
        Vector3 vec = transform.localEulerAngles;
        vec.x = 0.0f;
        vec.y = Time.time * 180f;
        vec.z = 0.0f;
        transform.localEulerAngles = vec;

        Vector3 pos = transform.localPosition;
        // Once below 0.8, the item is held at that height and no longer collides physically.
        if (pos.y < 0.8f) {
            pos.y = 0.8f;

            if (sc != null) {
                sc.isTrigger = true;
            }
            if (rb != null) {
                rb.useGravity = false;
            }
            transform.localPosition = pos;
        }

        // From 7 s on, seq drives a 6-frame cycle: 3 frames up by 0.1, then 3 frames down by 0.1.
        if (Time.time >= (startTime + lifeTime - lifeTimeLeave)) {
            seq++;
            if ((seq % 6) < 3) {
                pos.y += 0.1f;
            } else {
                pos.y -= 0.1f;
            }
            transform.localPosition = pos;
        }

        updateShadow();

        if (startTime + lifeTime <= Time.time) {
            removeItem();
            return;
        }
    }

    void updateShadow() {
        if (shadow == null) {
            shadow = gameObject.transform.Find("shadow").gameObject;
        }
        if (shadow != null) {
            Vector3 pos = transform.position;
            // At a world height of 0.8, h = 0.8 * -0.5 - 0.3 = -0.7, placing the shadow below the
            // item.
            float h = pos.y * -0.5f - 0.3f;
            shadow.transform.localPosition = new Vector3(0f, h, 0f);
        }
    }

    public void setItemType(eItemType t) {
        type = t;
    }

    public eItemType getItemType() {
        return type;
    }

    /// <summary>
    /// Unregistering first means itemMgr stops handing out this item before Destroy takes effect at
    /// the end of the frame.
    /// </summary>
    public void removeItem() {
        itemMgr.removeItem(gameObject);
        Destroy(gameObject);
    }
}
