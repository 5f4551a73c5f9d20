/*
 * Two plain value structs whose constructors copy each argument into the matching field. One holds
 * an action's type, name, duration, forward move distance, vital, damage type, damage and stop
 * distance. The other holds a skill type and its cool time.
 */
using UnityEngine;

public struct ActionDictionary
{
    public eDfActionType type;
    public string actionName;
    public float duration;
    public float fwdMoveDistance;
    public float vital;
    public eDamageType damageType;
    public float damage;
    public float stopDistance;
    public ActionDictionary( eDfActionType ptype, string pactionName, float pduration, 
                                float pfwdMoveDistance, float pvital, eDamageType pdmgType, float pdamage, float pStopDistance )
    {
        type = ptype;
        actionName = pactionName;
        duration = pduration;
        fwdMoveDistance = pfwdMoveDistance;
        vital = pvital;
        damageType = pdmgType;
        damage = pdamage;
        stopDistance = pStopDistance;
    }
}

public struct SkillDictionary {
    public eJangpungType type;
    public float coolTime;
    public SkillDictionary( eJangpungType pType, float pCoolTime ){
        type = pType;
        coolTime = pCoolTime;
    }
}
