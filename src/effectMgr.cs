/*
 * Keeps pools of prebuilt effect objects in two static lists, so other code can show effects
 * through static calls without instantiating anything. Awake creates the lists. Start fills
 * effectList with 30 objects for each hit type, 10 flares and 5 each of coin, life and trophy
 * pickups, and fills effectPointList with 20 floating texts. All start inactive under two new root
 * objects. Each show method activates the first inactive object of the requested type at the given
 * position; when every object of that type is active, nothing is shown.
 */
using UnityEngine;
using System.Collections.Generic;

public class effectMgr : MonoBehaviour {

    /// <summary>
    /// Parent for the pooled hit, flare and pickup objects.
    /// </summary>
    GameObject rootEffect;
    /// <summary>
    /// Parent for the pooled text objects.
    /// </summary>
    GameObject rootTextEffect;

    /// <summary>
    /// Shared through static fields; Awake replaces them with new empty lists.
    /// </summary>
    public static List<stEffect> effectList;
    public static List<stEffect> effectPointList;

    void Awake() {
        effectList = new List<stEffect>();
        effectPointList = new List<stEffect>();
    }

    // Use this for initialization
    void Start() {
        // effect root gameobject 생성
        rootEffect = new GameObject();
        rootEffect.name = "hitEffects";

        rootTextEffect = new GameObject();
        rootTextEffect.name = "textEffects";

        Transform trsTextEffect = rootTextEffect.transform;
        if (trsTextEffect != null) {
            Vector3 pos = trsTextEffect.localPosition;
            pos.y = 0f;
            trsTextEffect.localPosition = pos;
        }

        // effectList 에 각 effect 를 load 한다.
        loadEffectHit(effectType.eHit1);
        loadEffectHit(effectType.eHit2);
        loadEffectHit(effectType.eHitBlock);
        loadEffectFlare();
        loadEffectItemGet();
        loadEffectText(effectType.eTextPoint);
    }

    // Update is called once per frame
    void Update() {

    }

    /// <summary>
    /// Picks the prefab by type: eHit2 loads effectHitBig, eHitBlock loads effectHitBlocking and
    /// anything else loads effectHit1, with 30 inactive copies of each.
    /// </summary>
    void loadEffectHit(effectType type) {
        string path = "modelMass/effect/effectHit1";
        if (type == effectType.eHit2) {
            path = "modelMass/effect/effectHitBig";
        } else if (type == effectType.eHitBlock) {
            path = "modelMass/effect/effectHitBlocking";
        }

        for (int t=0; t<30;t++) {
            GameObject go = Instantiate(Resources.Load(path)) as GameObject;
            Vector3 pos = new Vector3(0f, 0f, 0f);
            pos.y = 2f;
            go.transform.localPosition = pos;

            go.SetActive(false);

            go.transform.SetParent(rootEffect.transform);

            stEffect effTemp;
            effTemp = new stEffect();
            effTemp.type = type;
            effTemp.obj = go;
            effectList.Add(effTemp);
        }
    }

    /// <summary>
    /// The height is forced to 2 whatever pos.y is. The method returns at once if Awake has not yet
    /// created the list.
    /// </summary>
    public static void showEffectHit(effectType type, Vector3 pos) {
        if (effectList == null) return;

        int count = effectList.Count;

        for (int i = 0; i < count; i++) {
            stEffect effTemp = effectList[i];
            if (effTemp.type == type) {
                if (effTemp.obj.activeSelf == false) {
                    Vector3 posTemp = pos;
                    posTemp.y = 2f;
                    effTemp.obj.transform.localPosition = posTemp;
                    effTemp.obj.SetActive(true);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Text objects are tilted 90 degrees on x. The TextMesh comes from a child and may be null,
    /// which showEffectPoint checks.
    /// </summary>
    void loadEffectText(effectType type) {
        string path = "modelMass/effect/effectTextPoint2";
        for(int t=0; t<20;t++) {
            GameObject go = Instantiate(Resources.Load(path)) as GameObject;
            Vector3 pos = new Vector3(0f, 0f, 0f);
            Vector3 vec = new Vector3(90f, 0f, 0f);

            go.transform.position = pos;
            go.transform.localEulerAngles = vec;

            go.SetActive(false);

            go.transform.SetParent(rootTextEffect.transform);
            
            TextMesh tm = go.gameObject.GetComponentInChildren<TextMesh>();

            stEffect effTemp;
            effTemp = new stEffect();
            effTemp.type = type;
            effTemp.obj = go;
            effTemp.txt = tm;
            effectPointList.Add(effTemp);
        }
    }

    /// <summary>
    /// The text is raised 2 units above pos, added to pos.y rather than replacing it as the hit
    /// effects do. team picks the colour: 0 red, 1 blue, 3 yellow and any other value grey, all
    /// with alpha 0.75.
    /// </summary>
    public static void showEffectPoint(effectType type, string str, Vector3 pos, int team) {
        if (effectPointList == null) return;

        int count = effectPointList.Count;

        Vector3 posTemp = pos; posTemp.y += 2f;

        Color col = new Color(0.75f, 0.75f, 0.75f, 0.75f);
        if (team == 0) {
            col = new Color(1f, 0.2f, 0.2f, 0.75f);
        } else if (team == 1) {
            col = new Color(0.2f, 0.2f, 1f, 0.75f);
        } else if (team == 3) {
            col = new Color(0.8f, 0.8f, 0.4f, 0.75f);
        }
        for (int i = 0; i < count; i++) {
            stEffect effTemp = effectPointList[i];
            if (effTemp.type == type) {
                if (effTemp.obj.activeSelf == false) {
                    effTemp.obj.GetComponent<Transform>().localPosition = posTemp;
                    effTemp.obj.SetActive(true);
                    if (effTemp.txt != null) {
                        effTemp.txt.text = str;
                        effTemp.txt.color = col;
                    }
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Flares share effectList with the hit effects; their type keeps them apart in the search.
    /// </summary>
    void loadEffectFlare() {
        string path = "modelMass/effect/effectFlare1";
        for (int t = 0; t < 10; t++) {
            GameObject go = Instantiate(Resources.Load(path)) as GameObject;
            Vector3 pos = new Vector3(0f, 0f, 0f);
            pos.y = 2f;
            go.transform.localPosition = pos;

            go.SetActive(false);

            go.transform.SetParent(rootEffect.transform);

            stEffect effTemp;
            effTemp = new stEffect();
            effTemp.type = effectType.eFlare;
            effTemp.obj = go;
            effectList.Add(effTemp);
        }
    }

    /// <summary>
    /// Flares are placed at a fixed height of 4.
    /// </summary>
    public static void showEffectFlare(Vector3 pos) {
        int count = effectList.Count;
        effectType type = effectType.eFlare;

        for (int i = 0; i < count; i++) {
            stEffect effTemp = effectList[i];
            if (effTemp.type == type) {
                if (effTemp.obj.activeSelf == false) {
                    Vector3 posTemp = pos;
                    posTemp.y = 4f;
                    effTemp.obj.transform.localPosition = posTemp;
                    effTemp.obj.SetActive(true);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Three pickup kinds with 5 copies each at triple scale; showEffectItemGet selects among them
    /// by the type passed in.
    /// </summary>
    void loadEffectItemGet() {
        string path = "modelMass/effect/effectItemGetCoin";
        for (int t = 0; t < 5; t++) {
            GameObject go = Instantiate(Resources.Load(path)) as GameObject;
            Vector3 pos = new Vector3(0f, 0f, 0f);
            pos.y = 2f;
            go.transform.localPosition = pos;
            go.transform.localScale = new Vector3(3f, 3f, 3f);

            go.SetActive(false);

            go.transform.SetParent(rootEffect.transform);

            stEffect effTemp;
            effTemp = new stEffect();
            effTemp.type = effectType.eItemGetCoin;
            effTemp.obj = go;
            effectList.Add(effTemp);
        }

        path = "modelMass/effect/effectItemGetLife";
        for (int t = 0; t < 5; t++) {
            GameObject go = Instantiate(Resources.Load(path)) as GameObject;
            Vector3 pos = new Vector3(0f, 0f, 0f);
            pos.y = 2f;
            go.transform.localPosition = pos;
            go.transform.localScale = new Vector3(3f, 3f, 3f);

            go.SetActive(false);

            go.transform.SetParent(rootEffect.transform);

            stEffect effTemp;
            effTemp = new stEffect();
            effTemp.type = effectType.eItemGetLife;
            effTemp.obj = go;
            effectList.Add(effTemp);
        }

        path = "modelMass/effect/effectItemGetTrophy";
        for (int t = 0; t < 5; t++) {
            GameObject go = Instantiate(Resources.Load(path)) as GameObject;
            Vector3 pos = new Vector3(0f, 0f, 0f);
            pos.y = 2f;
            go.transform.localPosition = pos;
            go.transform.localScale = new Vector3(3f, 3f, 3f);

            go.SetActive(false);

            go.transform.SetParent(rootEffect.transform);

            stEffect effTemp;
            effTemp = new stEffect();
            effTemp.type = effectType.eItemGetTrophy;
            effTemp.obj = go;
            effectList.Add(effTemp);
        }
    }

    /// <summary>
    /// Same pool search as showEffectHit, but at height 4.
    /// </summary>
    public static void showEffectItemGet(effectType type, Vector3 pos) {
        int count = effectList.Count;

        for (int i = 0; i < count; i++) {
            stEffect effTemp = effectList[i];
            if (effTemp.type == type) {
                if (effTemp.obj.activeSelf == false) {
                    Vector3 posTemp = pos;
                    posTemp.y = 4f;
                    effTemp.obj.transform.localPosition = posTemp;
                    effTemp.obj.SetActive(true);
                    break;
                }
            }
        }
    }
}
