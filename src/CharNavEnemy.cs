/*
 * Adds enemy decision-making to CharNav. Start resets vital, mana and burning from UnitLib by
 * grade and level, and Update runs decideAction every frame. Each decision waits for
 * nextUpdateTime, removes a dead or fallen fighter through mass, and pushes a fighter stuck above
 * the ground. It then picks laugh, idle, run or the next scripted action by distance to the
 * nearest opponent.
 */
using UnityEngine;

public class CharNavEnemy : CharNav {
	
    // 마지막 Y 축의 좌표 
    private float lastYpos = 0;
    /// <summary>
    /// Time at which the rounded height last changed.
    /// </summary>
    private float posFixedAge = 0;

   	#region Override func
	public override void Start () {        
        base.Start ();
        loadCharParameter();
	}
    public override void Update() {
        base.Update();
        decideAction();
    }
	#endregion

    private void decideAction() {
        float duration = 0f;
        if (Time.time < nextUpdateTime) {
            return;
        }
        // Falling below -5 counts as death, and the fighter is then removed through mass.
        if (transform.position.y < -5) {
            vital = 0f;
        }
        if (vital <= 0) {
            if (mass != null) {
                mass.removeFighter(this.gameObject);
            }
            return;
        }
        if (transform.position.y > 0.4) {
            duration = behavourAction(eDfActionType.Type_AirWalk);
        }
        // 튕김 방지 시도...
        int ty = (int)(transform.position.y * 10);
        float y = ty / 10f;
        if (lastYpos == y) {
            if (lastYpos > 0.1 && Time.time > posFixedAge + 0.3) {
                if (rb != null) {
                    Vector3 fw = transform.forward * 10f;
                    fw.y = 10;
                    rb.AddForce(fw, ForceMode.Impulse);
                }
            }
        } else {
            lastYpos = y;
            posFixedAge = Time.time;
        }
        // When team 0 has no units left, the enemy laughs instead of choosing.
        if (mass != null && mass.getTeamUnitCount(0) == 0) {
            duration = behavourAction(eDfActionType.Type_Laugh);
        }
        if (duration == 0) {
            eDfActionType actionType;
			Vector3 shortPos;
			float d = getShortestOpositTeamDistance(out shortPos);
			// Beyond 8 units the enemy idles past 12 units, or past 1000 during the time warning,
			// and runs otherwise. Within 8 it takes the next scripted action.
			if (d > 8f) {
				float rDistance = 12f;
                if (mass != null && mass.isRemainTimeWarning()) {
                    rDistance = 1000f;
                }
                if (d > rDistance) {
					actionType = eDfActionType.Type_Idle;
				} else {
                    actionType = eDfActionType.Type_Run;
				}
			} else {
                actionType = getNextAction(true);
                if (actionType == eDfActionType.Type_Null) {
                    behavourFindEnemy();
                }
			}
			duration = behavourAction(actionType);
        }
        // behavourAction has already set nextUpdateTime. This sets it again from the returned
        // duration.
        if (duration > 0f) {
            nextUpdateTime = Time.time + duration;
        }
    }

    /// <summary>
    /// Vital starts full at the grade and level cap, mana starts empty, and burning is off.
    /// </summary>
    private void loadCharParameter() {
        this.vital = UnitLib.getVitalCapByCharLevel(grade, level, 1.0f);
        this.vitalCap = this.vital;
        this.mana = 0;
        this.manaCap = UnitLib.DEF_DEFAULT_MANA_CAP;
        this.isBurning = false;
    }
}
