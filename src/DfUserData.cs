/*
 * Gives one shared access point to the player's saved numbers: coin and trophy totals, options,
 * character and skill levels, a cached stage snapshot and the best floor reached. Every property
 * passes straight through to DfSecData under one of the string constants. The class keeps no
 * values in memory, so each read goes back to DfSecData and reflects whatever was last written
 * there. Callers reach it only through Instance, since the constructor is private.
 */
using UnityEngine;

public class DfUserData
{
    static DfUserData _instance = null;
    /// <summary>
    /// These strings are the keys the properties read and write under. Changing one makes its
    /// property address a different entry from before.
    /// </summary>
    const string KEY_TOTAL_COIN = "KeyTotalCoin";
    const string KEY_TOTAL_TROPHY = "KeyTotalTrophy";
    const string KEY_OPTION_CAMERA = "KeyOptionCamera";
    const string KEY_OPTION_PLAYSPEED = "KeyOptionPlaySpeeds";
    const string KEY_OPTION_REMAINSPEEDTIME = "KeyOptionRemainSpeedTime";
    const string KEY_OPTION_SOUNDONFF = "KeyOptionSoundOnOff";
    const string KEY_OPTION_LANGUAGE = "KeyOptionLanguage";
	const string KEY_LEVEL_MYCHAR = "KeyLevelMyChar";
	const string KEY_LEVEL_SKILLBLAST = "KeyLevelSkillBlast";
	const string KEY_LEVEL_SKILLHADOKEN = "KeyLevelSkillHadoken";
	const string KEY_LEVEL_SKILLATATA = "KeyLevelSkillAtata";
	const string KEY_LEVEL_SKILLBROTHER = "KeyLevelSkillBrother";
	const string KEY_LEVEL_SKILLPET = "KeyLevelSkillPet";
    const string KEY_STAGECACHE_CURFLOOR = "KeyStageCacheCurFloor";
    const string KEY_STAGECACHE_VITAL = "KeyStageCacheVital";
    const string KEY_STAGECACHE_VITALCAP = "KeyStageCacheVitalCap";
    const string KEY_STAGECACHE_MANA = "KeyStageCacheMana";
    const string KEY_STAGECACHE_MANACAP = "KeyStageCacheManaCap";
    const string KEY_STAGECACHE_BURNING = "KeyStageCacheBurning";
    /// <summary>
    /// The stored key is KeyLevelRewardTime, not a KeyStageCache name like its neighbours, so
    /// search for that string when tracing this value.
    /// </summary>
    const string KEY_STAGECACHE_REWARDTIME = "KeyLevelRewardTime";
    const string KEY_RECORD_BEST_FLOOR = "KeyRecordBestFloor";

    /// <summary>
    /// Private so that the only instance is the one Instance creates.
    /// </summary>
    private DfUserData()

    {
    }

    /// <summary>
    /// Each getter passes a fallback as the second argument to DfSecData. The fallback is 0 for the
    /// totals, 1 for levels and floors, 100 for vital and mana and their caps, 900 for reward time,
    /// and -1 for language.
    /// </summary>
    public int TotalCoin
    {
        get { return DfSecData.GetInt(KEY_TOTAL_COIN, 0); }
        set { DfSecData.SetInt(KEY_TOTAL_COIN, value); }
    }
    
    public int TotalTrophy
    {
        get { return DfSecData.GetInt(KEY_TOTAL_TROPHY, 0); }
        set { DfSecData.SetInt(KEY_TOTAL_TROPHY, value); }
    }

    public int OptionCamera
    {
        get { return DfSecData.GetInt(KEY_OPTION_CAMERA, 0); }
        set { DfSecData.SetInt(KEY_OPTION_CAMERA, value); }
    }

    public float OptionPlaySpeed
    {
        get { return DfSecData.GetFloat(KEY_OPTION_PLAYSPEED, 1.0f); }
        set { DfSecData.SetFloat(KEY_OPTION_PLAYSPEED, value); }
    }

    public float OptionRemainPlaySpeedTime
    {
        get { return DfSecData.GetFloat(KEY_OPTION_REMAINSPEEDTIME, 0); }
        set { DfSecData.SetFloat(KEY_OPTION_REMAINSPEEDTIME, value); }
    }

    /// <summary>
    /// An int rather than a bool, with 1 as its fallback.
    /// </summary>
    public int OptionSound
    {
        get { return DfSecData.GetInt(KEY_OPTION_SOUNDONFF, 1); }
        set { DfSecData.SetInt(KEY_OPTION_SOUNDONFF, value); }
    }

    /// <summary>
    /// Falls back to -1 rather than 0, so callers can tell an unset language from a stored choice
    /// of 0.
    /// </summary>
    public int OptionLanguage
    {
        get { return DfSecData.GetInt(KEY_OPTION_LANGUAGE, -1); }
        set { DfSecData.SetInt(KEY_OPTION_LANGUAGE, value); }
    }

	public int levelMyChar
	{
		get { return DfSecData.GetInt(KEY_LEVEL_MYCHAR, 1);	}
		set { DfSecData.SetInt(KEY_LEVEL_MYCHAR, value); }
	}

	public int levelSkillBlast
	{
		get { return DfSecData.GetInt(KEY_LEVEL_SKILLBLAST, 1);	}
		set { DfSecData.SetInt(KEY_LEVEL_SKILLBLAST, value); }
	}

	public int levelSkillHadoken
	{
		get { return DfSecData.GetInt(KEY_LEVEL_SKILLHADOKEN, 1);	}
		set { DfSecData.SetInt(KEY_LEVEL_SKILLHADOKEN, value); }
	}

	public int levelSkillAtata
	{
		get { return DfSecData.GetInt(KEY_LEVEL_SKILLATATA, 1);	}
		set { DfSecData.SetInt(KEY_LEVEL_SKILLATATA, value); }
	}


	public int levelSkillBrother
	{
		get { return DfSecData.GetInt(KEY_LEVEL_SKILLBROTHER, 1);	}
		set { DfSecData.SetInt(KEY_LEVEL_SKILLBROTHER, value); }
	}

	public int levelSkillPet
	{
		get { return DfSecData.GetInt(KEY_LEVEL_SKILLPET, 1); }
		set { DfSecData.SetInt(KEY_LEVEL_SKILLPET, value); }
	}




	/// <summary>
	/// The SCache properties hold a snapshot of a stage in progress: floor, vital and mana with
	/// their caps, burning and reward time. Each is a separate entry, so code saving or restoring a
	/// snapshot must set or read every one.
	/// </summary>
	public int SCacheCurrentFloor
	{
		get { return DfSecData.GetInt(KEY_STAGECACHE_CURFLOOR, 1); }
		set { DfSecData.SetInt(KEY_STAGECACHE_CURFLOOR, value); }
	}


	public float SCacheVital
	{
		get { return DfSecData.GetFloat(KEY_STAGECACHE_VITAL, 100); }
		set { DfSecData.SetFloat(KEY_STAGECACHE_VITAL, value); }
	}


	public float SCacheVitalCap
	{
		get { return DfSecData.GetFloat(KEY_STAGECACHE_VITALCAP, 100); }
		set { DfSecData.SetFloat(KEY_STAGECACHE_VITALCAP, value); }
	}
	public float SCacheMana
	{
		get { return DfSecData.GetFloat(KEY_STAGECACHE_MANA, 100); }
		set { DfSecData.SetFloat(KEY_STAGECACHE_MANA, value); }
	}


	public float SCacheManaCap
	{
		get { return DfSecData.GetFloat(KEY_STAGECACHE_MANACAP, 100); }
		set { DfSecData.SetFloat(KEY_STAGECACHE_MANACAP, value); }
	}


	public int SCacheBurning
	{
		get { return DfSecData.GetInt(KEY_STAGECACHE_BURNING, 0); }
		set { DfSecData.SetInt(KEY_STAGECACHE_BURNING, value); }
	}

	public float SCacheRewardTime
	{
		get { return DfSecData.GetFloat(KEY_STAGECACHE_REWARDTIME, 900.0f); }
		set { DfSecData.SetFloat(KEY_STAGECACHE_REWARDTIME, value); }
	}

    public int RecordBestFloor
    {
        get { return DfSecData.GetInt(KEY_RECORD_BEST_FLOOR, 1); }
        set { DfSecData.SetInt(KEY_RECORD_BEST_FLOOR, value); }
    }


    /// <summary>
    /// Creates the instance on first access and logs once at that moment. Later calls return the
    /// same object. Because all data sits in DfSecData, the object itself holds no state.
    /// </summary>
    public static DfUserData Instance
    {
        get
        {
            if (_instance == null)
            {
                Debug.Log("DfUserData is null!");
                _instance = new DfUserData();
            }
            return _instance;
        }
    }
}
