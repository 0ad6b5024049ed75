// The host's part: a stand-in for the scenes. It builds in code the objects the chapter menu and
// stage scenes hold, wires the scripts' fields as the Inspector would, plays the game's main path
// with mouse input and prints what the screen shows. All the game's logic is in the scripts.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene when Engine.sceneBuilder asks for it, and keeps in static fields the objects
/// it reads later, so Main and PlayStage always see the newest build of a scene.
/// </summary>
static class Program
{
    // The scripts measure the world in millions of units (the camera pans to x 3.9e6, a bat steps
    // 14000 a frame). directions puts the camera on the mouse's world point at each press, keeping
    // its depth, which the mouse is given too, so the arrows fly to the mouse's world point, twice
    // as deep: the play plane. The field's touch box lies between, where the mouse ray meets it.
    const float Depth = 10f, Plane = 2f * Depth, ViewSize = 1.5e6f;

    /// <summary>
    /// BuildMenu reassigns this each time a menu scene is built, so ShowMenu reads the latest build
    /// and never a destroyed one.
    /// </summary>
    static chaptergui menu;
    /// <summary>
    /// BuildStage sets these. The loop ends when monsters has no children, and the x scale of the
    /// bat's health bar image is read as its health.
    /// </summary>
    static Transform monsters, monster, monsterHealth;
    static TextMesh castleText;
    static Image castleBar;
    static Text coins;

    static void Main(string[] args)
    {
        // Takes exactly one argument, the save folder. Reset makes it the persistent data path and
        // creates the folder.
        if (args.Length != 1)
        {
            Console.WriteLine("usage: dotnet run --project example -- SAVEFOLDER");
            return;
        }
        Engine.Reset(args[0]);
        // Scene names are matched by prefix, so every ChaptersMenue or stage scene gets the same
        // build, and any other name builds nothing.
        Engine.sceneBuilder = scene =>
        {
            if (scene.StartsWith("ChaptersMenue"))
                BuildMenu();
            else if (scene.StartsWith("stage"))
                BuildStage();
        };
        Engine.LoadScene("ChaptersMenue1");
        // LoadScene only builds the objects, so one frame has to run before the buttons are
        // pressed, letting the menu's behaviours run Start.
        Engine.Frame();
        ShowMenu();

        // Stage 2 is tried first. If the loading panel stays inactive, the informations text is
        // printed instead and stage 1 is opened.
        menu.Openstage2();
        Console.WriteLine("press stage 2: " + (menu.loading.activeSelf ? "opening" : menu.informations.text));
        if (!menu.loading.activeSelf)
            menu.Openstage1();
        // A scene change is applied only at the end of a frame, so each pass prints the slider and
        // then runs the next frame.
        while (!Engine.loadedScene.StartsWith("stage"))
        {
            Console.WriteLine("loading slider " + menu.slider.value.ToString("0.00"));
            Engine.Frame();
        }

        PlayStage();
        // One more frame after play, in which a scene load requested during play can take effect
        // and rebuild the menu that ShowMenu prints.
        Engine.Frame();
        ShowMenu();
    }

    /// <summary>
    /// Creates a named object and parents it without keeping its world position; a null parent
    /// leaves it at the root. Returns the new component of type T.
    /// </summary>
    static T Add<T>(string name, Transform parent = null) where T : Component
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent, false);
        return go.AddComponent<T>();
    }

    /// <summary>
    /// Places a box collider of the given size at world x, y on the play plane. The position is set
    /// after parenting, so it is a world position whatever the parent is.
    /// </summary>
    static Transform At(string name, float x, float y, Vector3 size, Transform parent = null)
    {
        Collider collider = Add<Collider>(name, parent);
        collider.size = size;
        collider.transform.position = new Vector3(x, y, Plane);
        return collider.transform;
    }

    static void BuildMenu()
    {
        // Panels are bare GameObjects with no components.
        GameObject Panel(string name) => new GameObject(name);
        Text Label(string name, string text)
        {
            Text label = Add<Text>(name);
            label.text = text;
            return label;
        }
        // Every chaptergui field is wired here, before any frame runs, so all of them are set by
        // the time Start is called.
        menu = Add<chaptergui>("chapters");
        menu.AS = menu.gameObject.AddComponent<AudioSource>();
        menu.loading = Panel("loading");
        menu.nextworld = Panel("next world");
        menu.maincoins = Panel("coins panel");
        menu.shoping = Panel("shop");
        menu.arrowmenue = Panel("arrow menu").transform;
        menu.crosssbowmenue = Panel("crossbow menu").transform;
        menu.castlemenue = Panel("castle menu").transform;
        menu.chapter1menue = Panel("chapter 1").transform;
        menu.slider = Add<Slider>("loading slider");
        menu.mainhomebutton = Add<Button>("home");
        menu.coincount = Label("coins", "0");
        menu.informations = Label("informations", "");
        menu.stage1text = Label("stage1", "stage1");
        menu.stage2text = Label("stage2", "stage2");
    }

    static void ShowMenu() =>
        Console.WriteLine(Engine.loadedScene + ": [" + menu.stage1text.text + "] [" + menu.stage2text.text + "] coins " + menu.coincount.text);

    static void BuildStage()
    {
        // The castle sits at the origin on the play plane, 8e5 wide and 1.5e6 tall. It has a body,
        // an audio source and a text mesh child that is handed to castle1 as castletext.
        Transform castle = At("castle", 0f, 0f, new Vector3(8e5f, 1.5e6f, 10f));
        castle.gameObject.AddComponent<Rigidbody>();
        castle.gameObject.AddComponent<AudioSource>();
        castleText = Add<TextMesh>("castle text", castle);
        castle.gameObject.AddComponent<castle1>().castletext = castleText;
        // Crossbows are children of the castle, placed by world position: the first at y 2e5 above
        // the castle's centre, the second at y -2e5 below it.
        Transform Crossbow(string name, float y)
        {
            Transform crossbow = new GameObject(name).transform;
            crossbow.SetParent(castle, false);
            crossbow.position = new Vector3(4e5f, y, Plane);
            return crossbow;
        }
        Transform crossbow = Crossbow("crossbow", 2e5f);
        Transform archer = Add<Animation>("archer", castle).transform;

        // Tagged MainCamera so that Camera.main finds it. With orthographic size 1.5e6, the 720
        // pixel high screen spans 3e6 units.
        Camera camera = Add<Camera>("Main Camera");
        camera.gameObject.tag = "MainCamera";
        camera.orthographicSize = ViewSize;
        camera.transform.position = new Vector3(0f, 0f, Depth);

        castleBar = Add<Image>("castle bar");
        castleBar.gameObject.AddComponent<castlehealth3>();
        coins = Add<Text>("coins");
        Slider progress = Add<Slider>("progress");
        progress.handleRect = Add<Image>("handle", progress.transform).rectTransform;
        progress.handleRect.gameObject.AddComponent<Rigidbody>();
        Transform progressEnd = new GameObject("progress end").transform;
        Transform fireArea = new GameObject("fire area").transform;
        Transform fire = new GameObject("fire").transform;
        fire.SetParent(fireArea, false);

        // The arrow group starts at the crossbow's world point and is tagged player. Arrows 3 to 5
        // are its children, offset 1e5 above, 1e5 below and 2e5 above it.
        Transform arrows = At("multiarrows", crossbow.position.x, crossbow.position.y, new Vector3(2e5f, 1e5f, 10f));
        arrows.gameObject.tag = "player";
        arrows.gameObject.AddComponent<AudioSource>();
        arrows.gameObject.AddComponent<Rigidbody>();
        arrows.gameObject.AddComponent<multiarrows>();
        GameObject Arrow(string name, float y)
        {
            Transform arrow = At(name, arrows.position.x, arrows.position.y + y, new Vector3(2e5f, 1e5f, 10f), arrows);
            arrow.gameObject.tag = "player";
            return arrow.gameObject;
        }

        cdcm stage = Add<cdcm>("stage");
        stage.gameObject.AddComponent<AudioSource>();
        stage.winsound = Add<AudioSource>("win sound");
        monsters = new GameObject("monsters").transform;
        stage.monsters = monsters;

        Transform wall = new GameObject("monster target").transform;
        wall.position = new Vector3(6e5f, 0f, Plane);
        // The bat starts at x 6e6, off the right of the view, as a child of monsters, turned -90
        // degrees about y. Its wall target is at x 6e5.
        monster = At("bat", 6e6f, 0f, new Vector3(4e5f, 4e5f, 10f), monsters);
        monster.gameObject.tag = "monster2";
        monster.rotation = Quaternion.Euler(new Vector3(0f, -90f, 0f));
        monster.gameObject.AddComponent<Rigidbody>();
        monster.gameObject.AddComponent<AudioSource>();
        Transform healthBar = new GameObject("bat health").transform;
        healthBar.SetParent(monster, false);
        Image health = Add<Image>("bar", healthBar);
        // The bar starts at an x scale of 3, which PlayStage takes as full health.
        health.rectTransform.localScale = new Vector3(3f, 1f, 1f);
        monsterHealth = health.transform;
        batmoving bat = monster.gameObject.AddComponent<batmoving>();
        bat.target = wall;
        bat.maingmhb = healthBar;
        bat.gmhb = health;
        bat.coinscount = coins;
        bat.castletext = castleText;
        bat.firearea = fireArea;
        bat.childfirearea = fire;
        bat.slider = progress;
        bat.slidertarget = progressEnd;

        // A 1.2e7 by 4e6 box at depth 15 that covers the play area and carries directions, which
        // is given the crossbows, arrows, bars and fire area.
        Collider field = Add<Collider>("field");
        field.size = new Vector3(1.2e7f, 4e6f, 1f);
        field.transform.position = new Vector3(4e6f, 0f, Plane - Depth / 2f);
        directions aim = field.gameObject.AddComponent<directions>();
        aim.archer = archer;
        aim.crossbow = crossbow;
        aim.crossbow2 = Crossbow("crossbow 2", -2e5f);
        aim.multiarrows = arrows;
        aim.thirdarrow = Arrow("arrow 3", 1e5f);
        aim.fortharrow = Arrow("arrow 4", -1e5f);
        aim.fiftharrow = Arrow("arrow 5", 2e5f);
        aim.maincastlehealthbar = castleBar.transform;
        aim.coins = coins.transform;
        aim.slider = progress;
        aim.firearea = fireArea;
    }

    // The player holds the mouse on the monster (at the screen's edge while it is out of sight)
    // until its health bar is empty, then touches the cleared screen.
    static void PlayStage()
    {
        Engine.Frame();
        Console.WriteLine(Engine.loadedScene + ": castle " + castleText.text + " (bar " + castleBar.fillAmount.ToString("0.00") + "), a monster walks at it from x " + monster.position.x.ToString("0") + ", coins " + coins.text);
        float health = monsterHealth.localScale.x;
        // Stops when monsters has no children left, or after 2999 frames.
        for (int frame = 1; monsters.childCount > 0 && frame < 3000; frame++)
        {
            Camera camera = Camera.main;
            // Converts the world offset from the camera to pixels. With 720 / (2 × 1.5e6) = 2.4e-4
            // pixels per unit, a bat 6e6 ahead lies 1440 px right of centre, and 640 + 1440 is
            // clamped to 1279, the right edge.
            Vector3 onScreen = (monster.position - camera.transform.position) * (Screen.height / (2f * camera.orthographicSize));
            Input.mousePosition = new Vector3(Mathf.Clamp(Screen.width / 2f + onScreen.x, 0f, Screen.width - 1), Mathf.Clamp(Screen.height / 2f + onScreen.y, 0f, Screen.height - 1), Depth);
            // The button is held while the last seen health is above zero and let go once it
            // reaches zero.
            Input.SetMouseButton(0, health > 0f);
            Engine.Frame();
            // Health is compared by exact float equality, so any change in the bar's x scale is
            // reported as a hit.
            if (monsterHealth.localScale.x != health)
            {
                health = monsterHealth.localScale.x;
                Console.WriteLine("frame " + frame + ": an arrow hits, monster health " + health + " at x " + monster.position.x.ToString("0") + ", coins " + coins.text);
            }
        }
        Engine.Frame();
        // GUI.drawn is cleared at the start of every frame, so this lists only the texts the last
        // frame drew, with blanks removed.
        Console.WriteLine("screen: " + string.Join(" | ", GUI.drawn.FindAll(text => text != "")) + "; castle " + castleText.text + ", coins " + coins.text);
        // Pressed for one frame only. The release takes effect in the frame that Main runs next.
        Input.SetMouseButton(0, true);
        Engine.Frame();
        Input.SetMouseButton(0, false);
    }
}
