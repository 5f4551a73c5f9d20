/*
 * Runs one floor of a fighting-game stage in Unity and keeps its HUD, timers, spawning and rewards
 * in step each frame. Awake restores the cached floor and the saved totals, and Start builds the
 * canvas references, the floor scenery and the player fighter, in that order. Update then drives
 * the timer, the end-of-floor reward, the HUD, enemy spawning, the damage flash, the ad results
 * and the speed-reward countdown. Coins, trophies, vital, mana and the reward time pass between
 * scenes through DfUserData. Loading "stagechange", "showdown" or "entrance" ends the floor.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class MartialArtsSchoolShowdown : MonoBehaviour
{
	// Holding

	private JangpungMgr jangpungHandler;
	private CameraHandler camHandler;
	/// <summary>
	/// Read in updateAdStatus each frame, which finishes an ad that showAD started.
	/// </summary>
	private DfUnityADSCtrl adHandler;

	// common

	public List<GameObject> unitList;
	/// <summary>
	/// Enemies spawned so far on this floor. generateEnemy stops when this reaches the floor's
	/// enemy total.
	/// </summary>
	public int createdEnemyCount = 0;
	/// <summary>
	/// Every fighter removed whose tag is not "team0" adds one here. The floor is cleared when this
	/// reaches StageLib's enemy count.
	/// </summary>
	public int killCount = 0;

	/// <summary>
	/// Time.time at which a temporary slowdown from TimeScaleControl ends. Zero means no slowdown
	/// is pending.
	/// </summary>
	private float timeScaleControlNextTime = 0.0f;
	public int longPressButton = 0;

	/// <summary>
	/// Seconds left on the floor timer. It starts at StageLib.DEF_STAGE_TIMELIMIT and is clamped at
	/// zero.
	/// </summary>
	private float remainTime;

	private int coin;
	/// <summary>
	/// Coin value shown on the HUD. It climbs toward coin a few steps per frame, so gains count up
	/// instead of jumping.
	/// </summary>
	private int coinDrawer;
	private int recordBestFloor;
	private int trophy;
	/// <summary>
	/// Frames since the floor was cleared while the player is alive. Any value above zero shows the
	/// reward dialog.
	/// </summary>
	private int gotoNextCounter;

	private int combo;
	private int comboMax;
	/// <summary>
	/// Time.time of the last combo hit. Zero means no hit yet.
	/// </summary>
	private float lastComboTime;

	/// <summary>
	/// Time.timeScale saved when an ad starts, so it can be set back when the ad ends.
	/// </summary>
	private float timeScaleForAd;
	/// <summary>
	/// Seconds of faster play still owed by the ad reward. It drains only while the game runs above
	/// 1x.
	/// </summary>
	private float timeReward;
	/// <summary>
	/// Which ad was shown: 0 grants faster play, 1 revives the player on the same floor.
	/// </summary>
	private int rewardType;



	// Canvas components
	public Text TxtStage;
	public Text TxtKillCount;
	public Text TxtTimer;
	public Text TxtCoin;
	public Text TxtRecordBestFloor;
	public Slider SliderMyHealth;
	public Slider SliderMana;
	public Image SliderManaImage;
	public Text TxtHealth;
	public Text TxtMana;
	public Text TxtComboVal;
	public Text TxtComboMaxVal;
	public Text TxtRebirth;
	public Image ImgGameOver;
	public Text TxtScore;
	public Button btnSkillBlast;
	public Button btnSkillHadoken;
	public Button btnSkillAtata;
	public Button btnSkillBrother;
	public Button btnPlaySpeed;
	public Button btnSound;
	public Text[] TxtPlaySpeeds;
	public Image ImgGiveUpDlg;
	public Text TxtGiveUpMsg;
	public Image ImgRewardDlg;
	public Text TxtRewardFloor;
	public Text TxtRewardCombo;
	/// <summary>
	/// Makes sure the floor-clear coins are added once, even though checkGotoNextStage runs every
	/// frame while the dialog is up.
	/// </summary>
	private bool rewarded;

	public Image ImgADDlg;
	public Text TxtADMsg;

	// Environment
	private List<GameObject> floorList;
	private List<GameObject> floorText;

	private List<GameObject> woodBongList;
	private List<GameObject> woodBoxList;
	private List<GameObject> stoneBoxList;
	private List<GameObject> lineList;
	private List<GameObject> planeDamageList;
	private List<GameObject> envList;

	// entry creator
	private GameObject myFighter;
	public CharNav myFighterNav;
	private CharMgr cMgr;

	// character action control

	public eDfActionType curSelectedAction = eDfActionType.Type_AttackZapzap;

	/// <summary>
	/// Seconds of scaled time between enemy spawn attempts.
	/// </summary>
	private float currentPeriod = 0.2f;

	// damage screen
	private float memfieldOfView = 0.0f;
	/// <summary>
	/// Scaled time gathered toward the next spawn attempt in generateEnemy.
	/// </summary>
	private float accumulatedDelta = 0.0f;

	/// <summary>
	/// Player vital seen on the last checked frame. It starts below any real vital, so the first
	/// check cannot count as damage.
	/// </summary>
	private float rememberVital = -100.0f;
	/// <summary>
	/// Counts frames. updateDamageScreen ignores the first nine.
	/// </summary>
	private int damageScreenCounter = 0;

	//audio player
	AudioSource aud1;
	AudioClip audioClipClick;

	void Awake()
    {
		// The cached floor has to be set in StageLib before updateBestFloor or anything else reads
		// the current floor.
		unitList = new List<GameObject>();
		floorList = new List<GameObject>();
		floorText = new List<GameObject>();
		lineList = new List<GameObject>();
		planeDamageList = new List<GameObject>();
		envList = new List<GameObject> ();
		cMgr = new CharMgr ();
		initStorageStageCache();
		updateBestFloor (StageLib.getCurrentFloor ());
		createdEnemyCount = 0;
		killCount = 0;
		remainTime = StageLib.DEF_STAGE_TIMELIMIT;
		// updateBestFloor has already run, so the record read here is at least the current floor.
		recordBestFloor = DfUserData.Instance.RecordBestFloor;
		coin = DfUserData.Instance.TotalCoin;
		coinDrawer = coin;
		trophy = DfUserData.Instance.TotalTrophy;
		gotoNextCounter = 0;
		combo = 0;
		comboMax = 0;
		lastComboTime = 0.0f;
		timeScaleForAd = 0.0f;
		timeReward = DfUserData.Instance.SCacheRewardTime;
		rewardType = 0;
		// A scene loaded after an ad pause or a game-over slowdown could otherwise keep that time
		// scale.
		Time.timeScale = 1.0f;

		CharNav.globalId = 1;

		jangpungHandler = GetComponent<JangpungMgr>();
		camHandler = gameObject.GetComponent<CameraHandler>();

		adHandler = gameObject.GetComponent<DfUnityADSCtrl> ();

		itemMgr.initItemMgr ();
    }

	// Use this for initialization
	void Start ()
    {
		loadCanvasComponent();

		updateButtonInteractable();

		loadEnv();

		setStage();

		createMyFighter();

		float playSpeed = DfUserData.Instance.OptionPlaySpeed;
		if(gameConfig.DEF_TEST_FASTPLAY == true)
		{
			playSpeed = 4.0f;
		}
		applyPlaySpeed(playSpeed, true);

		initSound();
    }

	//UPDATE FUNCTIONS.
	void Update ()
	{
		updatePlayTime ();
		checkGotoNextStage ();
		updateCanvasInfo ();
		TimeScaleControlUpdate ();
		generateEnemy ();
		updateDamageScreen ();
		updateAdStatus ();
		updateRewardTimeCounter ();

		updateKeyInput ();
	}

	private void updateKeyInput()
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			// GetKeyDown is true only on the frame the back key is pressed.
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				OnBtnGiveUpDlgShow ();
			}
		}
	}

	/// <summary>
	/// Fills any inspector field left empty by finding the object by name in the scene, and hides
	/// the dialog panels at the start. The reward texts, the skill buttons, the speed button and
	/// the sound button are looked up on every call, whatever the inspector holds. The speed
	/// button's child Text components are kept as an array: index 0 shows the play speed and index
	/// 1 the reward time left.
	/// </summary>
	void loadCanvasComponent()
	{
		if (TxtScore == null) 
		{
			TxtScore = GameObject.Find ("TextScoreVal").GetComponent<Text> ();
		}

		if (TxtRebirth == null) 
		{
			TxtRebirth = GameObject.Find ("TextRebirth").GetComponent<Text> ();
			TxtRebirth.text = DfLangLib.getStr (DfLangLib.STR.REBIRTHWITHAD);
		}

		if (ImgGameOver == null) 
		{
			ImgGameOver = GameObject.Find ("PanelGameOver").GetComponent<Image> ();
			if (ImgGameOver != null) 
			{
				ImgGameOver.gameObject.SetActive (false);
			}
		}

		if (TxtGiveUpMsg == null) 
		{
			TxtGiveUpMsg = GameObject.Find ("TextGiveUpMsg").GetComponent<Text> ();
			TxtGiveUpMsg.text = DfLangLib.getStr (DfLangLib.STR.DOYOUWANTTOGIVEUP);
		}

		if (ImgGiveUpDlg == null) 
		{
			ImgGiveUpDlg = GameObject.Find ("PanelGiveUpDlg").GetComponent<Image> ();
			if (ImgGiveUpDlg != null) 
			{
				ImgGiveUpDlg.gameObject.SetActive (false);
			}
		}

		rewarded = false;

		TxtRewardFloor = GameObject.Find ("TextRFloorVal").GetComponent<Text> ();
		TxtRewardCombo = GameObject.Find ("TextRComboVal").GetComponent<Text> ();
		if (ImgRewardDlg == null) 
		{
			ImgRewardDlg = GameObject.Find ("PanelReward").GetComponent<Image> ();
			if (ImgRewardDlg != null) 
			{
				ImgRewardDlg.gameObject.SetActive (false);
			}
		}

		if (TxtADMsg == null) 
		{
			TxtADMsg = GameObject.Find ("TextADMsg").GetComponent<Text> ();
			TxtADMsg.text = DfLangLib.getStr (DfLangLib.STR.WATCHADPLAYFAST);
		}

		if (ImgADDlg == null) 
		{
			ImgADDlg = GameObject.Find ("PanelADDlg").GetComponent<Image> ();
			if (ImgADDlg != null) 
			{
				ImgADDlg.gameObject.SetActive (false);
			}
		}

		btnSkillBlast = GameObject.Find ("ButtonBlast").GetComponent<Button> ();
		btnSkillHadoken = GameObject.Find ("ButtonHadoken").GetComponent<Button> ();
		btnSkillAtata = GameObject.Find ("ButtonAtata").GetComponent<Button> ();
		btnSkillBrother = GameObject.Find ("ButtonBrother").GetComponent<Button> ();
		btnPlaySpeed = GameObject.Find ("ButtonSpeed").GetComponent<Button> ();
		if (btnPlaySpeed != null) {
			TxtPlaySpeeds = btnPlaySpeed.GetComponentsInChildren<Text> ();
		}
		btnSound = GameObject.Find ("ButtonSound").GetComponent<Button> ();
	}

	/// <summary>
	/// Unlocks the skills by character level: Hadoken at 5, Atata at 10, Brother at 15. A locked
	/// button is made non-interactable and its label shows the level needed. Blast is not checked.
	/// For example, level 7 opens Hadoken only, and the other two read their required level.
	/// </summary>
	void updateButtonInteractable()
	{
		int levelChar = DfUserData.Instance.levelMyChar;
		if (btnSkillHadoken != null) {
			if (levelChar < 5) {
				btnSkillHadoken.interactable = false;
				Text t = btnSkillHadoken.GetComponentInChildren<Text> ();
				if (t != null) {
					t.text = DfLangLib.getStr (DfLangLib.STR.PLAYER) + " Lv.5";
				}
			} else {
				btnSkillHadoken.interactable = true;
			}
		}
		if (btnSkillAtata != null) {
			if (levelChar < 10) {
				btnSkillAtata.interactable = false;
				Text t = btnSkillAtata.GetComponentInChildren<Text> ();
				if (t != null) {
					t.text = DfLangLib.getStr (DfLangLib.STR.PLAYER) + " Lv.10";
				}
			} else {
				btnSkillAtata.interactable = true;
			}
		}
		if (btnSkillBrother != null) {
			if (levelChar < 15) {
				btnSkillBrother.interactable = false;
				Text t = btnSkillBrother.GetComponentInChildren<Text> ();
				if (t != null) {
					t.text = DfLangLib.getStr (DfLangLib.STR.PLAYER) + " Lv.15";
				}
			} else {
				btnSkillBrother.interactable = true;
			}
		}
	}

	/// <summary>
	/// Creates every floor prop once, disabled, under the "env" object, so setStage only has to
	/// switch on the one that fits. It loads floor0 to floor9, two floor-number labels, five
	/// coloured lines in list order, and one damage plane. A prefab that fails to load is skipped,
	/// which shortens its list.
	/// </summary>
	void loadEnv()
	{
		string path = "modelMass/env/floorWood1";
		string pathText = "modelMass/env/effectTextFloor";
		GameObject tr;

		Transform parentEnv = GameObject.Find ("env").GetComponent<Transform> ();

		for (int i = 0; i < 10; i++) {
			path = "modelMass/env/floor" + i;
			tr = Instantiate (Resources.Load (path)) as GameObject;
			if (tr != null) {
				if (parentEnv != null) {
					tr.transform.SetParent (parentEnv.transform);
				}
				tr.transform.localPosition = new Vector3(0.0f, -0.5f, 0.0f);
				tr.SetActive (false);
				floorList.Add (tr);
			}
		}

		for (int i = 0; i < 2; i++) 
		{
			tr = Instantiate (Resources.Load (pathText)) as GameObject;
			if (tr != null) {
				if (parentEnv != null) {
					tr.transform.SetParent (parentEnv.transform);
				}
				tr.transform.localPosition = new Vector3(0.0f, -0.48f, 0.0f);

				var textMesh = tr.GetComponent<TextMesh> ();
				if (textMesh != null) {
					// The label text is fixed here, so it shows the floor that was current when
					// the scene loaded.
					textMesh.text = "FLOOR\n" + StageLib.getCurrentFloor ();
				}

				tr.SetActive (false);
				floorText.Add (tr);
			}
		}

		string[] linePath = {"modelMass/env/lineWhite" , 
							"modelMass/env/lineBlue",
							"modelMass/env/lineGreen",
							"modelMass/env/lineRed",
							"modelMass/env/lineBlack"};
		int lineMax = linePath.Length;
		for (int i = 0; i < lineMax; i++) {
			tr = Instantiate (Resources.Load (linePath [i])) as GameObject;
			if (tr != null) {
				if (parentEnv != null) {
					tr.transform.SetParent (parentEnv.transform);
				}
				tr.SetActive (false);

				lineList.Add (tr);
			}
		}

		string effectDamage = "modelMass/effect/PlaneDamage";

		for (int i = 0; i < 1; i++) {
			tr = Instantiate (Resources.Load (effectDamage)) as GameObject;
			if (tr != null) {
				if (parentEnv != null) {
					tr.transform.SetParent (parentEnv.transform);
				}
				// Puts the damage plane 0.1 units in front of the main camera and tilts it by -90
				// degrees about x from the camera's own angles.
				tr.transform.localPosition = Camera.main.transform.localPosition + 0.1f * (Camera.main.transform.forward);
				Vector3 vEuler = Camera.main.transform.localEulerAngles;
				vEuler.x = vEuler.x - 90;

				tr.transform.localEulerAngles = vEuler;
				tr.SetActive (false);
				planeDamageList.Add (tr);
			}
		}
	}

	/// <summary>
	/// Switches on the scenery for the current floor. Then it creates that floor's extra props from
	/// StageLib.getEnvList and a wall at the origin.
	/// </summary>
	void setStage()
	{
		int level = StageLib.getCurrentFloor ();

		if (floorList != null) {
			int cntFloor = floorList.Count;
			if (cntFloor > 0) {
				// One floor model covers every 20 floors, and higher floors keep the last model.
				// Floor 45 gives index 2. Floor 250 gives 12, which is clamped to 9 when all ten
				// models loaded.
				int offsetFloor = level / 20;
				if (floorList.Count <= offsetFloor) {
					offsetFloor = floorList.Count - 1;
				}
				GameObject gobj = floorList [offsetFloor];
				gobj.SetActive (true);
			}
		}

		if (floorText != null) {
			int cntFloor = floorText.Count;
			if (cntFloor > 0) {
				GameObject gobj = floorText [0];
				gobj.SetActive (true);
			}
		}

		if (lineList != null) {
			int lineMax = lineList.Count;
			if (lineMax > 0) {
				int lineColor = 0;
				// The line colour cycles through the loaded lines. For example, floor 7 gives
				// (7-1)%5 = 1, the blue line.
				lineColor = (level - 1)% lineMax;
				GameObject gobj = lineList [lineColor];
				gobj.SetActive (true);
			}
		}

		Transform parentEnv = GameObject.Find ("env").GetComponent<Transform> ();

		List<structStageEnv> stageEnvList = StageLib.getEnvList(StageLib.getCurrentFloor());
		foreach(structStageEnv item in stageEnvList)
		{
			GameObject tr = Instantiate (Resources.Load (item.path)) as GameObject;
			if (tr != null) {
				if (parentEnv != null) {
					tr.transform.SetParent (parentEnv.transform);
				}
				tr.transform.localPosition = item.pos;
				tr.transform.localScale = item.scale;
				envList.Add (tr);
			}
		}

		string wallPath = "modelMass/env/wall";
		GameObject trr = Instantiate (Resources.Load (wallPath)) as GameObject;
		if (trr != null) {
			if (parentEnv != null) {
				trr.transform.SetParent (parentEnv.transform);
			}
			trr.transform.localPosition = new Vector3 (0.0f, 0.0f, 0.0f);
		}
	}

	// Remove Fighter entry from unitList.
	public void removeFighter(GameObject o)
	{
		// Only the first matching entry is removed. The loop breaks at once because Remove changes
		// the list it is indexing.
		int listCount = unitList.Count;
		for (int i = 0; i < listCount; i++) {
			GameObject gobj = unitList [i];
			if (gobj != null 
				&& o != null
				&& gobj == o ) {
				// Kills are counted by tag, so anything not tagged "team0" adds to killCount when
				// removed, including enemies.
				if (gobj.tag != "team0") {
					killCount++;
				}
				unitList.Remove (o);
				Destroy (o);
				break;
			}
		}
	}

	// Create Fighter entry into the unitList.
	public void createFighter (bool my, 
									Vector3 pPos, 
									eCharType type, 
									eSuitLevel suitType, 
									eGradeType grade, 
									int level)
	{
		// Loads a fighter through CharMgr, connects its navigation component to this manager, and
		// adds it to unitList. my selects player type 0, otherwise 1. The grade sets the size:
		// Master 1.5, GrandMaster 2.0, any other grade 1.0.
		GameObject tmpFighter = null;
		int playerType = 0;
		if (my == false) {
			playerType = 1;
		}

		List<eDfActionType> actionList = UnitLib.getActionListByCharType (type);

		float scale = 1.0f;
		if (grade == eGradeType.Type_Master) {
			scale = 1.5f;
		} else {
			if (grade == eGradeType.Type_GrandMaster) {
				scale = 2.0f;
			}
		}

		if (cMgr != null) {
			tmpFighter = cMgr.loadFighter (playerType, pPos, scale, actionList, type, grade, level, suitType);
			if (tmpFighter != null) {

				CharNav charNav = null;
				if (playerType == 0) 
				{
					// Only the first player-side fighter becomes myFighter and myFighterNav. Later
					// player-side spawns, such as the summoned brother, do not replace it.
					if (myFighter == null) {
						myFighter = tmpFighter;
					}
					charNav = tmpFighter.gameObject.GetComponent<CharNavMy>();
					if (myFighterNav == null) {
						myFighterNav = charNav;
					}
				} 
				
				else 
				{
					charNav = tmpFighter.gameObject.GetComponent<CharNavEnemy>();
				}

				// Every spawned fighter gets the camera, the projectile handler and this manager,
				// through which it can call back, for example to removeFighter.
				charNav.camHandler = this.camHandler;
				charNav.janpungHandler = this.jangpungHandler;
				charNav.mass = this;
			}
		}

		if (tmpFighter != null) {
			unitList.Add (tmpFighter);
		}
	}

	// Update Play time 
	public void updatePlayTime()
	{
		// The timer stops once every enemy on the floor is down or the player is dead, so the
		// clear dialog and the game-over screen stop the clock.
		int killEnemyMaximum = StageLib.getEnemyCountByStageLevel (StageLib.getCurrentFloor ());
		if (killCount >= killEnemyMaximum) {
			return;
		}

		if (myFighterNav == null) {
			return;
		}

		if (myFighterNav.isAlive () == false) {
			return;
		}

		remainTime -= Time.deltaTime;
		if (remainTime <= 0.0f) {
			remainTime = 0.0f;
		}
	}

	public void checkGotoNextStage()
	{
		// Compared with gotoNextCounter, so it counts frames, not seconds.
		float waitRewardFrames = 90f;
		int killEnemyMaximum = StageLib.getEnemyCountByStageLevel (StageLib.getCurrentFloor ());
		int curFloor = StageLib.getCurrentFloor ();
		if (gameConfig.DEF_TEST_FASTPLAY == true) {
			waitRewardFrames = 0.0f;
		}
		if ((killCount >= killEnemyMaximum) && (myFighterNav.isAlive () == true)) {
			gotoNextCounter++;
		}

		if (ImgRewardDlg != null) 
		{
			if (gotoNextCounter > 0) 
			{
				// Worked reward: floor 20 with a best combo of 12 and a boss bonus of 4000 adds 20
				// + 12 + 4000 = 4032 coins, once.
				int bossMoney = getBossBonus (curFloor);
				ImgRewardDlg.gameObject.SetActive (true);
				if (ImgGiveUpDlg != null) 
				{
					ImgGiveUpDlg.gameObject.SetActive (false);
				}
				if (ImgADDlg != null) 
				{
					ImgADDlg.gameObject.SetActive (false);
				}
				if (TxtRewardFloor != null) 
				{
					if (bossMoney > 0) 
					{
						TxtRewardFloor.text = string.Empty + curFloor + " + " + bossMoney;
					}
					else 
					{
						TxtRewardFloor.text = string.Empty + curFloor;
					}
				}

				if (TxtRewardCombo != null) {
					TxtRewardCombo.text = string.Empty + comboMax;
				}

				if (rewarded == false) 
				{
					coin = coin + curFloor + comboMax + bossMoney;
					rewarded	= true;
				}
			} 
			else 
			{
				ImgRewardDlg.gameObject.SetActive (false);
			}
		}

		// gotoNextCounter rises once per frame while the floor is cleared, so this compares
		// frames: with 90 the reward dialog stays up for 91 frames before the next
		// scene loads, and fast-play test mode moves on the frame after the kill.
		if (gotoNextCounter > waitRewardFrames) 
		{
			if (myFighterNav == null) {
				return;
			}

			int nextFloor = curFloor + 1;
			// Vital, mana and burning state go into the stage cache, so the next floor can start
			// the player as they left this one.
			float storageVital = myFighterNav.vital;
			float storageVitalCap = myFighterNav.vitalCap;
			float storageMana = myFighterNav.mana;
			float storageManaCap = myFighterNav.manaCap;
			bool storageBurning = myFighterNav.isBurning;
			setStorageStageCache (nextFloor, storageVital, storageVitalCap, storageMana, storageManaCap, storageBurning);

			DfUserData.Instance.TotalCoin = coin;
			DfUserData.Instance.TotalTrophy = trophy;

			itemMgr.initItemMgr ();

			SceneManager.LoadScene ("stagechange");
		}
	}

	/// <summary>
	/// Awake has already lifted the record to at least the current floor. The test floor &gt;=
	/// record therefore passes only when this floor is the best reached. For example, floor 20 with
	/// a record of 20 gives 4000, and floor 20 with a record of 25 gives 0.
	/// </summary>
	public int getBossBonus(int floor)
	{
		// if floor is 10 base floor, give player bonus. floor * 200.
		int bonusMoney = 0;
		if ( (floor % 10) == 0 ) {
			int recordFloor = DfUserData.Instance.RecordBestFloor;
			if (floor >= recordFloor) {
				bonusMoney = floor * 200;
			}
		}

		return bonusMoney;
	}

	/// <summary>
	/// Called every frame. It looks up each HUD element again if its reference is empty, redraws it
	/// from the current state, and at the end decides whether the game-over panel is shown.
	/// </summary>
	public void updateCanvasInfo()
	{
		if (TxtStage == null) {
			TxtStage = GameObject.Find ("TextStageVal").GetComponent<Text> ();
		}

		if (TxtStage != null) {
			TxtStage.text = string.Empty + StageLib.getCurrentFloor ();
		}

		if (TxtKillCount == null) {
			TxtKillCount = GameObject.Find ("TextKillCount").GetComponent<Text> ();
		}

		if (TxtKillCount != null) {
			int killEnemyMaximum = StageLib.getEnemyCountByStageLevel (StageLib.getCurrentFloor ());
			TxtKillCount.text = string.Empty + killCount + "/" + killEnemyMaximum;;
		}

		if (TxtTimer == null) {
			TxtTimer = GameObject.Find ("TextTime").GetComponent<Text> ();
		}

		if (TxtTimer != null) {

			// Cuts the time to whole milliseconds for display: 12.3456 becomes 12345 ms, shown as
			// 12.345.
			int remainTimeMilli = (int)(remainTime * 1000.0f);
			float remainTimeFloat = remainTimeMilli / 1000.0f;
			TxtTimer.text = string.Empty + remainTimeFloat;
			if (remainTime < 30.0f) {
				// Under 30 seconds the colour switches with each tenth of a second: 29.97 gives
				// 299, which is odd, so the text is white, and 29.85 gives 298, so it is red.
				int remainTimeVar = (int)(remainTime * 10.0f);
				if (remainTimeVar % 2 == 0) {
					TxtTimer.color = Color.red;
				} else {
					TxtTimer.color = Color.white;
				}
			}
		}

		if (TxtCoin == null) {
			TxtCoin = GameObject.Find ("TextCoin").GetComponent<Text> ();
		}

		if (TxtCoin != null) {
			// Moves the shown coins 11 per frame while 11 or more remain, then 1 per frame. Going
			// from 0 to 25 shows 11, 22, 23, 24, 25. A drop in coin is shown at once.
			int needAddCoin = coin - coinDrawer;
			if (needAddCoin >= 11) {
				coinDrawer += 11;
			} else {
				if (needAddCoin >= 1) {
					coinDrawer += 1;
				}
				else {
					coinDrawer = coin;
				}
			}
			TxtCoin.text = string.Empty + coinDrawer;
		}

		if (TxtRecordBestFloor == null) {
			TxtRecordBestFloor = GameObject.Find ("TextBestVal").GetComponent<Text> ();
		}

		if (TxtRecordBestFloor != null) {
			TxtRecordBestFloor.text = string.Empty + recordBestFloor;
		}

		if (SliderMyHealth == null) {
			SliderMyHealth = GameObject.Find ("SliderHealth").GetComponent<Slider> ();
		}

		if (SliderMyHealth != null) {
			if (myFighterNav != null) {
				SliderMyHealth.value = myFighterNav.vital / myFighterNav.vitalCap;
			}
			else {
				SliderMyHealth.value = 0.0f;
			}
		}

		if (TxtPlaySpeeds != null) 
		{
			Text t = TxtPlaySpeeds [1];
			if (t != null) {
				// Shows minutes and seconds without a leading zero, so 905 seconds reads "15:5".
				int timeRewardMinute = (int)timeReward / 60;
				int timeRewardSecond = (int)timeReward % 60;
				t.text = string.Empty + timeRewardMinute + ":" + timeRewardSecond;
			}
		}

		if (TxtHealth == null) {
			TxtHealth = GameObject.Find ("TextHealth").GetComponent<Text> ();
		}

		if (TxtHealth != null && myFighterNav != null) {
			TxtHealth.text = string.Empty + (int)myFighterNav.vital + "/" + (int)myFighterNav.vitalCap;
		}

		if (SliderMana == null) {
			SliderMana = GameObject.Find ("SliderMana").GetComponent<Slider> ();

			GameObject sliderManaFillArea = GameObject.Find ("SliderMana");
			if (sliderManaFillArea != null) {
				Transform trSliderManaFillArea = sliderManaFillArea.transform.Find ("Fill Area");
				if (trSliderManaFillArea != null) {
					SliderManaImage = trSliderManaFillArea.GetComponentInChildren<Image> ();
				}
			}
		}

		if (SliderMana != null) {
			if (myFighterNav != null) {
				SliderMana.value = myFighterNav.mana / myFighterNav.manaCap;

				if (SliderManaImage != null) {
					if (myFighterNav.getBurningState () == true) {
						// While burning, the mana fill switches between white and blue about 16.7
						// times a second of scaled time.
						int tv = (int)(Time.time * 16.6666f);
						if (tv % 2 == 0) {
							SliderManaImage.color = Color.white;
						} else {
							SliderManaImage.color = new Color (0.25f, 0.5f, 1.0f, 1.0f);
						}
					} else {
						SliderManaImage.color = new Color (0.25f, 0.5f, 1.0f, 1.0f);
					}
				}
			}
			else {
				SliderMana.value = 0.0f;
			}
		}

		if (TxtMana == null) {
			TxtMana = GameObject.Find ("TextMana").GetComponent<Text> ();
		}

		if (TxtMana != null && myFighterNav != null) {
			TxtMana.text = string.Empty + (int)myFighterNav.mana + "/" + (int)myFighterNav.manaCap;
		}

		if (TxtComboVal == null) {
			TxtComboVal = GameObject.Find ("TextComboVal").GetComponent<Text> ();
		}

		if (TxtComboVal != null) {
			TxtComboVal.text = string.Empty + combo;
		}

		if (TxtComboMaxVal == null) {
			TxtComboMaxVal = GameObject.Find ("TextComboMaxVal").GetComponent<Text> ();
		}

		if (TxtComboMaxVal != null) {
			TxtComboMaxVal.text = string.Empty + comboMax;
		}

		if (TxtScore == null) {
			TxtScore = GameObject.Find ("TextScoreVal").GetComponent<Text> ();
		}

		if (TxtScore != null) {
			TxtScore.text = string.Empty + StageLib.getCurrentFloor ();
		}

		// Game over
		if ( ((myFighterNav != null) && myFighterNav.isAlive () == false)
			|| ( remainTime <= 0.0f ) ) { 
			// Each frame until the panel appears, the time is slowed to 0.2 for one more second,
			// and the camera's field of view moves toward 20.
			if  ( !ImgGameOver.gameObject.activeSelf )
			{
				TimeScaleControl (0.2f, 1.0f);

				memfieldOfView = Camera.main.fieldOfView; 
				memfieldOfView = Mathf.Lerp (memfieldOfView, 20.0f, 1.0f * Time.deltaTime);
				Camera.main.fieldOfView = memfieldOfView;
			}
		}

		if (ImgGameOver != null) 
		{
			// The panel opens when the player object is gone or the timer has run out. A player
			// that is dead but not yet destroyed only slows the time.
			if (myFighter == null || remainTime <= 0.0f) 
			{
				ImgGameOver.gameObject.SetActive (true);
			} 
			else 
			{
				ImgGameOver.gameObject.SetActive (false);
			}
		}

		if (ImgGameOver != null) 
		{
			// The game-over panel takes priority over the give-up, ad and reward dialogs and
			// closes them.
			if (ImgGameOver.gameObject.activeSelf == true) 
			{
				if (ImgGiveUpDlg != null) 
				{
					ImgGiveUpDlg.gameObject.SetActive (false);
				}
				if (ImgADDlg != null) 
				{
					ImgADDlg.gameObject.SetActive (false);
				}
				if (ImgRewardDlg != null) 
				{
					ImgRewardDlg.gameObject.SetActive (false);
				}
			}
		}
	}


	//generate enemy
	public int getTeamUnitCount(int team)
	{
		// Counts the fighters in unitList that carry the team tag. Team 1 means "team1", and any
		// other value means "team0".
		if(unitList == null)
			return 0;
		int listCount = unitList.Count;
		int counter = 0;
		string prefix = "team0";
		if (team == 1) {
			prefix = "team1";
		}
		for (int i = 0; i < listCount; i++) {
			GameObject gobj = unitList [i];
			if ( (gobj != null) && (gobj.tag == prefix) ) {
				counter++;
			}
		}
		return counter;
	}
	public int getEnemyTeamUnitCount()
	{
		return getTeamUnitCount (1);
	}

	public int getMyTeamUnitCount()
	{
		return getTeamUnitCount (0);
	}

	/// <summary>
	/// Every 0.2 seconds of scaled time, this spawns one enemy, unless the floor's total has been
	/// spawned or the live enemy cap is reached. The enemy drops in from height 10 at a random
	/// point in a square of side DEF_THRESHOLD_STAGE centred on the origin.
	/// </summary>
	public void generateEnemy()
	{
		Vector3 vPos = new Vector3 (0.0f, 0.0f, 0.0f);

		accumulatedDelta += Time.deltaTime;

		if( accumulatedDelta >= currentPeriod ) 
		{
			accumulatedDelta = 0.0f;

			int killEnemyMaximum = StageLib.getEnemyCountByStageLevel (StageLib.getCurrentFloor ());
			if( createdEnemyCount >= killEnemyMaximum) {
				return;
			}

			int enemyCount = getEnemyTeamUnitCount ();
			int enemyLimitMaximum = StageLib.getEnemyLimitCountbyStageLevel(StageLib.getCurrentFloor ());
			if (enemyCount >= enemyLimitMaximum) {
				return;
			}

			if (myFighter != null) 
			{
				vPos = myFighter.transform.localPosition;
			}

			float xPos = Random.Range (-StageLib.DEF_THRESHOLD_STAGE * 0.5f, StageLib.DEF_THRESHOLD_STAGE * 0.5f);
			float zPos = Random.Range (-StageLib.DEF_THRESHOLD_STAGE * 0.5f, StageLib.DEF_THRESHOLD_STAGE * 0.5f);

			Vector3 cPos = new Vector3 (xPos, 10.0f, zPos);

			eCharType charType = StageLib.getEnemyRandomByStageLevel(StageLib.getCurrentFloor());
			eGradeType charGrade = StageLib.getEnemyCharGradeByStageLevel (StageLib.getCurrentFloor ());
			int charLevel = StageLib.getEnemyCharLevelByStageLevel (StageLib.getCurrentFloor ());

			// The integer Random.Range excludes its upper bound, so the level moves by -2 to +1. A
			// base level of 2 gives 0 to 3, and 0 is raised to 1.
			charLevel += Random.Range (-2, 2);
			if (charLevel < 1) {
				charLevel = 1;
			}

			eCharType checkBossCharType = eCharType.Type_enemyHelmet;
			eGradeType checkBossCharGrade = eGradeType.Type_Student;
			int bossCharLevel = 1;
			// StageLib decides, from the spawn index, whether this spawn is a boss. If it is, its
			// type, grade and level replace the random ones.
			bool isBossCharType = StageLib.getEnemyCharBossByStageLevel (StageLib.getCurrentFloor (), createdEnemyCount,
				                      out checkBossCharType, out checkBossCharGrade, out bossCharLevel);

			if (isBossCharType == true) {
				charType = checkBossCharType;
				charGrade = checkBossCharGrade;
				charLevel = bossCharLevel;
			}

			createFighter (false, cPos, charType, 
				eSuitLevel.Type_Basic, charGrade, charLevel);
			
			createdEnemyCount++;
		}
	}

	//create my fighter.
	public void createMyFighter ()
	{
		int nCharLevel = DfUserData.Instance.levelMyChar;
		int nSkillPetLevel = DfUserData.Instance.levelSkillPet;
		eSuitLevel suitType = UnitLib.getSuitLevelTypeByLevel (nCharLevel);
		createFighter (true, new Vector3 (0.0f, 0.0f, 0.0f), eCharType.Type_myChar, suitType,
			eGradeType.Type_Student, nCharLevel);

		cMgr.loadPet (new Vector3 (0.0f, 3.0f, 0.0f), myFighterNav, nSkillPetLevel);
	}

	//Attack of Blast

	// Attack with Blast.
	public void OnBlastButton()
	{
		playButtonClickSound ();
		if ((myFighterNav == null) || (myFighterNav.isAlive () == false)) {
			return;
		}

		if (btnSkillBlast != null) {
			buttonCoolTime ct = btnSkillBlast.GetComponent<buttonCoolTime> ();
			if ((ct != null) && (ct.getReady () == false)) {
				Debug.Log ("not ready");
				return;
			}
		}

		if (myFighterNav != null) {
			if (myFighter != null) {
				effectMgr.showEffectFlare (myFighter.transform.position);
			}
			myFighterNav.fighterAttack (eDfActionType.Type_MA1Blast);
			float animLength = UnitLib.getActionDuration (eDfActionType.Type_MA1Blast);
			myFighterNav.setNextCharHoldTime (Time.time + animLength);
		}
	}
	
	//Attack of Hadoken.

	public void OnHadokenButton()
	{
		playButtonClickSound ();
		if ((myFighterNav == null) || (myFighterNav.isAlive () == false)) {
			return;
		}

		if (btnSkillHadoken != null) {
			buttonCoolTime ct = btnSkillHadoken.GetComponent<buttonCoolTime> ();
			if ((ct != null) && (ct.getReady () == false)) {
				Debug.Log ("not ready");
				return;
			}
		}

		if (myFighterNav != null) {

			if (myFighter != null) {
				effectMgr.showEffectFlare (myFighter.transform.position);
			}

			// -1000 means no enemy was found for the range argument of 100. The player then
			// attacks without turning.
			float shortestAngle = myFighterNav.getShortestOpositTeamAngleWithParam (100.0f);
			if (shortestAngle != (-1000.0f)) {
				myFighterNav.fighterRotate (shortestAngle);
			}
			myFighterNav.fighterAttack (eDfActionType.Type_MA1Hadoken);
			float animLength = UnitLib.getActionDuration (eDfActionType.Type_MA1Hadoken);
			myFighterNav.setNextCharHoldTime (Time.time + animLength);
		}
	}

	//Attack of Atata

	public void OnAtataButton()
	{
		playButtonClickSound ();
		if ((myFighterNav == null) || (myFighterNav.isAlive () == false)) {
			return;
		}

		if (btnSkillAtata != null) {
			buttonCoolTime ct = btnSkillAtata.GetComponent<buttonCoolTime> ();
			if ((ct != null) && (ct.getReady () == false)) {
				Debug.Log ("not ready");
				return;
			}
		}

		if (myFighterNav != null) {

			if (myFighter != null) {
				effectMgr.showEffectFlare (myFighter.transform.position);
			}

			float shortestAngle = myFighterNav.getShortestOpositTeamAngleWithParam (100.0f);
			if (shortestAngle != (-1000.0f)) {
				myFighterNav.fighterRotate (shortestAngle);
			}
			myFighterNav.fighterAttack (eDfActionType.Type_MA1Atata);
			float animLength = UnitLib.getActionDuration (eDfActionType.Type_MA1Atata);
			myFighterNav.setNextCharHoldTime (Time.time + animLength);
		}
	}

	//Attack of Brother

	public void OnBrotherButton()
	{
		playButtonClickSound ();
		if ((myFighterNav == null) || (myFighterNav.isAlive () == false)) {
			return;
		}

		if (btnSkillBrother != null) {
			buttonCoolTime ct = btnSkillBrother.GetComponent<buttonCoolTime> ();
			if ((ct != null) && (ct.getReady () == false)) {
				Debug.Log ("not ready");
				return;
			}
		}

		if (myFighterNav != null) {
			if (myFighter != null) {
				effectMgr.showEffectFlare (myFighter.transform.position);
			}
			float shortestAngle = myFighterNav.getShortestOpositTeamAngleWithParam (100.0f);
			if (shortestAngle != (-1000.0f)) {
				myFighterNav.fighterRotate (shortestAngle);
			}
			myFighterNav.fighterAttack (eDfActionType.Type_MA1Brother);
			float animLength = UnitLib.getActionDuration (eDfActionType.Type_MA1Brother);
			myFighterNav.setNextCharHoldTime (Time.time + animLength);
			if (myFighter != null) {
				int nSkillBrotherLevel = DfUserData.Instance.levelSkillBrother;
				// The brother appears 3 units in front of the player and falls from height 10. Its
				// level comes from the brother skill level.
				Vector3 cPos = myFighter.transform.localPosition + (myFighter.transform.forward * 3.0f);
				cPos.y = 10.0f;
				createFighter (true, cPos, eCharType.Type_myBrother, eSuitLevel.Type_Basic, eGradeType.Type_Student,
					nSkillBrotherLevel);
			}
		}
	}

	/// <summary>
	/// Saves coins, trophies and the reward time, and resets the cached floor to the start floor,
	/// so the next run begins from the bottom.
	/// </summary>
	public void OnBtnHome()
	{
		DfUserData.Instance.TotalCoin = coin;
		DfUserData.Instance.TotalTrophy = trophy;
		DfUserData.Instance.SCacheRewardTime = timeReward;
		DfUserData.Instance.SCacheCurrentFloor = StageLib.DEF_FLOOR_START;
		SceneManager.LoadScene ("entrance");
	}

	public void OnBtnGiveUpDlgShow()
	{
		playButtonClickSound ();
		if (ImgGiveUpDlg != null) 
		{
			ImgGiveUpDlg.gameObject.SetActive (true);
		}
	}

	public void OnBtnGiveUpDlgYes()
	{
		playButtonClickSound ();
		if (ImgGiveUpDlg != null) 
		{
			ImgGiveUpDlg.gameObject.SetActive (false);
		}
		OnBtnHome ();
	}

	public void OnBtnGiveUpDlgNo()
	{
		playButtonClickSound ();

		if (ImgGiveUpDlg != null) 
		{
			ImgGiveUpDlg.gameObject.SetActive (false);
		}
	}

	public void OnBtnADDlgYes()
	{
		playButtonClickSound ();

		if (ImgADDlg != null) 
		{
			ImgADDlg.gameObject.SetActive (false);
		}

		// The dialog closes even when the player is dead, but no ad is shown then.
		if ((myFighterNav == null) || (myFighterNav.isAlive () == false)) 
		{
			return;
		}

		showAD(0);
	}

	public void OnBtnADDlgNo()
	{
		playButtonClickSound ();
		if (ImgADDlg != null) 
		{
			ImgADDlg.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// While reward time is left, each press switches between 1x and 2x: 1 becomes 2, and 2 becomes
	/// 3, which wraps to 1. With no reward time left, the ad offer opens instead.
	/// </summary>
	public void OnBtnSpeed()
	{
		playButtonClickSound ();
		if ((myFighterNav == null) || (myFighterNav.isAlive () == false)) 
		{
			return;
		}

		//show ADS dialog
		if (timeReward <= 0.0f) 
		{
			if (ImgADDlg != null) 
			{
				ImgADDlg.gameObject.SetActive (true);
			}
		}
		else 
		{
			float speed = (Time.timeScale) + 1.0f;
			if (speed > 2.0f) 
			{
				speed = 1.0f;
			}

			applyPlaySpeed (speed, true);
		}
	}

	public void OnBtnAdsRebirth()
	{
		playButtonClickSound ();
		showAD (1);
	}

	/// <summary>
	/// Switches the stored sound option between 1 (on) and 0 (off), and sets the global listener
	/// volume and the button sprite to match.
	/// </summary>
	public void OnBtnSound()
	{
		int nextVal = DfUserData.Instance.OptionSound;
		if (nextVal == 1) {
			AudioListener.volume = 0.0f;
			nextVal = 0;
		} else {
			AudioListener.volume = 1.0f;
			nextVal = 1;
		}
		updateSoundButtonImage (nextVal);
		DfUserData.Instance.OptionSound = nextVal;
	}

	public void updateSoundButtonImage(int val)
	{
		if (btnSound != null) 
		{
			Image img = btnSound.GetComponent<Image> ();
			if (img != null) {
				Sprite spOn = Resources.Load<Sprite> ("sprites/btnSoundOn");
				Sprite spOff = Resources.Load<Sprite> ("sprites/btnSoundOff");
				if (val == 1) {
					img.sprite = spOn;
				} else {
					img.sprite = spOff;
				}
			}
		}
	}

	/// <summary>
	/// Does nothing while an ad is in progress. If the ad starts, the current speed is saved and
	/// the game is paused at time scale 0 without changing the speed label. rewardType then tells
	/// updateAdStatus what to give when the ad finishes.
	/// </summary>
	public void showAD(int type)
	{
		if (adHandler != null) {
			if (adHandler.status != eAdStatus.Type_Start) {
				bool adsCheck = adHandler.ShowRewardedAd ();
				if (adsCheck == true) {
					timeScaleForAd = Time.timeScale;
					this.applyPlaySpeed (0.0f, false);
					rewardType = type;
				}
			}
		}
	}

	/// <summary>
	/// Zero passes through unclamped so ads can pause the game. Any other speed is clamped to 1 to
	/// 4, so 0.5 becomes 1 and 6 becomes 4. The result is stored as the play-speed option.
	/// </summary>
	public void applyPlaySpeed (float speed, bool btnUpdate)
	{
		if (speed != 0.0f) {
			speed = (speed < 1.0f) ? 1.0f : speed;
			speed = (speed > 4.0f) ? 4.0f : speed;
		}
		Time.timeScale = speed;
		DfUserData.Instance.OptionPlaySpeed = speed;

		if ((btnUpdate == true) && (TxtPlaySpeeds != null)) {
			Text t = TxtPlaySpeeds [0];
			if (t != null) {
				t.text = "X" + speed;
			}
		}
	}

	/// <summary>
	/// The end time is measured in Time.time, which slows with the scale, so at 0.2 one scaled
	/// second lasts about five real seconds.
	/// </summary>
	public void TimeScaleControl(float speed, float time)
	{
		Time.timeScale = speed;
		timeScaleControlNextTime = Time.time + time;
	}

	public void addStageCoin(int c)
	{
		coin += c;
	}

	public void addTrophy(int t)
	{
		trophy += t;
	}

	/// <summary>
	/// When the slowdown ends, the scale goes back to 1.0 itself, not to the user's chosen speed.
	/// </summary>
	public void TimeScaleControlUpdate()
	{
		if (timeScaleControlNextTime == 0.0f) {
			return;
		}

		if (Time.time >= timeScaleControlNextTime) {
			Time.timeScale = 1.0f;
			timeScaleControlNextTime = 0.0f;
		}
	}

	public CharNav getMainChar()
	{
		return myFighterNav;
	}

	/// <summary>
	/// Compares vital with the last checked frame. A drop shows the damage plane and shakes the
	/// camera. The first nine frames are skipped, and the first check only records vital.
	/// </summary>
	public void updateDamageScreen()
	{
		if (planeDamageList.Count < 1) {
			return;
		}

		damageScreenCounter++;
		
		if (damageScreenCounter < 10)
			return;
			
		if (myFighterNav != null) {
			if (myFighterNav.vital < rememberVital) {
				GameObject plane = planeDamageList [0];
				if (plane != null) {
					plane.SetActive (true);
				}
				if (camHandler != null) {
					camHandler.ShakeCamera ();
				}
			}
			rememberVital = myFighterNav.vital;
		}

	}


	private void updateAdStatus()
	{
		if (adHandler != null) {
			// Restores the speed saved before the ad and resets the ad status, so this branch runs
			// once per ad.
			if (adHandler.status == eAdStatus.Type_Finished) {
				applyPlaySpeed (timeScaleForAd, true);
				adHandler.adStatusReset ();


				if (rewardType == 0) {
					// 900 seconds is 15 minutes of faster play, which starts at once at 2x.
					timeReward = 900.0f;
					DfUserData.Instance.SCacheRewardTime = timeReward;
					applyPlaySpeed (2.0f, true);
				} else if (rewardType == 1) {
					int currentFloor = StageLib.getCurrentFloor ();
					// The revive reloads the same floor with the player at full vital, zero mana
					// and not burning. Coins and trophies from this attempt are not saved here.
					float storageVital = myFighterNav.vitalCap;
					float storageVitalCap = myFighterNav.vitalCap;
					float storageMana = 0;
					float storageManaCap = myFighterNav.manaCap;
					bool storageBurning = false;
					setStorageStageCache (currentFloor, storageVital, storageVitalCap, storageMana, storageManaCap, storageBurning);

					SceneManager.LoadScene ("showdown");
				}
			}
			if (adHandler.status == eAdStatus.Type_Failure) {
				adHandler.adStatusReset ();
				// If the ad fails, the speed saved in showAD is set back, with the label and the
				// stored option.
				applyPlaySpeed (timeScaleForAd, true);
			}
		}
	}

	/// <summary>
	/// Runs only above 1x. Time.deltaTime is already scaled, so halving it takes 1 second a real
	/// second at 2x and 2 seconds at 4x. When the time is used up, the speed drops to 1x every
	/// frame.
	/// </summary>
	private void updateRewardTimeCounter()
	{
		if (Time.timeScale <= 1.0f) {
			return;
		}

		if (Time.timeScale > 3.0f) {
			timeReward -= Time.deltaTime / 2.0f;
		} else {
			if (Time.timeScale > 2.0f) {
				timeReward -= Time.deltaTime / 2.0f;
			} else {
				if (Time.timeScale > 1.0f) {
					timeReward -= Time.deltaTime / 2.0f;
				}
			}
		}

		if (timeReward < 0.0f) {
			timeReward = 0.0f;
		}

		if (timeReward <= 0.0f) {
			applyPlaySpeed (1.0f, true);
		}
	}

	/// <summary>
	/// Stores the player state for the next loaded scene. It also saves the current reward time, so
	/// unused faster play carries over.
	/// </summary>
	private void setStorageStageCache(int floor, float vital, float vitalCap, float mana, float manaCap,
		bool burning)
	{
		DfUserData.Instance.SCacheCurrentFloor = floor;
		DfUserData.Instance.SCacheVital = vital;
		DfUserData.Instance.SCacheVitalCap = vitalCap;
		DfUserData.Instance.SCacheMana = mana;
		DfUserData.Instance.SCacheManaCap = manaCap;
		int nBurning = (burning == true) ? 1 : 0;
		DfUserData.Instance.SCacheBurning = nBurning;
		DfUserData.Instance.SCacheRewardTime = timeReward;
	}

	private void initStorageStageCache ()
	{
		int cachedFloor = DfUserData.Instance.SCacheCurrentFloor;
		StageLib.setCurrentFloor (cachedFloor);
	}

	private void updateBestFloor(int curFloor)
	{
		int floor = DfUserData.Instance.RecordBestFloor;
		if (curFloor > floor) {
			DfUserData.Instance.RecordBestFloor = curFloor;
		}
	}

	/// <summary>
	/// A hit within 1 second of the previous one extends the combo. A later hit starts a new combo
	/// at 1. For example, hits at 0.5 s and 1.2 s after the previous hit each add one, and a hit
	/// 1.5 s later resets the combo to 1.
	/// </summary>
	public void updateCombo()
	{
		if ((lastComboTime == 0.0f) || ((Time.time - lastComboTime) < 1.0f)) {
			combo++;
			if (combo > comboMax) {
				comboMax = combo;
			}
		} else {
			combo = 1;
		}
		lastComboTime = Time.time;

		if (TxtComboVal != null) {
			// Turning the text off and on again calls its OnEnable callbacks each time the combo
			// is updated.
			TxtComboVal.gameObject.SetActive (false);
			TxtComboVal.gameObject.SetActive (true);
		}
	}

	/// <summary>
	/// Warns when under 30 seconds remain or fewer than 10 enemies are left to kill. For example,
	/// 42 of 50 killed leaves 8, so it returns true.
	/// </summary>
	public bool isRemainTimeWarning()
	{
		if (remainTime < 30.0f) {
			return true;
		}
		int killEnemyRemain = StageLib.getEnemyCountByStageLevel (StageLib.getCurrentFloor ()) - killCount;
		if (killEnemyRemain < 10) {
			return true;
		}
		return false;
	}

	public bool isRemainTimeOver()
	{
		if ( remainTime <= 0.0f) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Sets the listener volume from the saved option, then adds an AudioSource for button clicks.
	/// playButtonClickSound does nothing until this has run.
	/// </summary>
	private void initSound()
	{
		int val = DfUserData.Instance.OptionSound;
		if (val == 1) {
			AudioListener.volume = 1.0f;
		}
		else {
			AudioListener.volume = 0.0f;
		}
		updateSoundButtonImage (val);

		aud1 = gameObject.AddComponent<AudioSource>();
		audioClipClick = Resources.Load ("sound/btnclick") as AudioClip;
	}

	private void playButtonClickSound()
	{
		if (aud1 != null && audioClipClick != null) {
			aud1.clip = audioClipClick;
			aud1.Play ();
		}
	}

}
