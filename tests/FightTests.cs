/*
 * Plays the showdown floor to check combat: enemies landing and staying in the arena, tap and hold
 * input, drops and pickups, the pet, skills with cooldowns and level locks, and mana and burning,
 * reading private fields through Play.Private.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Jobs 12-16: fighting a floor, tap and hold, items and the pet, skills, mana and burning.
public class FightTests : GameTest
{
    static List<CharNav> Enemies()
    {
        return Play.Mass.unitList.Select(u => u.GetComponent<CharNav>()).Where(c => c.team == 1).ToList();
    }

    /// <summary>
    /// Flattens both vectors to the ground plane and returns their angle in degrees; the dot is
    /// clamped because rounding can push it past ±1, where Acos gives NaN. Forward (0,0,1) against
    /// (1,5,1) gives 45.
    /// </summary>
    static float Angle(Vector3 a, Vector3 b)
    {
        a.y = 0f;
        b.y = 0f;
        return (float)(System.Math.Acos(Mathf.Clamp(Vector3.Dot(a.normalized, b.normalized), -1f, 1f)) * 180.0 / System.Math.PI);
    }

    [Fact]
    public void FloorIsFoughtOnItsOwn()
    {
        Play.Start("showdown");
        int most = 0, kills = 0;
        float lowest = Play.Fighter.vital, cap = Play.Fighter.vitalCap;
        bool landed = false, inside = true;
        string killText = null;
        // Stops after 3600 frames or once the scene changes or the fighter is gone; the kill text
        // is read before the frame advances so it matches the kills sampled with it.
        for (int i = 0; i < 60 * 60 && Game.Scene == "showdown" && Play.Fighter != null; i++)
        {
            most = System.Math.Max(most, Play.Mass.getEnemyTeamUnitCount());
            lowest = System.Math.Min(lowest, Play.Fighter.vital);
            // Landed needs an enemy below height 0.1 doing some action; inside fails if any enemy
            // ever leaves the ±22 square or drops below -1.
            landed |= Enemies().Any(e => e.transform.position.y < 0.1f && e.currentAction != eDfActionType.Type_Null);
            inside &= Enemies().All(e => System.Math.Abs(e.transform.position.x) < 22f && System.Math.Abs(e.transform.position.z) < 22f && e.transform.position.y > -1f);
            kills = Play.Mass.killCount;
            killText = Game.Text("TextKillCount");
            Game.Frame();
        }
        Assert.True(landed && inside);
        Assert.InRange(most, 1, StageLib.getEnemyLimitCountbyStageLevel(1));
        Assert.True(kills > 0);
        Assert.Equal(kills + "/11", killText);
        Assert.True(lowest < cap);
        Assert.Equal(0, Game.Exceptions);
    }

    [Fact]
    public void TapAttacksTowardThePointAndHoldRunsThere()
    {
        Play.Start("showdown");
        CharNav me = Play.Fighter;
        Assert.True(Play.Until(() => Enemies().Any(e => e.transform.position.y < 0.1f), 10f));
        Vector3 target = Enemies().First(e => e.transform.position.y < 0.1f).transform.position;
        Vector2 p = Play.ToScreen(target);
        // A tap on a grounded enemy must turn the fighter within 20 degrees of it and start a
        // dash, kick or punch.
        Game.Tap(p.x, p.y);
        Assert.InRange(Angle(me.transform.forward, target - me.transform.position), 0f, 20f);
        Assert.True(me.currentAction == eDfActionType.Type_MA1Dash || me.currentAction.ToString().StartsWith("Type_MA1Kick") || me.currentAction.ToString().StartsWith("Type_MA1Punch"));

        Game.Wait(1f);
        Vector3 far = me.transform.position + new Vector3(8f, 0f, 0f);
        far.y = 0f;
        p = Play.ToScreen(far);
        // Holding 1.5 seconds on a ground point 8 units along +x must bring the fighter within 1.5
        // of it.
        Game.Hold(p.x, p.y, 1.5f);
        Assert.True(Vector3.Distance(me.transform.position, far) < 1.5f);

        Game.Wait(1f);
        eDfActionType action = me.currentAction;
        Game.Tap(p.x, p.y, true);
        Assert.Equal(action, me.currentAction);
    }

    [Fact]
    public void DropsRestNearWhereTheyFellAndArePickedUpDuringTheFloor()
    {
        Play.Start("showdown");
        Dictionary<item, (Vector3 from, float at, bool coin)> drops = new Dictionary<item, (Vector3, float, bool)>();
        int coins = 0;
        float farthest = 0f;
        for (int i = 0; i < 60 * 60 && coins == 0; i++)
        {
            Game.Frame();
            foreach (item it in GameObject.Find("item").GetComponentsInChildren<item>())
            {
                if (!drops.ContainsKey(it)) drops[it] = (it.transform.position, Time.time, Play.Private<eItemType>(it, "type") == eItemType.eCoin);
            }
            foreach (KeyValuePair<item, (Vector3 from, float at, bool coin)> d in drops.ToList())
            {
                // A coin gone within 9.9 seconds of its first sighting counts as picked up, since
                // untouched drops outlast 9.5 seconds; a drop alive past 3 seconds is measured
                // against its first position moved 3.2 down, so one first seen at height 4 should
                // rest near 0.8.
                if (d.Key == null && Time.time - d.Value.at < 9.9f && d.Value.coin) coins++;
                if (d.Key == null) drops.Remove(d.Key);
                else if (Time.time - d.Value.at > 3f) farthest = System.Math.Max(farthest, Vector3.Distance(d.Key.transform.position, d.Value.from + new Vector3(0f, 0.8f - 4f, 0f)));
            }
        }
        Assert.Equal(1, coins);
        Assert.Equal("1", Game.Text("TextCoin"));
        Assert.Null(Game.Text("TextRFloorVal"));
        Assert.InRange(farthest, 0.1f, 3f);
    }

    [Fact]
    public void TappedLifeItemHealsATenthOfTheCapAndUntouchedDropsExpire()
    {
        Play.Start("showdown");
        CharNav me = Play.Fighter;
        me.vital = 50f;
        itemMgr.createItem(eItemType.eLife, new Vector3(4f, 0f, 0f));
        GameObject drop = itemMgr.getItemShortest(new Vector3(4f, 0f, 0f));
        Assert.True(Play.Until(() => drop.transform.position.y == 0.8f, 5f));
        Vector2 p = Play.ToScreen(drop.transform.position);
        Game.Tap(p.x, p.y);
        // Healing adds a tenth of the cap: with a cap of 200, 50 becomes 70.
        Assert.Equal(50f + me.vitalCap / 10f, me.vital);
        Assert.True(drop == null);

        // A coin at the far corner is left alone and must survive 9.5 seconds yet be gone by 10.5.
        itemMgr.createItem(eItemType.eCoin, new Vector3(18f, 0f, 18f));
        drop = itemMgr.getItemShortest(new Vector3(18f, 0f, 18f));
        Game.Wait(9.5f);
        Assert.True(drop != null);
        Game.Wait(1f);
        Assert.True(drop == null);
    }

    [Fact]
    public void PetWalksToADropAndCollectsIt()
    {
        Play.Start("showdown", d => d.levelSkillPet = 20);
        CharPet pig = Play.Find<Transform>("pig(Clone)").GetComponent<CharPet>();
        itemMgr.createItem(eItemType.eCoin, new Vector3(-6f, 0f, -6f));
        GameObject drop = itemMgr.getItemShortest(new Vector3(-6f, 0f, -6f));
        Vector3 start = pig.transform.position;
        Assert.True(Play.Until(() => drop == null, 9f));
        Assert.True(Vector3.Distance(pig.transform.position, start) > 3f);
        Assert.True(Play.Until(() => Game.Text("TextCoin") == "1", 1f));
    }

    static bool HitBySkill(CharNav enemy)
    {
        // Treats any recorded attack id at or above DEF_ATTACKID_HADOKEN as a skill hit.
        return Play.Private<int[]>(enemy, "hitDictionary").Any(id => id >= UnitLib.DEF_ATTACKID_HADOKEN);
    }

    [Fact]
    public void SkillsFireTheirAttacksAndCoolDown()
    {
        Play.Start("showdown", d => d.levelMyChar = 15);
        Assert.True(Play.Until(() => Enemies().Count(e => e.transform.position.y < 0.1f) >= 3, 10f));
        Game.Click("ButtonBlast");
        Assert.Equal(eDfActionType.Type_MA1Blast, Play.Fighter.currentAction);
        Assert.True(Play.Until(() => GameObject.Find("JPBlast(Clone)") != null, 0.5f));
        Game.Frame();
        // A frame after firing, the blast fill is below 0.99 for its cooldown; a press half a
        // second later logs not ready and starts no blast.
        Assert.InRange(Play.Find<Image>("ButtonBlast").fillAmount, 0f, 0.99f);
        Game.Wait(0.5f);
        Game.Click("ButtonBlast");
        Assert.Contains("not ready", Game.Lines);
        Assert.NotEqual(eDfActionType.Type_MA1Blast, Play.Fighter.currentAction);

        Game.Click("ButtonHadoken");
        Assert.True(Play.Until(() => GameObject.Find("JPHadoken(Clone)") != null, 1f));
        Vector3 from = GameObject.Find("JPHadoken(Clone)").transform.position;
        Game.Wait(0.3f);
        // The Hadoken projectile must cover 2.5 to 3.5 units in 0.3 seconds, about 10 units per
        // second.
        Assert.InRange(Vector3.Distance(GameObject.Find("JPHadoken(Clone)").transform.position, from), 2.5f, 3.5f);

        Game.Wait(1f);
        Game.Click("ButtonAtata");
        int atatas = 0;
        // Counts the frames out of 120 in which an Atata projectile exists; three or more are
        // needed.
        for (int i = 0; i < 120; i++) { Game.Frame(); if (GameObject.Find("JPAtata(Clone)") != null) atatas++; }
        Assert.True(atatas >= 3);
        Assert.Contains(Enemies(), HitBySkill);

        int team = Play.Mass.getMyTeamUnitCount();
        float summoned = UnityEngine.Time.time;
        Game.Click("ButtonBrother");
        Assert.Equal(team + 1, Play.Mass.getMyTeamUnitCount());
        CharNav brother = Play.Mass.unitList.Select(u => u.GetComponent<CharNav>()).First(c => c.charType == eCharType.Type_myBrother);
        Game.Wait(1f);
        // The brother's label starts with 9. and ends with a line Lv.1, and he leaves the team
        // 10.5 to 12.5 seconds after the click.
        Assert.StartsWith("9.", brother.tm.text);
        Assert.EndsWith("\nLv.1", brother.tm.text);
        Assert.True(Play.Until(() => Play.Mass.getMyTeamUnitCount() == team, 12f));
        Assert.InRange(UnityEngine.Time.time - summoned, 10.5f, 12.5f);

        Play.Fighter.jangPungHadoken();
        Play.Fighter.jangPungAtata();
        Game.Frame();
        // Two skills fired directly in the same frame must get different attack ids.
        Assert.NotEqual(GameObject.Find("JPHadoken(Clone)").GetComponent<Jangpung>().getAttackId(), GameObject.Find("JPAtata(Clone)").GetComponent<Jangpung>().getAttackId());
        Assert.Equal(0, Game.Exceptions);
    }

    [Fact]
    public void SkillsAreLockedBelowTheirPlayerLevels()
    {
        Play.Start("showdown");
        Assert.Equal("Player Lv.5", Game.Text("ButtonHadoken/Text0"));
        Assert.Equal("Player Lv.10", Game.Text("ButtonAtata/Text0"));
        Assert.Equal("Player Lv.15", Game.Text("ButtonBrother/Text0"));
        // Click reports false on a locked skill and true on Blast, which is open at the start.
        Assert.False(Game.Click("ButtonHadoken"));
        Assert.True(Game.Click("ButtonBlast"));
    }

    [Fact]
    public void HitsFillTheManaBarAndAFullBarBurns()
    {
        Play.Start("showdown");
        CharNav me = Play.Fighter;
        float vital = me.vital, mana = me.mana;
        Assert.True(Play.Until(() => me.vital < vital, 60f));
        // Mana gains three times the vital lost, to three decimals: losing 10 vital adds 30 mana.
        Assert.Equal((vital - me.vital) * 3f, me.mana - mana, 3);

        // One point short of the cap, the next hits start burning, which shows the burn child and
        // doubles damage.
        me.mana = me.manaCap - 1f;
        Assert.True(Play.Until(() => me.isBurning, 60f));
        Assert.True(me.transform.Find("burn").gameObject.activeSelf);
        Assert.Equal(2f, me.getDamageRate());
        Image bar = Play.Mass.SliderManaImage;
        HashSet<Color> colors = new HashSet<Color>();
        // Over ten frames the mana bar must show exactly two colours while burning.
        for (int i = 0; i < 10; i++) { Game.Frame(); colors.Add(bar.color); }
        Assert.Equal(2, colors.Count);
        Assert.True(Play.Until(() => !me.isBurning, 11f));
        Assert.InRange(me.mana, -5f, 0f);
        Assert.False(me.transform.Find("burn").gameObject.activeSelf);
    }
}
