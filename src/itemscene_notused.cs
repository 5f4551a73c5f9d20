/*
 * Shows a horizontal row of fighter figures, one attempted per suit level below Type_max, and lets
 * the player drag or swipe to move focus between them. Start sets up sound, label text and the
 * camera, then builds the figures through CharMgr. Each frame, Update turns input into a change of
 * posIdx, eases the camera toward that index, and, when focusChanged is set, rescales the figures
 * and fills the labels from UnitLib's item data. posIdx and focusChanged are the state linking
 * input to display. Both buttons play a click and load the "entrance" scene.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class itemscene_notused : MonoBehaviour
{
	AudioSource aud1;
	AudioClip audioClipClick;

	CharMgr cMgr = null;
	Text txtName, txtT1, txtV1, txtT2, txtV2, txtT3, txtV3;

	List<GameObject> chaItemList = null;

	float scaleNormal = 0.75f;
	float scaleSelected = 1.0f;

	/// <summary>
	/// Index of the focused figure. The camera x target is posIdx * unitSpace, which lines up with
	/// figure i placed at unitSpace * i.
	/// </summary>
	int posIdx = 0;

	/// <summary>
	/// Spacing shared by figure placement and the camera target, so posIdx 3 gives x = 4.5.
	/// </summary>
	float unitSpace = 1.50f;

	Vector3 lastPanPosition = new Vector3(0,0,0);
	int panFingerId;

	/// <summary>
	/// Set by input and by makeItemList, then read and cleared by updateSelectedChar in the same
	/// frame.
	/// </summary>
	bool focusChanged = false;

	void Start () 
	{
		posIdx = 0;

		initSound();
		
		initText();

		initCamera();

		// cMgr and the list must exist before makeItemList, because createMyChar loads through
		// cMgr.
		cMgr = new CharMgr ();
		chaItemList = new List<GameObject> ();
		makeItemList();
	}
	
	void Update () 
	{
		// Input runs first so the camera and the selection see this frame's posIdx.
		updateInput();

		updateCamera ();

		updateSelectedChar();
	}

	void initText() {
		txtName = GameObject.Find ("TextName").GetComponent<Text> ();
		if (txtName != null) txtName.text = string.Empty;

		txtT1 = GameObject.Find ("TextTitle1").GetComponent<Text> ();
		if (txtT1 != null) txtT1.text = DfLangLib.getStr (DfLangLib.STR.HEALTH) + ": ";

		txtV1 = GameObject.Find ("TextVal1").GetComponent<Text> ();
		if (txtV1 != null) txtV1.text = string.Empty;

		txtT2 = GameObject.Find ("TextTitle2").GetComponent<Text> ();
		if (txtT2 != null) txtT2.text = DfLangLib.getStr (DfLangLib.STR.DAMAGE) + ": ";

		txtV2 = GameObject.Find ("TextVal2").GetComponent<Text> ();
		if (txtV2 != null) txtV2.text = string.Empty;

		txtT3 = GameObject.Find ("TextTitle3").GetComponent<Text> ();
		if (txtT3 != null) txtT3.text = DfLangLib.getStr (DfLangLib.STR.AGILITY) + ": ";

		txtV3 = GameObject.Find ("TextVal3").GetComponent<Text> ();
		if (txtV3 != null) txtV3.text = string.Empty;
	}

	void updateInput()
	{
		bool bPan = false;
		Vector3 panVec = new Vector3(0, 0, 0);
		
		if (Input.touchSupported && Application.platform != RuntimePlatform.WebGLPlayer)
		{
			// Panning needs exactly one touch, so adding a second finger pauses it. Began stores
			// the start point and finger id, and only Moved from that same finger pans.
			if (Input.touchCount == 1)
			{
				Touch touch = Input.GetTouch(0);
				if (touch.phase == TouchPhase.Began)
				{
					lastPanPosition = touch.position;
					panFingerId = touch.fingerId;
				}
				else if (touch.fingerId == panFingerId && touch.phase == TouchPhase.Moved)
				{
					panVec = touch.position;
					bPan = true;
				}
			}
		}
		else
		{
			if (Input.GetMouseButtonDown(0))
			{
				lastPanPosition = Input.mousePosition;
			}
			else if (Input.GetMouseButton(0))
			{
				panVec = Input.mousePosition;
				bPan = true;
			}
		}

		if (bPan) 
		{
			// A positive value means the pointer moved left. Starting at x=300 and dragging to 240
			// gives 60, which is over 50, so posIdx rises by one and the reference resets to 240.
			// A long drag therefore steps once per 50 pixels.
			float panX = lastPanPosition.x - panVec.x;
			if(panX > 50.0f)
			{
				lastPanPosition = panVec;

				posIdx++;
				focusChanged = true;
			}
			else if(panX < -50.0f)
			{
				posIdx--;
				lastPanPosition = panVec;

				focusChanged = true;
			}

			// Keeps a leftward drag past the first figure at index 0.
			posIdx = posIdx < 0 ? 0 : posIdx;
			// Clamps posIdx to 0..21, matching the 22 figures makeItemList builds, one per suit level
			// up to Type_100.
			posIdx = posIdx >= (int)eSuitLevel.Type_max ? (int)eSuitLevel.Type_100 : posIdx;
		}
	}

	void initCamera () 
	{
		Vector3 cPos = Camera.main.transform.position;
		cPos.x = posIdx * unitSpace;
		Camera.main.transform.position = cPos;
	}

	void updateCamera () 
	{
		Vector3 cPos = Camera.main.transform.position;
		Vector3 tPos = cPos;
		tPos.x = posIdx * unitSpace;
		// A factor of 5 * deltaTime moves about 8% of the remaining gap per frame at 60 fps. Lerp
		// clamps t at 1, so a frame longer than 0.2 s snaps the camera straight to the target.
		cPos = Vector3.Lerp (cPos, tPos, 5.0f * Time.deltaTime);

		Camera.main.transform.position = cPos;
	}

	void updateSelectedChar ()
	{
		if (focusChanged)
		{
			// The figure at posIdx gets scale 1.0 and all others 0.75. itemSpin_notused relies on
			// these scales.
			for (int i=0,iend=chaItemList.Count ;i<iend; i++)
			{
				GameObject cha = chaItemList [i];
				if (cha) 
				{
					if (i == posIdx)
					{
						cha.transform.localScale = new Vector3(scaleSelected, scaleSelected, scaleSelected);
					}
					else
					{
						cha.transform.localScale = new Vector3(scaleNormal, scaleNormal, scaleNormal);
					}
				}
			}

			charItemDictionary cid = UnitLib.getCharItemDic ((eSuitLevel)posIdx);

			if (txtName != null)
				txtName.text = DfLangLib.getStr (cid.name);

			if (txtV1 != null) 
				txtV1.text = (cid.vitalRate < 0 ? "" : "+") + cid.vitalRate + "%";

			if (txtV2 != null)
				txtV2.text = (cid.damageRate < 0 ? "" : "+") + cid.damageRate + "%";

			if (txtV3 != null)
				txtV3.text = (cid.agilityRate < 0 ? "" : "+") + cid.agilityRate + "%";
		}

		// Cleared every frame, so a change triggers exactly one refresh.
		focusChanged = false;
	}

	void prepareItemList ()
	{
	}

	void makeItemList() {
		int sIdx = 0;
		int eIdx = (int)eSuitLevel.Type_max;
		for (int i= sIdx; i< eIdx; i++)
		{
			eSuitLevel sl = (eSuitLevel)i;

			float xpos = unitSpace * i;

			GameObject cha = createMyChar (new Vector3 (xpos, 0, 0), new Vector3 (0, 180, 0), sl);
			if (cha != null)
			{
				chaItemList.Add (cha);
			}
		}

		// Forces the first frame to fill the labels and scales for index 0.
		focusChanged = true;
	}

	public void OnBtnBack () {

		playButtonClickSound ();

		SceneManager.LoadScene ("entrance");
	}

	public void OnBtnSelect () {
		
		playButtonClickSound ();

		SceneManager.LoadScene ("entrance");
	}

	/// <summary>
	/// Loads a fixed-type fighter wearing the given suit level at normal scale. It hides the
	/// fighter's HUD children, removes CharNavMy, and adds the spin behaviour.
	/// </summary>
	GameObject createMyChar(Vector3 pos, Vector3 eulAng, eSuitLevel item)
	{
		float charScale = 1.0f; 
		eCharType charType = eCharType.Type_myChar;
		List<eDfActionType> actType = UnitLib.getActionListByCharType (charType);

		GameObject go = cMgr.loadFighter (0, pos, charScale, actType, 
			charType, eGradeType.Type_Student, 1, item);

		if (go != null) 
		{
			go.transform.localEulerAngles = eulAng;
			go.transform.localScale = new Vector3 (scaleNormal, scaleNormal, scaleNormal);

			GameObject hudNameTagObj = go.gameObject.transform.Find ("nameTag").gameObject;
			if (hudNameTagObj != null) 
			{
				hudNameTagObj.SetActive (false);
			}

			GameObject hudEnergyBarObj = go.gameObject.transform.Find ("energyBar").gameObject;
			if (hudEnergyBarObj != null) 
			{
				hudEnergyBarObj.SetActive (false);
			}

			CharNavMy cNavMy = go.gameObject.GetComponent <CharNavMy> ();

			if (cNavMy != null) 
			{
				Destroy (cNavMy);	
			}

			go.gameObject.AddComponent<itemSpin_notused> ();
		}

		return go;
	}

	void initSound()
	{
		int soundVal = DfUserData.Instance.OptionSound;
		// An OptionSound value of 1 gives full volume, and any other value mutes the global
		// listener.
		if (soundVal == 1)
		{
			AudioListener.volume = 1;
		}
		else
		{
			AudioListener.volume = 0;
		}

		aud1 = gameObject.AddComponent<AudioSource>();
		// If this clip fails to load, playButtonClickSound does nothing.
		audioClipClick = Resources.Load("sound/btnclick") as AudioClip;
	}

	void playButtonClickSound ()
	{
		if (aud1 != null && audioClipClick != null)
		{
			aud1.clip = audioClipClick;
			aud1.Play ();
		}
	}
}

public class itemSpin_notused : MonoBehaviour
{
	void Start () {
	}
	
	void Update () 
	{
		Vector3 ang = transform.localEulerAngles;
		ang.x = 0.0f;
		// Spins at 100 degrees per second, but only at scale 1.0 or above. Smaller, unfocused
		// figures are held at 180 degrees.
		ang.y = Time.time * -100;
		ang.z = 0.0f;

		if (transform.localScale.x < 1.0f) 
		{
			ang = new Vector3 (0, 180, 0);
		}

		transform.localEulerAngles = ang;
	}
}
