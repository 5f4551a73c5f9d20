/*
 * Pet that each frame asks itemMgr for the nearest item, collects it within 0.5 units and credits
 * it to myFighterNav, then faces the item and walks forward. Speed is set once in Start as 0.7 +
 * 0.3 per level, so level 1 gives 1.0 units per second. A distance of 9999 marks that there is no
 * item and stops movement.
 */
using UnityEngine;

public class CharPet : MonoBehaviour {

    public int level = 1;   // 레벨 
    public Vector3 shortestPos = new Vector3(0f, 0f, 0f);
    public CharNav myFighterNav;

    public float mySpeed = 1.0f;

    Animator anim;

    // Use this for initialization
    void Start() {
        if (anim == null) {
            anim = GetComponent<Animator>();
        }

        mySpeed = 0.7f + level * 0.3f;
    }

    // Update is called once per frame
    void Update() {
        GameObject goShortest = null;
        // 가장 가까운 먹이 찾기.
        goShortest = findShortestItem();

        // 가장 가까운 먹이 위치에서 먹이 먹기.
        float dist = checkCoinGain(goShortest);


        // 가장 가까운 먹이 방향으로 고개 돌리기.
        updateDirection(goShortest);

        
        movePosition(dist);

    }
    
    GameObject findShortestItem() {
        GameObject goShortest = itemMgr.getItemShortest(transform.localPosition);
        if (goShortest != null) {
            // When no item is found, shortestPos keeps the last item's position.
            this.shortestPos = goShortest.transform.localPosition;
        } else {
        }

        return goShortest;
    }

    float checkCoinGain(GameObject go) {
        float dist = 9999f;

        if (go != null) {
            dist = Vector3.Distance(go.transform.localPosition, transform.localPosition);
            dist = Mathf.Abs(dist);
            if (dist <= 0.5f) {
                item itm = go.GetComponent<item> ();
                if (itm != null) {
                    eItemType type = itm.getItemType();
                    if (myFighterNav != null) {
                        myFighterNav.itemGain(type, go.transform.localPosition);
                    }
                    itm.removeItem();
                }
            }
        }

        return dist;
    }

    void updateDirection(GameObject go) {
        if (go != null) {
            Vector3 lookVector = shortestPos - transform.localPosition;
            // LookRotation uses the full 3D offset, so the pet also tilts when the item's height
            // differs.
            transform.rotation = Quaternion.LookRotation(lookVector);
        }
    }

    void movePosition(float dist) {
        if (dist != 9999f) {
            transform.localPosition += transform.forward * mySpeed * Time.deltaTime;
        }
    }
}
