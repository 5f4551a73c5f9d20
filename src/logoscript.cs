using UnityEngine;
using UnityEngine.SceneManagement;

public class logoscript : MonoBehaviour {

	// Use this for initialization
	void Start () 
    {
        // A fixed 60 fps target caps the frame rate on mobile, saving CPU time and battery.
        Application.targetFrameRate = 60;   //타켓프레임.. 60으로 고정.. 모바일에서 CPU실행시간 절약... 배터리 아끼기..

        // Language is resolved before the entrance scene loads, so its texts use the chosen
        // language.
        checkLanguage();
        SceneManager.LoadScene("entrance");
    }

    // Update is called once per frame
    void Update()
    {

    }

    void checkLanguage()
    {
        int curLangIdx = DfUserData.Instance.OptionLanguage;
        // -1 means no language was saved yet. The system language picks it once, and the resulting
        // index is stored for later launches.
        if (curLangIdx == -1)
        {
            SystemLanguage sl = Application.systemLanguage;
            DfLangLib.setLang(sl);

            curLangIdx = DfLangLib.getCurLangIdx();
            DfUserData.Instance.OptionLanguage = curLangIdx;
        }
        else
        {
            DfLangLib.setCurLangIdx(curLangIdx);
        }        
    }
}
