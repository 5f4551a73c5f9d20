/*
 * Shows a continue prompt. Start fills the message from the language table, shows the continue
 * page only when the cached current floor differs from the start floor, and adds an AudioSource
 * for clicks. The OK button plays the click and loads the showdown scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DlgContinue : MonoBehaviour {
	private RectTransform rtPageContinue = null;
	public Text TxtMsg = null;

	private AudioSource aud1;
	private AudioClip audioClipClick = null;

	void Start() {
		this.TxtMsg = GameObject.Find("TextDlgMsg").GetComponent<Text> ();
		if (this.TxtMsg != null) {
			this.TxtMsg.text = DfLangLib.getStr (DfLangLib.STR.CONTINUEPLAY);
		}

		this.rtPageContinue = GameObject.Find ("pageContinue").GetComponent<RectTransform>();
		if (this.rtPageContinue != null) {
			if (DfUserData.Instance.SCacheCurrentFloor != StageLib.DEF_FLOOR_START) {
				this.rtPageContinue.gameObject.SetActive (true);
			} else {
				this.rtPageContinue.gameObject.SetActive (false);
			}
		}

		this.initSound ();
	}

	void Update() {
	}
		
	public void OnBtnOK() {
		this.playButtonClickSound ();
		SceneManager.LoadScene ("showdown");
	}

	private void initSound() {
		this.aud1 = gameObject.AddComponent<AudioSource>();
		this.audioClipClick = Resources.Load("sound/btnclick") as AudioClip;
	}

	private void playButtonClickSound() {
		// Playback is skipped until initSound has added the source and the clip has loaded.
		if (this.aud1 != null && this.audioClipClick != null) {
			this.aud1.clip = this.audioClipClick;
			this.aud1.Play();
		}
	}
	
}
