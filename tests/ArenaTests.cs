/*
 * Drives the showdown scene through the Game and Play helpers to check the camera, arena
 * obstacles, floor layouts and hit effects, asserting on objects found by name, on DfUserData
 * options and on effectMgr's pooled effect lists.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 21-23: camera, obstacles, hit feedback.
public class ArenaTests : GameTest
{
    [Fact]
    public void CameraCyclesFourSavedViewsZoomsWithinBoundsAndFollowsTheFighter()
    {
        Play.Start("showdown");
        Transform cam = Camera.main.transform;
        List<float> heights = new List<float>();
        // Each click steps OptionCamera through 1, 2, 3 and back to 0; after a 2-second settle the
        // camera's height above the fighter rounds to 14, 10, 6 and 16 in that order.
        for (int i = 0; i < 4; i++)
        {
            Game.Click("ButtonCam");
            Assert.Equal((i + 1) % 4, DfUserData.Instance.OptionCamera);
            Game.Wait(2f);
            heights.Add(cam.position.y - Play.Fighter.transform.position.y);
        }
        Assert.Equal(new[] { 14f, 10f, 6f, 16f }, heights.Select(h => (float)System.Math.Round(h)).ToArray());
        Assert.InRange(cam.position.x - Play.Fighter.transform.position.x, -1f, 1f);

        float fov = Camera.main.fieldOfView;
        // A positive pinch narrows the view, 5 degrees per 50 here; the huge pinches show clamping
        // at 100 wide and 30 narrow, and a restart keeps 30.
        Game.Pinch(50f);
        Assert.Equal(fov - 5f, Camera.main.fieldOfView, 3);
        Game.Pinch(50f);
        Assert.Equal(fov - 10f, Camera.main.fieldOfView, 3);
        Game.Pinch(-2000f);
        Assert.Equal(100f, Camera.main.fieldOfView);
        Game.Pinch(2000f);
        Assert.Equal(30f, Camera.main.fieldOfView);
        Play.Restart("showdown");
        Assert.Equal(30f, Camera.main.fieldOfView);
        Assert.Equal(0, DfUserData.Instance.OptionCamera);
        Game.Pinch(-800f);

        CameraHandler handler = Play.Find<CameraHandler>("showdown");
        // Waits up to 60 seconds of play for the camera shake to start.
        Assert.True(Play.Until(() => handler.shakeTimer > 0f, 60f));
    }

    static int Drops() { return GameObject.Find("item").GetComponentsInChildren<item>().Length; }

    static List<envBox> Crates() { return GameObject.Find("env").GetComponentsInChildren<envBox>().ToList(); }

    [Fact]
    public void ObstaclesStandAtTheCornersAndACrateWearsDownAndBreaksIntoCoins()
    {
        Play.Start("showdown", d => d.SCacheCurrentFloor = 30, 3);
        List<envBox> crates = Crates();
        Assert.NotEmpty(crates);
        Assert.All(crates, c => Assert.True(System.Math.Abs(c.transform.position.x) > 2f && System.Math.Abs(c.transform.position.z) > 2f));

        int items = 0;
        // Samples the drop count every frame until any crate compares equal to null, so items is
        // the count from just before it broke and the break must add at least five.
        Assert.True(Play.Until(() => { if (crates.Any(c => c == null)) return true; items = Drops(); return false; }, 60f));
        Assert.True(Drops() - items >= 5);
    }

    [Fact]
    public void HigherFloorsDrawFromMoreLayouts()
    {
        int most1 = 0, most30 = 0;
        // Over 40 seeds, floor 1 never draws more than 12 layouts, while floor 30 draws more than
        // 12 on at least one seed.
        for (int seed = 0; seed < 40; seed++)
        {
            Random.InitState(seed);
            most1 = System.Math.Max(most1, StageLib.getEnvList(1).Count);
            most30 = System.Math.Max(most30, StageLib.getEnvList(30).Count);
        }
        Assert.InRange(most1, 1, 12);
        Assert.True(most30 > 12);
    }

    [Fact]
    public void HitsShowSparksNumbersAndAFlashThatHideThemselves()
    {
        Play.Start("showdown");
        GameObject label = GameObject.Find("env").GetComponentsInChildren<effectFloorText>()[0].gameObject;
        Assert.Equal("FLOOR\n1", label.GetComponent<TextMesh>().text);

        HashSet<string> colors = new HashSet<string>();
        bool spark = false, flash = false;
        // Runs at most 2400 frames, ending early once a spark, the damage plane and both number
        // colours appear; a colour counts as red when its red channel exceeds blue.
        for (int i = 0; i < 40 * 60 && !(spark && flash && colors.Count == 2); i++)
        {
            Game.Frame();
            spark |= effectMgr.effectList.Any(e => e.type == effectType.eHit1 && e.obj.activeSelf);
            flash |= GameObject.Find("PlaneDamage(Clone)") != null;
            foreach (stEffect e in effectMgr.effectPointList.Where(e => e.obj.activeSelf))
            {
                Assert.True(int.TryParse(e.txt.text, out int number), e.txt.text);
                colors.Add(e.txt.color.r > e.txt.color.b ? "red" : "blue");
            }
        }
        Assert.True(spark && flash);
        Assert.Equal(new[] { "blue", "red" }, colors.OrderBy(c => c).ToArray());
        Assert.True(Play.Until(() => label == null, 4f));

        // Pooled effects are hidden, not destroyed: an active number must be inactive 1.1 seconds
        // later.
        GameObject used = effectMgr.effectPointList.First(e => e.obj.activeSelf).obj;
        Game.Wait(1.1f);
        Assert.False(used.activeSelf);
        Game.Click("ButtonBlast");
        Assert.Contains(effectMgr.effectList, e => e.type == effectType.eFlare && e.obj.activeSelf);
    }
}
