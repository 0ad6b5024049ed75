/*
 * Tests the stage controller cdcm, the castle scripts and a boss health bar in stripped-down stage
 * scenes. Open installs a builder for one named scene, loads it and runs one frame. Stage builds
 * the castle, its bar, a group of bare monsters and cdcm, in that order. The tests destroy
 * monsters, run frames or set static health, then check the GUI text drawn, sounds played, the
 * loaded scene and savegame.json. Touch stands in for a tap.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StageTests : GameTest
{
    string SavePath(string file) => Path.Combine(saves, file);

    /// <summary>
    /// The mouse button is held for a single frame.
    /// </summary>
    static void Touch()
    {
        Input.SetMouseButton(0, true);
        Engine.Frame();
        Input.SetMouseButton(0, false);
    }

    // The castle comes first: cdcm.Start reads the Rigidbody of the scene's first untagged object.
    static castle1 Castle() => Behaviour<castle1>("castle", castle =>
    {
        castle.gameObject.AddComponent<Rigidbody>();
        castle.gameObject.AddComponent<Collider>().size = new Vector3(4f, 4f, 4f);
        castle.gameObject.AddComponent<AudioSource>();
        castle.castletext = Add<TextMesh>("castle text", castle.transform);
    });

    static castlehealth3 CastleBar() => Add<Image>("castle bar").gameObject.AddComponent<castlehealth3>();

    static cdcm Stage(int monsters)
    {
        Castle();
        CastleBar();
        Transform group = Obj("monsters").transform;
        // Each monster gets an Animation and a Rigidbody, which the boss and dragon tests read and
        // move.
        for (int i = 0; i < monsters; i++)
            Add<Animation>("monster " + i, group).gameObject.AddComponent<Rigidbody>();
        return Behaviour<cdcm>("stage", stage =>
        {
            stage.gameObject.AddComponent<AudioSource>();
            stage.monsters = group;
            stage.winsound = Audio("win sound");
        });
    }

    void Open(string scene, System.Action build)
    {
        // The builder ignores every other scene name, so menus that a script loads come up empty.
        Engine.sceneBuilder = name =>
        {
            if (name == scene)
                build();
        };
        Engine.LoadScene(scene);
        Engine.Frame();
    }

    [Fact]
    public void Clearing_stage_one_shows_stage_cleared_and_a_touch_saves_it_and_opens_chapter_one()
    {
        cdcm stage = null;
        Open("stage1", () => stage = Stage(1));
        // Raising the static stonemonstermoving.count by 3 leads to 3 coins in savegamedata10.dat
        // after a frame, with no clear while a monster remains.
        stonemonstermoving.count += 3;
        Engine.Frame();
        Assert.DoesNotContain("Stage Cleared", GUI.drawn);
        Assert.Equal(3, Load("savegamedata10.dat").coinscount);

        // Once the last monster is gone, "Stage Cleared" is drawn and the win sound plays once
        // within three frames. savegame.json is still not written at this point.
        Object.Destroy(stage.monsters.GetChild(0).gameObject);
        Engine.Frames(3);
        Assert.Contains("Stage Cleared", GUI.drawn);
        Assert.Single(stage.winsound.played);
        Assert.False(File.Exists(SavePath("savegame.json")));

        // The tap is what writes the single save line and opens the chapter menu.
        Touch();
        Assert.Equal("ChaptersMenue1", Engine.loadedScene);
        string line = Assert.Single(File.ReadAllLines(SavePath("savegame.json")));
        Assert.Equal("1", JsonUtility.FromJson<Gamedata>(line).savestage1);
    }

    [Theory]
    [InlineData("stage11", "ChaptersMenue2", "savestage11", "11")]
    [InlineData("stage21", "ChaptersMenue3", "savestage21", "21")]
    [InlineData("stage30", "ChaptersMenue3", "savestage30", "30")]
    [InlineData("Day1", "bossmode", "saveDay1", "Day1")]
    [InlineData("Day2", "bossmode", "saveDay2", "Day2")]
    public void A_cleared_stage_appends_its_own_mark_and_returns_to_its_chapter_menu(string scene, string menu, string mark, string value)
    {
        // savegame.json starts with one line, so a second line can only be the mark the cleared
        // stage appended.
        File.WriteAllText(SavePath("savegame.json"), "{\"savestage1\":\"1\"}\n");
        Open(scene, () => Stage(0));
        Touch();

        Assert.Equal(menu, Engine.loadedScene);
        string[] lines = File.ReadAllLines(SavePath("savegame.json"));
        Assert.Equal(2, lines.Length);
        // The expected field is looked up by its name in the appended line.
        Assert.Equal(value, typeof(Gamedata).GetField(mark).GetValue(JsonUtility.FromJson<Gamedata>(lines[1])));
    }

    [Fact]
    public void The_boss_of_stage_ten_and_the_dragons_of_day_one_move_in_when_only_they_are_left()
    {
        cdcm stage = null;
        Open("stage10", () =>
        {
            stage = Stage(1);
            stage.finalbossstage10 = stage.monsters.GetChild(0);
            stage.finalbosstarget = Obj("boss target").transform;
            // The target far to the left lets the test check only the direction the boss moves.
            stage.finalbosstarget.position = new Vector3(-1e6f, 0f, 0f);
        });
        Engine.Frame();
        Assert.True(stage.finalbossstage10.position.x < -20000f);
        Assert.True(stage.finalbossstage10.GetComponent<Animation>().IsPlaying("Walk"));

        Open("Day1", () =>
        {
            stage = Stage(2);
            stage.bluedragonstage20 = stage.monsters.GetChild(0);
            stage.bluedragonday1 = stage.monsters.GetChild(1);
            stage.bluedragontarget = Obj("dragon target").transform;
            stage.bluedragontarget.position = new Vector3(-1e7f, 0f, 0f);
        });
        float blueStart = stage.bluedragonday1.position.x;
        Engine.Frame();
        Assert.True(stage.bluedragonstage20.position.x < -40000f);
        Assert.True(stage.bluedragonday1.position.x < blueStart);
    }

    [Fact]
    public void The_bosses_move_in_when_the_monsters_before_them_fall_and_the_dragons_turn_to_their_attack()
    {
        Transform boss = null;
        Open("stage10", () =>
        {
            cdcm stage = Stage(2);
            boss = stage.finalbossstage10 = stage.monsters.GetChild(0);
            stage.finalbosstarget = Obj("boss target").transform;
            stage.finalbosstarget.position = new Vector3(-1e6f, 0f, 0f);
        });
        // Destroying the other monster leaves only the boss, and within three frames it has moved
        // left of x = 0.
        Object.Destroy(boss.parent.GetChild(1).gameObject);
        Engine.Frames(3);
        Assert.True(boss.position.x < 0f);

        Animation dragon = null;
        Open("Day1", () =>
        {
            cdcm stage = Stage(3);
            stage.bluedragonstage20 = stage.monsters.GetChild(0);
            stage.bluedragonday1 = stage.monsters.GetChild(1);
            stage.bluedragontarget = Obj("dragon target").transform;
            dragon = stage.bluedragonstage20.GetComponent<Animation>();
        });
        // Removing the third monster leaves only the two dragons.
        Object.Destroy(dragon.transform.parent.GetChild(2).gameObject);
        // Half-second frames make the 60 frames below 30 seconds of game time.
        Engine.frameLength = 0.5f;
        Engine.Frames(60);
        Assert.True(dragon.IsPlaying("da"));
    }

    [Fact]
    public void A_monster_at_the_castle_wears_the_bought_health_down_to_game_over_and_a_touch_returns_to_the_chapter()
    {
        // Bought castle health of 1 replaces the default of 200 that an unbought castle holds.
        Save("savegamedata11.dat", new playerdata { castlehelth = 1f });
        castle1 castle = null;
        castlehealth3 bar = null;
        Open("stage3", () =>
        {
            castle = Castle();
            bar = CastleBar();
        });
        Assert.Equal(1f, castlehealth3.castle1health);
        Assert.Equal(1f, bar.GetComponent<Image>().fillAmount);

        // An untagged collider at the origin overlaps the castle; tagged monster2, it wears the
        // health down.
        Add<Collider>("goblin").gameObject.tag = "monster2";
        Engine.Frames(10);
        // Ten frames take health from 1 to 0.7, while the bar shows 0.73 and the text shows "1".
        Assert.Equal(0.7f, castlehealth3.castle1health, 3);
        Assert.Equal(0.73f, bar.GetComponent<Image>().fillAmount, 2);
        Assert.Equal("1", castle.castletext.text);
        Assert.DoesNotContain("game over", GUI.drawn);

        // Twenty-five more frames bring game over: the castle's sound plays once and time is
        // stopped.
        Engine.Frames(25);
        Assert.Contains("game over", GUI.drawn);
        Assert.Single(castle.GetComponent<AudioSource>().played);
        Assert.Equal(0f, Time.timeScale);
        Touch();
        Assert.Equal("ChaptersMenue1", Engine.loadedScene);
    }

    [Theory]
    [InlineData("stage11", "ChaptersMenue2")]
    [InlineData("stage30", "ChaptersMenue3")]
    [InlineData("Day2", "bossmode")]
    [InlineData("EndlessMode", "2ndscreen")]
    public void An_unbought_castle_holds_200_and_its_fall_returns_to_the_menu_of_its_scene(string scene, string menu)
    {
        Open(scene, () =>
        {
            Castle();
            CastleBar();
        });
        Assert.Equal(200f, castlehealth3.castle1health);

        // Setting the static health to 0 does not leave the scene by itself; only the tap that
        // follows does.
        castlehealth3.castle1health = 0f;
        Engine.Frame();
        Assert.Equal(scene, Engine.loadedScene);
        Touch();
        Assert.Equal(menu, Engine.loadedScene);
    }

    [Fact]
    public void The_stage_twenty_boss_bar_shows_the_boss_health_out_of_5000()
    {
        Image bar = Add<Image>("boss bar");
        bar.gameObject.AddComponent<bluedragonfinalbossstage20hb>();
        Engine.Frame();
        // The bar sets the static boss health to 5000 on its first frame; after 1250 is taken off,
        // 3750 / 5000 = 0.75 is the fill.
        Assert.Equal(5000f, bluedragonfinalbossstage20hb.bosshealth);

        bluedragonfinalbossstage20hb.bosshealth -= 1250f;
        Engine.Frame();
        Assert.Equal(0.75f, bar.fillAmount);
    }
}
