/*
 * Runs a menu scene with a short camera intro. Start looks up the UI buttons, sets their localized
 * labels and the saved sound state, and spawns the player character and an enemy as static display
 * fighters. Each frame, Update eases the camera toward its targets and steps a timed sequence that
 * moves those targets. It also cycles the player character through its move list, polls the
 * rewarded-ad handler and handles the Android back key. When an ad finishes, a fresh run is
 * written into the DfUserData cache and the stage-change scene is loaded.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class entrance : MonoBehaviour {
	private DfUnityADSCtrl adHandler = null;
	private CharMgr cMgr;
	private Camera cam;

	/// <summary>
	/// Current step of the intro sequence, starting from the enum's default value. sceneMacro
	/// advances it one case at a time.
	/// </summary>
	private eEntranceState status;
	/// <summary>
	/// Absolute Time.time before which sceneMacro does nothing. It starts at 0, so the first step
	/// runs on the first frame.
	/// </summary>
	private float timeNextScene;

	private GameObject goSon = null;
	private GameObject goBadMaster = null;
	private GameObject goSonExplosion = null;
	public Animator animSon = null;
	/// <summary>
	/// Set by doMyTrainingAction to the length of the move just played. updateMyAnim consumes it.
	/// </summary>
	public float animDuration;
	private float nextStandbyAnimTime;

	private Animator animBadMaster = null;

	public List<eDfActionType> actionList;
	/// <summary>
	/// The camera eases from the follow values toward the target values each frame. Both pairs
	/// start equal, so the camera rests until sceneMacro changes a target.
	/// </summary>
	private Vector3 targetPos = new Vector3(0f, 608, -90f);
	private Vector3 targetAng = new Vector3(-120f, 0, 0);
	private Vector3 followPos = new Vector3(0, 608, -90f);
	private Vector3 followAng = new Vector3(-120f, 0, 0);

	private RectTransform rtPageBase = null;
	private RectTransform rtPageExit = null;

	private AudioSource aud1;
	private AudioClip audioClipClick= null;

	private Button btnSound = null;
	private Button btnStart = null;
	private Button btnStartFast = null;
	private Button btnUpgrade = null;
	private Button btnLang = null;

	private Text txtBtnStart = null;
	/// <summary>
	/// Index 0 holds the start label and index 1 the floor label, as filled in by updateCanvasText.
	/// </summary>
	private Text[] txtBtnStartFast =null;
	private Text txtBtnUpgrade = null;
	private Text txtBtnLang = null;
	private Text txtExitDlg = null;

	/// <summary>
	/// nextActionTime is when the next training move may start. actionIndex is the position in
	/// actionList, wrapped back to 0 past the end.
	/// </summary>
	private float nextActionTime;
	private int actionIndex;

	void Start () {
		// Keeping timeScale at 1 makes Time.time and Time.deltaTime, which drive every timer and
		// easing step here, run at real speed.
		Application.targetFrameRate = 60;
		Time.timeScale = 1f;

		this.cam = Camera.main;
		this.adHandler = gameObject.GetComponent<DfUnityADSCtrl> ();
		this.cMgr = new CharMgr();
		this.actionList = UnitLib.getActionListByCharType (eCharType.Type_myChar);

		this.btnSound = GameObject.Find("ButtonSound").GetComponent<Button>();
		this.btnStart = GameObject.Find("ButtonStart").GetComponent<Button>();
		if (this.btnStart != null) {
			this.txtBtnStart = this.btnStart.GetComponentInChildren<Text> ();
		}

		this.btnStartFast = GameObject.Find("ButtonStartFast").GetComponent<Button>();
		if (this.btnStartFast != null) {
			this.txtBtnStartFast = this.btnStartFast.GetComponentsInChildren<Text> ();
			int myRecordFloor = DfUserData.Instance.RecordBestFloor;
			// The fast-start button stays hidden until the best recorded floor reaches 20: at 19
			// it is hidden, at 20 it shows.
			if (myRecordFloor < 20) {
				this.btnStartFast.gameObject.SetActive (false);
			}
		}

		this.btnUpgrade = GameObject.Find("ButtonUpgrade").GetComponent<Button>();
		if (this.btnUpgrade != null) {
			this.txtBtnUpgrade = this.btnUpgrade.GetComponentInChildren<Text> ();
		}

		this.btnLang = GameObject.Find("ButtonLang").GetComponent<Button>();
		if (this.btnLang != null) {
			this.txtBtnLang = this.btnLang.GetComponentInChildren<Text> ();
		}
		// Labels are filled only after all text references are looked up, since updateCanvasText
		// skips any that are still null.
		this.updateCanvasText ();

		this.initSound ();
		this.initMyChar();

		// The enemy is spawned on team 1 at a fixed spot, turned 180 degrees about Y. sceneMacro
		// uses its Animator for the laugh.
		this.goBadMaster = this.createChar(1, new Vector3(0f, 606.8f, 90-168f), new Vector3(0, 180, 0), eCharType.Type_enemyBoseKim, eSuitLevel.Type_Basic);
		if (this.goBadMaster != null) {
			this.animBadMaster = this.goBadMaster.GetComponent<Animator> ();
		}

		this.rtPageBase = GameObject.Find ("pageBase").GetComponent<RectTransform>();
		// When a run is cached at a floor other than the start floor, the base page starts hidden.
		if (DfUserData.Instance.SCacheCurrentFloor != StageLib.DEF_FLOOR_START && this.rtPageBase != null) {
			this.rtPageBase.gameObject.SetActive (false);
		}

		this.rtPageExit = GameObject.Find ("pageExit").GetComponent<RectTransform>();
		if (this.rtPageExit != null) {
			this.txtExitDlg = GameObject.Find ("TextExitDlgMsg").GetComponent<Text> ();
			if (this.txtExitDlg != null) {
				this.txtExitDlg.text = DfLangLib.getStr(DfLangLib.STR.EXITGAME);
			}
			// The exit text is set here and again each time the dialog opens. The dialog stays
			// hidden until the back key opens it.
			this.rtPageExit.gameObject.SetActive (false);
		}
	}

	void Update () {
		this.updateCam();
		this.sceneMacro ();
		this.updateMyAnim ();
		this.doMyTrainingAction ();
		this.updateAdStatus ();

		this.updateKeyInput ();
	}

	private void updateKeyInput() {
		// The back key opens the exit dialog while the base page is visible, and otherwise reopens
		// the base page. From a hidden page, two presses are needed before exit is offered.
		if (Application.platform == RuntimePlatform.Android) {
			if (Input.GetKeyDown(KeyCode.Escape)) {
				if (this.rtPageBase != null) {
					bool isUp = this.rtPageBase.gameObject.activeSelf;
					if (isUp) {
						// Show Exit Dialog
						if (this.rtPageExit != null) {
							this.rtPageExit.gameObject.SetActive (true);
							if (this.txtExitDlg != null) {
								this.txtExitDlg.text = DfLangLib.getStr (DfLangLib.STR.EXITGAME);
							}
						}

					} else {
						// show Page Base
						this.rtPageBase.gameObject.SetActive (true);
					}
				}
			}
		}
	}

	/// <summary>
	/// Rebuilds the player character with the suit level for the saved level. Any earlier instance
	/// is destroyed first, so repeated calls leave one. The explosion object is looked up only once
	/// and cached, which matters because GameObject.Find does not return inactive objects.
	/// </summary>
	public void initMyChar() {
		int levelMyChar = DfUserData.Instance.levelMyChar;
		eSuitLevel eSuitLevelMyChar = UnitLib.getSuitLevelTypeByLevel (levelMyChar);

		if (this.goSon != null) {
			GameObject.Destroy (this.goSon);
			this.goSon = null;
		}
		this.goSon = this.createChar(0, new Vector3(0f, 0f, -80f), new Vector3(0, 170, 0), eCharType.Type_myChar, eSuitLevelMyChar);
		if (this.goSon != null) {
			this.animSon = this.goSon.GetComponent<Animator> ();
		}

		if (this.goSonExplosion == null) {
			this.goSonExplosion = GameObject.Find ("ExplosionSon");
			if (this.goSonExplosion != null) {
				this.goSonExplosion.gameObject.SetActive (false);
			}
		}
	}

	/// <summary>
	/// Loads a fighter through CharMgr and strips it down for display. The name tag and energy bar
	/// are hidden, CharNav is removed, and the Rigidbody is made kinematic so physics does not move
	/// it.
	/// </summary>
	private GameObject createChar(int team, Vector3 pos, Vector3 eulAng, eCharType ctype, eSuitLevel citem) {
		float scale = 1f;
		List<eDfActionType> actionList = UnitLib.getActionListByCharType (ctype);

		GameObject c = this.cMgr.loadFighter (team, pos, scale, actionList, ctype, eGradeType.Type_Student, 1, citem);
		if (c != null) {
			c.transform.localEulerAngles = eulAng;
			c.transform.localScale = new Vector3 (1f, 1f, 1f);

			GameObject nameTag = c.gameObject.transform.Find ("nameTag").gameObject;
			if (nameTag != null) {
				nameTag.SetActive (false);
			}

			GameObject energyBar = c.gameObject.transform.Find ("energyBar").gameObject;
			if (energyBar != null) {
				energyBar.SetActive (false);
			}

			CharNav cNav = c.gameObject.GetComponent<CharNav> ();
			if (cNav != null) {
				Destroy (cNav);
			}

			Rigidbody cRigidbody = c.gameObject.GetComponent<Rigidbody> ();
			if (cRigidbody != null) {
				cRigidbody.isKinematic = true;
			}

			if (team == 0) {
				c.gameObject.AddComponent<itemSpin_notused>();
			}
		}

		return c;
	}

	private void updateCam() {
		// Lerping with a factor of deltaTime closes a fraction of the remaining gap each frame,
		// giving an exponential ease. At 60 fps each frame closes 1/60 of the gap, so about 63% of
		// a change is covered in the first second.
		this.followPos = Vector3.Lerp (this.followPos, this.targetPos, 1f * Time.deltaTime);
		Camera.main.transform.localPosition = this.followPos;

		this.followAng = Vector3.Lerp (this.followAng, this.targetAng, 1f * Time.deltaTime);
		Camera.main.transform.localEulerAngles = this.followAng;
	}

	/// <summary>
	/// Steps through four timed camera moves, each setting new targets and the delay before the
	/// next. A step runs at start, the next 6 s later, then 2 s and 3 s after that. scene4 hands
	/// over to scene5, which has no case.
	/// </summary>
	void sceneMacro() {
		float nextTime = 0f;
		if (this.timeNextScene > Time.time) {
			return;
		}
		switch (this.status) {
		case eEntranceState.scene1:
			nextTime = 6f;
			this.status = eEntranceState.scene2;
			if (this.cam != null) {
				this.targetAng = new Vector3 (0f, 0f, 0f);
			}
			if (this.animBadMaster != null) {
				this.animBadMaster.Play ("laugh", -1, 0f);
			}
			break;

		case eEntranceState.scene2:
			nextTime = 2f;
			this.status = eEntranceState.scene3;
			if (this.cam != null) {
				this.targetAng = new Vector3 (90f, 0f, 0f);
			}
			break;

		case eEntranceState.scene3:
			nextTime = 3f;
			this.status = eEntranceState.scene4;
			if (this.cam != null) {
				this.targetPos = new Vector3 (0f, 10f, -90f);
			}
			break;

		case eEntranceState.scene4:
			nextTime = 4f;
			this.status = eEntranceState.scene5;
			if (this.cam != null) {
				this.targetPos = new Vector3 (0f, 2f, -95f);
				this.targetAng = new Vector3 (0, 0, 0);
			}
			break;
		}

		// Only a matched case sets a delay. Once status reaches scene5, every later call falls
		// through the switch and the camera stays at its last targets.
		if (nextTime > 0f) {
			this.timeNextScene = Time.time + nextTime;
		}
	}

	void updateMyAnim() {
		// A nonzero animDuration signals that a move just started. It is turned into an absolute
		// time and cleared, and a zero nextStandbyAnimTime means no idle is pending.
		if (this.animDuration != 0) {
			this.nextStandbyAnimTime = this.animDuration + Time.time;
			this.animDuration = 0;
		}

		if (this.nextStandbyAnimTime == 0) {
			return;
		}

		if (this.nextStandbyAnimTime < Time.time) {
			this.nextStandbyAnimTime = 0;
			if (this.animSon != null) {
				this.animSon.Play ("idle");
			}
		}
	}

	/// <summary>
	/// Plays the next move once the previous move's duration has passed; with three actions the
	/// order is 0, 1, 2, 0. A null actionList falls back to the fixed kick action. The stored
	/// duration is what updateMyAnim turns into the idle return time.
	/// </summary>
	private void doMyTrainingAction () {
		if (Time.time > this.nextActionTime) {
			eDfActionType eType = eDfActionType.Type_MA1Kick9;
			if (this.actionList != null) {
				int actionListCount = this.actionList.Count;
				// The index is wrapped before use, so it stays in range even if actionList is
				// replaced with a shorter list.
				this.actionIndex = (this.actionIndex >= actionListCount) ? 0 : this.actionIndex;
				eType = this.actionList [this.actionIndex];
				this.actionIndex++;
			}

			ActionDictionary cAction = UnitLib.getActionData (eType);
			string actionName = cAction.actionName;
			this.animDuration = cAction.duration;

			this.animSon.Play(actionName);
			this.nextActionTime = Time.time + this.animDuration;
		}
	}
		
	/// <summary>
	/// StageChange.isStart is a static flag, so its value survives the scene load that follows.
	/// </summary>
	public void OnBtnStart() {
		this.playButtonClickSound ();
		StageChange.isStart = true;
		SceneManager.LoadScene ("stagechange");
	}

	/// <summary>
	/// This only requests the ad. The scene change happens later, in updateAdStatus, once the
	/// handler reports the ad finished.
	/// </summary>
	public void OnBtnStartwithAD() {
		this.playButtonClickSound ();
		this.showAD (0);
	}

	/// <summary>
	/// Toggles the base page's visibility. OnBtnUpgradeBack reuses this toggle.
	/// </summary>
	public void OnBtnUpgrade() {
		this.playButtonClickSound ();
		if (this.rtPageBase != null) {
			bool isUp = this.rtPageBase.gameObject.activeSelf;
			if (isUp) {
				this.rtPageBase.gameObject.SetActive (false);
			} else {
				this.rtPageBase.gameObject.SetActive (true);
			}
		}
	}

	public void OnBtnUpgradeBack() {
		this.playButtonClickSound ();
		this.OnBtnUpgrade ();
	}

	public void OnBtnSettings() {
		this.playButtonClickSound ();
		SceneManager.LoadScene ("settings");
	}
		
	public void OnBtnIntro() {
		this.playButtonClickSound ();
		SceneManager.LoadScene ("movescene1");
	}

	/// <summary>
	/// Advances to the next language and saves its index. It then refreshes this scene's labels and
	/// those of an upgrade component on the same object.
	/// </summary>
	public void OnBtnLanguage() {
		this.playButtonClickSound ();
		int curLangIdx = DfLangLib.changeToNextLangIdx ();
		DfUserData.Instance.OptionLanguage = curLangIdx;
		this.updateCanvasText ();
		upgrade cUpgrade = gameObject.GetComponent<upgrade> ();
		if (cUpgrade != null) {
			cUpgrade.updateCanvas ();
			cUpgrade.updateButtonInteractable ();
		}
	}

	public void OnBtnSound () {
		this.playButtonClickSound ();
		// OptionSound is a 1/0 flag. A value of 1 switches to 0 and mutes the AudioListener; any
		// other value switches to 1 and restores full volume.
		int nextVal = DfUserData.Instance.OptionSound;
		if (nextVal == 1) {
			nextVal = 0;
			AudioListener.volume = 0f;
		} else {
			nextVal = 1;
			AudioListener.volume = 1f;
		}
		this.updateSoundButtonImage (nextVal);
		DfUserData.Instance.OptionSound = nextVal;
	}

	public void OnBtnExitGameYes() {
		Application.Quit ();
	}

	public void OnBtnExitGameNo() {
		if (this.rtPageExit != null) {
			if (this.rtPageExit.gameObject.activeSelf) {
				this.rtPageExit.gameObject.SetActive (false);
			}
		}
	}

	private void updateCanvasText() {
		if (this.txtBtnStart != null) {
			this.txtBtnStart.text  = DfLangLib.getStr (DfLangLib.STR.START);
		}

		if (this.txtBtnStartFast != null) {
			this.txtBtnStartFast [0].text = DfLangLib.getStr(DfLangLib.STR.START);
			// The label shows half the best floor, raised to the start floor if lower. A best
			// floor of 45 gives 22 by integer division, so the label reads F22 unless the start
			// floor is higher.
			int myRecordFloor = DfUserData.Instance.RecordBestFloor / 2;
			myRecordFloor = (myRecordFloor < StageLib.DEF_FLOOR_START) ? StageLib.DEF_FLOOR_START : myRecordFloor;
			this.txtBtnStartFast [1].text = "F" + myRecordFloor;
		}

		if (this.txtBtnUpgrade != null) {
			this.txtBtnUpgrade.text = DfLangLib.getStr(DfLangLib.STR.UPGRADE);
		}

		if (this.txtBtnLang != null) {
			int curLangIdx = DfLangLib.getCurLangIdx ();
			// The language index is cast directly to a string key, so the button shows the entry
			// whose enum value equals that index.
			DfLangLib.STR eLangStr = (DfLangLib.STR)curLangIdx;
			this.txtBtnLang.text = DfLangLib.getStr (eLangStr);
		}
	}

	/// <summary>
	/// Only the value 1 shows the on sprite; any other value shows the off sprite. Both sprites are
	/// loaded on every call.
	/// </summary>
	public void updateSoundButtonImage(int val) {
		if (this.btnSound != null) {
			Image cImage = this.btnSound.GetComponent<Image> ();
			if (cImage != null) {

				Sprite sprSoundOn = Resources.Load<Sprite>("sprites/btnSoundOn");
				Sprite sprSoundOff = Resources.Load<Sprite>("sprites/btnSoundOff");
				if (val == 1) {
					cImage.sprite = sprSoundOn;
				} else {
					cImage.sprite = sprSoundOff;
				}
			}
		}
	}

	/// <summary>
	/// Applies the saved sound flag to the global listener volume and the button image before
	/// adding the AudioSource used for clicks.
	/// </summary>
	private void initSound() {
		int optSound = DfUserData.Instance.OptionSound;
		if (optSound == 1) {
			AudioListener.volume = 1f;
		} else {
			AudioListener.volume = 0f;
		}
		this.updateSoundButtonImage (optSound);

		this.aud1 = gameObject.AddComponent<AudioSource>();
		this.audioClipClick = Resources.Load("sound/btnclick") as AudioClip;
	}

	private void playButtonClickSound() {
		if (this.aud1 != null && this.audioClipClick != null) {
			this.aud1.clip = this.audioClipClick;
			this.aud1.Play();
		}
	}

	public void playExplosion() {
		if (this.goSonExplosion != null) {
			// Turning the object off and then on makes it go through activation again, so the
			// effect restarts even when it is already showing.
			this.goSonExplosion.gameObject.SetActive (false);
			this.goSonExplosion.gameObject.SetActive (true);
		}
	}

	public void showAD(int type) {
		if (this.adHandler != null) {
			// A new rewarded ad is requested only while the handler is not already in its started
			// state.
			if (this.adHandler.status != eAdStatus.Type_Start) {
				if (!this.adHandler.ShowRewardedAd()) {
				}
			}
		}
	}
	
	/// <summary>
	/// Polled every frame. A finished ad resets the handler first, so this branch runs once. It
	/// then seeds a fresh run: floor at half the best floor but not below the start floor, vitality
	/// at the full cap for the saved level, mana cap equal to the vital cap with mana empty, and
	/// burning off. A failed ad only resets the handler.
	/// </summary>
	private void updateAdStatus() {
		if (this.adHandler != null) {
			if (this.adHandler.status == eAdStatus.Type_Finished) {
				this.adHandler.adStatusReset ();
				StageChange.isStart = true;
				int levelMyChar = DfUserData.Instance.levelMyChar;
				int myRecordFloor = DfUserData.Instance.RecordBestFloor/2;

				float vitalCap = UnitLib.getVitalCapByCharLevel(eGradeType.Type_Student, levelMyChar, 1.0f);
				float vital = vitalCap;
				float manaCap = vitalCap;
				float mana = 0;
				bool isBurning = false;


				DfUserData.Instance.SCacheCurrentFloor = myRecordFloor < StageLib.DEF_FLOOR_START ? StageLib.DEF_FLOOR_START : myRecordFloor;
				DfUserData.Instance.SCacheVital = vital;
				DfUserData.Instance.SCacheVitalCap = vitalCap;
				DfUserData.Instance.SCacheMana = mana;
				DfUserData.Instance.SCacheManaCap = manaCap;
				DfUserData.Instance.SCacheBurning = isBurning == true ? 1 : 0;

				SceneManager.LoadScene ("stagechange");

			} else if (this.adHandler.status == eAdStatus.Type_Failure) {
				this.adHandler.adStatusReset ();
			}
		}
	}

}
