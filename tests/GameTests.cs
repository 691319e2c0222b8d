/*
 * Plays the game's scenes end to end on the stub engine: each test calls load or startQuiet,
 * drives the scene with Input values, Program.run commands and frames, and asserts on the objects,
 * texts and animator states it finds. load resets the random seed, the input axes and buttons, the
 * resolution and the game data before the scene loads, because these live in static state that
 * carries over from one test to the next; that shared state is also why the assembly turns off
 * parallel runs. click calls Engine.Play(0.2f) after each command, while playUntil steps one frame
 * at a time and stops as soon as its condition holds.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each job played from the example's scenes, through input, the example's clicks and frames.
/// </summary>
public class GameTests
{
    static void load(string scene, int level = 0)
    {
        // Seed 1 makes every random draw repeat from run to run.
        UnityEngine.Random.InitState(1);
        Input.axes.Clear();
        Input.buttons.Clear();
        // The swipe of -640 pixels in the jump test is half of this 1280-pixel width.
        Screen.SetResolution(1280, 720, false);
        Game.setup();
        // Every world gets its current level before Engine.Load, so the scene opens on that level;
        // the default 0 opens each world's first level.
        foreach (WorldData world in Game.worlds)
        {
            world.setCurrentLevel(level);
        }
        Engine.Load(scene);
    }

    // Only what the test spawns rides the road; the intro is paged past.
    static LevelManager startQuiet(string world, int level = 0)
    {
        load(world, level);
        // Transition sequences keep their spawnables, so the intro and outro popups still appear;
        // only the timed stages of that level are emptied.
        foreach (StageData stage in LevelManager.instance.worldSelected.levels[level].stages.Where(s => !s.isATransitionSequence()))
        {
            stage.spawnables = new StageData.SpawnableGroup[0];
        }
        // The intro has two pages (Intro1 and Intro2 in the intro test), hence two forward clicks.
        click("StagePopup.switchPopup 1");
        click("StagePopup.switchPopup 1");
        return LevelManager.instance;
    }

    static void click(string target)
    {
        Program.run("click " + target);
        Engine.Play(0.2f);
    }

    static GameObject find(string name)
    {
        // Gives null when no active object has the name, which the outro and intro checks rely on;
        // with duplicates the first active one in Engine.objects wins.
        return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    static string text(string name)
    {
        // Throws when find gives null, so a missing object fails the test here instead of yielding
        // empty text.
        return find(name).GetComponent<Text>().text;
    }

    static Character character()
    {
        // First throws when no Character is active, which fails the test.
        return Engine.Active<Character>().First();
    }

    static string state(Component component)
    {
        return component.GetComponent<Animator>().state;
    }

    static GameObject spawn(string name)
    {
        // The name must match a power in Game.powers exactly, or First throws.
        return LevelManager.instance.instantiatePrefab(Game.powers.First(p => p.name == name));
    }

    /// <summary>
    /// Each pass runs one Engine.Frame and then tests the condition, so a condition already true
    /// before the first frame is only seen after it; the loop adds Time.deltaTime each pass, which
    /// must be above zero or it never ends, and returns false after about seconds / deltaTime
    /// frames.
    /// </summary>
    static bool playUntil(Func<bool> condition, float seconds)
    {
        for (float t = 0; t < seconds; t += Time.deltaTime)
        {
            Engine.Frame();
            if (condition())
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Detects a jump back in a coordinate that otherwise falls: the condition holds only when one
    /// frame raises the value by more than 1. For a cloud drifting from x 5 down to -10 and then
    /// reset to 12, each small step fails the check and 12 &gt; -10 + 1 passes.
    /// </summary>
    static bool restarts(Func<float> coordinate, float seconds)
    {
        float last = coordinate();
        return playUntil(() =>
        {
            bool back = coordinate() > last + 1;
            last = coordinate();
            return back;
        }, seconds);
    }

    [Fact]
    public void carouselShowsTheSelectedWorldAndWrapsBothWays()
    {
        load("MainMenu");
        Engine.Play(1.5f);
        Image tv = find("TV").GetComponent<Image>();
        Assert.Equal("CoastTV", tv.sprite.name);
        Assert.Equal("Coast", text("WorldTitle"));
        Assert.Equal("0 %", text("WorldProgress"));
        // The two clicks run with no frames between them, so the TV still shows static; only after
        // playing on does the selected world's own sprite appear.
        Program.run("click StagePopupCarousel.selectWorld 1");
        Program.run("click StagePopupCarousel.selectWorld 1");
        Assert.StartsWith("Static", tv.sprite.name);
        Engine.Play(1.2f);
        Assert.Equal("HillsTV", tv.sprite.name);
        click("WorldTitle.reset");
        Assert.Equal("Hills", text("WorldTitle"));
        // From Hills one step back lands on Game.worlds[1], the world the menu opened on.
        click("StagePopupCarousel.selectWorld -1");
        Assert.Same(Game.worlds[1], LevelManager.instance.worldSelected);
    }

    [Fact]
    public void levelPopupShowsItsLevelAndStartsIt()
    {
        load("MainMenu");
        // The win is set before the menu plays, so the level popup's Won0 and Won1 marks read it:
        // stage 0 won, stage 1 not.
        Game.worlds[1].levels[1].getProgressStage(0).setWon(true);
        Engine.Play(1.5f);
        click("StagePopup.switchPopup 1");
        click("StagePopup.switchPopup 1");
        Assert.Equal("Coast 2", text("LevelTitle"));
        Assert.True(find("Won0").GetComponent<Animator>().bools["won"]);
        Assert.False(find("Won1").GetComponent<Animator>().bools["won"]);
        // Choosing the level loads its world's scene on that same level, so the title reads the
        // same after the load.
        click("StagePopupLevel.selectLevel");
        Assert.Equal("Coast", Engine.sceneName);
        Assert.Equal("Coast 2", text("LevelTitle"));
    }

    [Fact]
    public void introPopupsPageWhileTheCharacterWaits()
    {
        load("Hills");
        // The axis is held through the whole intro; the character stays at x 0 (to two decimals)
        // while popups show and only moves past x 1 once they are gone.
        Input.axes["horizontal"] = 1;
        // Paging back on the first page keeps Intro1, so the pages run Intro1, Intro2, Intro1, and
        // two forward clicks then leave the intro.
        click("StagePopup.switchPopup -1");
        Assert.NotNull(find("Intro1(Clone)"));
        click("StagePopup.switchPopup 1");
        Assert.NotNull(find("Intro2(Clone)"));
        click("StagePopup.switchPopup -1");
        Assert.NotNull(find("Intro1(Clone)"));
        Assert.Equal(0, character().transform.position.x, 2);
        click("StagePopup.switchPopup 1");
        click("StagePopup.switchPopup 1");
        Assert.Same(LevelManager.instance.stages[0], LevelManager.instance.getCurrentStage());
        Engine.Play(0.5f);
        Assert.True(character().transform.position.x > 1);
    }

    [Fact]
    public void timedStageFillsItsBarCountsStarsAndIsJudged()
    {
        load("Hills");
        click("StagePopup.switchPopup 1");
        click("StagePopup.switchPopup 1");
        StageProgress stage = LevelManager.instance.stages[0];
        Engine.Play(3);
        Assert.True(stage.progressBar.localScale.x > 0.1f);
        Assert.NotNull(find("Star(Clone)"));
        Assert.True(playUntil(() => LevelManager.instance.getCurrentStage() != stage, 30));
        // The counter holds two numbers split by " / ", and the test treats the stage as won
        // exactly when they are equal; the saved win in Game.worlds[0] and the sign's won flag
        // must agree with that.
        string[] counted = stage.counter.text.Split(" / ");
        bool won = counted[0] == counted[1];
        Assert.Equal(won, Game.worlds[0].levels[0].getProgressStage(0).isWon());
        Assert.Equal(won, find("Sign(Clone)").GetComponent<Animator>().bools["won"]);
        Assert.Same(LevelManager.instance.stages[1], LevelManager.instance.getCurrentStage());
        GameObject[] stars = Engine.objects.Where(o => o.name == "Star(Clone)").ToArray();
        Assert.True(playUntil(() => stars.Any(s => s.transform.position.x > 10), 2));
    }

    [Fact]
    public void stageWithoutStarsOrWithAMissedStarIsNotWon()
    {
        LevelManager manager = startQuiet("Hills");
        // With no stars at all, stage 0 ends unwon, so equal counts mean a win only when there was
        // something to take.
        Assert.True(playUntil(() => manager.getCurrentStage() == manager.stages[1], 10));
        Assert.False(manager.worldSelected.levels[0].getProgressStage(0).isWon());
        spawn("Star");
        Engine.Play(0.7f);
        spawn("Star");
        // Two stars spawned 0.7 apart bring the counter to 01 / 02, each number padded to two
        // digits.
        Assert.True(playUntil(() => manager.stages[1].counter.text == "01 / 02", 2));
        Input.buttons.Add("jump");
        // After that count the stage must reach the outro without the count changing, and with a
        // star missed it stays unwon.
        Assert.True(playUntil(() => find("Outro(Clone)") != null, 10));
        Assert.Equal("01 / 02", manager.stages[1].counter.text);
        Assert.False(manager.worldSelected.levels[0].getProgressStage(1).isWon());
    }

    [Fact]
    public void axisJumpAndSwipePushTheCharacterTheCameraFollowsAndAJumpStopsAtTheScreenHeight()
    {
        LevelManager manager = startQuiet("Hills");
        Engine.Play(1);
        Transform body = character().transform;
        Input.axes["horizontal"] = 1;
        Engine.Play(0.5f);
        Assert.True(body.position.x > 1);
        Input.axes["horizontal"] = 0;
        float y = body.position.y, cameraY = Camera.main.transform.position.y;
        Input.buttons.Add("jump");
        Engine.Play(0.5f);
        Assert.True(body.position.y > y + 0.5f);
        Assert.True(Camera.main.transform.position.y > cameraY);
        Engine.Play(5);
        // With jump still held for five seconds the body may rise no higher than the road height
        // at its x plus manager.screenHeight plus one unit of slack.
        Assert.True(body.position.y < manager.road.getHeightFx(body.position.x) + manager.screenHeight + 1);
        // Jump is released first so only the swipe acts, and the swipe must throw the character
        // left faster than 3.
        Input.buttons.Clear();
        Program.run("swipe -640 0");
        Assert.True(character().GetComponent<Rigidbody2D>().velocity.x < -3);
    }

    [Fact]
    public void fallingOffTheRoadCostsFiveAndRespawnsAboveIt()
    {
        LevelManager manager = startQuiet("Hills");
        StageProgress stage = manager.stages[0];
        Input.axes["horizontal"] = -1;
        // Holding left runs the character off the road; the bar's progressDown state marks the
        // loss, and 1.1 later the character is in Spawn at x 0, more than 2 above the road, with
        // the bar under 0.3.
        Assert.True(playUntil(() => stage.animator.state == "progressDown", 6));
        Input.axes["horizontal"] = 0;
        Engine.Play(1.1f);
        Assert.Equal("Spawn", state(character()));
        Assert.Equal(0, character().transform.position.x);
        Assert.True(character().transform.position.y > manager.road.getHeightFx(0) + 2);
        Assert.True(stage.progressBar.localScale.x < 0.3f);
    }

    [Fact]
    public void aRockPutsTheCharacterInTheHitStateWhereItCannotMove()
    {
        startQuiet("Hills");
        spawn("Rock");
        Assert.True(playUntil(() => state(character()) == "Hitted", 4));
        // In the Hitted state held right input for 0.3 leaves the horizontal speed under 0.5.
        Input.axes["horizontal"] = 1;
        Engine.Play(0.3f);
        Assert.True(character().GetComponent<Rigidbody2D>().velocity.x < 0.5f);
    }

    [Fact]
    public void theMeteorFellsARockAndItsResetStandsItUp()
    {
        LevelManager manager = startQuiet("Hills");
        GameObject rock = spawn("Rock");
        Engine.Play(0.5f);
        float y = rock.transform.position.y;
        // Placing the meteor on the rock is what fells it; the rock must then drop more than 0.5
        // below where it stood.
        find("Meteor").transform.position = rock.transform.position;
        Engine.Play(0.5f);
        Assert.True(rock.transform.position.y < y - 0.5f);
        Engine.Play(4);
        // Once the rock is done, spawning another Rock hands back the same object; one frame later
        // it is frozen in position and rotation, all three flags (4 | 3 = 7), and stands 0.5 above
        // the road at its x.
        Assert.Same(rock, spawn("Rock"));
        Engine.Frame();
        Assert.Equal(RigidbodyConstraints2D.FreezeRotation | RigidbodyConstraints2D.FreezePosition, rock.GetComponent<Rigidbody2D>().constraints);
        Assert.Equal(manager.road.getHeightFx(rock.transform.position.x) + 0.5f, rock.transform.position.y, 2);
    }

    [Fact]
    public void aShieldBlocksHits()
    {
        startQuiet("Hills");
        spawn("Shield");
        Engine.Play(0.3f);
        spawn("Rock");
        // With the shield taken first, the rock gives the Shield state and no Hitted state follows
        // within a second.
        Assert.True(playUntil(() => state(character()) == "Shield", 3));
        Assert.False(playUntil(() => state(character()) == "Hitted", 1));
    }

    [Fact]
    public void powersAreTakenOnceAndTheNewCharacterKeepsPositionAndSpeed()
    {
        LevelManager manager = startQuiet("Hills");
        Assert.Single(Engine.Active<Character>());
        spawn("Bonus");
        Engine.Play(0.5f);
        spawn("Penalty");
        Engine.Play(0.5f);
        spawn("Change");
        // The bar goes up, then the character is Hurted and the bar is going down, before the swap
        // is checked.
        Assert.True(playUntil(() => manager.stages[0].animator.state == "progressUp", 2));
        Assert.True(playUntil(() => state(character()) == "Hurted", 1));
        Assert.Equal("progressDown", manager.stages[0].animator.state);
        Character car = character();
        Input.axes["horizontal"] = 1;
        // Holding right lets the Change power bring in a new Character within a second; it must
        // have the old one's exact position and velocity, and no second swap may follow, so the
        // power is taken once.
        Assert.True(playUntil(() => character() != car, 1));
        Character van = character();
        Assert.Equal(car.transform.position, van.transform.position);
        Assert.Equal(car.GetComponent<Rigidbody2D>().velocity, van.GetComponent<Rigidbody2D>().velocity);
        Assert.False(playUntil(() => character() != van, 1));
    }

    [Fact]
    public void eachCurveJoinsThePreviousAndTheTilesStayARingInTheRoadColours()
    {
        load("Hills");
        click("StagePopup.switchPopup 1");
        Program.run("click StagePopup.switchPopup 1");
        Road road = LevelManager.instance.road;
        Assert.True(playUntil(() => LevelManager.instance.getCurrentStage() is StageProgress, 1));
        // The road starts flat at height 0 (checked at x 5), and the heights just either side of x
        // 10 differ by at most 0.01, so the next curve joins the first with no step.
        Assert.Equal(0, road.getHeightFx(5));
        Assert.InRange(road.getHeightFx(10.01f) - road.getHeightFx(9.99f), -0.01f, 0.01f);
        Engine.Play(4.5f);
        SpriteRenderer[] tiles = Engine.Active<TravelerRoad>().Select(t => t.GetComponent<SpriteRenderer>()).ToArray();
        float[] xs = tiles.Select(t => t.transform.position.x).OrderBy(x => x).ToArray();
        // After 4.5 the road has exactly 20 tiles, each 1 apart to two decimals once sorted by x,
        // and all with green 0.6.
        Assert.Equal(20, xs.Length);
        Assert.All(xs.Skip(1).Select((x, i) => x - xs[i]), gap => Assert.Equal(1, gap, 2));
        Assert.All(tiles, t => Assert.Equal(0.6f, t.color.g, 3));
    }

    [Fact]
    public void outroGoesToTheNextLevelOrTheMenu()
    {
        startQuiet("Hills");
        Assert.True(playUntil(() => find("Outro(Clone)") != null, 20));
        // goToNextLevel moves Hills on to its second level, whose first intro page reads Hills 2;
        // goToMainMenu then loads MainMenu.
        click("StagePopup.goToNextLevel");
        click("StagePopup.switchPopup 1");
        Assert.Equal("Hills 2: take every star", text("Intro1(Clone)"));
        click("StagePopup.goToMainMenu");
        Assert.Equal("MainMenu", Engine.sceneName);
    }

    [Fact]
    public void levelEndingWithATimedStageLoopsBackAndKeepsItsWin()
    {
        // Coast level 1 ends on a timed stage; the one star spawned there wins it, and the level
        // then loops back to its intro with the win kept.
        LevelManager manager = startQuiet("Coast", 1);
        Assert.True(playUntil(() => manager.getCurrentStage() == manager.stages[1], 10));
        spawn("Star");
        Assert.True(playUntil(() => find("Intro1(Clone)") != null, 10));
        Assert.True(Game.worlds[1].levels[1].getProgressStage(1).isWon());
        Assert.True(find("Sign(Clone)").GetComponent<Animator>().bools["won"]);
    }

    [Fact]
    public void menuShowsWorldProgressUntilCleaned()
    {
        load("MainMenu");
        // 25 % is one won stage out of four progress stages in that world, rounded down as in the
        // rule tests; switchPopup 3 clears the progress and -3 shows the menu at 0 % again.
        Game.worlds[1].levels[0].getProgressStage(1).setWon(true);
        Engine.Play(1.5f);
        Assert.Equal("25 %", text("WorldProgress"));
        click("StagePopup.switchPopup 3");
        Assert.Equal(0, Game.worlds[1].getProgress());
        click("StagePopup.switchPopup -3");
        Assert.Equal("0 %", text("WorldProgress"));
    }

    [Fact]
    public void fullScreenTogglesAtTheLargestResolutionAndEscapeQuits()
    {
        load("MainMenu");
        Program.run("click LevelManager.switchFullScreen");
        Assert.True(Screen.fullScreen);
        Assert.Equal(1920, Screen.width);
        Program.run("click LevelManager.switchFullScreen");
        Assert.False(Screen.fullScreen);
        Assert.Equal(960, Screen.width);
        // quitRequested is static and may be left true by an earlier test, so it is cleared first;
        // one frame then lets the Escape key be handled.
        Application.quitRequested = false;
        Program.run("key Escape");
        Engine.Frame();
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void cloudAndMeteorRestartDrawingTheirValuesAgain()
    {
        load("Hills");
        Engine.Frame();
        Transform cloud = find("Cloud").transform, meteor = find("Meteor").transform;
        // The values are read once after the first frame; after each object restarts its drawn
        // values must differ, which with seed 1 turns out the same on every run.
        float spin = cloud.GetComponent<Rotation>().speed.value, swing = find("Puff").GetComponent<OscilationXY>().a.value;
        Assert.True(restarts(() => cloud.position.x, 15));
        Assert.NotEqual(spin, cloud.GetComponent<Rotation>().speed.value);
        Assert.NotEqual(swing, find("Puff").GetComponent<OscilationXY>().a.value);
        Assert.True(restarts(() => meteor.position.y, 6));
    }
}
