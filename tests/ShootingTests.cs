using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShootingTests : StageTest
{
    // The mouse, in screen pixels, over world x = 1100000 (camera at 640000, 1000 units a pixel).
    static readonly Vector3 onField = new Vector3(1100f, 360f, 0f);

    // A bat at x = 1000000 with battrigger, the stone monster's bar (smhb2) showing `health`.
    battrigger Bat(float health) => Behaviour<battrigger>("bat", bat =>
    {
        bat.gameObject.tag = "monster2";
        bat.transform.position = new Vector3(1000000f, 0f, 0f);
        Box(bat.gameObject, 100000f);
        Image bar = Add<Image>("bar", Obj("batmhb", bat.transform).transform);
        bar.rectTransform.localScale = new Vector3(health, 1f, 1f);
        bar.gameObject.AddComponent<smhb2>();
        bat.arrowsource = multiarrows.gameObject;
    });

    directions Directions() => Field<directions>(d =>
    {
        d.archer = Add<Animation>("archer").transform;
        d.multiarrows = multiarrows;
        (d.thirdarrow, d.fortharrow, d.fiftharrow) = (arrows[2], arrows[3], arrows[4]);
        d.maincastlehealthbar = castle.Find("castle health");
        d.coins = coins.transform.parent;
        d.firearea = circleArea;
        d.slider = slider;
        (d.crossbow, d.crossbow2) = (crossbow, crossbow2);
    });

    static void Touch()
    {
        Input.SetTouches(new Touch { phase = TouchPhase.Began });
        Engine.Frame();
        Input.SetTouches();
    }

    static void Click()
    {
        Input.SetMouseButton(0, true);
        Engine.Frame();
        Input.SetMouseButton(0, false);
        Engine.Frame();
    }

    [Fact]
    public void Directions_fires_the_multi_arrows_at_the_mouse_while_it_is_held_on_the_field()
    {
        Save("savemultiarrowsvalue.dat", new playerdata { mavalue = 2 });
        Engine.LoadScene("stage11");
        Directions();
        Monster<bluemonster4>(new Vector3(3200000f, 0f, 0f), 0.6f);
        Engine.Frame();
        Assert.False(multiarrows.gameObject.activeSelf);

        Input.mousePosition = onField;
        Input.SetMouseButton(0, true);
        Engine.Frame();
        Assert.Equal(new[] { true, true, true, true, false }, arrows.Select(a => a.activeInHierarchy));
        Engine.Frames(20);
        // The press put the camera on the mouse's world point (x 1260000, after a pan); it pans 160000 a frame past x = 3000000.
        Assert.Equal(3020000f, camera.transform.position.x);
        // One flight at a time, from the crossbow to the mouse's world point at the press, 4/90 of the way a frame.
        Assert.Equal(1033333f, multiarrows.position.x, 1f);
        Engine.Frames(22);
        Assert.Equal(0, stonemonstermoving.count);
        Engine.Frame();
        Assert.Equal(3, stonemonstermoving.count);

        Input.SetMouseButton(0, false);
        Engine.Frame();
        Assert.False(multiarrows.gameObject.activeSelf);
        // The release puts the camera on the mouse's world point, at its own depth.
        Assert.Equal(new Vector3(3480000f, 0f, -10f), camera.transform.position);
        // A second press keeps to the flight under way.
        Input.SetMouseButton(0, true);
        Engine.Frame();
        Assert.Equal(3404889f, multiarrows.position.x, 1f);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void Directions2_and_movecamera_fire_their_arrow_at_the_mouse_and_put_it_away_on_release(bool movecamera)
    {
        Engine.LoadScene("Day1");
        if (movecamera)
            Field<movecamera>(m => (m.AS, m.MULTIARROW, m.HB, m.FB, m.COINS) =
                (Audio(), multiarrows.gameObject, castle.Find("castle health").gameObject, circleArea.gameObject, coins.transform.parent.gameObject));
        else
            Field<directions2>(d => (d.arrow1, d.crossbow, d.crossbow2) = (multiarrows, crossbow, crossbow2));
        Input.mousePosition = onField;
        Engine.Frame();
        Input.SetMouseButton(0, true);
        Engine.Frames(5);
        Assert.True(multiarrows.gameObject.activeSelf);
        Assert.Equal(movecamera ? 1720000f : 640000f, camera.transform.position.x);
        // One flight at a time, from the crossbow to the mouse's world point, 1/45 of the way a frame.
        Assert.Equal(211111f, multiarrows.position.x, 1f);

        Vector3 to = camera.ScreenToWorldPoint(onField);
        Input.SetMouseButton(0, false);
        Engine.Frame();
        Assert.False(multiarrows.gameObject.activeSelf);
        // The release puts the camera on the mouse's world point, at its own depth.
        Assert.Equal(new Vector3(to.x, to.y, -10f), camera.transform.position);

        // A second press fires again, with one sound, and the flight goes on.
        Input.SetMouseButton(0, true);
        Engine.Frames(5);
        Assert.Equal(344444f, multiarrows.position.x, 1f);
        if (!movecamera)
            Assert.Equal(2, multiarrows.GetComponent<AudioSource>().played.Count);
    }

    [Theory]
    [InlineData(0f, 520000f)]
    [InlineData(5.5f, 677500f)]
    public void Battrigger_fires_on_a_touch_at_the_saved_rate_and_wears_the_bat_down_by_clicks_on_it(float rate, float x)
    {
        if (rate > 0f)
            Save("savegamedata14.dat", new playerdata { arrowfiringrate = rate });
        Engine.LoadScene("stage25");
        battrigger bat = Bat(2f);
        Input.mousePosition = new Vector3(1000f, 360f, 0f);
        Engine.Frame();
        Assert.False(multiarrows.gameObject.activeSelf);
        Assert.Equal(2f, smhb2.stonemhealth);

        Touch();
        Assert.True(multiarrows.gameObject.activeSelf);
        Engine.Frames(9);
        Touch();
        Engine.Frames(10);
        Assert.Equal(x, multiarrows.position.x, 1f);

        // A click costs the bat the arrow's strength; its release puts the camera on the bat.
        Click();
        Assert.Equal(1.5f, bat.transform.Find("batmhb/bar").localScale.x);
        Assert.Equal(new Vector3(1000000f, 0f, -10f), camera.transform.position);
        Input.mousePosition = new Vector3(640f, 360f, 0f);
        Click();
        Click();
        Assert.Equal(0, stonemonstermoving.count);
        Click();
        Assert.Equal(1, stonemonstermoving.count);
        Assert.Equal("1", coins.text);
        Assert.Null(GameObject.Find("bat"));
    }

    // The crossbows stand off the arrows' line, so a position taken for a direction shows.
    [Theory]
    [InlineData("directions")]
    [InlineData("directions2")]
    [InlineData("battrigger")]
    public void Aiming_turns_the_crossbows_and_the_arrows_to_the_mouse(string script)
    {
        Engine.LoadScene("aim");
        crossbow.position = new Vector3(100000f, -200000f, 0f);
        crossbow2.position = new Vector3(100000f, 200000f, 0f);
        Input.mousePosition = new Vector3(1100f, 560f, 0f);
        if (script == "directions")
            Directions();
        else if (script == "directions2")
            Field<directions2>(d => (d.arrow1, d.crossbow, d.crossbow2) = (multiarrows, crossbow, crossbow2));
        else
            Bat(100f);
        Engine.Frame();
        if (script == "battrigger")
            Touch();
        else
        {
            Input.SetMouseButton(0, true);
            Engine.Frame();
        }
        Vector3 aim = camera.ScreenToWorldPoint(Input.mousePosition);
        foreach (Transform bow in new[] { crossbow, crossbow2 })
            Near((aim - bow.position).normalized, bow.rotation * Vector3.right);
        // directions turn the arrows' right side to the mouse, battrigger their front.
        Near((aim - multiarrows.position).normalized, multiarrows.rotation * (script == "battrigger" ? Vector3.forward : Vector3.right));
    }

    static void Near(Vector3 expected, Vector3 actual) => Assert.True((expected - actual).magnitude < 1e-3f, expected + " != " + actual);

    [Theory]
    [InlineData(true, 40, 1)]
    [InlineData(false, 110, 15)]
    public void An_arrow_hides_on_hitting_a_bat_or_after_two_seconds_and_sleeps_while_hidden(bool onBat, int flying, int more)
    {
        Engine.LoadScene("stage25");
        Bat(100f);
        Input.mousePosition = new Vector3(1000f, onBat ? 360f : 560f, 0f);
        Engine.Frame();
        Touch();
        Engine.Frames(flying);
        Assert.True(multiarrows.gameObject.activeSelf);
        Assert.False(multiarrows.GetComponent<Rigidbody>().IsSleeping());
        Engine.Frames(more);
        Assert.False(multiarrows.gameObject.activeSelf);
        Assert.True(multiarrows.GetComponent<Rigidbody>().IsSleeping());
    }

    [Fact]
    public void Dragging_the_fire_button_takes_the_fire_area_onto_the_field_for_25_seconds_after_release()
    {
        Engine.LoadScene("stage12");
        Monster<bluemonster4>(new Vector3(3000000f, 0f, 0f));
        Engine.Frame();
        Assert.False(firearea.gameObject.activeSelf);

        Input.mousePosition = new Vector3(100f, 60f, 0f);
        Input.SetMouseButton(0, true);
        Engine.Frame();
        Assert.True(firearea.gameObject.activeSelf);
        Assert.Equal(15000f, (firearea.position - circleArea.position).magnitude, 1f);
        Engine.Frames(170);
        Assert.Equal(childfirearea.position, firearea.position);
        Assert.False(childfirearea.gameObject.activeSelf);

        Input.SetMouseButton(0, false);
        Engine.Frames(25 * 60);
        Assert.True(firearea.gameObject.activeSelf);
        Engine.Frames(2);
        Assert.False(firearea.gameObject.activeSelf);
        Assert.Equal(new Vector3(535566f, -2356f, 0f), firearea.position);
    }
}
