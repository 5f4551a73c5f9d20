/*
 * Runs one fighter. It tracks vital, mana and level, and behavourAction picks an animation and
 * sets a timed move that updateAction, called from FixedUpdate, carries out. OnTriggerEnter
 * resolves incoming hits from another CharNav or a Jangpung. Damage is scaled by level gap and by
 * blocking, repeated attack ids are ignored through a ten-entry history, and a defeated team 1
 * fighter drops an item. Update finds the child objects it needs when they are still null and
 * keeps the name tag and energy bar turned against the fighter's own yaw. Target searches read
 * mass.unitList, and nextUpdateTime tells subclasses when the next decision may be made.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class CharNav : MonoBehaviour {
    /// <summary>
    /// Shared counter for myId. Start reads it and then increments it, so fighters get ids 1, 2, 3
    /// in the order their Start runs.
    /// </summary>
    public static int globalId = 1;

    // 각 팀 구분 (0: 영웅 팀, 1: 몹 팀)
    public int team = 0;
    /// <summary>
    /// Assigned in Start. getAttackId multiplies it by UnitLib.DEF_ATTACKID_PLAYER, so each
    /// fighter's attack ids fall in a separate block.
    /// </summary>
    public int myId = 0;
    public eGradeType grade = eGradeType.Type_Student;
    public int level = 1;
    public float vital = UnitLib.DEF_DEFAULT_VITAL_CAP;
    /// <summary>
    /// Used as the divisor for the energy bar width and as the ceiling for life item healing.
    /// </summary>
    public float vitalCap = UnitLib.DEF_DEFAULT_VITAL_CAP;
    public float mana = 0f;
    public float manaCap = UnitLib.DEF_DEFAULT_MANA_CAP;
    public float remainLifeTime = 9999f;
	public bool autoPlay = false;

	public eCharType charType = eCharType.Type_myChar;
	/// <summary>
	/// Target position. While the fighter is idle, updateLookDirection turns it toward this point,
	/// and setShortestPos(false) resets it to the fighter's own position so no turn happens.
	/// </summary>
	public Vector3 shortestPos = Vector3.zero;


    public List<eDfActionType> actionList;
    /// <summary>
    /// Read position in actionList. getNextAction wraps it back to 0 once it passes the end.
    /// </summary>
    private int actionListIdx = 0;

	/// <summary>
	/// When true, getDamageRate doubles this fighter's outgoing damage.
	/// </summary>
	public bool isBurning = false;
    /// <summary>
    /// Set to Time.time each time a new, non-duplicate hit lands in OnTriggerEnter.
    /// </summary>
    public float nextUnitHoldTime = 0f;



    // 상대방 코드 선언
    public MartialArtsSchoolShowdown mass = null;

    // 장풍 객체 생성 핸들러
    public JangpungMgr janpungHandler = null; 

    // 진동 핸들러
    public CameraHandler camHandler = null;

    // 애니메이션 객체
    private Animator anim = null;
    /// <summary>
    /// attackBall, atBallHandle and shadow are found in Update on the first frames instead of in
    /// Start.
    /// </summary>
    GameObject attackBall = null;
	attackballHandler atBallHandle = null;
	GameObject shadow = null;

    // 리지드 바디
    public Rigidbody rb = null;

    // 캐릭터 일뮴 Text
    public TextMesh tm = null;

    // 체력바
    private Transform trEnergyBar = null;

    // 효과음
    private List<AudioSource> aud0 = new List<AudioSource>();			// 사운드 출력 핸들러
	private List<AudioClip> audioClipList = new List<AudioClip>();		// 일반 함성 사운드 목록
    
	private int AudioSeq = 0;											// 사운드 포인터
	/// <summary>
	/// A single source for skill and item sounds. Each new clip replaces whatever is playing on it.
	/// </summary>
	AudioSource aud10 = null;											// 출력 사운드 핸들러
	AudioClip audioClipBlast = null;									// 공기 발사 사운드
	AudioClip audioClipHadoken = null;									// 에네르기파 사운드
	AudioClip audioClipAtata = null;									// 아타타 사운드
	AudioClip audioClipBrother = null;									// 형아 사운드
	AudioClip audioClipGetItem = null;									// 아이템 사운드

	/// <summary>
	/// The ten most recent attack ids that hit this fighter, newest at index 0. An id found here is
	/// not applied again.
	/// </summary>
	int[] hitDictionary = new int[10];									// 공격 ID 보필 딕셔너리
    public float nextUpdateTime = 0f;
	/// <summary>
	/// Starts at -10 so the first Atata sound passes the 3-second spacing check immediately.
	/// </summary>
	float timeJPAtataPlayedTime = -10f;
    // Action
    public eDfActionType currentAction = eDfActionType.Type_Null;

    /// <summary>
    /// Move target, speed and end time of the current timed move, written by setUpdateAction and
    /// consumed by updateAction.
    /// </summary>
    private Vector3 actionUpdateTargetPos = Vector3.zero;
    private float actionUpdateSpeed = 0f;
    private float actionUpdateEndTime = 0f;

    void Awake () {
        if (anim == null) {
            anim = GetComponent<Animator> ();
        }
    }
	/// <summary>
	/// Assigns the id, creates the audio sources and clips, sets autoPlay to true regardless of its
	/// inspector value, shows the level on the name tag and finds the energy bar.
	/// </summary>
	public virtual void Start()
    {
		myId = globalId;
		globalId ++;

        audioInit();

		autoPlay = true;

        Transform trNameTag = gameObject.transform.Find("nameTag");
        if (trNameTag != null) {
            tm = trNameTag.GetComponent<TextMesh>();
            if (tm != null) {
                tm.text = "Lv." + level;
            }
        }
        trEnergyBar = gameObject.transform.Find("energyBar");
    }
       
	public virtual void Update () {
        if ( anim == null ) {
            anim = GetComponent<Animator> ();
        }

        // Opponent-side fighters, meaning any team other than 0, get their attack ball moved to
        // local (0, 1, 0.33).
        if ( attackBall == null ) {
            attackBall = gameObject.transform.Find("attackball").gameObject;
            if (attackBall) {
                if (team != 0) {
                    attackBall.transform.localPosition = new Vector3(0f, 1f, .33f);
                }
            }
        }

		if (atBallHandle == null) {
			atBallHandle = gameObject.GetComponent<attackballHandler>();
		}

		// 그림자는 지형에 따라 설정한다...
		if (shadow == null) {
			shadow = gameObject.transform.Find("shadow").gameObject;
			if (shadow) {
				if (team != 0) {
					shadow.transform.localPosition = new Vector3(0f, 0.05f, 0f);
				}
			}
		} else {
			// Once found, the shadow's local y is set to minus the fighter's world y plus 0.05.
			// For an unscaled, upright parent at y = 2 this gives local -1.95, so the shadow stays
			// at world height 0.05.
			Vector3 myP = this.transform.position;
			float newY = myP.y * -1 + 0.05f;
			shadow.transform.localPosition = new Vector3(0f, newY, 0f);
		}


        if ( rb == null ) {
            rb = GetComponent<Rigidbody> ();
        }


        // The text is rewritten every frame so level changes show. The x rotation copies the
        // camera's pitch, and the y rotation cancels the fighter's own yaw.
        if (tm != null) {
            tm.text = "Lv." + level;
            
            Vector3 camR = Camera.main.transform.localEulerAngles;
            Vector3 tmr = tm.transform.localEulerAngles;
            Vector3 r = this.transform.localEulerAngles;
            
            tmr.x = camR.x;
            tmr.y = r.y * -1;
            tm.transform.localEulerAngles = tmr;
        }

        if (trEnergyBar != null) {
            Vector3 trSc = trEnergyBar.localScale;
            Vector3 trR = trEnergyBar.localEulerAngles;
            Vector3 r = this.transform.localEulerAngles;
            // Bar width is 0.8 times the health ratio. For example, vital 50 of cap 100 gives 0.4.
            // Only a negative width is replaced by 0.01, so at exactly 0 vital the width is 0.
            float hpRate = this.vital / vitalCap;

            trSc.x = 0.8f * hpRate;
            if (trSc.x < 0f) {
                trSc.x = 0.01f;
            }
            
            trEnergyBar.localScale = trSc;
            
            trR.y = r.y * -1;
            trEnergyBar.localEulerAngles = trR;
        }
	}

	/// <summary>
	/// Advances the timed move first, then the idle turn.
	/// </summary>
	public virtual void FixedUpdate() {
		updateAction();
		updateLookDirection();
	}

    /// <summary>
    /// Creates two cry sources and tries to load nine cry clips, which audioLoad skips if missing.
    /// It then creates one shared source and loads the five skill and item clips.
    /// </summary>
    void audioInit() {
        aud0.Add(gameObject.AddComponent<AudioSource>());
        aud0.Add(gameObject.AddComponent<AudioSource>());

        audioLoad("sound/cry0");
        audioLoad("sound/cry1");
        audioLoad("sound/cry2");
        audioLoad("sound/cry3");
        audioLoad("sound/cry4");
        audioLoad("sound/cry5");
        audioLoad("sound/cry6");
        audioLoad("sound/cry7");
        audioLoad("sound/cry8");
        
        aud10 = gameObject.AddComponent<AudioSource>();
        audioClipBlast = Resources.Load("sound/blast") as AudioClip;
        audioClipHadoken = Resources.Load("sound/hadoken") as AudioClip;
        audioClipAtata = Resources.Load("sound/atata") as AudioClip;
        audioClipBrother = Resources.Load("sound/cokio") as AudioClip;
        audioClipGetItem = Resources.Load("sound/diring") as AudioClip;
    }

    void audioLoad(String name) {
        AudioClip ac = Resources.Load(name) as AudioClip;

        
        if (ac != null) {
            audioClipList.Add(ac);
        }
    }

    // 맞았을 때 함성 소리
    void playCry() {
        // Only team 0 fighters cry when they attack.
        if (team != 0)
        {
            return;
        }
        AudioSource aud = aud0[AudioSeq % 2];
        AudioSeq++;

        // The random index is drawn before the empty check. With no clips it is never used.
        int index = UnityEngine.Random.Range (0, audioClipList.Count);
        if (aud != null && audioClipList.Count > 0) {
            aud.clip = audioClipList[index];
            aud.Play();
        }
    }

    /// <summary>
    /// For example, myId 3 with attack count 5 gives 3 * DEF_ATTACKID_PLAYER + 5. A changed count
    /// yields a new id, so the target's hit history accepts the next swing.
    /// </summary>
    public int getAttackId() {
  		int attackCount = 0;
		if (atBallHandle != null) {
			attackCount = atBallHandle.getAttackCount();
		}
		return myId * UnitLib.DEF_ATTACKID_PLAYER + attackCount;
    }

    public eDamageType getDamageType() {
        return UnitLib.getActionDamageType(currentAction, level);
    }
    
    /// <summary>
    /// Base damage comes from UnitLib by current action, level and grade, then is multiplied by 1
    /// or, while burning, by 2.
    /// </summary>
    public virtual float getDamage() {
        float atRate = UnitLib.getActionDamageByCharLevel(currentAction, level, grade);
        atRate *= getDamageRate();
        return atRate;
    }

    public int getLevel() {
        return level;
    }

    public float getDamageRate() {
        if (isBurning) {
            return 2;
        }
        return 1;
    }

   	/// <summary>
   	/// An empty list returns Type_Null. CharNavEnemy answers that by calling behavourFindEnemy.
   	/// </summary>
   	public eDfActionType getNextAction(bool increaseIdx) {
        eDfActionType actionType = eDfActionType.Type_Null;
        if (actionList.Count == 0) {
            return actionType;
        }
        // The index wraps to the first action once the list is exhausted, so the action list
        // repeats in order. If increaseIdx is false, the same action is returned again.
        if (actionListIdx >= actionList.Count) {
            actionListIdx = 0;
        }
        actionType = actionList[actionListIdx];
        if (increaseIdx) {
            actionListIdx ++;
        }
        return actionType;
    }

    /// <summary>
    /// Picks any entry with equal chance and does not touch actionListIdx.
    /// </summary>
    private eDfActionType getNextActionRandom() {
        eDfActionType actionType = eDfActionType.Type_Null;
        if (actionList.Count == 0) {
            return actionType;
        }
        int next = UnityEngine.Random.Range(0, actionList.Count);
        actionType = actionList[next];
        return actionType;
    }

    /// <summary>
    /// Each call moves at most speed * deltaTime toward the target. MoveTowards never passes the
    /// target, so a move ends early if the distance is covered first.
    /// </summary>
    public void updateAction() {
        if (Time.time < actionUpdateEndTime) {
            float speed = actionUpdateSpeed * Time.deltaTime;
            transform.position = Vector3.MoveTowards(transform.position, actionUpdateTargetPos, speed);
        }
    }

    private void setUpdateAction(float speed, Vector3 targetPos, float duration) {
        actionUpdateTargetPos = targetPos;
        actionUpdateSpeed = speed;
        actionUpdateEndTime = Time.time + duration;

        // nextUpdateTime is set to the same end time, so decisions in subclasses wait until this
        // action's duration has passed.
        nextUpdateTime = Time.time + duration;
    }

    private void updateLookDirection() {
        // Turning happens only with no action or while idle, so attacks and hits keep their
        // facing.
        if (currentAction == eDfActionType.Type_Null ||
            currentAction == eDfActionType.Type_Idle) {
            
            // Equal positions are skipped because LookRotation has no direction for a zero vector.
            // Zeroing y limits the turn to yaw.
            if (this.shortestPos != transform.position) {
                Vector3 direction = this.shortestPos - transform.position;
                direction.y = 0;

                float speed = 20f;
                // The Slerp factor is 20 * deltaTime. At deltaTime 0.02 each step covers 0.4 of
                // the remaining angle.
                transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (direction), speed * Time.deltaTime);           
            }
        }
        
    }

    void OnTriggerEnter(Collider col) {
        bool gotAttackToMe = false;
        // Dead or dying fighters ignore all triggers, including items.
        if (vital <= 0) {
            return;
        }
        if (this.currentAction == eDfActionType.Type_Die) {
            return;
        }
        
        // Sides are decided by GameObject tags, not by the team field. attack0 hurts team1-tagged
        // fighters, attack1 hurts team0-tagged ones, and only team0-tagged fighters collect items.
        if (col.gameObject.tag == "attack0") {
            if (this.gameObject.tag == "team1") {
                gotAttackToMe = true;
            }
        } else if (col.gameObject.tag == "attack1") {
            if (this.gameObject.tag == "team0") {
                gotAttackToMe = true;
            }
        } else if (col.gameObject.tag == "item") {
            gotAttackToMe = false;
            if (this.gameObject.tag == "team0") {
                item itemComp = col.gameObject.GetComponent<item>();
				if (itemComp != null) {
					eItemType itemType = itemComp.getItemType();
					itemGain(itemType, itemComp.gameObject.transform.position);
					itemComp.removeItem();
				}
            }
        }
        if (gotAttackToMe) {
            bool applyAttack = true;     
            eDamageType damageType;
            int attackId;
            float d;
            int level;
            bool apply = true;
            
            // The attacker is looked up first as a CharNav in the collider's parents, then as a
            // Jangpung. If neither is found the hit is dropped. An Atata jangpung sets apply to
            // false, so blocking neither shows a block effect nor reduces its damage.
            CharNav cn = col.gameObject.GetComponentInParent<CharNav> ();
            Jangpung jp = col.gameObject.GetComponentInParent<Jangpung>();
            if (cn != null) {
                damageType = cn.getDamageType();
                attackId = cn.getAttackId();
                d = cn.getDamage();
                level = cn.getLevel();
            } else if (jp != null) {
                damageType = jp.getDamageType();
                attackId = jp.getAttackId();
                d = jp.getDamage();
                level = jp.getJanpungLevel();
				if (jp.getJangpungType() == eJangpungType.eAtata) {
					apply = false;
				}
            } else {
                return;
            }
            
            // 현재 캐릭터보다 낮은 레벨의 공격이라면...
            if (this.level > level) {
                // For example, a level 15 defender hit by a level 12 attack gives da 3, x1 0.7, so
                // 70% damage. A gap of 10 or more makes x1 0, which is raised to 0.1.
                int da = this.level - level;
                if (da > 10) {
                    da = 10;
                }
                float x1 = (10f - da) / 10f;
                if (x1 <= 0) { 
                    x1 = 0.1f; // 최소 1 은 공격을 받도록...
                }

                d *= x1;
            }
            // An attack id already in the history has landed before, so it causes no animation or
            // damage.
            foreach (int a in hitDictionary) {
                if (a == attackId) {
                    applyAttack = false;
                    break;
                }
            }

            if (applyAttack  == true) {

                setNextCharHoldTime(Time.time);

                // Shifts every entry one slot toward the end, dropping the oldest, before the new
                // id goes to slot 0.
                for (int i = hitDictionary.Length - 1; i > 0; i --) {
					hitDictionary[i] = hitDictionary[i - 1];
                }

                hitDictionary[0] = attackId;

                // A blocked hit only shows the block effect. No hit animation plays and
                // nextUpdateTime is left as is.
                if (this.currentAction == eDfActionType.Type_Blocking && apply == true) {
					effectMgr.showEffectHit(effectType.eHitBlock, transform.position);
				} else {
					// HIT 동작
					float duration = 0f;
					// A damage type not listed here leaves duration at 0, so nextUpdateTime
					// becomes the current time.
					if (damageType == eDamageType.Type_Stand) {
						duration = behavourAction(eDfActionType.Type_Hit0);
						effectMgr.showEffectHit(effectType.eHit1, transform.position);
					} else if (damageType == eDamageType.Type_Basic) {
						duration = behavourAction(eDfActionType.Type_Hit1);
						effectMgr.showEffectHit(effectType.eHit1, transform.position);
					} else if (damageType == eDamageType.Type_Drag) {
						duration = behavourAction(eDfActionType.Type_Hit3);
						effectMgr.showEffectHit(effectType.eHit1, transform.position);
					} else if (damageType == eDamageType.Type_Nuckback) {
						duration = behavourAction(eDfActionType.Type_Hit2);
						effectMgr.showEffectHit(effectType.eHit2, transform.position);
					} else if (damageType == eDamageType.Type_Jump) {
						duration = behavourAction(eDfActionType.Type_Hit3);
						if (rb != null) {
							rb.AddForce(new Vector3(0f, 20f, 0f), ForceMode.Impulse);
						}
						effectMgr.showEffectHit(effectType.eHit2, transform.position);
					}

					nextUpdateTime = Time.time + duration;
					// Any unblocked hit turns this fighter's own attack ball off.
					if (attackBall != null) {
						attackBall.SetActive(false);
					}
				}
                
                /* vital 계산 */
                if (d > 0f) {
                    if (this.currentAction == eDfActionType.Type_Blocking && apply == true) {
						// A blocked hit takes a tenth of the damage, for example 30 becomes 3.
						d = d / 10f;
					}
                    vital = vital - d;
                    // Vital is clamped to 0 and the Die action plays. A team 1 fighter also leaves
                    // an item at its local position, based on its grade and level.
                    if (vital <= 0f) {
                        vital = 0f;
                        float duration = behavourAction(eDfActionType.Type_Die);
                        nextUpdateTime = Time.time + duration;

                        Vector3 pos = transform.position;
						pos.y += -2f;
                        if (team == 1) {
                            // 아이템을 남긴다...
                            StageLib.createItem(grade, this.level, this.transform.localPosition);
                        }
                    }
                    
                    /* mana 계산 */
                    float addMana = d * 3f; // 맞은 fighter 의 mana 를 3배로 계산
                    // Mana grows by three times the damage actually taken, after level and block
                    // scaling, and is capped at manaCap.
                    mana = mana + addMana;
                    if (mana >= manaCap) {
                        mana = manaCap;
                    }
                    
                    /* 캐릭터 체력치 머리위로 올리기 */
					effectMgr.showEffectPoint(effectType.eTextPoint, ""+(int)d, transform.position, team);
                    // The combo count advances only when a team1-tagged fighter takes damage.
                    if (gameObject.tag == "team1" && mass != null) {
                        mass.updateCombo();
                    }
				}
					
            }
        }
    }

    /// <summary>
    /// Finds the nearest living opponent in mass.unitList and stores its position through
    /// setShortestPos. Units without a CharNav also count as targets. It plays run and returns true
    /// if the nearest is beyond 1 unit, plays idle and returns true if none is found, and returns
    /// false when a target is in range.
    /// </summary>
    public bool behavourFindEnemy() {
		List<GameObject> unitList = new List<GameObject>();
		float minDistance = -1f;
		bool find = false;

        if (mass != null) {
            unitList = mass.unitList;
        }
        foreach (GameObject unit in unitList) {
            CharNav cn = unit.gameObject.GetComponentInChildren<CharNav>();
            if (cn != null) {
                if (cn.team == team) { // 맞은 넘이랑 하나라도 팀이 같으면 안됨 
                    continue;
                }
                if (cn.vital <= 0) {
                    continue;
                }
            }
            find = true;
            float d = Vector3.Distance(transform.position, unit.transform.position);
            if (minDistance == -1 || minDistance > d) {
                minDistance = d;
				setShortestPos(true, unit.transform.position);
            }
        }
        float atRange = 1.0f;
        if (minDistance != -1f && minDistance > atRange) {
            if (!anim.GetCurrentAnimatorStateInfo (0).IsName ("run")) {  
                anim.Play ("run", -1, 0f);
            }
            return true;
        }
        if (find == false) {
            if (!anim.GetCurrentAnimatorStateInfo (0).IsName ("idle")) {  
                anim.Play ("idle", -1, 0f);
            }
            return true;
        }
        
        return false;
    }

    /// <summary>
    /// Reads the action's distance, animation name and duration from UnitLib. For run, the distance
    /// is replaced by the move speed for this charType and level. The sign sets direction and speed
    /// is distance / duration, so 3 units over 0.5 seconds moves at 6 per second.
    /// </summary>
    public float behavourAction(eDfActionType type) {
        ActionDictionary ad = UnitLib.getActionData(type);
        float dfDistance = ad.fwdMoveDistance;
        string actionName = ad.actionName;
        float duration = ad.duration;
        if (actionName == "run") {
            dfDistance = UnitLib.getMoveSpeedByCharType(charType, level);
        }
        float  dir = (dfDistance < 0)? -1 : 1;
        dfDistance = Mathf.Abs(dfDistance);
		float speed = dfDistance / duration;
			// Team 0 fighters never move backward: the distance becomes 0, so the target is the
			// current position. Their idle uses ma1_idle, which falls into the last branch and
			// restarts on every call.
			if (team == 0) {
				if (dir < 0) {
					dfDistance = 0;
				}
				if (actionName == "idle") {
					actionName = "ma1_idle";
	            }
			}

        if (actionName == "run") {
            // Run and idle are not restarted if already playing. Every other animation restarts
            // from the beginning.
            if (!anim.GetCurrentAnimatorStateInfo (0).IsName ("run")) {
                anim.Play (actionName, -1, 0f);
            }
        } else if (actionName == "idle") {   
            if (!anim.GetCurrentAnimatorStateInfo (0).IsName ("idle")) {
                anim.Play (actionName, -1, 0f);
            }
        } else {
            anim.Play (actionName, -1, 0f);
        }

        // 몸 기울기 셋팅   
        Vector3 r = transform.eulerAngles;
        // Clears any pitch or roll so only the yaw remains.
        r.x = 0f;
        r.z = 0f;
        transform.eulerAngles = r;
        
        Vector3 targetPos = this.transform.position + (dir * this.transform.forward * dfDistance);
        // Team 0 targets are kept within plus or minus DEF_THRESHOLD_STAGE + 1. Per call, only the
        // first failing check, in the order x high, x low, z high, z low, is clamped.
        if (team == 0) {
            float tsTa = StageLib.DEF_THRESHOLD_STAGE + 1f;
            if (targetPos.x > tsTa) {
                targetPos.x = tsTa;
            } else if (targetPos.x < tsTa * -1f) {
                targetPos.x = tsTa * -1f;
            } else if (targetPos.z > tsTa) {
                targetPos.z = tsTa;
            } else if (targetPos.z < tsTa * -1f) {
                targetPos.z = tsTa * -1f;
            } 
        }

        setUpdateAction(speed, targetPos, duration);
        
        currentAction = type;
        // Callers use the returned duration to set their own wait times.
        return ad.duration;
    }

	public void setShortestPos(bool valid, Vector3 pos) {
		if (valid == true) {
			shortestPos = pos;
		} else {
			shortestPos = transform.position;
		}
    }

    public Vector3 getShortestPos() {
        return shortestPos;
    }
        
    public bool isStayingPosition() {
        // Any animation state other than run counts as staying in place.
        if ( !anim.GetCurrentAnimatorStateInfo(0).IsName("run") ) {
            return true;
        } 
        return false;
    }   

	public void fighterRotate(float dgree) {
		transform.rotation = Quaternion.Euler (new Vector3 (0f, dgree, 0f));
	}
	
	
	public void fighterAttack(eDfActionType type) {		
        // Dead fighters cannot start attacks. The listed MA1 skills play no cry here, since their
        // sounds come from the jangPung methods.
        if (vital <= 0) {
            return;
        }
        behavourAction(type);
        if (type != eDfActionType.Type_MA1Dash &&
		    type != eDfActionType.Type_MA1Blast &&
		    type != eDfActionType.Type_MA1Hadoken &&
		    type != eDfActionType.Type_MA1Atata &&
		    type != eDfActionType.Type_MA1Brother) {
            this.playCry();
        }
	}
	
	public void jangPungBlast() {
		// Without janpungHandler, the projectile, sound and camera shake are all skipped.
		if (janpungHandler != null) {
			janpungHandler.createJangpung(eJangpungType.eBlast, transform.position, 0);
            if (aud10 != null && audioClipBlast != null) {
                aud10.clip = audioClipBlast;
                aud10.Play();
            }
            if (camHandler != null) {
                camHandler.ShakeCamera();
            }
		}
	}
	public void jangPungHadoken() {
		if (janpungHandler != null) {
			float angleY = transform.eulerAngles.y;
			// The current yaw is passed so the Hadoken is spawned with the fighter's facing.
			janpungHandler.createJangpung(eJangpungType.eHadoken, transform.position, angleY);
            if (aud10 != null && audioClipHadoken != null) {
                aud10.clip = audioClipHadoken;
                aud10.Play();
            }
        }
	}

	public void jangPungAtata() {
		if (janpungHandler != null) {
			janpungHandler.createJangpung(eJangpungType.eAtata, transform.position, 0f);				
            // The projectile spawns on every call, but the sound plays at most once every 3
            // seconds.
            if (aud10 != null && audioClipAtata != null && Time.time > timeJPAtataPlayedTime + 3f) {
                aud10.clip = audioClipAtata;
                aud10.Play();
				timeJPAtataPlayedTime = Time.time;
            }
        }
	}

	public void jangPungBrother() {
        if (aud10 != null && audioClipBrother != null) {
			aud10.clip = audioClipBrother;
			aud10.Play();
		}
	}

	// 가장 가까운 상대 팀 캐릭터까지의 거리와 위치를 가져옴
	public float getShortestOpositTeamDistance(out Vector3 pos) {
		float minDistance = 10000;
		int myTeam = this.team;
		List<GameObject> unitList = new List<GameObject>();
		pos = transform.position;
		
		// 캐릭터 목록을 가져온다.	
		if (mass != null) {
			unitList = mass.unitList;
		}
		if (unitList == null) {
			return minDistance;
		}
		foreach (GameObject unit in unitList) {
			CharNav cn = unit.gameObject.GetComponentInChildren<CharNav>();
			if (cn != null) {
				if (cn.team == myTeam || cn.vital <= 0) { // 같은 팀이나 죽은 녀석은 제외
					continue;
				}
			}
			
			// 캐릭터와 거리를 측정하여 점점 가까운 녀석으로 갱신
			float d = Vector3.Distance(transform.position, unit.transform.position);
			if (minDistance > d) {
				minDistance = d;
				pos = unit.transform.position;
			}
		}
		return minDistance;
	}

	// 가장 가까운 뿅적 CharNav 클래스를 가져옴
	public float getShortestOpositTeamAngleWithParam(float distThreshold) {
		// Returns 100 if the unit list is null and -1000 if no living opponent is within
		// distThreshold.
		float minDistance = 100;
		int myTeam = this.team;
		List<GameObject> unitList = new List<GameObject>();
		GameObject shortCharGo = null;
		float angle = -1000;
		
		// 캐릭터 목록을 가져온다.	
		if (mass != null) {
			unitList = mass.unitList;
		}
		if (unitList == null) {
			return minDistance;
		}
		foreach (GameObject unit in unitList) {
			CharNav cn = unit.gameObject.GetComponentInChildren<CharNav>();
			if (cn != null) {
				if (cn.team == myTeam) { // 맞은 넘이랑 하나라도 팀이 같으면 안됨 
					continue;
				}
			}
			
			// 캐릭터와 거리를 측정
			float d = Vector3.Distance(transform.position, unit.transform.position);
			// 점점 가까운 녀석으로 갱신
			if (distThreshold >= d && minDistance > d) {
				// Vital is checked only for a candidate that is already closer and within the
				// threshold.
				CharNav cn1 = unit.GetComponent<CharNav>();
				if (cn1 != null) {
					if (cn1.vital <= 0) {
						continue;
					}
				}
				minDistance = d;
				shortCharGo = unit;
			}
		}
		
		if (minDistance <= distThreshold && shortCharGo != null) {
			Vector3 v0 = transform.position;
			v0.y = 0;
			Vector3 v1 = shortCharGo.transform.position;
			v1.y = 0;
			// The angle is the y component of the look rotation quaternion multiplied by 180,
			// taken on the flat plane.
			angle = Quaternion.LookRotation (v1 - v0).y * 180;
		}	
		return angle;
	}

    public void itemGain(eItemType type, Vector3 p) {
        float itemVital = 0f;

        switch (type) {
        case eItemType.eLife:
            // Life restores a tenth of vitalCap, so cap 200 gives +20, clamped at the cap. Mana
            // works the same against manaCap and reuses the life pickup effect.
            itemVital = vitalCap / 10f;
            vital += itemVital;
            if (vital > vitalCap) {
                vital = vitalCap;
            }
			effectMgr.showEffectItemGet(effectType.eItemGetLife, p);
            break;
        case eItemType.eMana:
            itemVital = manaCap / 10f;
            mana += itemVital;
            if (mana > manaCap) {
                mana = manaCap;
            }
			effectMgr.showEffectItemGet(effectType.eItemGetLife, p);
            break;
        case eItemType.eCoin:
            // Coin and trophy are credited through mass.
            mass.addStageCoin(1);
			effectMgr.showEffectItemGet(effectType.eItemGetCoin, p);
            break;
        case eItemType.eTrophy:
            mass.addTrophy(1);
			effectMgr.showEffectItemGet(effectType.eItemGetTrophy, p);
            break;
        }

        // The pickup sound plays for every item type.
        if (aud10 != null && audioClipGetItem != null) {
            aud10.clip = audioClipGetItem;
            aud10.Play();
        }
    }

    public bool isAlive() {
        if (vital <= 0) {
            return false;
        }
        return true;
    }

    public bool getAutoPlay() {
        return autoPlay;
    }

    public bool getBurningState() {
        return isBurning;
    }

    public void setNextCharHoldTime(float t) {
        nextUnitHoldTime = t;
    }

   
}
