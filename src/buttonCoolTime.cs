/*
 * Shows a skill button's cooldown as an Image fill: Start takes the skill level for the chosen
 * type from DfUserData and the cooldown length from UnitLib, OnButtonStartCoolTime sets the finish
 * time, and each Update turns the remaining time into a fill fraction that getReady compares with
 * 1.
 */
using UnityEngine;
using UnityEngine.UI;


public class buttonCoolTime : MonoBehaviour
{
    Image img;
    float nexTime;
    float coolTime;
    float percentResult;

    public eJangpungType type;

	// Use this for initialization
	void Start () 
    {
        int skillLevel = 1;
        // A type outside these four keeps level 1.
        switch (type)
        {
            case eJangpungType.eBlast:
                skillLevel = DfUserData.Instance.levelSkillBlast;
                break;
            case eJangpungType.eHadoken:
                skillLevel = DfUserData.Instance.levelSkillHadoken;
                break;
            case eJangpungType.eAtata:
                skillLevel = DfUserData.Instance.levelSkillAtata;
                break;
            case eJangpungType.eBrother:
                skillLevel = DfUserData.Instance.levelSkillBrother;
                break;
        }

        coolTime = UnitLib.getSkillDicCoolTime(type, skillLevel);

        img = GetComponent<Image>();
        nexTime = 0.0f;
        percentResult = 1.0f;
    }
	
	// Update is called once per frame
	void Update () 
    {
        calFillPercent();
	}
    
    //-----------------------
    /// 호출받으면
    public void OnButtonStartCoolTime()
    {
        if (Time.time < nexTime)
        {
            return;
        }        
        // A press during a running cooldown returns early, so the finish time is never pushed
        // back.
        nexTime = Time.time + coolTime;
    }

    void calFillPercent()
    {
        float percent = 1.0f;
        if ( Time.time < nexTime )
        {
            float lastTime = nexTime - Time.time;
            // Example: coolTime 4 pressed at time 10 sets nexTime 14; at time 11 the fill is 1 -
            // 3/4 = 0.25, and from 14 on it stays 1.
            percent = 1 - lastTime / coolTime;
        }
        percentResult = percent;
        if (img != null)
        {
            img.fillAmount = percent;
        }
    }

    public bool getReady()
    {
        if( percentResult >= 1.0f )
        {
            return true;
        }
        return false;
    }
}
