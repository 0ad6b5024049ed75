using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// The chapter menus and the stages as their scenes hold them: every object field of a script is
// wired to an object of its own, then the caller's wire sets what the scene shares or adds.
public abstract class MenuTest : GameTest
{
    static readonly MethodInfo addComponent = typeof(GameObject).GetMethod("AddComponent");

    protected chaptergui menu;
    protected cgui2 chapter2;
    protected cgui3 chapter3;
    protected bossmodechapter bossmode;
    protected BACKTOSTARTMENUE shop;
    protected openstage1 icon1;
    protected openstage10 icon10;
    protected openstage11 icon11;
    protected CLICKONSTAGE stageClick;

    protected MenuTest() => Engine.sceneBuilder = Build;

    protected void Build(string scene)
    {
        if (scene.StartsWith("ChaptersMenue") || scene == "bossmode")
        {
            Camera camera = Add<Camera>("camera");
            camera.gameObject.tag = "MainCamera";
            camera.transform.position = new Vector3(0, 0, -10);
            menu = Wired<chaptergui>("menu");
            chapter2 = Wired<cgui2>("chapter2");
            chapter3 = Wired<cgui3>("chapter3");
            bossmode = Wired<bossmodechapter>("bossmode", b => b.saveDay1 = menu.saveDay1);
            shop = Wired<BACKTOSTARTMENUE>("shop");
            icon1 = Icon<openstage1>(0);
            icon10 = Icon<openstage10>(2);
            icon11 = Icon<openstage11>(4);
            stageClick = Icon<CLICKONSTAGE>(6);
            foreach (Slider slider in new[] { icon1.slider, icon10.slider, icon11.slider, stageClick.slider })
                slider.gameObject.SetActive(false);
        }
        else if (scene.StartsWith("stage") || scene.StartsWith("Day"))
            Wired<cdcm>("stage", c =>
            {
                c.gameObject.AddComponent<Rigidbody>();
                c.gameObject.AddComponent<AudioSource>();
            });
    }

    protected static T Wired<T>(string name, Action<T> wire = null) where T : Component =>
        Behaviour<T>(name, behaviour =>
        {
            foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                Type type = field.FieldType;
                if (type == typeof(GameObject))
                    field.SetValue(behaviour, Obj(field.Name));
                else if (type == typeof(Transform))
                    field.SetValue(behaviour, Obj(field.Name).transform);
                else if (typeof(Component).IsAssignableFrom(type))
                    field.SetValue(behaviour, addComponent.MakeGenericMethod(type).Invoke(Obj(field.Name), null));
            }
            wire?.Invoke(behaviour);
        });

    // A stage icon with its collider at x on the menu's row of icons.
    static T Icon<T>(float x) where T : Component
    {
        T icon = Wired<T>(typeof(T).Name, b => b.transform.position = new Vector3(x, 0, 0));
        icon.gameObject.AddComponent<Collider>();
        return icon;
    }

    protected static void Open(string scene)
    {
        Engine.LoadScene(scene);
        Engine.Frame();
    }

    // One frame with mouse button 0 held or released over x on the row of icons (72 pixels a unit).
    protected static void Mouse(bool down, float x = 0)
    {
        Input.mousePosition = new Vector3(640 + 72 * x, 360, 0);
        Input.SetMouseButton(0, down);
        Engine.Frame();
    }

    protected static void Click(float x = 0)
    {
        Mouse(true, x);
        Mouse(false, x);
    }

    // savegame.json as cdcm appends it: a line a cleared stage ("7", "Day1"); "" is a blank line.
    protected static void Cleared(params string[] stages)
    {
        foreach (string stage in stages)
        {
            Gamedata line = new Gamedata();
            typeof(Gamedata).GetField("save" + (stage.StartsWith("Day") ? "" : "stage") + stage)?.SetValue(line, stage);
            File.AppendAllText(Application.persistentDataPath + "/savegame.json", (stage == "" ? "" : JsonUtility.ToJson(line)) + "\n");
        }
    }

    protected static string[] Stages(int from, int to) =>
        Enumerable.Range(from, to - from + 1).Select(n => n.ToString()).ToArray();
}
