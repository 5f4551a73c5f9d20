/*
 * Provides an in-game editor for player stats. On start it finds ten labels and ten input fields
 * by their scene object names, then fills both from the DfUserData singleton. Each OnIF handler is
 * tied to one input field: it parses that field's text as an int, writes it to the matching
 * DfUserData member and repaints every label and field through updateText. Changing the character
 * level also recomputes and stores the vital values, and OnBtnHome leaves for the entrance scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Settings : MonoBehaviour
{
    /// <summary>
    /// Display labels, one per stat; updateText keeps each in step with the matching input field
    /// below.
    /// </summary>
    private Text txtCoin;
    private Text txtTrophy;
    private Text txtFloor;
    private Text txtLevelMyChar;
    private Text txtLevelBlast;
    private Text txtLevelHadoken;
    private Text txtLevelAtata;
    private Text txtLevelBrother;
    private Text txtLevelPet;
    private Text txtBestFloor;


    /// <summary>
    /// Editable fields whose text the OnIF handlers parse back into DfUserData; each field shows
    /// the same stored value as its label.
    /// </summary>
    private InputField ifCoin;
    private InputField ifTrophy;
    private InputField ifFloor;
    private InputField ifMyChar;
    private InputField ifBlast;
    private InputField ifHadoken;
    private InputField ifAtata;
    private InputField ifBrother;
    private InputField ifPet;
    private InputField ifBestFloor;

    // Start is called before the first frame update
    void Start()
    {
        // GameObject.Find only returns active objects and returns null when no name matches, so
        // every named object must exist and be active when Start runs. A null result makes the
        // GetComponent call throw, which stops the rest of Start, including the first updateText.
        txtCoin = GameObject.Find("TextCoin").GetComponent<Text>();
        txtTrophy = GameObject.Find("TextTrophy").GetComponent<Text>();
        txtFloor = GameObject.Find("TextFloor").GetComponent<Text>();
        txtLevelMyChar = GameObject.Find("TextLevelMyChar").GetComponent<Text>();
        txtLevelBlast = GameObject.Find("TextLevelSkBlast").GetComponent<Text>();
        txtLevelHadoken = GameObject.Find("TextLevelSkHadoken").GetComponent<Text>();
        txtLevelAtata = GameObject.Find("TextLevelSkAtata").GetComponent<Text>();
        txtLevelBrother = GameObject.Find("TextLevelSkBrother").GetComponent<Text>();
        txtLevelPet = GameObject.Find("TextLevelSkPet").GetComponent<Text>();
        txtBestFloor = GameObject.Find("TextBestFloor").GetComponent<Text>();

        ifCoin = GameObject.Find("InputFieldCoin").GetComponent<InputField>();
        ifTrophy = GameObject.Find("InputFieldTrophy").GetComponent<InputField>();
        ifFloor = GameObject.Find("InputFieldFloor").GetComponent<InputField>();
        ifMyChar = GameObject.Find("InputFieldMyChar").GetComponent<InputField>();
        ifBlast = GameObject.Find("InputFieldBlast").GetComponent<InputField>();
        ifHadoken = GameObject.Find("InputFieldHadoken").GetComponent<InputField>();
        ifAtata = GameObject.Find("InputFieldAtata").GetComponent<InputField>();
        ifBrother = GameObject.Find("InputFieldBrother").GetComponent<InputField>();
        ifPet = GameObject.Find("InputFieldPet").GetComponent<InputField>();
        // This field is looked up under the name InputBestFloor, so the scene object must carry
        // exactly that name.
        ifBestFloor = GameObject.Find("InputBestFloor").GetComponent<InputField>();

        // Fills the UI once from stored values; the handlers call it again after each edit.
        updateText();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Copies ten DfUserData values into both the labels and the input fields. Concatenating with
    /// string.Empty turns each number into its decimal text, so a TotalCoin of 250 shows as "250".
    /// Each null check skips an object that was found without the component, and rewriting the
    /// fields makes them show the value read back from DfUserData rather than what was typed.
    /// </summary>
    private void updateText()
    {
        if (txtCoin != null)
        {
            txtCoin.text = string.Empty + DfUserData.Instance.TotalCoin;
        }
        if (txtTrophy != null)
        {
            txtTrophy.text = string.Empty + DfUserData.Instance.TotalTrophy;
        }
        if (txtFloor != null)
        {
            txtFloor.text = string.Empty + DfUserData.Instance.SCacheCurrentFloor;
        }
        if (txtLevelMyChar != null)
        {
            txtLevelMyChar.text = string.Empty + DfUserData.Instance.levelMyChar;
        }
        if (txtLevelBlast != null)
        {
            txtLevelBlast.text = string.Empty + DfUserData.Instance.levelSkillBlast;
        }
        if (txtLevelHadoken != null)
        {
            txtLevelHadoken.text = string.Empty + DfUserData.Instance.levelSkillHadoken;
        }
        if (txtLevelAtata != null)
        {
            txtLevelAtata.text = string.Empty + DfUserData.Instance.levelSkillAtata;
        }
        if (txtLevelBrother != null)
        {
            txtLevelBrother.text = string.Empty + DfUserData.Instance.levelSkillBrother;
        }
        if (txtLevelPet != null)
        {
            txtLevelPet.text = string.Empty + DfUserData.Instance.levelSkillPet;
        }
        if (txtBestFloor != null)
        {
            txtBestFloor.text = string.Empty + DfUserData.Instance.RecordBestFloor;
        }

        if (ifCoin != null)
        {
            ifCoin.text = string.Empty + DfUserData.Instance.TotalCoin;
        }
        if (ifTrophy != null)
        {
            ifTrophy.text = string.Empty + DfUserData.Instance.TotalTrophy;
        }
        if (ifFloor != null)
        {
            ifFloor.text = string.Empty + DfUserData.Instance.SCacheCurrentFloor;
        }
        if (ifMyChar != null)
        {
            ifMyChar.text = string.Empty + DfUserData.Instance.levelMyChar;
        }
        if (ifBlast != null)
        {
            ifBlast.text = string.Empty + DfUserData.Instance.levelSkillBlast;
        }
        if (ifHadoken != null)
        {
            ifHadoken.text = string.Empty + DfUserData.Instance.levelSkillHadoken;
        }
        if (ifAtata != null)
        {
            ifAtata.text = string.Empty + DfUserData.Instance.levelSkillAtata;
        }
        if (ifBrother != null)
        {
            ifBrother.text = string.Empty + DfUserData.Instance.levelSkillBrother;
        }
        if (ifPet != null)
        {
            ifPet.text = string.Empty + DfUserData.Instance.levelSkillPet;
        }
        if (ifBestFloor != null)
        {
            ifBestFloor.text = string.Empty + DfUserData.Instance.RecordBestFloor;
        }
    }

    /// <summary>
    /// Every handler follows one pattern: int.Parse reads the field text, the result goes to a
    /// single DfUserData member, then updateText refreshes the whole screen. int.Parse throws on
    /// empty, non-numeric or out-of-range text such as "12a" or "3000000000", which exits before
    /// both the store and the refresh.
    /// </summary>
    public void OnIFCoin()
    {
        if (ifCoin != null)
        {
            int val = int.Parse(ifCoin.text);
            DfUserData.Instance.TotalCoin = val;
        }
        updateText();
    }
    public void OnIFTrophy()
    {
        if (ifTrophy != null)
        {
            int val = int.Parse(ifTrophy.text);
            DfUserData.Instance.TotalTrophy = val;
        }
        updateText();
    }
    public void OnIFFloor()
    {
        if (ifFloor != null)
        {
            int val = int.Parse(ifFloor.text);
            DfUserData.Instance.SCacheCurrentFloor = val;
        }
        updateText();
    }

    /// <summary>
    /// Besides storing the level, this handler derives the vital value from it.
    /// </summary>
    public void OnIFMyChar()
    {
        if (ifMyChar != null)
        {
            int val = int.Parse(ifMyChar.text);
            DfUserData.Instance.levelMyChar = val;
            int level = DfUserData.Instance.levelMyChar;
            // The level picks a suit level type, and that type picks a character item dictionary
            // whose vitalRate is read as a percentage.
            eSuitLevel suitLevelType = UnitLib.getSuitLevelTypeByLevel(level);
            charItemDictionary itemDic = UnitLib.getCharItemDic(suitLevelType);
            // Turns the percentage into a multiplier: a vitalRate of 20 gives 1 + 20 / 100 = 1.2.
            // Dividing by 100f forces floating-point division, so a rate of 5 gives 1.05 rather
            // than 1.
            float vitalBonus = 1 + (itemDic.vitalRate / 100f);
            // The cap is computed for eGradeType.Type_Student from the parsed level val and the
            // multiplier.
            float vital = UnitLib.getVitalCapByCharLevel(eGradeType.Type_Student, val, vitalBonus);
            // Current vital and its cap receive the same value, so after a level change vital
            // equals its new cap.
            DfUserData.Instance.SCacheVital = vital;
            DfUserData.Instance.SCacheVitalCap = vital;
        }
        updateText();
    }
    public void OnIFBlast()
    {
        if (ifBlast != null)
        {
            int val = int.Parse(ifBlast.text);
            DfUserData.Instance.levelSkillBlast = val;
        }
        updateText();
    }
    public void OnIFHadoken()
    {
        if (ifHadoken != null)
        {
            int val = int.Parse(ifHadoken.text);
            DfUserData.Instance.levelSkillHadoken = val;
        }
        updateText();
    }
    public void OnIFAtata()
    {
        if (ifAtata != null)
        {
            int val = int.Parse(ifAtata.text);
            DfUserData.Instance.levelSkillAtata = val;
        }
        updateText();
    }
    public void OnIFBrother()
    {
        if (ifBrother != null)
        {
            int val = int.Parse(ifBrother.text);
            DfUserData.Instance.levelSkillBrother = val;
        }
        updateText();
    }
    public void OnIFPet()
    {
        if (ifPet != null)
        {
            int val = int.Parse(ifPet.text);
            DfUserData.Instance.levelSkillPet = val;
        }
        updateText();
    }
    public void OnIFBestFloor()
    {
        if (ifBestFloor != null)
        {
            int val = int.Parse(ifBestFloor.text);
            DfUserData.Instance.RecordBestFloor = val;
        }
        updateText();
    }

    /// <summary>
    /// Loads the entrance scene by name, replacing this one.
    /// </summary>
    public void OnBtnHome()
    {
        SceneManager.LoadScene("entrance");
    }
}
