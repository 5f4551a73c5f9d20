/*
 * Plays a short scripted exchange between the player's fighter and a boss, then loads the
 * "showdown" scene; floors with no script skip straight to it. Start works out the floor being
 * entered, clears the three UI labels, fixes the camera and loads the voices. For floor 0, every
 * multiple of 10 up to 190, and 200 and 201, it spawns both fighters through startCommon. Update
 * then drives that floor's updateN method, a small state machine on seq, where every step but the
 * last calls sayChar to show a line, play a voice, advance seq and set nextUpdateTime so Update
 * idles until the line's wait ends. The last step sets endTime to now, which makes Update load
 * "showdown" in that same frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;


public class StageChange : MonoBehaviour
{
	/// <summary>
	/// Created in Start and used by both create methods to spawn the fighters.
	/// </summary>
	CharMgr cMgr;
	/// <summary>
	/// The spawned fighters and their nav components stay null if loading fails or the floor has no
	/// boss type; every scripted action checks for null, so the dialogue still plays without them.
	/// </summary>
	GameObject goMy = null;
	GameObject goEn = null;
	CharNavMy navMy = null;
	CharNavEnemy navEn = null;
	Text TxtStage = null;
	Text TxtEnemy = null;
	Text TxtMy = null;
	AudioSource audEnemy = null;
	AudioSource audMy = null;
	AudioSource audHit = null;
	AudioClip audioEnemy = null;
	AudioClip audioMy = null;
	AudioClip audioHit = null;
	/// <summary>
	/// Static, so its value survives scene loads. When it is true on entry, Start plays floor 0's
	/// script instead of the next floor's and clears the flag, so it affects only one load.
	/// </summary>
	public static bool isStart = false;
	/// <summary>
	/// startTime is never changed from 0 in this class, so Update's check reduces to Time.time
	/// &gt;= endTime, and endTime is an absolute time, not a duration. Both startCommon and
	/// startDefault overwrite endTime's initial 1.0 before any Update runs.
	/// </summary>
	float startTime = 0.0f;
	float endTime = 1.0f;
	/// <summary>
	/// WaitTime1 is the pause after an ordinary line; WaitTime2 is the longer pause after a
	/// script's closing line.
	/// </summary>
	float WaitTime1 = 2.0f;
	float WaitTime2 = 3.0f;
	/// <summary>
	/// An absolute Time.time before which Update does nothing. Only sayChar sets it.
	/// </summary>
	float nextUpdateTime = 0.0f;
	int curFloor = 0;
	int nextFloor = 0;
	/// <summary>
	/// The step index within the current floor's script. sayChar increments it, so each step runs
	/// once.
	/// </summary>
	int seq = 0;

	// Use this for initialization
	void Start ()
	{
		// Time.time does not advance while timeScale is 0, so this reset is what lets the waits
		// and the time limit run.
		Time.timeScale = 1.0f;

		curFloor = StageLib.getCurrentFloor();
		// The floor being entered. For example, curFloor 9 gives 10 and a boss script, while
		// curFloor 14 gives 15, which goes to startDefault and shows no exchange.
		nextFloor = curFloor+1;
		if( isStart ) {
			nextFloor = 0;
			isStart = false;
		}

		// The labels start empty so no text shows before the first line. The stage label is filled
		// later by startCommon or update0.
		TxtStage = GameObject.Find("TextStage").GetComponent<Text>();
		if( TxtStage != null ) { TxtStage.text = string.Empty; }
		TxtEnemy = GameObject.Find("TextEnemy").GetComponent<Text>();
		if( TxtEnemy != null ) { TxtEnemy.text = string.Empty; }
		TxtMy = GameObject.Find("TextMy").GetComponent<Text>();
		if( TxtMy != null ) { TxtMy.text = string.Empty; }

		// The same camera pose is used for every floor; the fighters are placed at x = -4 and x =
		// 4.
		Camera.main.transform.localPosition = new Vector3(-5.0f,2.0f,-5.0f);
		Camera.main.transform.localEulerAngles = new Vector3(0.0f,50.0f,0.0f);

		// Each voice gets its own source, so one playing does not stop the other. The sources are
		// added on every Start.
		audEnemy = gameObject.AddComponent<AudioSource>();
		audMy = gameObject.AddComponent<AudioSource>();
		audHit = gameObject.AddComponent<AudioSource>();

		audioEnemy = Resources.Load("sound/speakEnemy") as AudioClip;
		audioMy = Resources.Load("sound/speakMy") as AudioClip;
		audioHit = Resources.Load("sound/punchHit2") as AudioClip;

		// A clip is assigned only when both the source and the loaded clip exist.
		if( audEnemy != null && audioEnemy != null ) { audEnemy.clip = audioEnemy; }
		if( audMy != null && audioMy != null ) { audMy.clip = audioMy; }
		if( audHit != null && audioHit != null ) { audHit.clip = audioHit; }

		cMgr = new CharMgr();

		// This list must match the cases in Update's switch. A floor listed only here would spawn
		// fighters and run updateDefault, which never sets seq or nextUpdateTime, so the scene
		// would load only when startCommon's 20 s limit passes.
		switch(nextFloor) {
		case 200:
		case 201:
		case   0:
		case  10:
		case  20:
		case  30:
		case  40:
		case  50:
		case  60:
		case  70:
		case  80:
		case  90:
		case 100:
		case 110:
		case 120:
		case 130:
		case 140:
		case 150:
		case 160:
		case 170:
		case 180:
		case 190:
			startCommon();
			break;
		default:
			startDefault();
			break;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		// This gate also skips the showdown check below, so while a line's wait runs the scene
		// cannot change.
		if(nextUpdateTime > Time.time) {
			return;
		}

		switch(nextFloor) {
		case   0:update0();break;
		case  10:update10();break;
		case  20:update20();break;
		case  30:update30();break;
		case  40:update40();break;
		case  50:update50();break;
		case  60:update60();break;
		case  70:update70();break;
		case  80:update80();break;
		case  90:update90();break;
		case 100:update100();break;
		case 110:update110();break;
		case 120:update120();break;
		case 130:update130();break;
		case 140:update140();break;
		case 150:update150();break;
		case 160:update160();break;
		case 170:update170();break;
		case 180:update180();break;
		case 190:update190();break;
		case 200:update200();break;
		case 201:update201();break;
		default:updateDefault();break;
		}

		// The 20 s limit from startCommon is tested only on frames that pass the wait gate. In
		// update201 the waits add up to 24.5 s: step 10 runs at about 18.5 s and starts a 6 s
		// wait, so the scene loads at about 24.5 s when step 11 sets endTime.
		if(Time.time>=startTime+endTime) {
			SceneManager.LoadScene("showdown");
		}
	}

	/// <summary>
	/// Spawns the player's fighter at pos with the given rotation. Unlike the enemy, it takes its
	/// suit level from the saved user data.
	/// </summary>
	void createMyChar(Vector3 pos, Vector3 eulAng)
	{
		float charScale = 1.0f;
		eCharType cType = eCharType.Type_myChar;
		int suitLevel = DfUserData.Instance.levelMyChar;
		eSuitLevel sLevel = UnitLib.getSuitLevelTypeByLevel(suitLevel);
		List<eDfActionType> actionList = UnitLib.getActionListByCharType(cType);
		// The first argument is 0 here and 1 in createEnemy. Grade and the 1 that follows are the
		// same for both fighters.
		goMy = cMgr.loadFighter(0,pos,charScale,actionList,cType,eGradeType.Type_Student,1,sLevel);

		if( goMy != null ) {
			// The name tag and energy bar children are hidden for the whole exchange.
			GameObject goTag = goMy.gameObject.transform.Find("nameTag").gameObject;
			if( goTag != null ) { goTag.SetActive(false); }
			GameObject goBar = goMy.gameObject.transform.Find("energyBar").gameObject;
			if( goBar != null ) { goBar.SetActive(false); }
			navMy = goMy.gameObject.GetComponent<CharNavMy>();
			if( navMy != null ) { navMy.isBurning = false; }
			// The rotation is applied here, after spawning, and only when loading succeeded.
			goMy.transform.localEulerAngles = eulAng;
		}
	}

	/// <summary>
	/// Spawns the boss with a basic suit level and the action list for its type.
	/// </summary>
	void createEnemy(eCharType ctype, Vector3 pos, Vector3 eulAng)
	{
		float charScale = 1.0f;
		List<eDfActionType> actionList = UnitLib.getActionListByCharType(ctype);
		goEn = cMgr.loadFighter(1,pos,charScale,actionList,ctype,eGradeType.Type_Student,1,eSuitLevel.Type_Basic);

		if( goEn != null ) {
			GameObject goTag = goEn.gameObject.transform.Find("nameTag").gameObject;
			if( goTag != null ) { goTag.SetActive(false); }
			GameObject goBar = goEn.gameObject.transform.Find("energyBar").gameObject;
			if( goBar != null ) { goBar.SetActive(false); }
			navEn = goEn.gameObject.GetComponent<CharNavEnemy>();
			// The eulAng argument is not applied; the enemy always faces 270 degrees, toward the
			// player who faces 90 degrees from x = -4.
			goEn.transform.localEulerAngles = new Vector3(0.0f,270.0f,0.0f);
			// A kinematic body is not moved by physics, so the boss stays in place while it
			// performs actions and is hit.
			Rigidbody rb = goEn.GetComponent<Rigidbody>();
			if( rb != null ) {
				rb.isKinematic = true;
			}
		}
	}

	/// <summary>
	/// Only the speaker's label changes, so the other side's last line stays on screen. An empty
	/// string makes a silent pause: it clears the player's label and plays no voice, but still
	/// waits and advances seq. Every script uses this for its first 1 s step.
	/// </summary>
	void sayChar(bool my,string str,float wait)
	{

		if(my) {
			if( TxtMy != null ) { TxtMy.text = str; }
			if( str != string.Empty ) {
				if( audMy != null ) { audMy.Play(); }
			}
		} else {
			if( TxtEnemy != null ) { TxtEnemy.text = str; }
			if( str != string.Empty ) {
				if( audEnemy != null ) { audEnemy.Play(); }
			}
		}

		// The wait is measured from the current frame, so the script's timing is the sum of its
		// waits.
		nextUpdateTime = Time.time + wait;
		// Each call moves the script on by exactly one step.
		seq++;
	}

	void startDefault()
	{
		// With endTime 0 the check in the first Update is true, so showdown loads at once and no
		// fighters are spawned.
		endTime = 0.0f;
	}
	/// <summary>
	/// Does nothing, so only the showdown check in Update acts on such floors.
	/// </summary>
	void updateDefault()
	{
	}

	/// <summary>
	/// Sets up every scripted floor: a time limit, the stage label, the player at x = -4 facing 90
	/// degrees, and the floor's boss at x = 4.
	/// </summary>
	void startCommon()
	{
		// The limit is 20 s measured from Start.
		endTime = Time.time + 20.0f;

		if( TxtStage != null ) {
			// On floor 0, update0's first step replaces this text.
			TxtStage.text = "Boss Floor";
		}

		createMyChar(new Vector3(-4.0f,0.0f,0.0f),new Vector3(0.0f,90.0f,0.0f));

		// Floors 200 and 201 look up the same boss type.
		int floor = nextFloor;
		if( floor == 201 ) {
			floor = 200;
		}
		eCharType ctype = StageLib.getEnemyBossTypeByStageLevel(floor);
		// When the lookup gives Type_null, no enemy is created, navEn stays null, and the script's
		// enemy actions are skipped.
		if( ctype != eCharType.Type_null ) {
			createEnemy(ctype,new Vector3(4.0f,0.0f,0.0f),new Vector3(0.0f,90.0f,0.0f));
		}
	}

	/// <summary>
	/// Floor 0 has only the player act, with a kick and a line at steps 1 and 2. It ends at step 3,
	/// about 1 + 2 + 3 = 6 s after the first Update.
	/// </summary>
	void update0()
	{
		switch(seq) {
		case 0:
			if( TxtStage != null ) {
				TxtStage.text = DfLangLib.getStr(DfLangLib.STR.START);
			}
			sayChar(true,string.Empty,1.0f);
			break;
		case 1:
			if( navMy != null ) {
				navMy.behavourAction(eDfActionType.Type_MA1Kick1);
			}
			sayChar(true,DfLangLib.getStr(DfLangLib.STR.STAGE0_0),WaitTime1);
			break;
		case 2:
			if( navMy != null ) {
				navMy.behavourAction(eDfActionType.Type_MA1Kick2);
			}
			sayChar(true,DfLangLib.getStr(DfLangLib.STR.STAGE0_1),WaitTime2);
			break;
		case 3:
			// Setting endTime to now passes the check in Update in this same frame.
			endTime = Time.time;
			break;
		}
	}

	/// <summary>
	/// Most scripts from 10 to 190 follow this shape: a 1 s pause, an enemy line, the player's
	/// reply, then the enemy's action with its closing line. The waits are 1 + 2 + 2 + 3 = 8 s, and
	/// the script ends at step 4.
	/// </summary>
	void update10()
	{
		switch(seq) {
		case 0:
			sayChar(true,string.Empty,1.0f);
			break;
		case 1:
			sayChar(false,DfLangLib.getStr(DfLangLib.STR.STAGE10_1),WaitTime1);
			break;
		case 2:
			sayChar(true,DfLangLib.getStr(DfLangLib.STR.STAGE10_2),WaitTime1);
			break;
		case 3:
			if( navEn != null ) {
				navEn.behavourAction(eDfActionType.Type_AttackStraight);
			}
			sayChar(false,DfLangLib.getStr(DfLangLib.STR.STAGE10_3),WaitTime2);
			break;
		case 4:
			endTime = Time.time;
			break;
		}
	}

	void update20()
	{
		switch(seq) {
		case 0:
			sayChar(true,string.Empty,1.0f);
			break;
		case 1:
			sayChar(false,DfLangLib.getStr(DfLangLib.STR.STAGE20_1),WaitTime1);
			break;
		case 2:
			sayChar(true,DfLangLib.getStr(DfLangLib.STR.STAGE20_2),WaitTime1);
			break;
		case 3:
			if( navEn != null ) {
				navEn.behavourAction(eDfActionType.Type_AttackZapzap);
			}
			sayChar(false,DfLangLib.getStr(DfLangLib.STR.STAGE20_3),WaitTime2);
			break;
		case 4:
			endTime = Time.time;
			break;
		}
	}

	void update30()
	{
		switch(seq) {
		case 0:
			sayChar(true,string.Empty,1.0f);
			break;
		case 1:
			sayChar(false,DfLangLib.getStr(DfLangLib.STR.STAGE30_1),WaitTime1);
			break;
		case 2:
			sayChar(true,DfLangLib.getStr(DfLangLib.STR.STAGE30_2),WaitTime1);
			break;
		case 3:
			if( navEn != null ) {
				navEn.behavourAction(eDfActionType.Type_AttackFastKick);
			}
			sayChar(false,DfLangLib.getStr(DfLangLib.STR.STAGE30_3),WaitTime2);
			break;
		case 4:
			endTime = Time.time;
			break;
		}
	}

	void update40()
	{
		switch(seq) {
		case 0:
			sayChar(true,string.Empty,1.0f);
			break;
		case 1:
			sayChar(false,DfLangLib.getStr(DfLangLib.STR.STAGE40_1),WaitTime1);
			break;
		case 2:
			sayChar(true,DfLangLib.getStr(DfLangLib.STR.STAGE40_2),WaitTime1);
			break;
		case 3:
			if( navEn != null ) {
				navEn.behavourAction(eDfActionType.Type_Blocking);
			}
			sayChar(false,DfLangLib.getStr(DfLangLib.STR.STAGE40_3),WaitTime2);
			break;
		case 4:
			endTime = Time.time;
			break;
		}
	}

	void update50()
	{
		switch(seq) {
		case 0:
			sayChar(true,string.Empty,1.0f);
			break;
		case 1:
			sayChar(false,DfLangLib.getStr(DfLangLib.STR.STAGE50_1),WaitTime1);
			break;
		case 2:
			sayChar(true,DfLangLib.getStr(DfLangLib.STR.STAGE50_2),WaitTime1);
			break;
		case 3:
			if( navEn != null ) {
				navEn.behavourAction(eDfActionType.Type_AttackUpperCut);
			}
			sayChar(false,DfLangLib.getStr(DfLangLib.STR.STAGE50_3),WaitTime2);
			break;
		case 4:
			endTime = Time.time;
			break;
		}
	}

	void update60()
	{
		switch(seq) {
		case 0:
			sayChar(true,string.Empty,1.0f);
			break;
		case 1:
			sayChar(false,DfLangLib.getStr(DfLangLib.STR.STAGE60_1),WaitTime1);
			break;
		case 2:
			sayChar(true,DfLangLib.getStr(DfLangLib.STR.STAGE60_2),WaitTime1);
			break;
		case 3:
			if( navEn != null ) {
				navEn.behavourAction(eDfActionType.Type_BackStep);
			}
			sayChar(false,DfLangLib.getStr(DfLangLib.STR.STAGE60_3),WaitTime2);
			break;
		case 4:
			endTime = Time.time;
			break;
		}
	}

	void update70()
	{
		switch(seq) {
		case 0:
			sayChar(true,string.Empty,1.0f);
			break;
		case 1:
			sayChar(false,DfLangLib.getStr(DfLangLib.STR.STAGE70_1),WaitTime1);
			break;
		case 2:
			sayChar(true,DfLangLib.getStr(DfLangLib.STR.STAGE70_2),WaitTime1);
			break;
		case 3:
			if( navEn != null ) {
				navEn.behavourAction(eDfActionType.Type_AttackBungkwon);
			}
			sayChar(false,DfLangLib.getStr(DfLangLib.STR.STAGE70_3),WaitTime2);
			break;
		case 4:
			endTime = Time.time;
			break;
		}
	}

	/// <summary>
	/// This one adds a step: the enemy's attack line waits only WaitTime1, then the player blocks
	/// with the closing line. It ends at step 5, after about 10 s.
	/// </summary>
	void update80()
	{
		switch(seq) {
		case 0:
			sayChar(true,string.Empty,1.0f);
			break;
		case 1:
			sayChar(false,DfLangLib.getStr(DfLangLib.STR.STAGE80_1),WaitTime1);
			break;
		case 2:
			sayChar(true,DfLangLib.getStr(DfLangLib.STR.STAGE80_2),WaitTime1);
			break;
		case 3:
			if( navEn != null ) {
				navEn.behavourAction(eDfActionType.Type_AttackDragonKick);
			}
			sayChar(false,DfLangLib.getStr(DfLangLib.STR.STAGE80_3),WaitTime1);
			break;
		case 4:
			if( navMy != null ) {
				navMy.behavourAction(eDfActionType.Type_Blocking);
			}
			sayChar(true,DfLangLib.getStr(DfLangLib.STR.STAGE80_4),WaitTime2);
			break;
		case 5:
			endTime = Time.time;
			break;
		}
	}

	void update90()
	{
		switch(seq) {
		case 0:
			sayChar(true,string.Empty,1.0f);
			break;
		case 1:
			sayChar(false,DfLangLib.getStr(DfLangLib.STR.STAGE90_1),WaitTime1);
			break;
		case 2:
			sayChar(true,DfLangLib.getStr(DfLangLib.STR.STAGE90_2),WaitTime1);
			break;
		case 3:
			if( navEn != null ) {
				navEn.behavourAction(eDfActionType.Type_RobotSpin);
			}
			sayChar(false,DfLangLib.getStr(DfLangLib.STR.STAGE90_3),WaitTime2);
			break;
		case 4:
			endTime = Time.time;
			break;
		}
	}

	void update100()
	{
		switch(seq) {
		case 0:
			sayChar(true,string.Empty,1.0f);
			break;
		case 1:
			sayChar(false,DfLangLib.getStr(DfLangLib.STR.STAGE100_1),WaitTime1);
			break;
		case 2:
			sayChar(true,DfLangLib.getStr(DfLangLib.STR.STAGE100_2),WaitTime1);
			break;
		case 3:
			if( navEn != null ) {
				navEn.behavourAction(eDfActionType.Type_Heading);
			}
			sayChar(false,DfLangLib.getStr(DfLangLib.STR.STAGE100_3),WaitTime2);
			break;
		case 4:
			endTime = Time.time;
			break;
		}
	}


	void update110()
	{
		switch(seq) {
		case 0:
			sayChar(true,string.Empty,1.0f);
			break;
		case 1:
			sayChar(false,DfLangLib.getStr(DfLangLib.STR.STAGE110_1),WaitTime1);
			break;
		case 2:
			sayChar(true,DfLangLib.getStr(DfLangLib.STR.STAGE110_2),WaitTime1);
			break;
		case 3:
			if( navEn != null ) {
				navEn.behavourAction(eDfActionType.Type_Pungsin);
			}
			sayChar(false,DfLangLib.getStr(DfLangLib.STR.STAGE110_3),WaitTime2);
			break;
		case 4:
			endTime = Time.time;
			break;
		}
	}

	void update120()
	{
		switch(seq) {
		case 0:
			sayChar(true,string.Empty,1.0f);
			break;
		case 1:
			sayChar(false,DfLangLib.getStr(DfLangLib.STR.STAGE120_1),WaitTime1);
			break;
		case 2:
			sayChar(true,DfLangLib.getStr(DfLangLib.STR.STAGE120_2),WaitTime1);
			break;
		case 3:
			if( navEn != null ) {
				navEn.behavourAction(eDfActionType.Type_Bungbung);
			}
			sayChar(false,DfLangLib.getStr(DfLangLib.STR.STAGE120_3),WaitTime2);
			break;
		case 4:
			endTime = Time.time;
			break;
		}
	}

	/// <summary>
	/// Here the enemy acts at step 1 and the player blocks at step 2, before the closing enemy
	/// line.
	/// </summary>
	void update130()
	{
		switch(seq) {
		case 0:
			sayChar(true,string.Empty,1.0f);
			break;
		case 1:
			if( navEn != null ) {
				navEn.behavourAction(eDfActionType.Type_Bomb);
			}
			sayChar(false,DfLangLib.getStr(DfLangLib.STR.STAGE130_1),WaitTime1);
			break;
		case 2:
			if( navMy != null ) {
				navMy.behavourAction(eDfActionType.Type_Blocking);
			}
			sayChar(true,DfLangLib.getStr(DfLangLib.STR.STAGE130_2),WaitTime1);
			break;
		case 3:
			sayChar(false,DfLangLib.getStr(DfLangLib.STR.STAGE130_3),WaitTime2);
			break;
		case 4:
			endTime = Time.time;
			break;
		}
	}

	/// <summary>
	/// The enemy acts at step 1 and the player blocks at step 4. The player's last line is a
	/// literal string, not from DfLangLib, and the script ends at step 5.
	/// </summary>
	void update140()
	{
		switch(seq) {
		case 0:
			sayChar(true,string.Empty,1.0f);
			break;
		case 1:
			if( navEn != null ) {
				navEn.behavourAction(eDfActionType.Type_Spin3Kick);
			}
			sayChar(false,DfLangLib.getStr(DfLangLib.STR.STAGE140_1),WaitTime1);
			break;
		case 2:
			sayChar(true,DfLangLib.getStr(DfLangLib.STR.STAGE140_2),WaitTime1);
			break;
		case 3:
			sayChar(false,DfLangLib.getStr(DfLangLib.STR.STAGE140_3),WaitTime1);
			break;
		case 4:
			if( navMy != null ) {
				navMy.behavourAction(eDfActionType.Type_Blocking);
			}
			sayChar(true,"...?",WaitTime2);
			break;
		case 5:
			endTime = Time.time;
			break;
		}
	}

	void update150()
	{
		switch(seq) {
		case 0:
			sayChar(true,string.Empty,1.0f);
			break;
		case 1:
			sayChar(false,DfLangLib.getStr(DfLangLib.STR.STAGE150_1),WaitTime1);
			break;
		case 2:
			sayChar(true,DfLangLib.getStr(DfLangLib.STR.STAGE150_2),WaitTime1);
			break;
		case 3:
			if( navEn != null ) {
				navEn.behavourAction(eDfActionType.Type_Gongpatan);
			}
			sayChar(false,DfLangLib.getStr(DfLangLib.STR.STAGE150_3),WaitTime2);
			break;
		case 4:
			endTime = Time.time;
			break;
		}
	}

	void update160()
	{
		switch(seq) {
		case 0:
			sayChar(true,string.Empty,1.0f);
			break;
		case 1:
			sayChar(false,DfLangLib.getStr(DfLangLib.STR.STAGE160_1),WaitTime1);
			break;
		case 2:
			sayChar(true,DfLangLib.getStr(DfLangLib.STR.STAGE160_2),WaitTime1);
			break;
		case 3:
			if( navEn != null ) {
				navEn.behavourAction(eDfActionType.Type_Jilpunggak);
			}
			sayChar(false,DfLangLib.getStr(DfLangLib.STR.STAGE160_3),WaitTime2);
			break;
		case 4:
			endTime = Time.time;
			break;
		}
	}

	void update170()
	{
		switch(seq) {
		case 0:
			sayChar(true,string.Empty,1.0f);
			break;
		case 1:
			sayChar(false,DfLangLib.getStr(DfLangLib.STR.STAGE170_1),WaitTime1);
			break;
		case 2:
			sayChar(true,DfLangLib.getStr(DfLangLib.STR.STAGE170_2),WaitTime1);
			break;
		case 3:
			if( navEn != null ) {
				navEn.behavourAction(eDfActionType.Type_Noesin);
			}
			sayChar(false,DfLangLib.getStr(DfLangLib.STR.STAGE170_3),WaitTime2);
			break;
		case 4:
			endTime = Time.time;
			break;
		}
	}

	/// <summary>
	/// The speakers are reversed: the player opens and closes, while the enemy performs the action
	/// at step 3.
	/// </summary>
	void update180()
	{
		switch(seq) {
		case 0:
			sayChar(true,string.Empty,1.0f);
			break;
		case 1:
			sayChar(true,DfLangLib.getStr(DfLangLib.STR.STAGE180_1),WaitTime1);
			break;
		case 2:
			sayChar(false,DfLangLib.getStr(DfLangLib.STR.STAGE180_2),WaitTime1);
			break;
		case 3:
			if( navEn != null ) {
				navEn.behavourAction(eDfActionType.Type_MachinKick);
			}
			sayChar(true,DfLangLib.getStr(DfLangLib.STR.STAGE180_3),WaitTime2);
			break;
		case 4:
			endTime = Time.time;
			break;
		}
	}

	void update190()
	{
		switch(seq) {
		case 0:
			sayChar(true,string.Empty,1.0f);
			break;
		case 1:
			sayChar(false,DfLangLib.getStr(DfLangLib.STR.STAGE190_1),WaitTime1);
			break;
		case 2:
			sayChar(true,DfLangLib.getStr(DfLangLib.STR.STAGE190_2),WaitTime1);
			break;
		case 3:
			if( navEn != null ) {
				navEn.behavourAction(eDfActionType.Type_Palguk);
			}
			sayChar(false,DfLangLib.getStr(DfLangLib.STR.STAGE190_3),WaitTime2);
			break;
		case 4:
			endTime = Time.time;
			break;
		}
	}

	/// <summary>
	/// The enemy laughs at steps 1, 3 and 6, with six lines in all. The waits add up to 1 + 2 × 5 +
	/// 3 = 14 s, and the script ends at step 7.
	/// </summary>
	void update200()
	{
		switch(seq) {
		case 0:
			sayChar(true,string.Empty,1.0f);
			break;
		case 1:
			if( navEn != null ) {
				navEn.behavourAction(eDfActionType.Type_Laugh);
			}
			sayChar(false,DfLangLib.getStr(DfLangLib.STR.STAGE200_1),WaitTime1);
			break;
		case 2:
			sayChar(true,DfLangLib.getStr(DfLangLib.STR.STAGE200_2),WaitTime1);
			break;
		case 3:
			if( navEn != null ) {
				navEn.behavourAction(eDfActionType.Type_Laugh);
			}
			sayChar(false,DfLangLib.getStr(DfLangLib.STR.STAGE200_3),WaitTime1);
			break;
		case 4:
			sayChar(true,DfLangLib.getStr(DfLangLib.STR.STAGE200_4),WaitTime1);
			break;
		case 5:
			sayChar(false,DfLangLib.getStr(DfLangLib.STR.STAGE200_5),WaitTime1);
			break;
		case 6:
			if( navEn != null ) {
				navEn.behavourAction(eDfActionType.Type_Laugh);
			}
			sayChar(false,DfLangLib.getStr(DfLangLib.STR.STAGE200_6),WaitTime2);
			break;
		case 7:
			endTime = Time.time;
			break;
		}
	}

	/// <summary>
	/// The longest script. The player strikes at step 4 with a shorter 1.5 s wait, and the enemy
	/// reacts with Hit1 at step 5. The player then takes Hit0 at step 7, and the enemy laughs at
	/// steps 8 and 9. It ends at step 11.
	/// </summary>
	void update201()
	{
		switch(seq) {
		case 0:
			sayChar(true,string.Empty,1.0f);
			break;
		case 1:
			sayChar(false,DfLangLib.getStr(DfLangLib.STR.STAGE201_1),WaitTime1);
			break;
		case 2:
			sayChar(true,DfLangLib.getStr(DfLangLib.STR.STAGE201_2),WaitTime1);
			break;
		case 3:
			sayChar(false,DfLangLib.getStr(DfLangLib.STR.STAGE201_3),WaitTime1);
			break;
		case 4:
			if( navMy != null ) {
				navMy.behavourAction(eDfActionType.Type_AttackBungkwon);
			}
			sayChar(true,DfLangLib.getStr(DfLangLib.STR.STAGE201_4),1.5f);
			break;
		case 5:
			if( navEn != null ) {
				navEn.behavourAction(eDfActionType.Type_Hit1);
			}
			sayChar(false,DfLangLib.getStr(DfLangLib.STR.STAGE201_5),WaitTime1);
			break;
		case 6:
			// A literal string, shown without going through DfLangLib.
			sayChar(true,"??!!",2.0f);
			break;
		case 7:
			if( navMy != null ) {
				navMy.behavourAction(eDfActionType.Type_Hit0);
			}
			sayChar(true,DfLangLib.getStr(DfLangLib.STR.STAGE201_6),WaitTime1);
			break;
		case 8:
			if( navEn != null ) {
				navEn.behavourAction(eDfActionType.Type_Laugh);
			}
			sayChar(false,DfLangLib.getStr(DfLangLib.STR.STAGE201_7),WaitTime1);
			break;
		case 9:
			if( navEn != null ) {
				navEn.behavourAction(eDfActionType.Type_Laugh);
			}
			sayChar(false,DfLangLib.getStr(DfLangLib.STR.STAGE201_8),WaitTime1);
			break;
		case 10:
			// At 6 s this is the longest wait. It starts at about 18.5 s, so it runs past the 20 s
			// limit before step 11 ends the script.
			sayChar(true,DfLangLib.getStr(DfLangLib.STR.STAGE201_9),WaitTime2*2.0f);
			break;
		case 11:
			endTime = Time.time;
			break;
		}
	}
}
