/*
 * Receives animation events for one character: attack-in and attack-out events show and hide a
 * child object named "attackball", attack-in events are counted, and three skill events are passed
 * on to a CharNav component on the same object. The child reference is resolved in Update and the
 * CharNav reference on first use, and each lookup repeats while it comes back empty.
 */
using UnityEngine;

public class attackballHandler : MonoBehaviour {

    GameObject attackBall;
    int myAttackCount ;
    CharNav cn;

    // Use this for initialization
    void Start()
    {
        myAttackCount = 0;
    }

    // Update is called once per frame
    void Update () 
    {
        // The lookup repeats only while the reference is still null, so once the child is found it
        // is not searched again.
        if (attackBall == null )
        {
            attackBall = transform.Find("attackball").gameObject;
        }
    }

    void OnAnimationEventAttackIn()
    {
        // The count rises even when the child has not been found yet.
        myAttackCount++;
        if (attackBall != null)
        {
            attackBall.SetActive(true);
        }
    }


    //-------------------------------------------
    /// 스킬은 active 상태를 변경해줄 필요 없음... 어짜피 동적으로 생성해낼 애니메이션들임.. 그 애니메이션들이 OnAnimationEventBlast를 호출해 줄 것임.(blast,hadoken,atata)
    void OnAnimationEventBlast()
    {
        if (cn == null)
        {
            cn = GetComponent<CharNav>();
        }
        if (cn != null)
        {
            cn.jangPungBlast();
        }
    }

    void OnAnimationEventHadoken()
    {
        if (cn == null)
        {
            cn = GetComponent<CharNav>();
        }
        if (cn != null)
        {
            cn.jangPungHadoken();
        }
    }

    void OnAnimationEventAtata()
    {
        if (cn == null)
        {
            cn = GetComponent<CharNav>();
        }
        if (cn != null)
        {
            cn.jangPungAtata();
        }
    }


    void OnAnimationEventAttackOut()
    {
        if (attackBall != null)
        {
            attackBall.SetActive(false);
        }
    }

    public int getAttackCount()
    {
        return myAttackCount;
    }
}
