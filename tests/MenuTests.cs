/*
 * Walks the front screens, scene by scene. The test's sceneBuilder adds the start-menu,
 * second-screen and endless-mode scripts and keeps them in locals, then calls Build so that the
 * chapter menus get their scripts too. Escape steps back from ChaptersMenue3 to startmenue. The
 * buttons then move forward and back, and Exit sets Application.isQuitting.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests : MenuTest
{
    [Fact]
    public void Menu_buttons_and_escape_move_between_screens_and_exit_quits()
    {
        openchaptermenue play = null;
        newexitgame exit = null;
        backtostartmenue2 back = null;
        openendlessmode endless = null;
        BACKTOSTARTMENUE back1 = null;
        // The locals are reassigned on every load, so Step always calls the button of the scene
        // now loaded.
        Engine.sceneBuilder = scene =>
        {
            if (scene == "startmenue")
            {
                play = Behaviour<openchaptermenue>("play", b => b.AS = Audio());
                exit = Add<newexitgame>("exit");
            }
            if (scene == "2ndscreen")
            {
                Add<backb1>("escape");
                back = Add<backtostartmenue2>("back");
                endless = Wired<openendlessmode>("endless");
            }
            if (scene == "EndlessMode")
                back1 = Add<BACKTOSTARTMENUE>("back");
            Build(scene);
        };
        string[] escapes = { "ChaptersMenue3", "ChaptersMenue2", "ChaptersMenue1", "2ndscreen", "startmenue" };
        Engine.LoadScene(escapes[0]);
        for (int i = 1; i < escapes.Length; i++)
        {
            // The first frame lands the pending load. The escape load must then finish within the
            // single frame that Press runs.
            Engine.Frames(3);
            Assert.Equal(escapes[i - 1], Engine.loadedScene);
            Press(KeyCode.Escape);
            Assert.Equal(escapes[i], Engine.loadedScene);
        }

        void Step(Action button, string scene)
        {
            button();
            Engine.Frame();
            Assert.Equal(scene, Engine.loadedScene);
        }
        Step(play.openmainchaptermenue, "2ndscreen");
        Step(endless.openendless, "EndlessMode");
        Step(back1.BACK1, "2ndscreen");
        Step(back.back2, "startmenue");

        Assert.False(Application.isQuitting);
        exit.Exit();
        Assert.True(Application.isQuitting);
    }
}
