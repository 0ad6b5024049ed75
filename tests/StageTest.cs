using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// A stage as its scene holds it, in the scenes' world units: the castle at x = 0 with its crossbow
// and five multi-arrows tagged "player", the coins, the fire area, the loading slider, the camera
// and the monsters, whose fields are wired by name as the Inspector would.
public abstract class StageTest : GameTest
{
    protected Camera camera;
    protected Transform castle, multiarrows, crossbow, crossbow2, circleArea, firearea, childfirearea, monsters;
    protected readonly GameObject[] arrows = new GameObject[5];
    protected Text coins;
    protected TextMesh castletext;
    protected Slider slider;
    GameObject arrow;

    protected StageTest()
    {
        Engine.sceneBuilder = scene =>
        {
            camera = Add<Camera>("Main Camera");
            camera.gameObject.tag = "MainCamera";
            camera.orthographicSize = 360000f;
            camera.transform.position = new Vector3(640000f, 0f, -10f);
            castle = Obj("castle1_vectorized").transform;
            Transform bow = Obj("maincrossbow1", castle).transform;
            bow.position = new Vector3(100000f, 0f, 0f);
            multiarrows = Obj("multiarrows", bow).transform;
            multiarrows.gameObject.AddComponent<AudioSource>();
            multiarrows.gameObject.AddComponent<Rigidbody>();
            multiarrows.gameObject.AddComponent<multiarrows>();
            Box(multiarrows.gameObject, 20000f);
            for (int i = 0; i < 5; i++)
            {
                arrows[i] = Obj(i == 0 ? "windarrow7_vectorized" : "windarrow7_vectorized (" + i + ")", multiarrows);
                arrows[i].tag = "player";
                arrows[i].transform.localPosition = new Vector3(0f, (i - 2) * 80000f, 0f);
                Box(arrows[i], 20000f);
            }
            Transform bows = Obj("crossbow1", bow).transform;
            crossbow = Obj("crossbow1_root", bows).transform;
            crossbow2 = Obj("crossbow2", bows).transform;
            castletext = Obj("castletext", Obj("castle health2", Obj("castle health", castle).transform).transform).AddComponent<TextMesh>();
            coins = Text("coincount", Obj("coins").transform);
            circleArea = Obj("circle area").transform;
            circleArea.position = new Vector3(100000f, -300000f, 0f);
            firearea = Obj("mainfirearea", circleArea).transform;
            firearea.gameObject.tag = "firearea";
            Box(firearea.gameObject, 400000f);
            childfirearea = Obj("mainchildfirearea", circleArea).transform;
            childfirearea.position = new Vector3(2500000f, 0f, 0f);
            Movefirearea button = Obj("fire1", circleArea).AddComponent<Movefirearea>();
            button.firearea = firearea;
            button.childfirearea = childfirearea;
            button.arrow1 = multiarrows;
            Box(button.gameObject, 50000f);
            slider = Add<Slider>("slider");
            Image handle = Add<Image>("handle", slider.transform);
            handle.gameObject.AddComponent<Rigidbody>();
            slider.handleRect = handle.rectTransform;
            Obj("slidertarget", slider.transform);
            monsters = Obj("monsters").transform;
            arrow = Obj("arrow");
            Box(arrow, 10000f);
            arrow.SetActive(false);
        };
    }

    // The field the player presses on: a wide box around the stage, carrying a T.
    protected static T Field<T>(Action<T> wire) where T : Component => Behaviour<T>("field", field =>
    {
        field.gameObject.AddComponent<Collider>().size = new Vector3(8000000f, 720000f, 1f);
        field.transform.position = new Vector3(3000000f, 0f, 1f);
        wire(field);
    });

    protected static void Box(GameObject go, float size) => go.AddComponent<Collider>().size = new Vector3(size, size, size);

    // A monster starting at `at`, its fields wired by name: the stage's objects, its health bar (the
    // fields ending in "hb": parent and Image, filled to `health`) and, for a butterfly, three
    // waypoints 100000 apart towards the castle with a speed set for the scenes' scale.
    protected T Monster<T>(Vector3 at, float health = 1f) where T : MonoBehaviour
    {
        Dictionary<string, object> wired = new Dictionary<string, object>
        {
            ["slider"] = slider, ["slidertarget"] = slider.transform.Find("slidertarget"), ["coinscount"] = coins, ["firearea"] = firearea,
            ["childfirearea"] = childfirearea, ["castletext"] = castletext, ["monsters"] = monsters, ["target"] = castle
        };
        return Behaviour<T>(typeof(T).Name, monster =>
        {
            GameObject go = monster.gameObject;
            go.transform.position = at;
            Transform[] path = new Transform[3];
            for (int i = 0; i < 3; i++)
            {
                path[i] = Obj("waypoint " + i).transform;
                path[i].position = at + new Vector3(-100000f * i, 0f, 0f);
            }
            wired["waypoints"] = path;
            wired["movespeed"] = 120000f;
            go.AddComponent<Rigidbody>();
            go.AddComponent<AudioSource>();
            go.AddComponent<Animation>();
            Box(go, 100000f);
            Transform bar = Obj("health", go.transform).transform;
            Image image = Add<Image>("bar", bar);
            image.rectTransform.localScale = new Vector3(health, 1f, 1f);
            foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                if (wired.TryGetValue(field.Name, out object value))
                    field.SetValue(monster, value);
                else if (field.Name.EndsWith("hb"))
                    field.SetValue(monster, field.FieldType == typeof(Image) ? image : bar);
        }, monsters);
    }


    // An arrow with the given tag strikes the monster: one frame on it, then one away.
    protected void Shoot(Component monster, string tag = "player")
    {
        arrow.tag = tag;
        arrow.transform.position = monster.transform.position;
        arrow.SetActive(true);
        Engine.Frame();
        arrow.SetActive(false);
        Engine.Frame();
    }
}
