/*
 * Holds the static combat and progression tables for fighters and turns them into per-level
 * numbers. Action stats live in actDic, which is indexed directly by eDfActionType value;
 * getActionData is the one lookup that the duration, damage-type and damage getters all go
 * through. The scaling helpers mostly compute base × (1 + level / 10), then apply a grade or rate
 * multiplier or a clamp. Other methods map a character type to face and body resource paths, a
 * move speed and an action list; for most enemies that list is drawn at random on each call from
 * weighted odds. The class keeps no state beyond its public static tables and constants, and any
 * caller can reassign those.
 */
using UnityEngine;
using System.Collections.Generic;

public class UnitLib
{
	public static float DEF_DEFAULT_MANA_CAP = 100.0f;
	/// <summary>
	/// Base hit-point cap before scaling; getVitalCapByCharLevel multiplies it by level, grade and
	/// rate.
	/// </summary>
	public static float DEF_DEFAULT_VITAL_CAP = 100.0f;
	public static int DEF_ATTACKID_PLAYER = 10000;
	public static int DEF_ATTACKID_HADOKEN = 90000000;
	/// <summary>
	/// Base damage per eJangpungType that getJanpungDamage scales by level; because the Brother
	/// base is 0, that skill deals 0 at every level.
	/// </summary>
	public static float DEF_JANGPUNGDEM_BLAST =25.0f;
	public static float DEF_JANGPUNGDEM_HADOKEN = 60.0f;
	public static float DEF_JANGPUNGDEM_ATATA = 20.0f;
	public static float DEF_JANGPUNGDEM_BROTHER = 0.0f;
	public static float DEF_ITEM_MANA_GAIN = 10.0f;
	public static float DEF_ITEM_VITAL_GAIN = 10.0f;

	/// <summary>
	/// With rate 1.0, getMyAttackDelayByCharLevel reaches its DEF_END_DELAY floor exactly at
	/// DEF_UNIT_LEVEL_END, since 0.5 − 0.003 × 100 = 0.2.
	/// </summary>
	public static int DEF_UNIT_LEVEL_START = 1;
	public static int DEF_UNIT_LEVEL_END = 100;

	/// <summary>
	/// Attack delay curve: start at DEF_START_DELAY, subtract DEF_STEP_DELAY per level (times
	/// rate), and clamp at DEF_END_DELAY.
	/// </summary>
	public static float DEF_START_DELAY = 0.5f;
	public static float DEF_END_DELAY = 0.2f;
	public static float DEF_STEP_DELAY = 0.003f;

	/// <summary>
	/// getActionData reads this array by the enum's integer value, not by searching, so the entries
	/// must stay in eDfActionType order. The Type_Null entry must sit at index (int)Type_Null,
	/// because it is the fallback for out-of-range types. Inserting or reordering a row without
	/// changing the enum shifts every later lookup.
	/// </summary>
	public static ActionDictionary[] actDic =
	{
		new ActionDictionary(eDfActionType.Type_Run, "run", 1.0f, 4.0f, 0.0f, eDamageType.Type_None, 0.0f, 1.0f),
		new ActionDictionary(eDfActionType.Type_Idle, "idle", 0.5f, 0.0f, 0.0f, eDamageType.Type_None, 0.0f, 1.0f),

		new ActionDictionary(eDfActionType.Type_AttackZapzap, "zapzap", 1.2f, 1.0f, 100f, eDamageType.Type_Basic, 10.0f, 1.0f),
		new ActionDictionary(eDfActionType.Type_AttackStraight, "straight", 1.0f, 1.0f, 100f, eDamageType.Type_Basic, 10.0f, 1.0f),
		new ActionDictionary(eDfActionType.Type_AttackBungkwon, "bungkwon", 2.0f, 4.0f, 100f, eDamageType.Type_Nuckback, 25.0f, 1.0f),
		new ActionDictionary(eDfActionType.Type_AttackUpperCut, "uppercut", 1.5f, 1.5f, 100f, eDamageType.Type_Nuckback, 20.0f, 1.0f),
		new ActionDictionary(eDfActionType.Type_AttackDragonKick, "dragonkick", 2.0f, 6.0f, 100f, eDamageType.Type_Nuckback,30.0f, 1.0f),
		new ActionDictionary(eDfActionType.Type_AttackFastKick, "fastkick", 2.0f, 3.0f, 100f, eDamageType.Type_Basic,   10.0f, 1.0f),
		new ActionDictionary(eDfActionType.Type_BackStep, "backstep", 1.0f, -2.0f, 100f, eDamageType.Type_Drag,    10.0f, 1.0f),
		new ActionDictionary(eDfActionType.Type_Blocking, "guard", 1.0f, 0.0f, 100f, eDamageType.Type_None,    0.0f, 1.0f),
		new ActionDictionary(eDfActionType.Type_RobotSpin, "robotSpin", 2.0f, 0.0f, 100f, eDamageType.Type_Nuckback, 20.0f, 1.0f),
		new ActionDictionary(eDfActionType.Type_Pungsin, "pungSin", 1.2f, 3.0f, 100f, eDamageType.Type_Jump, 17.0f, 1.0f),
		new ActionDictionary(eDfActionType.Type_Bungbung, "bungbung", 1.1f, 4.0f, 100f, eDamageType.Type_Basic,  3.0f, 1.0f),
		new ActionDictionary(eDfActionType.Type_Palguk, "palguk", 2.0f, 5.0f, 100f, eDamageType.Type_Nuckback,  15.0f, 1.0f),
		new ActionDictionary(eDfActionType.Type_Heading, "heading", 1.5f, 3.0f, 100f, eDamageType.Type_Nuckback,  20.0f, 1.0f),
		new ActionDictionary(eDfActionType.Type_Bomb, "bomb", 2.0f, 5.0f, 100f, eDamageType.Type_Jump,20.0f, 1.0f),
		new ActionDictionary(eDfActionType.Type_Spin3Kick, "spin3kick", 2.5f, 6.0f, 100f, eDamageType.Type_Basic, 15.0f, 1.0f),
		new ActionDictionary(eDfActionType.Type_Gongpatan, "gongpatan", 2.0f, 6.0f, 100f, eDamageType.Type_Nuckback, 25.0f, 1.0f),
		new ActionDictionary(eDfActionType.Type_Jilpunggak, "jilpunggak", 2.5f, 5.0f, 100f, eDamageType.Type_Basic, 13.0f, 1.0f),
		new ActionDictionary(eDfActionType.Type_Noesin, "noesin", 2.0f, 3.0f, 100f, eDamageType.Type_Jump, 30.0f, 1.0f),
		new ActionDictionary(eDfActionType.Type_MachinKick, "machinkick", 2.0f, 3.0f, 100f, eDamageType.Type_Basic, 7.0f, 1.0f),
		new ActionDictionary(eDfActionType.Type_Narac, "narac", 3.0f, 6.0f, 100f, eDamageType.Type_Nuckback, 13.0f, 1.0f),
		new ActionDictionary(eDfActionType.Type_Rising, "psycho", 1.5f, 3.0f, 100f, eDamageType.Type_Basic, 10.0f, 1.0f),
		new ActionDictionary(eDfActionType.Type_AirWalk, "airwalk", 0.2f, 0.0f, 0.0f, eDamageType.Type_None, 0.0f, 1.0f),
		new ActionDictionary(eDfActionType.Type_Laugh, "laugh", 2.0f, 0.0f, 0.0f, eDamageType.Type_None, 0.0f, 1.0f),
		new ActionDictionary(eDfActionType.Type_Hit0, "hit1", 0.2f, 0.0f, 0.0f, eDamageType.Type_None, 0.0f, 1.0f),
		new ActionDictionary(eDfActionType.Type_Hit1, "hit1", 0.2f, -2.0f, 0.0f, eDamageType.Type_None, 0.0f, 1.0f),
		new ActionDictionary(eDfActionType.Type_Hit2, "hit2", 0.6f, -6.0f, 0.0f, eDamageType.Type_None, 0.0f, 1.0f),
		new ActionDictionary(eDfActionType.Type_Hit3, "hit3", 0.3f, 1.0f, 0.0f, eDamageType.Type_None, 0.0f, 1.0f),
		new ActionDictionary(eDfActionType.Type_Die, "die", 1.0f, -2.0f, 0.0f, eDamageType.Type_None, 0.0f, 1.0f),

		new ActionDictionary(eDfActionType.Type_MA1Kick1, "ma1_kick1", 0.5f, 1.5f, 100f, eDamageType.Type_Basic, 40.0f, 1.0f),
		new ActionDictionary(eDfActionType.Type_MA1Kick2, "ma1_kick2", 0.5f, 1.5f, 100f, eDamageType.Type_Nuckback, 41.0f, 1.0f),
		new ActionDictionary(eDfActionType.Type_MA1Kick3, "ma1_kick3", 0.5f, 1.5f, 100f, eDamageType.Type_Basic, 42.0f, 1.0f),
		new ActionDictionary(eDfActionType.Type_MA1Kick4, "ma1_kick4", 0.5f, 1.5f, 100f, eDamageType.Type_Basic, 43.0f, 1.0f),
		new ActionDictionary(eDfActionType.Type_MA1Kick5, "ma1_kick5", 0.5f, 1.5f, 100f, eDamageType.Type_Basic, 44.0f, 1.0f),
		new ActionDictionary(eDfActionType.Type_MA1Kick6, "ma1_kick6", 0.5f, 1.5f, 100f, eDamageType.Type_Nuckback, 45.0f, 1.0f),
		new ActionDictionary(eDfActionType.Type_MA1Kick7, "ma1_kick7", 0.5f, 1.5f, 100f, eDamageType.Type_Basic, 46.0f, 1.0f),
		new ActionDictionary(eDfActionType.Type_MA1Kick8, "ma1_kick8", 0.5f, 1.5f, 100f, eDamageType.Type_Nuckback, 47.0f, 1.0f),
		new ActionDictionary(eDfActionType.Type_MA1Kick9, "ma1_kick9", 0.5f, 1.5f, 100f, eDamageType.Type_Basic, 47.0f, 1.0f),
		new ActionDictionary(eDfActionType.Type_MA1Punch1, "ma1_punch1", 0.5f, 1.5f, 100f, eDamageType.Type_Nuckback, 48.0f, 1.0f),
		new ActionDictionary(eDfActionType.Type_MA1Punch2, "ma1_punch2", 0.5f, 1.5f, 100f, eDamageType.Type_Nuckback, 49.0f, 1.0f),
		new ActionDictionary(eDfActionType.Type_MA1Punch3, "ma1_punch3", 0.5f, 1.5f, 100f, eDamageType.Type_Basic, 50.0f, 1.0f),
		new ActionDictionary(eDfActionType.Type_MA1Punch4, "ma1_punch4", 0.5f, 1.5f, 100f, eDamageType.Type_Basic, 51.0f, 1.0f),
		new ActionDictionary(eDfActionType.Type_MA1Dash, "ma1_dash", 0.5f, 1.5f, 100f, eDamageType.Type_None, 0.0f, 1.0f),
		new ActionDictionary(eDfActionType.Type_MA1Blast, "ma1_blast", 0.3f, 0.0f, 100f, eDamageType.Type_None, 0.0f, 1.0f),
		new ActionDictionary(eDfActionType.Type_MA1Hadoken, "ma1_hadoken", 1.0f, 0.0f, 100f, eDamageType.Type_None, 0.0f, 1.0f),
		new ActionDictionary(eDfActionType.Type_MA1Atata, "ma1_atata", 2.0f, 10.0f, 100f, eDamageType.Type_None, 0.0f, 1.0f),
		new ActionDictionary(eDfActionType.Type_MA1Brother, "ma1_brother", 1.0f, 0.0f, 100f, eDamageType.Type_None, 0.0f, 1.0f),
		new ActionDictionary(eDfActionType.Type_Null, "null", 1.0f, 0.0f, 0.0f, eDamageType.Type_None, 0.0f, 1.0f),


	};

	/// <summary>
	/// getSkillDicCoolTime searches this array linearly by type and reads coolTime from the first
	/// match, so the order does not matter.
	/// </summary>
	public static SkillDictionary[] skillDic =
	{
		new SkillDictionary(eJangpungType.eBlast, 12.0f),
		new SkillDictionary(eJangpungType.eHadoken, 17.0f),
		new SkillDictionary(eJangpungType.eAtata, 17.0f),
		new SkillDictionary(eJangpungType.eBrother, 25.0f)
	};

	/// <summary>
	/// One entry per eSuitLevel step, 21 in all. getCharItemDic searches it by type and falls back
	/// to the first entry.
	/// </summary>
	public static charItemDictionary[] charItemDic =
	{
		new charItemDictionary(eSuitLevel.Type_0,DfLangLib.STR.FIGHTSUIT, 0.0f,0.0f,0.0f),
		new charItemDictionary(eSuitLevel.Type_5,DfLangLib.STR.FIGHTSUIT, 0.0f,0.0f,0.0f),
		new charItemDictionary(eSuitLevel.Type_10,DfLangLib.STR.FIGHTSUIT, 0.0f,0.0f,0.0f),
		new charItemDictionary(eSuitLevel.Type_15,DfLangLib.STR.FIGHTSUIT, 0.0f,0.0f,0.0f),
		new charItemDictionary(eSuitLevel.Type_20,DfLangLib.STR.FIGHTSUIT, 0.0f,0.0f,0.0f),
		new charItemDictionary(eSuitLevel.Type_25,DfLangLib.STR.FIGHTSUIT, 0.0f,0.0f,0.0f),
		new charItemDictionary(eSuitLevel.Type_30,DfLangLib.STR.FIGHTSUIT, 0.0f,0.0f,0.0f),
		new charItemDictionary(eSuitLevel.Type_35,DfLangLib.STR.FIGHTSUIT, 0.0f,0.0f,0.0f),
		new charItemDictionary(eSuitLevel.Type_40,DfLangLib.STR.FIGHTSUIT, 0.0f,0.0f,0.0f),
		new charItemDictionary(eSuitLevel.Type_45,DfLangLib.STR.FIGHTSUIT, 0.0f,0.0f,0.0f),
		new charItemDictionary(eSuitLevel.Type_50,DfLangLib.STR.FIGHTSUIT, 0.0f,0.0f,0.0f),
		new charItemDictionary(eSuitLevel.Type_55,DfLangLib.STR.FIGHTSUIT, 0.0f,0.0f,0.0f),
		new charItemDictionary(eSuitLevel.Type_60,DfLangLib.STR.FIGHTSUIT, 0.0f,0.0f,0.0f),
		new charItemDictionary(eSuitLevel.Type_65,DfLangLib.STR.FIGHTSUIT, 0.0f,0.0f,0.0f),
		new charItemDictionary(eSuitLevel.Type_70,DfLangLib.STR.FIGHTSUIT, 0.0f,0.0f,0.0f),
		new charItemDictionary(eSuitLevel.Type_75,DfLangLib.STR.FIGHTSUIT, 0.0f,0.0f,0.0f),
		new charItemDictionary(eSuitLevel.Type_80,DfLangLib.STR.FIGHTSUIT, 0.0f,0.0f,0.0f),
		new charItemDictionary(eSuitLevel.Type_85,DfLangLib.STR.FIGHTSUIT, 0.0f,0.0f,0.0f),
		new charItemDictionary(eSuitLevel.Type_90,DfLangLib.STR.FIGHTSUIT, 0.0f,0.0f,0.0f),
		new charItemDictionary(eSuitLevel.Type_95,DfLangLib.STR.FIGHTSUIT, 0.0f,0.0f,0.0f),
		new charItemDictionary(eSuitLevel.Type_100,DfLangLib.STR.FIGHTSUIT, 0.0f,0.0f,0.0f),
	};

	/// <summary>
	/// Linear search over charItemDic for the entry whose type equals the argument.
	/// </summary>
	public static charItemDictionary getCharItemDic(eSuitLevel type)
	{
		// Start from entry 0 so that a type with no matching row still returns a non-null entry
		// instead of failing.
		charItemDictionary item = charItemDic[0];

		foreach(charItemDictionary dic in charItemDic)
		{
			if(dic.type == type)
			{
				item = dic;
				// The first match wins, so a duplicate type in charItemDic after the first one is
				// never returned.
				break;
			}
		}

		return item;
	}

	/// <summary>
	/// Buckets a character level into 5-level suit steps by testing thresholds from the top down,
	/// so the first threshold met wins.
	/// </summary>
	public static eSuitLevel getSuitLevelTypeByLevel(int level)
	{
		eSuitLevel type = eSuitLevel.Type_0;

		// For example, level 47 fails every test down to 45 and returns Type_45. Level 100 or
		// higher returns Type_100, and anything below 5 (zero and negatives included) keeps the
		// Type_0 default.
		if(level >= 100)
		{
			type = eSuitLevel.Type_100;
		}
		else if(level >= 95)
		{
			type = eSuitLevel.Type_95;
		}
		else if(level >= 90)
		{
			type = eSuitLevel.Type_90;
		}
		else if(level >= 85)
		{
			type = eSuitLevel.Type_85;
		}
		else if(level >= 80)
		{
			type = eSuitLevel.Type_80;
		}
		else if(level >= 75)
		{
			type = eSuitLevel.Type_75;
		}
		else if(level >= 70)
		{
			type = eSuitLevel.Type_70;
		}
		else if(level >= 65)
		{
			type = eSuitLevel.Type_65;
		}
		else if(level >= 60)
		{
			type = eSuitLevel.Type_60;
		}
		else if(level >= 55)
		{
			type = eSuitLevel.Type_55;
		}
		else if(level >= 50)
		{
			type = eSuitLevel.Type_50;
		}
		else if(level >= 45)
		{
			type = eSuitLevel.Type_45;
		}
		else if(level >= 40)
		{
			type = eSuitLevel.Type_40;
		}
		else if(level >= 35)
		{
			type = eSuitLevel.Type_35;
		}
		else if(level >= 30)
		{
			type = eSuitLevel.Type_30;
		}
		else if(level >= 25)
		{
			type = eSuitLevel.Type_25;
		}
		else if(level >= 20)
		{
			type = eSuitLevel.Type_20;
		}
		else if(level >= 15)
		{
			type = eSuitLevel.Type_15;
		}
		else if(level >= 10)
		{
			type = eSuitLevel.Type_10;
		}
		else if(level >= 5)
		{
			type = eSuitLevel.Type_5;
		}

		return type;
	}



	/// <summary>
	/// Single entry point into actDic. It turns a type into an array index and replaces an
	/// out-of-range type with the Type_Null row instead of throwing.
	/// </summary>
	public static ActionDictionary getActionData(eDfActionType type)
	{
		// The integer value of Type_Null is used both as the exclusive upper bound for valid
		// indices and as the index of the fallback row.
		int total = (int)eDfActionType.Type_Null;
		
		int targetIndex = (int)type;
		
		// Type_Null itself fails this test and lands on the fallback, which is the same row it
		// would have indexed anyway.
		if(targetIndex >= 0 && targetIndex < total)
		{
			return actDic[targetIndex];
		}
		
		// Negative values and values at or past Type_Null come here; this depends on actDic having
		// at least (int)Type_Null + 1 entries.
		return actDic[total];


	}

	/// <summary>
	/// Returns the duration field of the action's row, so an unknown type gets the Type_Null
	/// duration.
	/// </summary>
	public static float getActionDuration(eDfActionType type)
	{
		float duration = 0.0f;

		duration = getActionData(type).duration;
		
		
		return duration;


	}

	/// <summary>
	/// Reads damageType from the actDic row that getActionData selects.
	/// </summary>
	public static eDamageType getActionDamageType(eDfActionType type, int level)
	{
		return getActionData(type).damageType;
	}

	/// <summary>
	/// Scales the table damage by level, then by grade, in that order.
	/// </summary>
	public static float getActionDamageByCharLevel(eDfActionType type, int level, eGradeType grade)
	{
		float damage = 0.0f;

		damage = getActionData(type).damage;
		// This is float division, so the growth is smooth: 10% per level. For example, base 10 at
		// level 20 gives 10 + 10 × 2 = 30.
		damage = damage + (damage * (level / 10.0f));

		// Grade is applied after the level scaling, so the two effects multiply. Continuing the
		// example, 30 becomes 60 for GrandMaster or 39 for Master, and any other grade leaves it
		// at 30.
		if(grade == eGradeType.Type_GrandMaster)
		{
			damage = damage * 2.0f;
		}
		else if(grade == eGradeType.Type_Master)
		{
			damage = damage * 1.3f;
		}

		return damage;
	}

	/// <summary>
	/// Hit-point cap = DEF_DEFAULT_VITAL_CAP × (1 + level / 10) × grade multiplier × rate.
	/// </summary>
	public static float getVitalCapByCharLevel(eGradeType grade, int level, float rate)
	{
		float vitalCap = 0.0f;
		float gradeRate = 1.0f;

		// For example, level 10 gives 100 × 2 = 200; a Master multiplies that to 800, and rate 1.5
		// then gives 1200.
		vitalCap = DEF_DEFAULT_VITAL_CAP * (1.0f + (level / 10.0f));

		// Master is 4× and GrandMaster is 16×; every other grade keeps 1×.
		if(grade == eGradeType.Type_Master)
		{
			gradeRate = 4.0f;
		}
		else if(grade == eGradeType.Type_GrandMaster)
		{
			gradeRate = 16.0f;
		}

		vitalCap = vitalCap * gradeRate;

		//난이도 조정
		vitalCap = vitalCap * rate;

		return vitalCap;
	}

	/// <summary>
	/// Linear delay that shrinks with level and rate and is clamped below at DEF_END_DELAY.
	/// </summary>
	public static float getMyAttackDelayByCharLevel(int charLevel, float rate)
	{
		// For example, level 50 at rate 1.0 gives 0.5 − 0.15 = 0.35. A higher rate reaches the
		// floor at a lower level.
		float delay = DEF_START_DELAY - (DEF_STEP_DELAY * charLevel * rate);

		// The clamp applies only from below; a negative level or rate would push the delay above
		// DEF_START_DELAY.
		if(delay < DEF_END_DELAY)
		{
			delay = DEF_END_DELAY;
		}

		return delay;
	}
	
	/// <summary>
	/// Shared coin-cost formula for the upgrade getters: 100 plus (level − 1) equal steps of 100 +
	/// 10 × level, then multiplied by rate and truncated to int.
	/// </summary>
	static int priceByLevel(int level, float rate)
	{
		int deFault = 100;
		int deMultiple = 100;
		
		int sumMount = deFault;
		// The loop runs level − 1 times, so level 1 or below skips it and returns 100 × rate.
		for(int i = 1; i < level; i++)
		{
			// The step uses level, not i, so every iteration adds the same amount. 100 × level /
			// 10 is integer math, but it is always exact (10 × level). For example, level 10 gives
			// 100 + 9 × 200 = 1900.
			int price = deMultiple + (deMultiple * level / 10);
			sumMount = sumMount + price;
		}

		// The cast truncates toward zero; for example, 1900 × 0.3 = 570.
		return (int)(sumMount * rate);
	}
	
	/// <summary>
	/// Each upgrade getter is priceByLevel with its own rate: the character pays the full price,
	/// and the skills pay a fraction. At level 10 that is 1900 coins for the character.
	/// </summary>
	public static int getRequiredCoinToCharUpgrade(int charLevel)
	{
		return priceByLevel(charLevel, 1.0f);
	}

	public static int getRequiredCoinToSkillBlastUpgrade(int skillLevel)
	{
		return priceByLevel(skillLevel, 0.3f);
	}

	/// <summary>
	/// At 0.4, a level-10 upgrade costs 760 coins.
	/// </summary>
	public static int getRequiredCoinToSkillHadokenUpgrade(int skillLevel)
	{
		return priceByLevel(skillLevel, 0.4f);
	}

	public static int getRequiredCoinToSkillAtataUpgrade(int skillLevel)
	{
		return priceByLevel(skillLevel, 0.3f);
	}

	/// <summary>
	/// The Brother skill has the largest rate, 0.5, so its level-10 upgrade costs 950 coins.
	/// </summary>
	public static int getRequiredCoinToSkillBrotherUpgrade(int skillLevel)
	{
		return priceByLevel(skillLevel, 0.5f);
	}

	public static int getRequiredCoinToSkillPetUpgrade(int skillLevel)
	{
		return priceByLevel(skillLevel, 0.3f);
	}


	/// <summary>
	/// Maps a character type to a face resource path. Types with no case keep string.Empty.
	/// </summary>
	public static string getCharFaceByCharType(eCharType type)
	{
		string resId = string.Empty;
		
		switch(type)
		{
		// The player character explicitly maps to an empty path, the same result as an unmatched
		// type.
		case eCharType.Type_myChar: 		resId = "";	break;	
		case eCharType.Type_myGrandPa:		resId = "modelMass/face/faceDad";	break;
		case eCharType.Type_myBrother: 		resId = "modelMass/face/faceChicken";	break;
		case eCharType.Type_enemyHeihachi: 	resId = "modelMass/face/faceHeihachi";	break;
		case eCharType.Type_enemyHelmet: 	resId = "modelMass/face/faceHelmet";	break;
		case eCharType.Type_enemyPaul: 		resId = "modelMass/face/facePaul";	break;
		case eCharType.Type_enemyRyu: 		resId = "modelMass/face/faceRyu";	break;
		case eCharType.Type_enemyPony: 		resId = "modelMass/face/facePony";	break;
		case eCharType.Type_enemyBronze: 	resId = "modelMass/face/faceBronze";	break;
		case eCharType.Type_enemyHorn: 		resId = "modelMass/face/faceHorn";	break;
		case eCharType.Type_enemyFatboy: 	resId = "modelMass/face/faceFatboy";	break;
		case eCharType.Type_enemyRobot: 	resId = "modelMass/face/faceRob";	break;
		case eCharType.Type_enemyKing: 		resId = "modelMass/face/faceKing";	break;
		case eCharType.Type_enemyAze: 		resId = "modelMass/face/faceAze";	break;
		case eCharType.Type_enemyCandy: 	resId = "modelMass/face/faceCandy";	break;
		case eCharType.Type_enemyFedora: 	resId = "modelMass/face/faceFedora";	break;
		case eCharType.Type_enemyGreen: 	resId = "modelMass/face/faceGreen";	break;
		case eCharType.Type_enemyKoo: 		resId = "modelMass/face/faceKoo";	break;
		case eCharType.Type_enemyMask1: 	resId = "modelMass/face/faceMask1";	break;
		case eCharType.Type_enemyMilk: 		resId = "modelMass/face/faceMilk";	break;
		case eCharType.Type_enemyMuse: 		resId = "modelMass/face/faceMuse";	break;
		case eCharType.Type_enemySkul: 		resId = "modelMass/face/faceSkul";	break;
		case eCharType.Type_enemyVox: 		resId = "modelMass/face/faceVox";	break;
		case eCharType.Type_enemyElf: 		resId = "modelMass/face/faceElf";	break;
		case eCharType.Type_enemyBoseKim: 	resId = "modelMass/face/faceKim";	break;
			
		}
		
		return resId;
	}
	/// <summary>
	/// Maps a character type, and for the player its suit level, to a body resource path. Unmatched
	/// types get the plain black fighter set on the first line.
	/// </summary>
	public static string getCharBodyByCharType(eCharType type, eSuitLevel item)
	{
		string resId = "modelMass/fighter_black";
		
		switch(type)
		{
		case eCharType.Type_myChar:
			// This is the fallback used if the suit level matches none of the inner cases.
			resId = "modelMass/fighter_white";
			// Only the player's body depends on the suit level; it pairs with
			// getSuitLevelTypeByLevel, so a level-47 player gets "fighter_white_45".
			switch(item)
			{
			case eSuitLevel.Type_0: 		resId = "modelMass/fighter_white_0";	break;
			case eSuitLevel.Type_5: 		resId = "modelMass/fighter_white_5";	break;
			case eSuitLevel.Type_10: 		resId = "modelMass/fighter_white_10";	break;
			case eSuitLevel.Type_15: 		resId = "modelMass/fighter_white_15";	break;
			case eSuitLevel.Type_20: 		resId = "modelMass/fighter_white_20";	break;
			case eSuitLevel.Type_25: 		resId = "modelMass/fighter_white_25";	break;
			case eSuitLevel.Type_30: 		resId = "modelMass/fighter_white_30";	break;
			case eSuitLevel.Type_35: 		resId = "modelMass/fighter_white_35";	break;
			case eSuitLevel.Type_40: 		resId = "modelMass/fighter_white_40";	break;
			case eSuitLevel.Type_45: 		resId = "modelMass/fighter_white_45";	break;
			case eSuitLevel.Type_50: 		resId = "modelMass/fighter_white_50";	break;
			case eSuitLevel.Type_55: 		resId = "modelMass/fighter_white_55";	break;
			case eSuitLevel.Type_60: 		resId = "modelMass/fighter_white_60";	break;
			case eSuitLevel.Type_65: 		resId = "modelMass/fighter_white_65";	break;
			case eSuitLevel.Type_70: 		resId = "modelMass/fighter_white_70";	break;
			case eSuitLevel.Type_75: 		resId = "modelMass/fighter_white_75";	break;
			case eSuitLevel.Type_80: 		resId = "modelMass/fighter_white_80";	break;
			case eSuitLevel.Type_85: 		resId = "modelMass/fighter_white_85";	break;
			case eSuitLevel.Type_90: 		resId = "modelMass/fighter_white_90";	break;
			case eSuitLevel.Type_95: 		resId = "modelMass/fighter_white_95";	break;
			case eSuitLevel.Type_100: 		resId = "modelMass/fighter_white_100";	break;
			}

			break;
		// Unlike the player, this type ignores the suit level and always uses the plain white
		// body.
		case eCharType.Type_myGrandPa:
			resId = "modelMass/fighter_white";
			break;
		case eCharType.Type_myBrother: 		resId = "modelMass/fighter";	break;
		case eCharType.Type_enemyHeihachi: 	resId = "modelMass/fighter_black_heihachi";	break;
		case eCharType.Type_enemyHelmet: 	resId = "modelMass/fighter_black_yellow";	break;
		case eCharType.Type_enemyPaul: 		resId = "modelMass/fighter_black";	break;
		case eCharType.Type_enemyRyu: 		resId = "modelMass/fighter_black_heihachi";	break;
		case eCharType.Type_enemyPony: 		resId = "modelMass/fighter_black";	break;
		case eCharType.Type_enemyBronze: 	resId = "modelMass/fighter_black";	break;
		case eCharType.Type_enemyHorn: 		resId = "modelMass/fighter_black";	break;
		case eCharType.Type_enemyFatboy: 	resId = "modelMass/fighter_black_nude";	break;
		case eCharType.Type_enemyRobot: 	resId = "modelMass/fighter_black_rob";	break;
		case eCharType.Type_enemyKing: 		resId = "modelMass/fighter_black";	break;
		case eCharType.Type_enemyAze: 		resId = "modelMass/fighter_black_white";	break;
		case eCharType.Type_enemyCandy: 	resId = "modelMass/fighter_black";	break;
		case eCharType.Type_enemyFedora: 	resId = "modelMass/fighter_black_redpants";	break;
		case eCharType.Type_enemyGreen: 	resId = "modelMass/fighter_black";	break;
		case eCharType.Type_enemyKoo: 		resId = "modelMass/fighter_black_brown";	break;
		case eCharType.Type_enemyMask1: 	resId = "modelMass/fighter_black_pants";	break;
		case eCharType.Type_enemyMilk: 		resId = "modelMass/fighter_black_yellow";	break;
		case eCharType.Type_enemyMuse: 		resId = "modelMass/fighter_black_brown";	break;
		case eCharType.Type_enemySkul: 		resId = "modelMass/fighter_black_white";	break;
		case eCharType.Type_enemyVox: 		resId = "modelMass/fighter_black";	break;
		case eCharType.Type_enemyElf: 		resId = "modelMass/fighter_black";	break;
		case eCharType.Type_enemyBoseKim: 	resId = "modelMass/fighter_black_mantau";	break;
		}
		
		return resId;		
	}
	
	/// <summary>
	/// Builds a 10-step action list by weighted random draws. Each draw picks the given attack,
	/// Idle, Run or Blocking in proportion to the four rates.
	/// </summary>
	static List<eDfActionType> actionCombination(eDfActionType type, int rateAttack, int rateWait, int rateMove, int rateDefence)
	{
		List<eDfActionType> rt = new List<eDfActionType>();
		
		// The sum of the rates is the size of the draw range; the ratios between the rates matter,
		// not their scale.
		int totalCnt = rateAttack + rateWait + rateMove + rateDefence;
		
		for(int i = 0; i < 10; i++)
		{
			// UnityEngine.Random.Range with ints excludes the upper bound, so rand runs from 0 to
			// totalCnt − 1.
			int rand = Random.Range(0, totalCnt);
			
			// The chain splits the range into consecutive buckets. With 5,2,1,2, for example,
			// draws 0–4 give the attack, 5–6 Idle, 7 Run and 8–9 Blocking. A rate of 0 gives an
			// empty bucket, so that action is never chosen.
			if(rand < rateAttack)
				rt.Add(type);
			else if(rand < rateAttack + rateWait)
				rt.Add(eDfActionType.Type_Idle);
			else if(rand < rateAttack + rateWait + rateMove)
				rt.Add(eDfActionType.Type_Run);
			else if(rand < rateAttack + rateWait + rateMove + rateDefence)
				rt.Add(eDfActionType.Type_Blocking);
		}
		
		return rt;	
	}
	
	/// <summary>
	/// Returns the action sequence for a character type. The player and its allies get a fixed
	/// 13-move list, most enemies get a fresh random 10-move list from actionCombination on each
	/// call, and one enemy gets a fixed script. Any type with no case returns an empty list.
	/// </summary>
	public static List<eDfActionType> getActionListByCharType(eCharType type)
	{
		List<eDfActionType> rt = new List<eDfActionType>();
		
		switch(type)
		{
		// Fixed combo order of MA1 moves; Kick9 ends the list.
		case eCharType.Type_myChar: 		
			rt.Add(eDfActionType.Type_MA1Kick1);
			rt.Add(eDfActionType.Type_MA1Kick2);
			rt.Add(eDfActionType.Type_MA1Punch2);
			rt.Add(eDfActionType.Type_MA1Kick3);
			rt.Add(eDfActionType.Type_MA1Kick4);
			rt.Add(eDfActionType.Type_MA1Punch1);
			rt.Add(eDfActionType.Type_MA1Kick5);
			rt.Add(eDfActionType.Type_MA1Kick6);
			rt.Add(eDfActionType.Type_MA1Kick7);
			rt.Add(eDfActionType.Type_MA1Punch3);
			rt.Add(eDfActionType.Type_MA1Punch4);
			rt.Add(eDfActionType.Type_MA1Kick8);
			rt.Add(eDfActionType.Type_MA1Kick9);
			break;
		// These two cases fall through together and share the player's exact sequence.
		case eCharType.Type_myGrandPa:
		case eCharType.Type_myBrother: 
			rt.Add(eDfActionType.Type_MA1Kick1);
			rt.Add(eDfActionType.Type_MA1Kick2);
			rt.Add(eDfActionType.Type_MA1Punch2);
			rt.Add(eDfActionType.Type_MA1Kick3);
			rt.Add(eDfActionType.Type_MA1Kick4);
			rt.Add(eDfActionType.Type_MA1Punch1);
			rt.Add(eDfActionType.Type_MA1Kick5);
			rt.Add(eDfActionType.Type_MA1Kick6);
			rt.Add(eDfActionType.Type_MA1Kick7);
			rt.Add(eDfActionType.Type_MA1Punch3);
			rt.Add(eDfActionType.Type_MA1Punch4);
			rt.Add(eDfActionType.Type_MA1Kick8);
			rt.Add(eDfActionType.Type_MA1Kick9);
			break;
		// Every enemy from here on replaces the empty list with a new random one. Two calls for
		// the same type usually differ, so callers that need a stable pattern must keep the
		// returned list.
		case eCharType.Type_enemyHeihachi: 	
			rt = actionCombination(eDfActionType.Type_Pungsin, 5,2,1,2);
			break;
		// A defence rate of 0 means this enemy's list never contains Blocking.
		case eCharType.Type_enemyHelmet: 	
			rt = actionCombination(eDfActionType.Type_AttackStraight, 5,2,3,0);
			break;
		case eCharType.Type_enemyPaul:		
			rt = actionCombination(eDfActionType.Type_AttackBungkwon, 5,2,2,1);
			break;
		case eCharType.Type_enemyRyu:		
			rt = actionCombination(eDfActionType.Type_AttackUpperCut, 5,2,2,1);
			break;
		case eCharType.Type_enemyPony:		
			rt = actionCombination(eDfActionType.Type_AttackDragonKick, 5,3,1,1);
			break;
		case eCharType.Type_enemyBronze:		
			rt = actionCombination(eDfActionType.Type_AttackFastKick, 6,1,2,1);
			break;
		case eCharType.Type_enemyHorn:		
			rt = actionCombination(eDfActionType.Type_BackStep, 4,3,3,0);
			break;
		case eCharType.Type_enemyFatboy:		
			rt = actionCombination(eDfActionType.Type_AttackStraight, 2,2,2,4);
			break;
		case eCharType.Type_enemyRobot:		
			rt = actionCombination(eDfActionType.Type_RobotSpin, 6,1,2,2);
			break;
		case eCharType.Type_enemyKing:		
			rt = actionCombination(eDfActionType.Type_AttackZapzap, 5,2,2,1);
			break;
		case eCharType.Type_enemyAze:		
			rt = actionCombination(eDfActionType.Type_Bungbung, 7,2,1,0);
			break;
		case eCharType.Type_enemyCandy:		
			rt = actionCombination(eDfActionType.Type_Palguk, 5,2,2,1);
			break;
		case eCharType.Type_enemyFedora:		
			rt = actionCombination(eDfActionType.Type_Heading, 5,2,1,2);
			break;
		case eCharType.Type_enemyGreen:		
			rt = actionCombination(eDfActionType.Type_Bomb, 5,3,2,0);
			break;
		case eCharType.Type_enemyKoo:		
			rt = actionCombination(eDfActionType.Type_Spin3Kick, 5,2,2,1);
			break;
		case eCharType.Type_enemyMask1:		
			rt = actionCombination(eDfActionType.Type_Gongpatan, 4,2,3,1);
			break;
		case eCharType.Type_enemyMilk:		
			rt = actionCombination(eDfActionType.Type_Jilpunggak, 5,3,2,0);
			break;
		case eCharType.Type_enemyVox:		
			rt = actionCombination(eDfActionType.Type_Noesin, 4,2,3,1);
			break;
		case eCharType.Type_enemyMuse:		
			rt = actionCombination(eDfActionType.Type_MachinKick, 5,3,2,0);
			break;
		case eCharType.Type_enemySkul:		
			rt = actionCombination(eDfActionType.Type_Narac, 5,2,1,2);
			break;
		case eCharType.Type_enemyElf:		
			rt = actionCombination(eDfActionType.Type_Rising, 4,2,3,1);
			break;
		// The only enemy with a hand-written script of 34 steps. It mixes many enemies' signature
		// attacks with Idle and Blocking pauses, and it always comes out the same.
		case eCharType.Type_enemyBoseKim:
			rt.Add(eDfActionType.Type_Pungsin);	
			rt.Add(eDfActionType.Type_Pungsin);	
			rt.Add(eDfActionType.Type_Idle);	
			rt.Add(eDfActionType.Type_Blocking);	
			rt.Add(eDfActionType.Type_Idle);	
			rt.Add(eDfActionType.Type_Gongpatan);
			rt.Add(eDfActionType.Type_Palguk);	
			rt.Add(eDfActionType.Type_Run);	
			rt.Add(eDfActionType.Type_AttackBungkwon);	
			rt.Add(eDfActionType.Type_Rising);	
			rt.Add(eDfActionType.Type_Idle);	
			rt.Add(eDfActionType.Type_Blocking);	
			rt.Add(eDfActionType.Type_Noesin);	
			rt.Add(eDfActionType.Type_Idle);	
			rt.Add(eDfActionType.Type_Pungsin);	
			rt.Add(eDfActionType.Type_Pungsin);	
			rt.Add(eDfActionType.Type_Idle);	
			rt.Add(eDfActionType.Type_AttackFastKick);	
			rt.Add(eDfActionType.Type_Heading);	
			rt.Add(eDfActionType.Type_Idle);	
			rt.Add(eDfActionType.Type_Jilpunggak);	
			rt.Add(eDfActionType.Type_BackStep);	
			rt.Add(eDfActionType.Type_Idle);	
			rt.Add(eDfActionType.Type_AttackStraight);	
			rt.Add(eDfActionType.Type_Idle);	
			rt.Add(eDfActionType.Type_Pungsin);	
			rt.Add(eDfActionType.Type_Pungsin);	
			rt.Add(eDfActionType.Type_Idle);	
			rt.Add(eDfActionType.Type_Blocking);
			rt.Add(eDfActionType.Type_Blocking);
			rt.Add(eDfActionType.Type_Blocking);
			rt.Add(eDfActionType.Type_Idle);	
			rt.Add(eDfActionType.Type_Rising);	
			rt.Add(eDfActionType.Type_Idle);	
			break;
		}
		
		return rt;	
	}
	
	
	/// <summary>
	/// Player-side types speed up with level; enemy speeds are fixed regardless of level. Unmatched
	/// types return 0.
	/// </summary>
	public static float getMoveSpeedByCharType(eCharType type, int level)
	{
		float speed = 0.0f;
		
		switch(type)
		{
		// For example, level 40 gives 6 + 2 = 8.
		case eCharType.Type_myChar: 		speed = 6.0f + (level * 0.05f);	break;
		case eCharType.Type_myGrandPa:		speed = 6.0f + (level * 0.05f);	break;
		case eCharType.Type_myBrother: 		speed = 6.0f + (level * 0.05f);	break;
		// Enemy speeds range from 3 to 12, and the level argument has no effect on them.
		case eCharType.Type_enemyHeihachi: 	speed = 5.0f;	break;
		case eCharType.Type_enemyHelmet: 	speed = 3.0f;	break;
		case eCharType.Type_enemyPaul:		speed = 5.0f;	break;
		case eCharType.Type_enemyRyu:		speed = 5.0f;	break;
		case eCharType.Type_enemyPony:		speed = 7.0f;	break;
		case eCharType.Type_enemyBronze:		speed = 10.0f;	break;
		case eCharType.Type_enemyHorn:		speed = 8.0f;	break;
		case eCharType.Type_enemyFatboy:		speed = 4.0f;	break;
		case eCharType.Type_enemyRobot:		speed = 3.0f;	break;
		case eCharType.Type_enemyKing:		speed = 4.0f;	break;
		case eCharType.Type_enemyAze:		speed = 3.0f;	break;
		case eCharType.Type_enemyCandy:		speed = 4.0f;	break;
		case eCharType.Type_enemyFedora:		speed = 5.0f;	break;
		case eCharType.Type_enemyGreen:		speed = 4.0f;	break;
		case eCharType.Type_enemyKoo:		speed = 7.0f;	break;
		case eCharType.Type_enemyMask1:		speed = 8.0f;	break;
		case eCharType.Type_enemyMilk:		speed = 5.0f;	break;
		case eCharType.Type_enemyVox:		speed = 4.0f;	break;
		case eCharType.Type_enemyMuse:		speed = 9.0f;	break;
		case eCharType.Type_enemySkul:		speed = 5.0f;	break;
		case eCharType.Type_enemyElf:		speed = 10.0f;	break;
		case eCharType.Type_enemyBoseKim:	speed = 12.0f;	break;
		}
		
		return speed;
	}

	/// <summary>
	/// Finds the skill's base cooldown, takes off 0.1 per level, and clamps at 5.
	/// </summary>
	public static float getSkillDicCoolTime(eJangpungType type, int level)
	{
		// This is a linear scan, so the first row with a matching type wins.
		for(int i = 0, cnt = UnitLib.skillDic.Length; i < cnt; i++)
		{
			if(UnitLib.skillDic[i].type == type)
			{
				float tempTime = UnitLib.skillDic[i].coolTime;
				// For example, Hadoken's base 17 at level 50 gives 12. Blast's base 12 hits the
				// floor of 5 at level 70.
				tempTime = tempTime - (level * 0.1f);

				if(tempTime < 5.0f)
				{
					tempTime = 5.0f;
				}

				return tempTime;
			}
		}

		// A type with no row in skillDic gets a fixed 10, with no level scaling.
		return 10.0f;
	}

	/// <summary>
	/// Skill damage = the type's DEF_JANGPUNGDEM_* base × (1 + jpLevel / 10), using float division.
	/// </summary>
	public static float getJanpungDamage(eJangpungType type, int jpLevel)
	{
		if(type == eJangpungType.eHadoken)
		{
			float damage = UnitLib.DEF_JANGPUNGDEM_HADOKEN;
			// For example, Hadoken's base 60 at level 5 gives 60 + 30 = 90.
			damage = damage + (damage * (jpLevel / 10.0f));
			
			return damage;
		}
		else if(type == eJangpungType.eBlast)
		{
			float damage = UnitLib.DEF_JANGPUNGDEM_BLAST;
			damage = damage + (damage * (jpLevel / 10.0f));
			
			return damage;
		}
		else if(type == eJangpungType.eAtata)
		{
			float damage = UnitLib.DEF_JANGPUNGDEM_ATATA;
			damage = damage + (damage * (jpLevel / 10.0f));
			
			return damage;
		}
		else if(type == eJangpungType.eBrother)
		{
			// The base is 0, so this branch returns 0 at every level unless another caller
			// reassigns the constant.
			float damage = UnitLib.DEF_JANGPUNGDEM_BROTHER;
			damage = damage + (damage * (jpLevel / 10.0f));
			
			return damage;
		}

		// Any type outside the four branches deals no damage.
		return 0.0f;
	}
}
