/*
 * Checks combat and stage rules directly in a running showdown scene, setting fighters' fields and
 * sending Unity messages by hand instead of waiting for play to reach each case. Play.Mass is the
 * scene's MartialArtsSchoolShowdown, whose unit list and counters the tests read and set.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules the jobs rest on, where a branch could break unseen.
public class RuleTests : GameTest
{
    [Fact]
    public void DamageFallsWithTheLevelGapAndBlockingAndOneSwingCountsOnce()
    {
        Play.Start("showdown");
        // Waits until some team1 unit stands on the ground (y below 0.1) so it can be hit; the
        // fighter's attackball collider is then sent as the trigger.
        Assert.True(Play.Until(() => Play.Mass.unitList.Any(u => u.tag == "team1" && u.transform.position.y < 0.1f), 10f));
        CharNav foe = Play.Mass.unitList.First(u => u.tag == "team1" && u.transform.position.y < 0.1f).GetComponent<CharNav>();
        CharNav me = Play.Fighter;
        Collider ball = me.transform.Find("attackball").GetComponent<SphereCollider>();
        foe.level = 5;
        foe.vital = 1000f;
        me.currentAction = eDfActionType.Type_MA1Kick1;
        float damage = UnitLib.getActionDamageByCharLevel(eDfActionType.Type_MA1Kick1, me.level, eGradeType.Type_Student);

        // With the foe at level 5 the kick lands at 0.6 of its base damage d; the same trigger
        // sent again leaves vital unchanged, so one swing counts once.
        Player.SendMessage(foe.gameObject, "OnTriggerEnter", ball);
        Assert.Equal(1000f - damage * 0.6f, foe.vital, 3);
        Player.SendMessage(foe.gameObject, "OnTriggerEnter", ball);
        Assert.Equal(1000f - damage * 0.6f, foe.vital, 3);

        // OnAnimationEventAttackIn begins a new swing so the next trigger counts: a blocking
        // level-1 foe takes d/10, an idle one takes d, so vital runs 1000 - 0.6d, then minus d/10,
        // then minus d.
        Player.SendMessage(me.gameObject, "OnAnimationEventAttackIn", null);
        foe.currentAction = eDfActionType.Type_Blocking;
        foe.level = 1;
        Player.SendMessage(foe.gameObject, "OnTriggerEnter", ball);
        Assert.Equal(1000f - damage * 0.6f - damage / 10f, foe.vital, 3);

        Player.SendMessage(me.gameObject, "OnAnimationEventAttackIn", null);
        foe.currentAction = eDfActionType.Type_Idle;
        Player.SendMessage(foe.gameObject, "OnTriggerEnter", ball);
        Assert.Equal(1000f - damage * 0.6f - damage / 10f - damage, foe.vital, 3);
    }

    [Fact]
    public void TheBossIsTheFifthSpawnOfATenthFloor()
    {
        Play.Start("showdown", d => d.SCacheCurrentFloor = 10);
        // Six spawns ensure the fifth exists; the only GrandMaster among the units is the boss, a
        // helmet enemy at level 7 drawn at twice the scale.
        Assert.True(Play.Until(() => Play.Mass.createdEnemyCount >= 6, 10f));
        CharNav boss = Play.Mass.unitList.Select(u => u.GetComponent<CharNav>()).Single(c => c.grade == eGradeType.Type_GrandMaster);
        Assert.Equal(eCharType.Type_enemyHelmet, boss.charType);
        Assert.Equal(7, boss.level);
        Assert.Equal(2f, boss.transform.localScale.x);

        // The boss needs both a tenth floor and spawn index 5: floor 10 at index 4 and floor 15 at
        // index 5 return false, while floor 210 at index 5 gives a level-108 helmet boss.
        Assert.False(StageLib.getEnemyCharBossByStageLevel(10, 4, out eCharType t, out eGradeType g, out int l));
        Assert.False(StageLib.getEnemyCharBossByStageLevel(15, 5, out t, out g, out l));
        Assert.True(StageLib.getEnemyCharBossByStageLevel(210, 5, out t, out g, out l));
        Assert.Equal(eCharType.Type_enemyHelmet, t);
        Assert.Equal(108, l);
    }

    [Fact]
    public void ComboCountsHitsWithinASecond()
    {
        Play.Start("showdown");
        MartialArtsSchoolShowdown mass = Play.Mass;
        mass.createdEnemyCount = 11;
        // Hits half a second apart stay within the one-second window and count to 3; Game.Frame
        // lets the labels refresh before they are read.
        mass.updateCombo();
        Game.Wait(0.5f);
        mass.updateCombo();
        Game.Wait(0.5f);
        mass.updateCombo();
        Game.Frame();
        Assert.Equal("3", Game.Text("TextComboVal"));
        Game.Wait(1.2f);
        // After a 1.2 second gap the next hit restarts the count at 1, while the max keeps 3.
        mass.updateCombo();
        Game.Frame();
        Assert.Equal("1", Game.Text("TextComboVal"));
        Assert.Equal("3", Game.Text("TextComboMaxVal"));
    }
}
