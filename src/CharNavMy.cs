/*
 * Player-side fighter built on CharNav that runs either the player's own character (Type_myChar)
 * or a short-lived helper whose remaining seconds and level are written to tm. Each frame, Update
 * runs the base update, refreshes the helper label and picks idle or run through decideAction.
 * Once the fighter has a mass, a tap is first tried as an item pickup and only otherwise treated
 * as an attack, a move or an automatic attack. FixedUpdate applies the chosen action, turns the
 * fighter toward shortestPos and updates the burning mana state. Item rates from the suit level
 * scale vitality, damage and attack interval.
 */
using UnityEngine;

public class CharNavMy : CharNav {

    /// <summary>
    /// Child object named "burn", found in Start and shown only while isBurning is set.
    /// </summary>
    GameObject goBurn;
    /// <summary>
    /// Index in actionList of the next combo attack; it wraps to 0 after the last entry.
    /// </summary>
    protected int myComboIdx = 0;

    /// <summary>
    /// Earliest Time.time at which autoAction may act again.
    /// </summary>
    protected float nextAutoUpdate = 0.0f;

    /// <summary>
    /// Consecutive frames the first touch was moving or stationary; any other phase resets it to 0.
    /// </summary>
    int movePressTouch = 0;
    /// <summary>
    /// Consecutive frames mouse button 0 was held; checkMoveUpdate starts moving once either
    /// counter reaches 12.
    /// </summary>
    int movePressMouse = 0;
    /// <summary>
    /// Last screen position of a held touch or mouse, raycast into the world by checkMoveUpdate.
    /// </summary>
    Vector3 movePos = new Vector3(0f, 0f, 0f);

    
    /// <summary>
    /// Multipliers from the suit item table, built as 1 + percent / 100; a value of 1 means no
    /// bonus.
    /// </summary>
    float itemVitalRate = 1f;
    float itemDamageRate = 1f;
    float itemAgilityRate = 1f;

    // Use this for initialization
    public override void Start() {
        base.Start();
        // Must run before loadCharParameter, since the vital cap there is scaled by itemVitalRate.
        initItemAdvantageValue();

        if (charType == eCharType.Type_myChar) {
            loadCharParameter(false);

            // The own character effectively never expires, since its end lies about 100 million
            // seconds ahead.
            remainLifeTime = Time.time + 100000000f;
        } else {
            loadCharParameter(true);

            // Helpers live 11 s plus 0.05 s per level, so level 20 gives 12 s; the last of those
            // seconds is spent lifting off in checkRemainedLifeTime.
            remainLifeTime = Time.time + 11f + level * 0.05f;

            jangPungBrother();
        }

        // Find returns null when there is no "burn" child, and goBurn then stays unset.
        Transform trsBurn = gameObject.transform.Find("burn");
        if (trsBurn != null) {
            goBurn = trsBurn.gameObject;
        }

    }

    // Update is called once per frame
    public override void Update() {
        bool fExistItem = false;

        base.Update();
        updateInformation();
        decideAction();

        // Without a mass, only the base update, the label and the idle/run choice run; input and
        // automatic attacks wait.
        if (mass == null) return;

          // A tap that hits an item is used up here, so the same tap does not also trigger an
          // attack below.
          fExistItem = inputPickUpItem();

        // While nextUnitHoldTime lies in the future, the fighter only turns toward taps
        // (attackTouchHandling with false) instead of attacking or moving.
        if (nextUnitHoldTime <= Time.time) {
            if (fExistItem == false) {
                updateInput();
                autoAction();
            }
        } else {
            attackTouchHandling(false);
        }

        checkRemainedLifeTime();

    }

    // Use this for initial physics loop
    public override void FixedUpdate() {
        updateAction();
        updateLookDirectionMy();

        checkManaUpdate();
    }

    /// <summary>
    /// Looks up the bonus table for the suit level of the current level; for example, a vitalRate
    /// of 20 gives itemVitalRate 1.2, a 20% larger vital cap.
    /// </summary>
    void initItemAdvantageValue() {
        eSuitLevel suitLv = UnitLib.getSuitLevelTypeByLevel(level);
        charItemDictionary chardic = UnitLib.getCharItemDic(suitLv);

        itemVitalRate = 1f + (chardic.vitalRate / 100f);
        itemDamageRate = 1f + (chardic.damageRate / 100f);
        itemAgilityRate = 1f + (chardic.agilityRate / 100f);
    }


    void updateInformation() {
        if (charType == eCharType.Type_myBrother) {
            // Shows the seconds left before the final lift-off second, truncated to two decimals:
            // with 5.678 s remaining, (4.678 * 100) becomes 467 and is shown as 4.67; negative
            // results clamp to 0.
            int rt = (int)((remainLifeTime - Time.time - 1f) * 100f);
            rt = (rt < 0) ? 0 : rt;

            float vf = rt / 100f;

            if (tm != null) {
                tm.text = "" + vf + "\nLv." + level;
            }
        }
    }

    /// <summary>
    /// Only idle or running fighters are turned; other actions keep their facing. The Slerp at 20 *
    /// deltaTime eases toward shortestPos on the horizontal plane.
    /// </summary>
    void updateLookDirectionMy() {
        if (currentAction == eDfActionType.Type_Idle || currentAction == eDfActionType.Type_Run) {
            Vector3 lookVector = shortestPos - transform.position; lookVector.y = 0.0f;
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(lookVector), 20.0f * Time.deltaTime);
        }
    }

    /// <summary>
    /// Throttled by nextUpdateTime. When shortestPos is more than 2 units away the fighter runs and
    /// is checked again in 0.1 s; otherwise it idles for the delay that behavourAction returns.
    /// </summary>
    public void decideAction() {
        float fDelay = 0f;

        if (Time.time < nextUpdateTime) return;

        // A fighter with no vital left is removed from its mass instead of choosing an action.
        if (vital <= 0.0f) {
            if (mass != null) {
                mass.removeFighter(gameObject);
            }
            return;
        }

        // run
        if (fDelay == 0f) {
            if (Vector3.Distance(shortestPos, transform.position) > 2f) {
                fDelay = behavourAction(eDfActionType.Type_Run);
                // The delay from the run call is replaced by a fixed 0.1 s, which also keeps the
                // idle branch below from running.
                fDelay = 0.1f;
            }
        }


        // idle
        if (fDelay == 0f) {
            fDelay = behavourAction(eDfActionType.Type_Idle);
        }


        nextUpdateTime = Time.time + fDelay;
    }

    
    /// <summary>
    /// Skipped while a move press is being counted. The interval comes from level and
    /// itemAgilityRate and is re-armed before the autoPlay and time-over checks, so those checks
    /// are also made only once per interval.
    /// </summary>
    public void autoAction() {
        if ((movePressTouch > 0) || (movePressMouse > 0)) return;
        if (Time.time < nextAutoUpdate) return;

        float ft = UnitLib.getMyAttackDelayByCharLevel(level, itemAgilityRate);
        nextAutoUpdate = Time.time + ft;

        if (autoPlay == false) {
            return;
        }

        if (mass != null && mass.isRemainTimeOver() == true) {
            return;
        }

        Vector3 shortPos;
        // An opponent more than 2 units away becomes the move target.
        if (getShortestOpositTeamDistance(out shortPos) > 2f) {
            setShortestPos(true, shortPos);
        }

        // An angle of -1000 is treated as no target in range; any other value triggers an attack
        // in that direction.
        float fAngle = getShortestOpositTeamAngleWithParam(3f);
        if (fAngle != -1000f) {
            myFighterAngleAttack(fAngle);
        }
    }

    /// <summary>
    /// Only the own character burns. When mana reaches manaCap, burning starts and drains
    /// manaCap/10 per second, so a full bar empties in 10 s. Burning stops at 0, and between the
    /// two bounds the current state is kept.
    /// </summary>
    public void checkManaUpdate() {
        if (charType != eCharType.Type_myChar) return;
        if (vital <= 0.0f) return;

        if (isBurning == true) {
            mana = mana - (manaCap / 10f * Time.deltaTime);
        }

        if (mana >= manaCap) {
            isBurning = true;
        } else if (mana <= 0f) {
            isBurning = false;
        }

        if (isBurning == true) {
            goBurn.SetActive(true);
        } else {
            goBurn.SetActive(false);
        }
    }
     
    /// <summary>
    /// Base damage scaled by the item damage multiplier; for example, 50 * 1.2 gives 60.
    /// </summary>
    public override float getDamage() {
        float dam = base.getDamage() * itemDamageRate;
                
        return dam;
    }

    public void updateInput() {
        if (charType != eCharType.Type_myChar) return;


        // Taps over UI elements (the mouse pointer and touch ids 0 to 2) start no attack or move,
        // but checkMoveUpdate still runs with the counters from earlier frames.
        if (UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject() == false &&
            UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject(0) == false &&
            UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject(1) == false &&
            UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject(2) == false) {
            attackTouchHandling(true);
            moveTouchHandling();
        }
        checkMoveUpdate();
    }

    /// <summary>
    /// Returns true when a tap that began this frame hits a world point at which
    /// itemMgr.getItemInPoint finds an item. The item's type goes to itemGain and the item removes
    /// itself. WP8Player and devices without touch use mouse button 0.
    /// </summary>
    bool inputPickUpItem() {
        bool fGet = false;
        Vector3 tempPos = new Vector3(0f, 0f, 0f);
        bool fPos = false;

        

        if (charType != eCharType.Type_myChar) return fGet;

        if (Input.touchSupported == true && Application.platform != RuntimePlatform.WP8Player) {
            if (Input.touchCount > 0) {
                Touch touch = Input.GetTouch(0);
                if (touch.phase == TouchPhase.Began) {
                    fPos = true;
                    tempPos = touch.position;
                } else if (touch.phase == TouchPhase.Ended) {
                }
            }
        } else {
            if (Input.GetMouseButtonDown(0)) {
                fPos = true;
                tempPos = Input.mousePosition;
            } else if (Input.GetMouseButtonUp(0)) {
            }
        }

        if (fPos == true) {
            Ray ray = Camera.main.ScreenPointToRay(tempPos);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit, Mathf.Infinity) == true) {
                GameObject itemGo = itemMgr.getItemInPoint(hit.point, 3f);
                if (itemGo != null) {
                    item itm = itemGo.gameObject.GetComponent<item> ();
                    if (itm != null) {
                        eItemType type = itm.getItemType();
                        itemGain(type, itm.gameObject.transform.position);

                        itm.removeItem();
                        fGet = true;
                    }
                    
                }
            }
        }


        return fGet;
    }

    /// <summary>
    /// Turns a tap that began this frame into an angle. direction points from the hit back to the
    /// fighter, so adding 180 aims at the hit: a hit straight along +x gives Atan2(-d, 0) = -90,
    /// and -90 + 180 = 90 degrees. With fAttack false the fighter only rotates.
    /// </summary>
    void attackTouchHandling(bool fAttack) {
        Vector3 tempPos = new Vector3(0f, 0f, 0f);
        bool fPos = false;

        if (charType != eCharType.Type_myChar) return;

        if (Input.touchSupported == true && Application.platform != RuntimePlatform.WP8Player) {
            if (Input.touchCount > 0) {
                Touch touch = Input.GetTouch(0);
                if (touch.phase == TouchPhase.Began) {
                    fPos = true;
                    tempPos = touch.position;
                } else if (touch.phase == TouchPhase.Ended) {
                }
            }
        } else {
            if (Input.GetMouseButtonDown(0)) {
                fPos = true;
                tempPos = Input.mousePosition;
            } else if (Input.GetMouseButtonUp(0)) {
            }
        }

        if (fPos == true) {
            Ray ray = Camera.main.ScreenPointToRay(tempPos);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit, Mathf.Infinity) == true) {
                Vector3 direction = transform.position - hit.point;
                float angle = Mathf.Atan2(direction.x, direction.z) * Mathf.Rad2Deg + 180;

                if (fAttack == true) {
                    myFighterAngleAttack(angle);
                } else {
                    fighterRotate(angle);
                }
            }
        }
    }

    /// <summary>
    /// Touch and mouse are counted separately. A touch in the Began or Ended phase resets the touch
    /// counter, while a frame with no touches leaves it unchanged.
    /// </summary>
    void moveTouchHandling() {
        if (charType != eCharType.Type_myChar) return;

        if (Input.touchSupported == true && Application.platform != RuntimePlatform.WP8Player) {
            if (Input.touchCount > 0) {
                Touch touch = Input.GetTouch(0);
                if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary) {
                    movePressTouch++;
                    movePos = touch.position;
                } else {
                    movePressTouch = 0;
                }
            }
        }


        if (Input.GetMouseButton(0)) {
            movePressMouse++;
            movePos = Input.mousePosition;
        } else {
            movePressMouse = 0;
        }
    }

    /// <summary>
    /// After 12 consecutive held frames, the world point under movePos becomes the move target if
    /// it is more than 2.5 units away; closer points are ignored.
    /// </summary>
    public void checkMoveUpdate() {
        bool fExec = false;

        if (vital <= 0.0f) return;

        if (movePressMouse >= 12 || movePressTouch >= 12) {
            fExec = true;
        }

        if (fExec == true) {
            Ray ray = Camera.main.ScreenPointToRay(movePos);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit, Mathf.Infinity) == true) {
                Vector3 direction = hit.point;
                float dist = Vector3.Distance(transform.position, direction);
                if (dist > 2.5f) {
                    setShortestPos(true, direction);
                }
            }
        }
    }
    
        /// <summary>
        /// Cycles actionList in order, so three entries give 0, 1, 2, 0 and so on; the list must
        /// hold at least one entry for the index access to succeed.
        /// </summary>
        eDfActionType getMyCombo() {
        eDfActionType action = eDfActionType.Type_MA1Punch1;
        int myComboCount = actionList.Count;

        action = actionList[myComboIdx];
        myComboIdx++;
        if (myComboIdx >= myComboCount) {
            myComboIdx = 0;
        }

        return action;
    }

    /// <summary>
    /// If the nearest opponent is more than 4 units away the fighter dashes; otherwise it plays the
    /// next combo step.
    /// </summary>
    void myFighterAngleAttack(float angle) {
        setShortestPos(false, new Vector3(0f, 0f, 0f));

        fighterRotate(angle);

        Vector3 shortPos;
        if (getShortestOpositTeamDistance(out shortPos) > 4f) {
            fighterAttack(eDfActionType.Type_MA1Dash);
        } else {
            fighterAttack(getMyCombo());
        }
    }

    /// <summary>
    /// On the starting floor, or for helpers (loadInitialVal true), values are computed fresh from
    /// grade and level, with manaCap equal to vitalCap. Otherwise vital, mana and burning are
    /// restored from the DfUserData cache.
    /// </summary>
    void loadCharParameter(bool loadInitialVal) {
        int floor = StageLib.getCurrentFloor();

        if (floor == StageLib.DEF_FLOOR_START || loadInitialVal == true) {
            vital = UnitLib.getVitalCapByCharLevel(grade, level, itemVitalRate);
            vitalCap = vital;

            mana = 0f;
            manaCap = vitalCap;
            isBurning = false;

        } else {
            vital = DfUserData.Instance.SCacheVital;
            vitalCap = DfUserData.Instance.SCacheVitalCap;
            mana = DfUserData.Instance.SCacheMana;
            manaCap = DfUserData.Instance.SCacheManaCap;
            isBurning = (DfUserData.Instance.SCacheBurning == 1) ? true : false;
        }
    }

    /// <summary>
    /// In its last second the fighter rises 0.5 units per frame. Once remainLifeTime passes, vital
    /// is set to 0, and decideAction then removes the fighter from its mass.
    /// </summary>
    void checkRemainedLifeTime() {
        if (Time.time > remainLifeTime - 1f) {
            Vector3 pos = transform.position;
            pos.y += 0.5f;
            transform.position = pos;
        }

        if (Time.time > remainLifeTime) {
            vital = 0.0f;
        }
    }

}
