/*
 * Destructible box: each collision subtracts the impact speed from vital. On the next Update with
 * vital at or below 0, the box spawns a broken model, drops loot through itemMgr and destroys
 * itself.
 */
using UnityEngine;

 public class envBox: MonoBehaviour {
    
    public float vital;
    public int type;

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {
        // type picks the broken model: 1 is woodbong, 2 is stonebox (kept at prefab scale) and any
        // other value is woodbox; the wood models are doubled in size.
        if (vital <= 0f) { 
            string path = "modelMass/env/woodbox1Destroy";
            if (type == 1) {
                path = "modelMass/env/woodbongDestroy";
            } else if (type == 2) {
                path = "modelMass/env/stonebox1Destroy";
            }

            GameObject go = Instantiate(Resources.Load(path)) as GameObject;
            if (go != null) {
                go.transform.localPosition = gameObject.transform.localPosition;
                go.transform.eulerAngles = gameObject.transform.localEulerAngles;
                if (type != 2) {
                    go.transform.localScale = new Vector3(2f, 2f, 2f);
                }
            }

            // With int bounds, Range excludes 2 and returns 0 or 1, so a life item drops half the
            // time, while 5 coins always drop.
            int rand = Random.Range(0, 2);
            if (rand == 0) {
                itemMgr.createItem(eItemType.eLife, gameObject.transform.localPosition);
            }
            for(int t=0; t<5; t++) { 
                itemMgr.createItem(eItemType.eCoin, gameObject.transform.localPosition);
            }
            Destroy(gameObject);
        }
    }

    void OnCollisionEnter(Collision col) {
        // An impact at a relative speed of 3 units per second removes 3 vital.
        float force = col.relativeVelocity.magnitude;
        vital = vital - force;
    }
}
