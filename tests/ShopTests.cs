/*
 * Tests that the shop's upgrade buttons spend the saved coins and write their level files, and
 * that stages then load the bought values. The constructor sends the "shopping" scene to Shop and
 * every other scene to Stage, and both store the scripts they build in fields that the tests read
 * after Play. Ladder drives one button through three purchases. It uses Coins to seed
 * savegamedata10.dat and Refused to check that a rejected click leaves the coins and every save
 * file as they were. Each test then loads stage1 and stage23 to check that the upgrade reached the
 * stage scripts.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : GameTest
{
    /// <summary>
    /// Shop or Stage reassigns these fields whenever its scene loads, so each field is only
    /// meaningful after Play of the matching scene. Stage sets bat and bats only for stage23, and
    /// aim through castlebar only for the other stages.
    /// </summary>
    arrowclicks rate;
    arrowstrengthclicks strength;
    multiarrowsclicks multi;
    castlehealthclicks castle;
    Text info;
    GameObject[] arrows;
    directions aim;
    directions2 aim2;
    movecamera pan;
    bluemonster4 blue;
    castlehealth3 castlebar;
    batmoving bats;
    battrigger bat;

    public ShopTests()
    {
        // The engine runs this builder on each LoadScene, and any name other than "shopping" is
        // built as a stage.
        Engine.sceneBuilder = scene =>
        {
            if (scene == "shopping")
                Shop();
            else
                Stage(scene);
        };
    }

    // The shop's buttons and its chaptergui, which shows the coins; the scripts share the level
    // texts they gate on.
    void Shop()
    {
        AudioSource audio = Audio();
        // info is the one message text that all four buttons write to, so Refused and Ladder read
        // every button's message from it.
        info = Text("info");
        Text rateLevel = Text("rate level"), strengthLevel = Text("strength level");
        Behaviour<chaptergui>("shop menu", g =>
        {
            // Every public Text field of chaptergui gets its own Text object named after the
            // field, so a Text field added to chaptergui needs no wiring here.
            foreach (FieldInfo field in typeof(chaptergui).GetFields())
                if (field.FieldType == typeof(Text))
                    field.SetValue(g, Text(field.Name));
            (g.loading, g.maincoins, g.slider, g.mainhomebutton) = (Obj("loading"), Obj("coins"), Add<Slider>("slider"), Add<Button>("home"));
            (g.arrowmenue, g.crosssbowmenue, g.castlemenue, g.chapter1menue) = (Obj("arrows").transform, Obj("crossbows").transform, Obj("castles").transform, Obj("chapter1").transform);
        });
        // Each button script is kept in a field so that tests call its Onclick directly rather
        // than through a UI click.
        rate = Behaviour<arrowclicks>("rate", b =>
            (b.arrowlevel, b.arrowcost, b.arrowinformations, b.AS) = (rateLevel, Text("rate cost"), info, audio));
        strength = Behaviour<arrowstrengthclicks>("strength", b =>
            (b.strengthlevel, b.arrowlevel, b.strengthcost, b.arrowinformations, b.AS) = (strengthLevel, rateLevel, Text("strength cost"), info, audio));
        multi = Behaviour<multiarrowsclicks>("multi", b =>
            (b.strengthlevel, b.malevel, b.macost, b.arrowinformations, b.AS) = (strengthLevel, Text("multi level"), Text("multi cost"), info, audio));
        // The castle button gets no other ladder's level text, and its test buys no earlier
        // upgrade before it.
        castle = Behaviour<castlehealthclicks>("castle", b =>
            (b.castlelevel, b.cost, b.castleinformations, b.AS) = (Text("castle level"), Text("castle cost"), info, audio));
    }

    // A stage's castle, crossbow, coins and fire area, named as battrigger finds them. stage23 holds
    // a bat and cdcm; the other stages the crossbow's aiming scripts, a blue monster and the castle's bar.
    void Stage(string scene)
    {
        // The MainCamera tag is what lets Camera.main find this camera.
        Add<Camera>("camera").gameObject.tag = "MainCamera";
        Transform castle1 = Add<Rigidbody>("castle1_vectorized").transform;
        Transform bow = Obj("maincrossbow1", castle1).transform;
        Transform multiarrows = Add<AudioSource>("multiarrows", bow).transform;
        // Only arrows (2) to (4) are built, and the multi-arrow test reads them in this order,
        // expecting one more to be active after each bought level.
        arrows = new[] { 2, 3, 4 }.Select(i => Obj($"windarrow7_vectorized ({i})", multiarrows)).ToArray();
        Transform crossbows = Obj("crossbow1", bow).transform;
        Transform crossbow = Obj("crossbow1_root", crossbows).transform, crossbow2 = Obj("crossbow2", crossbows).transform;
        Transform bar = Obj("castle health", castle1).transform;
        TextMesh castletext = Add<TextMesh>("castletext", Obj("castle health2", bar).transform);
        Transform coins = Obj("coins").transform;
        Text coincount = Text("coincount", coins);
        Transform area = Obj("circle area").transform;
        Transform fire = Obj("mainfirearea", area).transform, childfire = Obj("mainchildfirearea", area).transform;
        GameObject firebutton = Obj("fire1", area);
        Slider slider = Add<Slider>("slider");
        slider.handleRect = Add<Image>("handle").rectTransform;
        slider.handleRect.gameObject.AddComponent<Rigidbody>();
        Transform monsters = Obj("monsters").transform, target = Obj("target").transform;
        Image health = Add<Image>("monster health");
        // stage23 gets the bat and cdcm and returns early. aim, aim2, pan, blue and castlebar
        // therefore keep whatever an earlier non-stage23 load left in them.
        if (scene == "stage23")
        {
            GameObject flier = Add<Rigidbody>("bat", monsters).gameObject;
            bat = flier.AddComponent<battrigger>();
            bats = flier.AddComponent<batmoving>();
            (bats.coinscount, bats.maingmhb, bats.gmhb, bats.firearea, bats.childfirearea, bats.castletext, bats.slider, bats.slidertarget, bats.target)
                = (coincount, health.transform, health, fire, childfire, castletext, slider, target, target);
            Add<Image>("batmhb", flier.transform).gameObject.AddComponent<smhb2>();
            Behaviour<cdcm>("stage", c => (c.monsters, c.winsound) = (monsters, c.gameObject.AddComponent<AudioSource>()));
            return;
        }
        // The three built arrows fill directions' third, fourth and fifth arrow slots in that
        // order.
        aim = Behaviour<directions>("aim", d =>
            (d.archer, d.multiarrows, d.thirdarrow, d.fortharrow, d.fiftharrow, d.maincastlehealthbar, d.coins, d.slider, d.firearea)
            = (Add<Animation>("archer").transform, multiarrows, arrows[0], arrows[1], arrows[2], bar, coins, slider, fire));
        aim2 = Behaviour<directions2>("aim2", d => (d.arrow1, d.crossbow, d.crossbow2) = (multiarrows, crossbow, crossbow2));
        pan = Behaviour<movecamera>("pan", m =>
            (m.MULTIARROW, m.HB, m.FB, m.COINS) = (multiarrows.gameObject, bar.gameObject, firebutton, coins.gameObject));
        blue = Behaviour<bluemonster4>("blue monster", b =>
            (b.monsters, b.coinscount, b.mainsmhb, b.smhb, b.firearea, b.childfirearea, b.castletext, b.slider, b.slidertarget)
            = (monsters, coincount, health.transform, health, fire, childfire, castletext, slider, target), monsters);
        blue.gameObject.AddComponent<Animation>();
        castlebar = Add<Image>("castle bar").gameObject.AddComponent<castlehealth3>();
    }


    /// <summary>
    /// Fingerprints the saves folder by joining, in path order, each file's path and its Base64
    /// contents, so adding, removing or changing any file changes the string.
    /// </summary>
    string SaveFiles() =>
        string.Concat(Directory.GetFiles(saves).OrderBy(f => f).Select(f => f + Convert.ToBase64String(File.ReadAllBytes(f))));

    /// <summary>
    /// Reads the text of a named Text; the names built from name + " cost" and name + " level"
    /// match the objects that Shop creates.
    /// </summary>
    static string Shown(string name) => GameObject.Find(name).GetComponent<Text>().text;

    // The coins a stage leaves in savegamedata10.dat; the shop's chaptergui reads them each frame.
    void Coins(int coins)
    {
        // The coin save is replaced by a fresh playerdata holding only coinscount, and a frame
        // runs so the shop sees the amount before the next click.
        Save("savegamedata10.dat", new playerdata { coinscount = coins });
        Engine.Frame();
    }

    void Play(string scene)
    {
        Engine.LoadScene(scene);
        Engine.Frame();
    }

    // The button tells why and takes no coin and changes no save file.
    void Refused(Action onclick, string message)
    {
        // Both values are captured before the click, so a refusal that still writes any file fails
        // the check, even if the coins are unchanged.
        string before = SaveFiles();
        int coins = chaptergui.count2;
        onclick();
        Assert.Equal(message, info.text);
        Assert.Equal((coins, before), (chaptergui.count2, SaveFiles()));
    }

    // Buys a ladder's three levels through its button, each at its price, the coins left saved;
    // one coin short of the last, the button refuses. A new shop shows the last level and cost 0.
    void Ladder(string name, Action onclick, int[] costs, string[] levels, Action<int> bought)
    {
        // Starts one coin short of the ladder's total. For rate, 3000 + 8000 + 15000 − 1 = 25999,
        // which pays the first two levels and leaves 14999 for the 15000 one.
        int coins = costs.Sum() - 1;
        Coins(coins);
        for (int n = 0; n < 3; n++)
        {
            // The player is short only before the third purchase; after the refusal one coin is
            // added, which makes the coins exactly the price.
            if (n == 2)
            {
                Refused(onclick, "you don't have enough coins");
                Coins(++coins);
            }
            // Before each click the cost text shows the price of the next level.
            Assert.Equal(costs[n].ToString(), Shown(name + " cost"));
            onclick();
            Engine.Frame();
            // A successful purchase leaves the message text null.
            Assert.Null(info.text);
            // This both updates the running total and gives the expected saved value: for rate,
            // 25999 − 3000 = 22999 after the first click, and 15000 − 15000 = 0 after the last.
            Assert.Equal(coins -= costs[n], Load("savegamedata10.dat").coinscount);
            Assert.Equal(levels[n], Shown(name + " level"));
            // bought runs after each purchase while the shop is still loaded, so it can check the
            // ladder's own save file.
            bought(n);
        }
        // Reloading the shop rebuilds every script, so this check shows the top level is read back
        // from the saves and the cost then shows 0.
        Play("shopping");
        Assert.Equal((levels[2], "0"), (Shown(name + " level"), Shown(name + " cost")));
    }

    [Fact]
    public void Firing_rate_ladder_is_saved_and_stages_fire_at_the_bought_rate()
    {
        Play("shopping");
        Ladder("rate", () => rate.Onclick(), new[] { 3000, 8000, 15000 },
            new[] { "firing rate : level3", "firing rate : level4", "firing rate : level5 : MaxLevel" },
            n => Assert.Equal(new[] { 4.5f, 5f, 5.6f }[n], Load("savegamedata14.dat").arrowfiringrate));
        Play("stage1");
        // In stage1 all three of the aiming and camera scripts load the top rate.
        Assert.Equal(new[] { 5.6f, 5.6f, 5.6f }, new[] { aim.arrowfiringrate, aim2.arrowfiringrate, pan.arrowfiringrate });
        Play("stage23");
        Assert.Equal(5.6f, bat.arrowfiringrate);
    }

    [Fact]
    public void Strength_needs_the_max_firing_rate_and_monsters_take_the_bought_strength()
    {
        Play("shopping");
        // 50000 coins is more than enough, so the refusal below comes from the firing-rate gate
        // and not from the price.
        Coins(50000);
        Refused(() => strength.Onclick(), "please reach firing rate : level5 ");
        // Saving the top firing-rate text in savegamedata15.dat meets the gate in place of buying
        // the rate ladder.
        Save("savegamedata15.dat", new playerdata { arrowlevel = "firing rate : level5 : MaxLevel" });
        Ladder("strength", () => strength.Onclick(), new[] { 2000, 7000, 15000 },
            new[] { "strength : level3", "strength : level4", "strength : level4 : max level" },
            n => Assert.Equal(n + 2f, Load("savearrowstrength.dat").arrowstrength));
        Play("stage1");
        Assert.Equal(4f, blue.arrowstrength);
        Play("stage23");
        Assert.Equal((4f, 4f), (bats.arrowstrength, bat.arrowstrength));
    }

    [Fact]
    public void Multi_arrows_need_the_max_strength_and_stages_show_one_more_arrow_a_level()
    {
        Play("shopping");
        Coins(200000);
        Refused(() => multi.Onclick(), "please reach strength : level4 ");
        // Saving the top strength text meets the multi-arrow gate in place of buying the strength
        // ladder.
        Save("savestrengthlevelandcost.dat", new playerdata { strengthlevel = "strength : level4 : max level" });
        Ladder("multi", () => multi.Onclick(), new[] { 10000, 50000, 100000 },
            new[] { "multiarrows : level3", "multiarrows : level4", "multiarrows : level4 : Mlevel" }, n =>
            {
                Assert.Equal(n + 1, Load("savemultiarrowsvalue.dat").mavalue);
                // Each purchase is checked in both kinds of stage, and the shop is then reloaded
                // so that the multi field refers to a live button again for the next click.
                foreach (string stage in new[] { "stage1", "stage23" })
                {
                    Play(stage);
                    // The first arrow is always active; the second turns on from the second level
                    // and the third from the third.
                    Assert.Equal(new[] { true, n > 0, n > 1 }, arrows.Select(a => a.activeSelf));
                }
                Play("shopping");
            });
    }

    [Fact]
    public void Castle_health_ladder_is_saved_and_stages_start_the_castle_with_it()
    {
        Play("shopping");
        Ladder("castle", () => castle.Onclick(), new[] { 3000, 6000, 20000 },
            new[] { "level3 : H : 400", "level4 : H : 500", "level5 : H : Max Level" },
            n => Assert.Equal(300f + 100 * n, Load("savegamedata11.dat").castlehelth));
        Play("stage23");
        // stage23 builds no castlebar, so that stage is checked through the static castle1health,
        // and stage1 through its castlebar's maximum.
        Assert.Equal(500f, castlehealth3.castle1health);
        Play("stage1");
        Assert.Equal(500f, castlebar.maxcastle1health);
    }
}
