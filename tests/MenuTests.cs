using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void Menu_buttons_and_escape_move_between_screens_and_exit_quits()
    {
        openchaptermenue play = null;
        newexitgame exit = null;
        Engine.sceneBuilder = scene =>
        {
            if (scene == "startmenue")
            {
                play = Behaviour<openchaptermenue>("play", b => b.AS = Audio());
                exit = Add<newexitgame>("exit");
            }
            if (scene == "2ndscreen")
                Add<backb1>("back");
        };
        Engine.LoadScene("startmenue");
        Engine.Frame();

        play.openmainchaptermenue();
        Engine.Frame();
        Assert.Equal("2ndscreen", Engine.loadedScene);

        Engine.Frames(3);
        Assert.Equal("2ndscreen", Engine.loadedScene);
        Press(KeyCode.Escape);
        Assert.Equal("startmenue", Engine.loadedScene);

        Assert.False(Application.isQuitting);
        exit.Exit();
        Assert.True(Application.isQuitting);
    }
}
