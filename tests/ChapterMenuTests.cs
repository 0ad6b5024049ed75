/*
 * Drives the chapter menus that MenuTest builds. Each test writes cleared-stage lines to
 * savegame.json with Cleared, opens a menu scene, then calls a button method or moves the mouse
 * over an icon. It runs a frame and checks the loaded scene, the labels and the message. Build
 * reassigns menu, chapter2 and the other fields each time a menu scene loads, so a test that
 * reopens a menu works on the new scene's scripts. Save and Load reach the .dat files in the same
 * save folder the scripts use.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ChapterMenuTests : MenuTest
{
    /// <summary>
    /// Reads the public Text field named "stage" + n + "text" by reflection, so one loop can check
    /// any of 30 labels on whichever script holds them. For example, stage 12 reads stage12text.
    /// </summary>
    static string Label(object script, int stage) =>
        ((Text)script.GetType().GetField("stage" + stage + "text").GetValue(script)).text;

    // Presses a menu button and runs the frame its scene would load in; returns the menu's message.
    string Tap(Action button)
    {
        // Cleared first so that a message left by an earlier tap is not read again; a null result
        // means the button showed no message.
        menu.informations.text = null;
        button();
        // A load the button requested takes effect at the end of this frame, so the caller can
        // read Engine.loadedScene straight after.
        Engine.Frame();
        return menu.informations.text;
    }

    [Fact]
    public void Shop_opens_once_stage1_is_cleared_even_after_Day1()
    {
        // The Day1 line comes after the stage1 line, so the shop has to find stage1 whatever
        // follows it.
        Cleared("Day1", "1");
        Open("ChaptersMenue1");
        shop.Shopping();
        Engine.Frame();
        Assert.Equal("shopping", Engine.loadedScene);
    }

    [Fact]
    public void Shop_asks_for_stage1_without_a_save_or_a_stage1_line()
    {
        Open("ChaptersMenue1");
        // The first pass writes no lines at all. The second adds a Day1 line, a blank line and a
        // stage2 line, so neither pass has a stage1 line.
        foreach (string[] save in new[] { new string[0], new[] { "Day1", "", "2" } })
        {
            Cleared(save);
            shop.INFO.text = null;
            shop.Shopping();
            Engine.Frame();
            Assert.Equal("Please complete stage1.", shop.INFO.text);
            Assert.Equal("ChaptersMenue1", Engine.loadedScene);
        }
    }

    [Fact]
    public void Menus_show_the_cleared_stages_and_the_coins()
    {
        // The blank line and the missing stage 2 leave label 2 null, and the coins come from a
        // separate .dat file.
        Cleared("1", "", "12", "25", "Day1");
        Save("savegamedata10.dat", new playerdata { coinscount = 120 });
        Open("ChaptersMenue1");
        Assert.Equal(new[] { "stage1 completed", null, "stage12 completed", "stage25 completed" },
            new[] { 1, 2, 12, 25 }.Select(n => Label(menu, n)));
        Assert.Equal("120", menu.coincount.text);
        Assert.Equal("stage12 completed", chapter2.stage12text.text);
        Assert.Equal("stage25 completed", chapter3.stage25text.text);
        // bossmode was wired to menu's saveDay1 Text in Build, so this label is shared by both
        // scripts.
        Assert.Equal("Day1 completed", bossmode.saveDay1.text);
        Assert.Null(bossmode.saveDay2.text);
    }

    [Fact]
    public void Each_label_shows_its_own_stage_only()
    {
        // Index 0, 2, 4… picks the odd stages "1", "3" … "29", plus Day2 without Day1.
        Cleared(Stages(1, 30).Where((stage, i) => i % 2 == 0).Append("Day2").ToArray());
        Open("bossmode");
        for (int n = 1; n <= 30; n++)
        {
            string shown = n % 2 == 1 ? "stage" + n + " completed" : null;
            Assert.Equal(shown, Label(menu, n));
            // Only stages 11–20 are checked on chapter2 and 21–30 on chapter3.
            if (n > 10)
                Assert.Equal(shown, Label(n <= 20 ? chapter2 : chapter3, n));
        }
        Assert.Null(bossmode.saveDay1.text);
        Assert.Equal("Day2 completed", bossmode.saveDay2.text);
    }

    [Fact]
    public void A_stage_button_opens_its_stage_behind_the_loading_slider()
    {
        Cleared("1");
        Open("ChaptersMenue1");
        menu.Openstage2();
        Assert.True(menu.loading.activeSelf);
        Assert.True(menu.slider.gameObject.activeSelf);
        float first = menu.slider.value;
        Engine.Frame();
        // The slider already shows progress right after the call and has grown by the next frame.
        Assert.True(first > 0 && menu.slider.value > first);
        Assert.Equal("stage2", Engine.loadedScene);
    }

    [Fact]
    public void Each_stage_needs_the_one_before_but_1_11_21_and_endless_mode_are_open()
    {
        Cleared(Stages(1, 30).Where((stage, i) => i % 2 == 0).ToArray());
        for (int n = 1; n <= 30; n++)
        {
            // Reopened on each pass, because a successful tap leaves the menu for a stage scene.
            Open("ChaptersMenue1");
            // Only odd stages are cleared, so an even stage has its predecessor cleared. For 1, 11
            // and 21 the predecessor is not checked at all. For example, n = 3 gets "please
            // complete stage2" and the menu stays loaded.
            bool open = n % 2 == 0 || n % 10 == 1;
            Assert.Equal(open ? null : "please complete stage" + (n - 1),
                Tap(() => typeof(chaptergui).GetMethod("Openstage" + n).Invoke(menu, null)));
            Assert.Equal(open ? "stage" + n : "ChaptersMenue1", Engine.loadedScene);
        }
        Open("ChaptersMenue1");
        Tap(menu.endlessmode);
        Assert.Equal("EndlessMode", Engine.loadedScene);
    }

    [Fact]
    public void Day2_needs_Day1()
    {
        Open("bossmode");
        Assert.Equal("please complete Day1", Tap(menu.OpenDay2));
        Tap(menu.OpenDay1);
        Assert.Equal("Day1", Engine.loadedScene);
        Cleared("Day1");
        Open("bossmode");
        Tap(menu.OpenDay2);
        Assert.Equal("Day2", Engine.loadedScene);
    }

    [Fact]
    public void A_chapter_needs_all_its_stages()
    {
        // Stages 10 and 20 are missing, so both chapter buttons refuse.
        Cleared(Stages(1, 9).Concat(Stages(11, 19)).ToArray());
        Open("ChaptersMenue1");
        Assert.Equal("please complete all stages", Tap(menu.Openchaper2));
        Assert.Equal("please complete all stages", Tap(menu.Openchaper3));
        Assert.Equal("ChaptersMenue1", Engine.loadedScene);
        Cleared("10", "20");
        Open("ChaptersMenue1");
        Tap(menu.Openchaper2);
        Assert.Equal("ChaptersMenue2", Engine.loadedScene);
        // After this load, menu is the script built for ChaptersMenue2, and the chapter 3 button
        // is called on it.
        Engine.Frame();
        Tap(menu.Openchaper3);
        Assert.Equal("ChaptersMenue3", Engine.loadedScene);
    }

    [Fact]
    public void A_panel_button_shows_its_panel_alone()
    {
        Open("ChaptersMenue1");
        var panels = new (Action show, Transform panel)[]
        {
            (menu.Showarrowmenue, menu.arrowmenue), (menu.Showcrossbowmenue, menu.crosssbowmenue),
            (menu.Showcastlemenue, menu.castlemenue), (menu.Showmainchapter1emenue, menu.chapter1menue),
        };
        foreach (var (show, panel) in panels)
        {
            show();
            // Compares, in the array's order, which panels should be active with which are active,
            // so exactly one panel is shown each time.
            Assert.Equal(panels.Select(p => p.panel == panel), panels.Select(p => p.panel.gameObject.activeSelf));
            // The message text is visible only while the chapter 1 panel is up.
            Assert.Equal(panel == menu.chapter1menue, menu.informations.gameObject.activeSelf);
        }
    }

    [Fact]
    public void Dragging_the_stage1_icon_opens_stage1_with_its_slider()
    {
        Open("ChaptersMenue1");
        // At x = 0 the mouse stands at pixel 640, over icon1.
        Mouse(true);
        Assert.True(icon1.slider.gameObject.activeSelf);
        Assert.True(icon1.slider.value > 0);
        Mouse(true);
        Assert.Equal("stage1", Engine.loadedScene);
        // Held over two frames, the icon started one load: one sound, one slider's progress.
        Assert.Single(icon1.AS.played);
        Assert.Equal(0.006f, icon1.slider.value, 4);
    }

    [Fact]
    public void Clearing_stages_9_and_10_opens_the_icons_of_stages_10_and_11()
    {
        // Holds the button over x for two frames, then releases it; icons sit at x 0, 2, 4 and 6.
        void Drag(float x, string scene)
        {
            Mouse(true, x);
            Mouse(true, x);
            Mouse(false, x);
            Assert.Equal(scene, Engine.loadedScene);
        }
        Open("ChaptersMenue1");
        Drag(2, "ChaptersMenue1");
        // Stage 9 is not cleared, so the stage 10 icon neither loads nor shows its slider.
        Assert.False(icon10.slider.gameObject.activeSelf);
        Open("stage9");
        // The click in stage9 has to save it as cleared and lead back to ChaptersMenue1, where the
        // following drags are expected to run.
        Click();
        // Stage 10 is not yet cleared, so the stage 11 icon refuses.
        Drag(4, "ChaptersMenue1");
        Drag(2, "stage10");
        Assert.Single(icon10.AS.played);
        Click();
        Drag(4, "stage11");
        Assert.Single(icon11.AS.played);
        // Every menu read savegame.json as it opened: a clear after them is still saved and shown.
        Click();
        Assert.Equal("ChaptersMenue2", Engine.loadedScene);
        Assert.Equal("stage11 completed", chapter2.stage11text.text);
    }

    [Fact]
    public void Clicking_the_stage_counts_and_saves_stage2end_and_shows_its_slider()
    {
        Open("ChaptersMenue1");
        // Pixel 640 + 72 × 6 = 1072 is over stageClick. Each click raises the saved stage2end by
        // one, and the first click leaves 2.
        Click(6);
        Assert.True(stageClick.slider.gameObject.activeSelf);
        Assert.False(stageClick.maincoins.activeSelf);
        Assert.Equal(2, Load("savegamedata1.dat").stage2end);
        Click(6);
        Assert.Equal(3, Load("savegamedata1.dat").stage2end);
    }
}
