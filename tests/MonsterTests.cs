/*
 * Runs the monster scripts in stage scenes. Monsters are placed in a column far from the castle
 * with At, then frames are run. Each check measures the distance a monster walked, the monster's
 * health-bar scale read through Health, and the coin count in stonemonstermoving.count. The boss's
 * health lives in static fields, and its bars are added by hand where a test needs them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MonsterTests : StageTest
{
    /// <summary>
    /// The bar's horizontal scale stands for the monster's health.
    /// </summary>
    static float Health(Component monster) => monster.transform.Find("health/bar").GetComponent<Image>().rectTransform.localScale.x;

    // Where the i-th monster of a stage starts, in a column far from the castle.
    static Vector3 At(int i) => new Vector3(3000000f, 300000f * i, 0f);

    [Fact]
    public void Monsters_walk_at_the_castle_fall_to_the_arrows_and_pay_their_coins()
    {
        // The coin count starts at 100 from this save.
        Save("savegamedata10.dat", new playerdata { coinscount = 100 });
        Engine.LoadScene("stage20");
        Image blue = Add<Image>("blue dragon bar");
        blue.gameObject.AddComponent<bluedragonfinalbossstage20hb>();
        Add<Image>("red dragon bar").gameObject.AddComponent<reddragonhb>();
        MonoBehaviour[] walkers =
        {
            Monster<batmoving>(At(0)),
            Monster<bluemonster4>(At(1), 1.2f),
            Monster<butterflymoving>(At(2), 2f),
            Monster<dragon1moving>(At(3))
        };
        bluedragonfinalbossstage20 boss = Monster<bluedragonfinalbossstage20>(At(4));

        Engine.Frames(51);
        // Bats move 7000 a frame. The blue monster and the dragon move a per-second speed over 60
        // frames, for example 51 × 135000 / 60 = 114750. The butterfly ends 100000 from its start.
        float[] walked = { 51 * 7000f, 51 * 135000f / 60, 100000f, 51 * 215000f / 60 };
        for (int i = 0; i < 4; i++)
            Assert.Equal(walked[i], (At(i) - walkers[i].transform.position).magnitude, 10f);

        // The shots to kill each monster and the coins each one pays. The pays sum to 12, which
        // gives the "112" shown.
        int[] hits = { 1, 2, 1, 2 }, pays = { 3, 3, 2, 4 };
        for (int i = 0; i < 4; i++)
        {
            // Every shot but the last uses "crymagic". The count stays put until the killing shot:
            // for i = 1 it stays 103 before and is 106 after.
            for (int n = 1; n < hits[i]; n++)
                Shoot(walkers[i], "crymagic");
            Assert.Equal(100 + pays.Take(i).Sum(), stonemonstermoving.count);
            Shoot(walkers[i]);
            Assert.Equal(100 + pays.Take(i + 1).Sum(), stonemonstermoving.count);
            // A shot at a dead monster pays nothing more.
            Shoot(walkers[i]);
            Assert.Equal(100 + pays.Take(i + 1).Sum(), stonemonstermoving.count);
        }
        Assert.Equal("112", coins.text);
        // The dead monsters stay under monsters until 61 more frames have passed; only the boss
        // remains.
        Assert.Equal(5, monsters.childCount);
        Engine.Frames(61);
        Assert.Equal(1, monsters.childCount);
        Assert.True(firstutorial.selected3);

        // With 5 taken a shot, 999 shots leave 5000 − 4995 = 5, and the red dragon's health is
        // untouched.
        for (int n = 1; n < 1000; n++)
            Shoot(boss);
        Assert.Equal(5f, bluedragonfinalbossstage20hb.bosshealth);
        Assert.Equal(5000f, reddragonhb.bosshealth);
        Assert.Equal(112, stonemonstermoving.count);
        // The 1000th shot empties the bar and pays 5 coins.
        Shoot(boss);
        Assert.Equal(117, stonemonstermoving.count);
        Assert.Equal(0f, blue.fillAmount);
        Shoot(boss);
        Assert.Equal(117, stonemonstermoving.count);
        Engine.Frames(60);
        Assert.Equal(0, monsters.childCount);
    }

    [Theory]
    [InlineData("stage5", 7000f, 0f, 0f)]
    [InlineData("stage11", 7000f, 50000f, 120000f)]
    [InlineData("stage23", 9000f, 0f, 0f)]
    [InlineData("stage30", 17000f, 0f, 0f)]
    [InlineData("Day2", 7000f, 135000f, 215000f)]
    public void Bats_walk_their_stage_speed_a_frame_blue_monsters_and_dragons_a_second_in_their_stages(string scene, float bat, float blue, float dragon)
    {
        Engine.LoadScene(scene);
        Component[] walkers =
        {
            Monster<batmoving>(At(0)),
            Monster<bluemonster4>(At(1)),
            Monster<dragon1moving>(At(2))
        };
        Engine.Frames(6);
        // Six frames are a tenth of a second, so the per-second walkers cover a tenth of their
        // speed; zero means they stand still in that stage.
        float[] walked = { 6 * bat, blue / 10, dragon / 10 };
        for (int i = 0; i < 3; i++)
            Assert.Equal(walked[i], (At(i) - walkers[i].transform.position).magnitude, 10f);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void Arrows_hit_by_the_saved_strength_else_by_each_monsters_own(bool saved)
    {
        if (saved)
            Save("savearrowstrength.dat", new playerdata { arrowstrength = 3f });
        Engine.LoadScene("stage20");
        Add<Image>("blue dragon bar").gameObject.AddComponent<bluedragonfinalbossstage20hb>();
        Component[] walkers =
        {
            Monster<batmoving>(At(0), 10f),
            Monster<bluemonster4>(At(1), 10f),
            Monster<butterflymoving>(At(2), 10f),
            Monster<dragon1moving>(At(3), 10f),
            Monster<bluedragonfinalbossstage20>(At(4))
        };
        Engine.Frame();
        foreach (Component monster in walkers)
            Shoot(monster);

        // With a saved strength of 3 every monster loses 3. Otherwise each loses its own amount,
        // for example 10 − 0.6 = 9.4 for the blue monster. All survive at health 10, so no coins
        // are paid.
        float[] strengths = saved ? new[] { 3f, 3f, 3f, 3f } : new[] { 1f, 0.6f, 2f, 0.5f };
        for (int i = 0; i < 4; i++)
            Assert.Equal(10f - strengths[i], Health(walkers[i]), 4);
        // The boss loses 8 with the saved strength and 5 without it.
        Assert.Equal(saved ? 4992f : 4995f, bluedragonfinalbossstage20hb.bosshealth);
        Assert.Equal(0, stonemonstermoving.count);
    }

    [Fact]
    public void The_fire_area_burns_monsters_inside_it_each_frame_and_they_die_without_paying()
    {
        Engine.LoadScene("stage15");
        Add<Image>("blue dragon bar").gameObject.AddComponent<bluedragonfinalbossstage20hb>();
        Add<Image>("red dragon bar").gameObject.AddComponent<reddragonhb>();
        bluemonster4 blue = Monster<bluemonster4>(new Vector3(2000000f, 0f, 0f), 0.3f);
        Monster<bluedragonfinalbossstage20>(new Vector3(2000000f, 150000f, 0f));
        Engine.Frame();
        Assert.False(firearea.gameObject.activeSelf);

        // The area is set on the blue monster. The boss stands 150000 higher and is burnt too.
        firearea.position = new Vector3(2000000f, 0f, 0f);
        firearea.gameObject.SetActive(true);
        Engine.Frames(11);
        // In 11 frames the blue monster goes from 0.3 to 0.2, and the boss loses 0.1.
        Assert.Equal(0.2f, Health(blue), 4);
        Assert.Equal(4999.9f, bluedragonfinalbossstage20hb.bosshealth, 2);
        Assert.Equal(5000f, reddragonhb.bosshealth);

        Engine.Frames(25);
        Assert.Equal(0f, Health(blue));
        // The burnt monster stays until 60 more frames have passed, and it pays no coins.
        Assert.Equal(2, monsters.childCount);
        Engine.Frames(60);
        Assert.Equal(1, monsters.childCount);
        Assert.Equal(0, stonemonstermoving.count);
    }
}
