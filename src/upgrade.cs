/*
 * Runs the upgrade page for the player character and five skills: Start finds labels, buttons and
 * stat grids by object name, hides the page, fills each text from DfUserData levels and coins and
 * UnitLib formulas, adds two audio sources and locks skills the character level has not reached.
 * Each upgrade handler spends TotalCoin on one level when there is enough, plays sounds and then
 * always redraws texts and locks, so the page follows the stored values. Text arrays are read by
 * position, so the child order of each button and grid in the scene decides which text shows what.
 */
using UnityEngine;
using UnityEngine.UI;

public class upgrade : MonoBehaviour {

    /// <summary>
    /// Root of the upgrade page; hidden at load, then shown and hidden by OnBtnUpgrade and hidden
    /// by Escape on Android.
    /// </summary>
    private RectTransform rtPageUpgrade;

    /// <summary>
    /// These three labels are public, but loadCanvas overwrites them with scene lookups, so any
    /// inspector values are replaced.
    /// </summary>
    public Text TxtCoin;
    public Text TxtStatus;
    public Text TxtNext;

    public Button btnMy;
    /// <summary>
    /// Texts under the character button in hierarchy order; updateCanvas writes the level to index
    /// 1 and the upgrade cost to index 2, and each skill button array uses the same layout.
    /// </summary>
    public Text[] TxtMyBtns;		
    private RectTransform rtGridMyChar;
    /// <summary>
    /// Stat grid cells are read as rows of three: name, value at the current level, value at the
    /// next level; the character grid uses nine cells.
    /// </summary>
    public Text[] textGridMyChars;

    public Button btnSkBlast;
    public Text[] TxtSkBlasts;        
    private RectTransform rtGridSkBlast;
    public Text[] textGridSkBlast;

    public Button btnSkHadoken;
    public Text[] TxtSkHadokens;
    private RectTransform rtGridSkHadoken;
    public Text[] textGridSkHadoken;

    public Button btnSkAtata;
    public Text[] TxtSkAtatas;
    private RectTransform rtGridSkAtata;
    public Text[] textGridSkAtata;

    public Button btnSkBrother;
    public Text[] TxtSkBrothers;
    private RectTransform rtGridSkBrother;
    public Text[] textGridSkBrother;
    
    public Button btnSkPet;
    public Text[] TxtSkPets;
    private RectTransform rtGridSkPet;
    public Text[] textGridSkPet;

    /// <summary>
    /// aud1 plays the upgrade or refusal clip and aud2 the second success clip, so two clips can
    /// sound together.
    /// </summary>
    private AudioSource  aud1;
    private AudioSource  aud2;
    private AudioClip audioClipUpgrade;
    private AudioClip audioClipSkill;
    private AudioClip audioClipNA;

	// Use this for initialization
	void Start () 
    {        
        // loadCanvas must come first, since updateCanvas and updateButtonInteractable index the
        // arrays it fills; updateCanvas runs before updateButtonInteractable, so the lock texts
        // the latter writes stay on screen instead of the level.
        loadCanvas();
        updateCanvas();

        initSound();

        updateButtonInteractable();

	}
	
	// Update is called once per frame
	void Update () {
        updateKeyInput();
	}

    void updateKeyInput()
    {
        // Escape is the Android back key; GetKey is true on each frame it is held, but the branch
        // only hides the page, so repeats change nothing.
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKey(KeyCode.Escape) &&
                rtPageUpgrade != null )
            {
                // activeSelf reads the object's own flag, not whether a parent hides it.
                bool isActive = rtPageUpgrade.gameObject.activeSelf;
                if (isActive)
                {
                    rtPageUpgrade.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// GameObject.Find returns only active objects, so every named object must be active when this
    /// runs; the page is hidden only after all lookups are done.
    /// </summary>
    void loadCanvas()
    {
        TxtCoin = GameObject.Find("TextCoinVal").GetComponent<Text>();
        TxtStatus = GameObject.Find("TextStatus").GetComponent<Text>();
        if (TxtStatus != null)
        {
            TxtStatus.text = DfLangLib.getStr(DfLangLib.STR.STATUS);
        }

        TxtNext = GameObject.Find("TextNext").GetComponent<Text>();
        if (TxtNext != null)
        {
            TxtNext.text = DfLangLib.getStr(DfLangLib.STR.NEXTLEVEL);
        }

        btnMy = GameObject.Find("ButtonMy").GetComponent<Button>();
        if (btnMy != null)
        {
            // GetComponentsInChildren returns texts in hierarchy order, so the indices used in
            // updateCanvas depend on how the children are ordered in the scene.
            TxtMyBtns = btnMy.GetComponentsInChildren<Text>();        
        }

        rtGridMyChar = GameObject.Find("GridMyChar").GetComponent<RectTransform>();
        if (rtGridMyChar != null)
        {
            textGridMyChars = rtGridMyChar.GetComponentsInChildren<Text>();
        }

        btnSkBlast = GameObject.Find("ButtonSkillBlast").GetComponent<Button>();
        if (btnSkBlast != null)
        {
            TxtSkBlasts = btnSkBlast.GetComponentsInChildren<Text>();
        }
        rtGridSkBlast = GameObject.Find("GridSkBlast").GetComponent<RectTransform>();
        if (rtGridSkBlast != null)
        {
            textGridSkBlast = rtGridSkBlast.GetComponentsInChildren<Text>();
        }

        btnSkHadoken = GameObject.Find("ButtonSkillHadoken").GetComponent<Button>();
        if(btnSkHadoken != null)
        {
            TxtSkHadokens = btnSkHadoken.GetComponentsInChildren<Text>();
        }
        rtGridSkHadoken = GameObject.Find("GridSkHadoken").GetComponent<RectTransform>();
        if (rtGridSkHadoken != null)
        {
            textGridSkHadoken = rtGridSkHadoken.GetComponentsInChildren<Text>();
        }

        btnSkAtata = GameObject.Find("ButtonSkillAtata").GetComponent<Button>();
        if (btnSkAtata != null)
        {
            TxtSkAtatas = btnSkAtata.GetComponentsInChildren<Text>();
        }
        rtGridSkAtata = GameObject.Find("GridSkAtata").GetComponent<RectTransform>();
        if (rtGridSkAtata != null)
        {
            textGridSkAtata = rtGridSkAtata.GetComponentsInChildren<Text>();
        }
         
        btnSkBrother = GameObject.Find("ButtonSkillBrother").GetComponent<Button>();
        if (btnSkBrother != null)
        {
            TxtSkBrothers = btnSkBrother.GetComponentsInChildren<Text>();
        }
        rtGridSkBrother = GameObject.Find("GridSkBrother").GetComponent<RectTransform>();
        if (rtGridSkBrother != null)
        {
            textGridSkBrother = rtGridSkBrother.GetComponentsInChildren<Text>();
        }

        btnSkPet = GameObject.Find("ButtonSkillPet").GetComponent<Button>();
        if (btnSkPet != null)
        {
            TxtSkPets = btnSkPet.GetComponentsInChildren<Text>();
        }
        rtGridSkPet = GameObject.Find("GridSkPet").GetComponent<RectTransform>();
        if (rtGridSkPet != null)
        {
            textGridSkPet = rtGridSkPet.GetComponentsInChildren<Text>();
        }

        rtPageUpgrade = GameObject.Find("pageUpgrade").GetComponent<RectTransform>();
        if (rtPageUpgrade != null)
        {
            // The page starts hidden, so the upgrade screen stays closed until OnBtnUpgrade opens
            // it.
            rtPageUpgrade.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Locks Hadoken below character level 5, Atata below 10 and Brother below 15, writing the
    /// needed level into each locked button's index-1 text; Blast and Pet are not gated here.
    /// Example: at level 7 Hadoken is enabled while Atata and Brother show their requirement.
    /// </summary>
    public void updateButtonInteractable()
    {
        // The level is read at each call, so the locks follow the latest stored character level.
        int curCharLevel = DfUserData.Instance.levelMyChar;
        if (btnSkHadoken != null)
        {
            if (curCharLevel < 5)
            {
                btnSkHadoken.interactable = false;
                TxtSkHadokens[1].text = DfLangLib.getStr(DfLangLib.STR.PLAYER) + " Lv.5";
            }
            else
            {
                // An unlocked button keeps the level text that updateCanvas wrote at index 1.
                btnSkHadoken.interactable = true;
            }
        }
        if (btnSkAtata != null)
        {
            if (curCharLevel < 10)
            {
                btnSkAtata.interactable = false;
                TxtSkAtatas[1].text = DfLangLib.getStr(DfLangLib.STR.PLAYER) + " Lv.10";
            }
            else
            {
                btnSkAtata.interactable = true;
            }
        }
        if (btnSkBrother != null)
        {
            if (curCharLevel < 15)
            {
                btnSkBrother.interactable = false;
                TxtSkBrothers[1].text = DfLangLib.getStr(DfLangLib.STR.PLAYER) + " Lv.15";
            }
            else
            {
                btnSkBrother.interactable = true;
            }
        }
    }

    /// <summary>
    /// Every level and the coin total are read once at the top, and each section shows a value at
    /// the current level beside one at level+1.
    /// </summary>
    public void updateCanvas()
    {
        int curCharLevel = DfUserData.Instance.levelMyChar;
        int curSkillBlastLevel = DfUserData.Instance.levelSkillBlast;
        int curSkillHadokenLevel = DfUserData.Instance.levelSkillHadoken;
        int curSkillAtataLevel = DfUserData.Instance.levelSkillAtata;
        int curSkillBrotherLevel = DfUserData.Instance.levelSkillBrother;
        int curSkillPetLevel = DfUserData.Instance.levelSkillPet;
        int curCoin = DfUserData.Instance.TotalCoin;
        if (TxtCoin != null)
        {
            // Concatenating with an empty string turns the int into its text.
            TxtCoin.text = "" + curCoin;
        }

        //----------------------------------------------------------------
        Text[] textBtns = TxtMyBtns;
        Text[] textDatas = textGridMyChars;        
        // Each cell is written only when its slot is not null; the arrays themselves must hold at
        // least as many texts as the indices used.
        if(textBtns[1] != null)
        {
            textBtns[1].text = "Lv." + curCharLevel;
        }
        if( textBtns[2] != null)
        {
            // The cost shown is for going from the current level to the next, the same figure
            // OnBtnUpgradeMyChar checks.
            textBtns[2].text = "" + UnitLib.getRequiredCoinToCharUpgrade(curCharLevel);
        }

        if( textDatas[0] != null)
        {
            textDatas[0].text = DfLangLib.getStr(DfLangLib.STR.HEALTH);
        }
        if (textDatas[1] != null)
        {
            // Health is computed for grade Type_Student at the character level; the next cell
            // repeats the call with level+1.
            textDatas[1].text = "" + UnitLib.getVitalCapByCharLevel(eGradeType.Type_Student,curCharLevel,1);
        }
        if (textDatas[2] != null)
        {
            // The arrow signs only prefix the next-level cells; the numbers come from the same
            // UnitLib call with level+1.
            textDatas[2].text = "↑" + UnitLib.getVitalCapByCharLevel(eGradeType.Type_Student,curCharLevel + 1,1);
        }

        if (textDatas[3] != null)
        {
            textDatas[3].text = DfLangLib.getStr(DfLangLib.STR.DAMAGE);
        }
        if (textDatas[4] != null)
        {
            // Damage is shown for the action Type_MA1Kick1 at grade Type_Student.
            textDatas[4].text = "" + UnitLib.getActionDamageByCharLevel(eDfActionType.Type_MA1Kick1,curCharLevel,eGradeType.Type_Student);
        }
        if (textDatas[5] != null)
        {
            textDatas[5].text = "↑" + UnitLib.getActionDamageByCharLevel(eDfActionType.Type_MA1Kick1, curCharLevel + 1, eGradeType.Type_Student);
        }

        if (textDatas[6] != null)
        {
            textDatas[6].text = DfLangLib.getStr(DfLangLib.STR.AGILITY);
        }
        if (textDatas[7] != null)
        {
            textDatas[7].text = "" + UnitLib.getMyAttackDelayByCharLevel(curCharLevel,1) + "Sec";
        }
        if (textDatas[8] != null)
        {
            textDatas[8].text = "↓" + UnitLib.getMyAttackDelayByCharLevel(curCharLevel+1,1) + "Sec";
        }

        //----------------------------------------------------------------
        textBtns = TxtSkBlasts;
        textDatas = textGridSkBlast;
        if (textBtns[1] != null)
        {
            textBtns[1].text = "Lv." + curSkillBlastLevel;
        }
        if (textBtns[2] != null)
        {
            textBtns[2].text = "" + UnitLib.getRequiredCoinToSkillBlastUpgrade(curSkillBlastLevel);
        }

        if (textDatas[0] != null)
        {
            textDatas[0].text = DfLangLib.getStr(DfLangLib.STR.COOLTIME);
        }
        if (textDatas[1] != null)
        {
            // The cooldown comes from the same UnitLib.getSkillDicCoolTime that buttonCoolTime
            // uses in play, so the page and the button agree.
            textDatas[1].text = "" + UnitLib.getSkillDicCoolTime(eJangpungType.eBlast,curSkillBlastLevel) + "Sec";
        }
        if (textDatas[2] != null)
        {
            textDatas[2].text = "↓" + UnitLib.getSkillDicCoolTime(eJangpungType.eBlast, curSkillBlastLevel + 1) + "Sec";
        }

        if (textDatas[3] != null)
        {
            textDatas[3].text = DfLangLib.getStr(DfLangLib.STR.DAMAGE);
        }
        if (textDatas[4] != null)
        {
            // Skill damage comes from UnitLib.getJanpungDamage, keyed by skill type and level.
            textDatas[4].text = "" + UnitLib.getJanpungDamage(eJangpungType.eBlast, curSkillBlastLevel);
        }
        if (textDatas[5] != null)
        {
            textDatas[5].text = "↑" + UnitLib.getJanpungDamage(eJangpungType.eBlast, curSkillBlastLevel + 1);
        }

        if (textDatas[6] != null)
        {
            textDatas[6].text = DfLangLib.getStr(DfLangLib.STR.RANGE);
        }
        if (textDatas[7] != null)
        {
            // Range scales with level as 0.8 + level × 0.0075, times 2.4. Example: level 10 gives
            // 0.875 × 2.4 = 2.1 m and level 11 gives 0.8825 × 2.4 ≈ 2.118 m.
            float prescale = 0.8f + (curSkillBlastLevel * 0.0075f);
            textDatas[7].text = "" + prescale * 2.4f + "m";
        }
        if (textDatas[8] != null)
        {
            float postscale = 0.8f + ((curSkillBlastLevel+1) * 0.0075f);
            textDatas[8].text = "↑" + postscale * 2.4f + "m";
        }

        //----------------------------------------------------------------
        textBtns = TxtSkHadokens;
        textDatas = textGridSkHadoken;
        if (textBtns[1] != null)
        {
            textBtns[1].text = "Lv." + curSkillHadokenLevel;
        }
        if (textBtns[2] != null)
        {
            textBtns[2].text = "" + UnitLib.getRequiredCoinToSkillHadokenUpgrade(curSkillHadokenLevel);
        }

        if (textDatas[0] != null)
        {
            textDatas[0].text = DfLangLib.getStr(DfLangLib.STR.COOLTIME);
        }
        if (textDatas[1] != null)
        {
            textDatas[1].text = "" + UnitLib.getSkillDicCoolTime(eJangpungType.eHadoken, curSkillHadokenLevel) + "Sec";
        }
        if (textDatas[2] != null)
        {
            textDatas[2].text = "↓" + UnitLib.getSkillDicCoolTime(eJangpungType.eHadoken, curSkillHadokenLevel + 1) + "Sec";
        }

        if (textDatas[3] != null)
        {
            textDatas[3].text = DfLangLib.getStr(DfLangLib.STR.DAMAGE);
        }
        if (textDatas[4] != null)
        {
            textDatas[4].text = "" + UnitLib.getJanpungDamage(eJangpungType.eHadoken, curSkillHadokenLevel);
        }
        if (textDatas[5] != null)
        {
            textDatas[5].text = "↑" + UnitLib.getJanpungDamage(eJangpungType.eHadoken, curSkillHadokenLevel + 1);
        }

        if (textDatas[6] != null)
        {
            textDatas[6].text = DfLangLib.getStr(DfLangLib.STR.DURATION);
        }
        if (textDatas[7] != null)
        {
            // Duration is 1 + level × 0.01 seconds; level 5 shows 1.05 and the next cell 1.06.
            textDatas[7].text = "" + (1 + curSkillHadokenLevel * 0.01f) + "Sec";
        }
        if (textDatas[8] != null)
        {
            textDatas[8].text = "↑" + (1 + ( curSkillHadokenLevel +1 ) * 0.01f) + "Sec";
        }

        //----------------------------------------------------------------
        textBtns = TxtSkAtatas;
        textDatas = textGridSkAtata;
        if (textBtns[1] != null)
        {
            textBtns[1].text = "Lv." + curSkillAtataLevel;
        }
        if (textBtns[2] != null)
        {
            textBtns[2].text = "" + UnitLib.getRequiredCoinToSkillAtataUpgrade(curSkillAtataLevel);
        }

        if (textDatas[0] != null)
        {
            textDatas[0].text = DfLangLib.getStr(DfLangLib.STR.COOLTIME);
        }
        if (textDatas[1] != null)
        {
            textDatas[1].text = "" + UnitLib.getSkillDicCoolTime(eJangpungType.eAtata, curSkillAtataLevel) + "Sec";
        }
        if (textDatas[2] != null)
        {
            textDatas[2].text = "↓" + UnitLib.getSkillDicCoolTime(eJangpungType.eAtata, curSkillAtataLevel + 1) + "Sec";
        }

        if (textDatas[3] != null)
        {
            textDatas[3].text = DfLangLib.getStr(DfLangLib.STR.DAMAGE);
        }
        // Atata uses only two stat rows (cells 0 to 5) and shows damage per hit.
        if (textDatas[4] != null)
        {
            textDatas[4].text = "" + UnitLib.getJanpungDamage(eJangpungType.eAtata, curSkillAtataLevel) + "/Hit";
        }
        if (textDatas[5] != null)
        {
            textDatas[5].text = "↑" + UnitLib.getJanpungDamage(eJangpungType.eAtata, curSkillAtataLevel+1) + "/Hit";
        }

        //----------------------------------------------------------------
        textBtns = TxtSkBrothers;
        textDatas = textGridSkBrother;
        if (textBtns[1] != null)
        {
            textBtns[1].text = "Lv." + curSkillBrotherLevel;
        }
        if (textBtns[2] != null)
        {
            textBtns[2].text = "" + UnitLib.getRequiredCoinToSkillBrotherUpgrade(curSkillBrotherLevel);
        }

        if (textDatas[0] != null)
        {
            textDatas[0].text = DfLangLib.getStr(DfLangLib.STR.COOLTIME);
        }
        if (textDatas[1] != null)
        {
            textDatas[1].text = "" + UnitLib.getSkillDicCoolTime(eJangpungType.eBrother, curSkillBrotherLevel) + "Sec";
        }
        if (textDatas[2] != null)
        {
            textDatas[2].text = "↓" + UnitLib.getSkillDicCoolTime(eJangpungType.eBrother, curSkillBrotherLevel + 1) + "Sec";
        }

        if (textDatas[3] != null)
        {
            // Brother's second row shows the skill level itself rather than a derived stat.
            textDatas[3].text = DfLangLib.getStr(DfLangLib.STR.LEVEL);
        }
        if (textDatas[4] != null)
        {
            textDatas[4].text = "Lv." + curSkillBrotherLevel;
        }
        if (textDatas[5] != null)
        {
            textDatas[5].text = "↑Lv." + (curSkillBrotherLevel+1);
        }

        if (textDatas[6] != null)
        {
            textDatas[6].text = DfLangLib.getStr(DfLangLib.STR.DURATION);
        }
        if (textDatas[7] != null)
        {
            // Duration is 10 + 0.05 × level with no unit appended; level 4 gives 10.2 and the next
            // cell 10.25.
            textDatas[7].text = "" + (10.0f + (0.05f * curSkillBrotherLevel) );
        }
        if (textDatas[8] != null)
        {
            textDatas[8].text = "↑" + (10.0f +(0.05f*(curSkillBrotherLevel+1)));
        }

        //----------------------------------------------------------------
        textBtns = TxtSkPets;
        textDatas = textGridSkPet;
        if (textBtns[1] != null)
        {
            textBtns[1].text = "Lv." + curSkillPetLevel;
        }
        if (textBtns[2] != null)
        {
            textBtns[2].text = "" + UnitLib.getRequiredCoinToSkillPetUpgrade(curSkillPetLevel);
        }

        // The pet grid uses one row, cells 0 to 2.
        if (textDatas[0] != null)
        {
            textDatas[0].text = DfLangLib.getStr(DfLangLib.STR.AGILITY);
        }

        if (textDatas[1] != null)
        {
            // Speed 0.7 + 0.3 × level is cut to two decimals by scaling by 100, casting to int and
            // dividing back; a raw 1.2345 would show as 1.23, since the cast drops the rest rather
            // than rounding.
            float speed = 0.7f + (0.3f * curSkillPetLevel);
            int tempvalue = (int)(speed*100);
            speed = tempvalue / 100.0f;
            textDatas[1].text = "" + speed + "m/Sec";
        }
        if (textDatas[2] != null)
        {
            float speed = 0.7f + (0.3f * (curSkillPetLevel+1));
            int tempvalue = (int)(speed * 100);
            speed = tempvalue / 100.0f;
            // The next-level speed goes through the same two-decimal truncation.
            textDatas[2].text = "" + speed + "m/Sec";
        }
    }


    //------------------------------------------------------------------
    public void OnBtnUpgrade()
    {
        // Flips the page between shown and hidden; OnBtnUpgradeBack reuses it, so Back on a shown
        // page hides it.
        if (rtPageUpgrade != null)
        {
            bool isActive = rtPageUpgrade.gameObject.activeSelf;
            if (isActive)
            {
                rtPageUpgrade.gameObject.SetActive(false);
            }
            else
            {
                rtPageUpgrade.gameObject.SetActive(true);
            }
        }        
    }

    /// <summary>
    /// Upgrades the character by one level when TotalCoin is at least the cost, so an exact amount
    /// is enough. Example: 500 coins and a cost of 300 leave 200 coins and raise the level by one.
    /// </summary>
    public void OnBtnUpgradeMyChar()
    {
        int curCharLevel = DfUserData.Instance.levelMyChar;
        int requireCoin = UnitLib.getRequiredCoinToCharUpgrade(curCharLevel);
        int curCoin = DfUserData.Instance.TotalCoin;
        if (curCoin >= requireCoin)
        {
            curCoin -= requireCoin;
            curCharLevel += 1;            
            // Level and coins are worked on as local copies and written back only on success, so a
            // refused attempt leaves both untouched.
            DfUserData.Instance.levelMyChar = curCharLevel;
            DfUserData.Instance.TotalCoin = curCoin;

            playUpgradeSound();
            // Only the character upgrade rebuilds the character through entrance.initMyChar; skill
            // upgrades just play the explosion.
            updateMyChar();
            playAnimMyChar();
        }
        else
        {
            playUpgradeNotAvailableSound();
        }

        // Texts and locks are redrawn after success and failure alike; after success the cost
        // labels move to the next level's price, and a new character level may unlock skill
        // buttons.
        updateCanvas();
        updateButtonInteractable();
    }
    /// <summary>
    /// Same spend-and-level pattern as the character upgrade, applied to the Blast level.
    /// </summary>
    public void OnBtnUpgradeSkillBlast()
    {
        int curSkillLevel = DfUserData.Instance.levelSkillBlast;
        int requireCoin = UnitLib.getRequiredCoinToSkillBlastUpgrade(curSkillLevel);
        int curCoin = DfUserData.Instance.TotalCoin;
        if (curCoin >= requireCoin)
        {
            curCoin -= requireCoin;
            curSkillLevel += 1;
            DfUserData.Instance.levelSkillBlast = curSkillLevel;
            DfUserData.Instance.TotalCoin = curCoin;
            playUpgradeSound();
            playAnimMyChar();
        }
        else
        {
            playUpgradeNotAvailableSound();
        }

        updateCanvas();
        updateButtonInteractable();
    }
    /// <summary>
    /// The handler does not check the character level itself; only the button's interactable flag,
    /// set in updateButtonInteractable, gates it.
    /// </summary>
    public void OnBtnUpgradeSkillHadoken()
    {
        int curSkillLevel = DfUserData.Instance.levelSkillHadoken;
        int requireCoin = UnitLib.getRequiredCoinToSkillHadokenUpgrade(curSkillLevel);
        int curCoin = DfUserData.Instance.TotalCoin;
        if (curCoin >= requireCoin)
        {
            curCoin -= requireCoin;
            curSkillLevel += 1;
            DfUserData.Instance.levelSkillHadoken = curSkillLevel;
            DfUserData.Instance.TotalCoin = curCoin;
            playUpgradeSound();
            playAnimMyChar();
        }
        else
        {
            playUpgradeNotAvailableSound();
        }

        updateCanvas();
        updateButtonInteractable();
    }
    public void OnBtnUpgradeSkillAtata()
    {
        int curSkillLevel = DfUserData.Instance.levelSkillAtata;
        int requireCoin = UnitLib.getRequiredCoinToSkillAtataUpgrade(curSkillLevel);
        int curCoin = DfUserData.Instance.TotalCoin;
        if (curCoin >= requireCoin)
        {
            curCoin -= requireCoin;
            curSkillLevel += 1;
            DfUserData.Instance.levelSkillAtata = curSkillLevel;
            DfUserData.Instance.TotalCoin = curCoin;
            playUpgradeSound();
            playAnimMyChar();
        }
        else
        {
            playUpgradeNotAvailableSound();
        }

        updateCanvas();
        updateButtonInteractable();
    }
    public void OnBtnUpgradeSkillBrother()
    {
        int curSkillLevel = DfUserData.Instance.levelSkillBrother;
        int requireCoin = UnitLib.getRequiredCoinToSkillBrotherUpgrade(curSkillLevel);
        int curCoin = DfUserData.Instance.TotalCoin;
        if (curCoin >= requireCoin)
        {
            curCoin -= requireCoin;
            curSkillLevel += 1;
            DfUserData.Instance.levelSkillBrother = curSkillLevel;
            DfUserData.Instance.TotalCoin = curCoin;
            playUpgradeSound();
            playAnimMyChar();
        }
        else
        {
            playUpgradeNotAvailableSound();
        }

        updateCanvas();
        updateButtonInteractable();
    }
    /// <summary>
    /// Pet is never gated by character level, so this can succeed from the start whenever coins
    /// suffice.
    /// </summary>
    public void OnBtnUpgradeSkillPet()
    {
        int curSkillLevel = DfUserData.Instance.levelSkillPet;
        int requireCoin = UnitLib.getRequiredCoinToSkillPetUpgrade(curSkillLevel);
        int curCoin = DfUserData.Instance.TotalCoin;
        if (curCoin >= requireCoin)
        {
            curCoin -= requireCoin;
            curSkillLevel += 1;
            DfUserData.Instance.levelSkillPet = curSkillLevel;
            DfUserData.Instance.TotalCoin = curCoin;
            playUpgradeSound();
            playAnimMyChar();
        }
        else
        {
            playUpgradeNotAvailableSound();
        }

        updateCanvas();
        updateButtonInteractable();
    }
    public void OnBtnUpgradeBack()
    {
        // Back shares the toggle, so it hides the page when shown and would show it when hidden.
        OnBtnUpgrade();
    }

    //---------------------------
    void initSound()
    {
        // Two AudioSource components are added at runtime so the upgrade and item clips can
        // overlap; Resources.Load paths are relative to a Resources folder, and the as-cast leaves
        // a field null if the asset is missing or not a clip.
        aud1 = gameObject.AddComponent<AudioSource>();
        aud2 = gameObject.AddComponent<AudioSource>();
        audioClipUpgrade = Resources.Load("sound/upgrade") as AudioClip;
        audioClipSkill = Resources.Load("sound/itemget") as AudioClip;
        audioClipNA = Resources.Load("sound/blocking") as AudioClip;
    }

    /// <summary>
    /// On success both sources start at once, layering the upgrade clip with the item clip.
    /// </summary>
    void playUpgradeSound()
    {
        if( aud1 != null && audioClipUpgrade != null)
        {
            aud1.clip = audioClipUpgrade;
            aud1.Play();
        }

        if (aud2 != null && audioClipSkill != null)
        {
            aud2.clip = audioClipSkill;
            aud2.Play();
        }
    }
    //---------------------------
    void playUpgradeNotAvailableSound()
    {
        // The refusal clip replaces whatever aud1 was playing; aud2 is left alone.
        if (aud1 != null && audioClipUpgrade != null)
        {
            aud1.clip = audioClipNA;
            aud1.Play();
        }
    }

    void updateMyChar()
    {
        // The entrance component is looked up on this same GameObject on each call; without one,
        // nothing happens.
        entrance ent = gameObject.GetComponent<entrance>();
        if( ent != null )
        {
            ent.initMyChar();
        }
    }

    void playAnimMyChar()
    {
        entrance ent = gameObject.GetComponent<entrance>();
        if (ent != null && ent.animSon != null )
        {
        }

        // Called after every successful upgrade, character or skill.
        if(ent != null )
        {
            ent.playExplosion();
        }
    }
}
