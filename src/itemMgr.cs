/*
 * Keeps a static list of spawned pickup items and answers position queries against it. initItemMgr
 * must run first: it finds the scene object named "item" to parent new items under and resets the
 * list. createItem loads a prefab for each known item type, drops it with a random offset and an
 * upward impulse, sets its item type and records it. Other code is expected to call removeItem
 * when an item goes away, while getItemInPoint and getItemShortest search only the items still
 * listed.
 */
using UnityEngine;
using System.Collections.Generic;

public class itemMgr
{
    public static Transform parent;					// 부모
    static List<GameObject> ListItem    = new List<GameObject>();    // 아이템

    public static void initItemMgr()     // 아이템 매니저 초기화
    {
        GameObject m_goItem = GameObject.Find("item");
        if (m_goItem != null)
        {
            parent = m_goItem.GetComponent<Transform>();
        }

        ListItem = new List<GameObject>();
    }

    public static void createItem(eItemType type, Vector3 pos)			// 아이템 생성
    {
        string path = string.Empty;
        bool can    = false;

        // The caller's height is ignored; with the later +1 every item spawns at y = 4.
        pos.y = 3f;

        if (type == eItemType.eLife) 
        {
            path = "modelMass/effect/itemLife";
            can = true;		// 체력증가 아이템
        }
        else if (type == eItemType.eMana) 
        {
            path = "modelMass/effect/itemMana";
            can = true;		// 마나증가 아이템
        }
        else if (type == eItemType.eCoin) 
        {
            path = "modelMass/effect/itemCoin";
            can = true;		// 코인 아이템
        }
        else if (type == eItemType.eTrophy) 
        {
            path = "modelMass/effect/itemTrophy";
            can = true;		// 트로피 아이템
        }

        // Any type without a branch above leaves can false, so nothing is spawned or recorded.
        if (can) 
        {
            // 오브젝트 생성
            pos.x += Random.Range(-1.0f, 1.0f);
            pos.y += 1.0f;
            pos.z += Random.Range(-1.0f, 1.0f);

            GameObject go = Object.Instantiate(Resources.Load(path)) as GameObject;

            if (go != null) 
            {
                go.transform.position = pos;
                if (parent != null) 
                {
                    go.transform.SetParent(parent.transform);
                }

                // 아이템 타입 설정
                item it = go.GetComponent<item>();
                if (it != null) 
                {
                    it.setItemType(type);
                }
                
                // 아이템을 튕기게 만든다.
                Rigidbody rb = go.GetComponent<Rigidbody>();
                if (rb != null)
                {
                    // The upward part of 10 to 15 always exceeds the sideways parts of at most 5,
                    // so each item pops up before falling.
                    Vector3 addVec = new Vector3(Random.Range(-5f, +5f), Random.Range(10f, 15f), Random.Range(-5f, +5f));
                    rb.AddForce(addVec, ForceMode.Impulse);
                }

                ListItem.Add(go);
            }

        }
    }

    public static void removeItem(GameObject go) 
    {

        int max = ListItem.Count;

        // Removes only the first matching entry and then stops; a GameObject that is not listed
        // leaves the list unchanged.
        for (int i = 0; i < max; i++)
        {
            GameObject _go = ListItem[i];

            if (go != null && _go != null && go == _go)
            {
                ListItem.Remove(go);
                break;
            }
        }
    }

    /// <summary>
    /// Returns the first listed item within threshold in insertion order, not the nearest one; with
    /// no item in range, or an empty list, it returns null.
    /// </summary>
    public static GameObject getItemInPoint(Vector3 p, float threshold)
    {
        int max = ListItem.Count;

        for (int i = 0; i < max; i++)
        {
            GameObject go   = ListItem[i];
            float dist      = Vector3.Distance(p, go.transform.position);
                  dist      = Mathf.Abs(dist);

            if (dist <= threshold)
            {
                return go;
            }
        }

        return null;
    }

    public static GameObject getItemShortest(Vector3 p) 
    {

        int max             = ListItem.Count;
        // Items farther than 9999 units are never chosen, and because of <= an item that ties the
        // best distance replaces the earlier one.
        float threshold     = 9999f;
        GameObject ret      = null;

        for (int i = 0; i < max; i++) 
        {
            GameObject go   = ListItem[i];
            float dist      = Vector3.Distance(p, go.transform.position);
                  dist      = Mathf.Abs(dist);

            if (dist <= threshold) 
            {
                ret         = go;
                threshold   = dist;
            }
        }

        return ret;
    }
}
