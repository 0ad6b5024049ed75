using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts and the stand-in keep static state: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a reset engine, the scripts' static fields as the game starts them, and a
// fresh save folder. Scenes are built in code, their fields wired as the Inspector would.
public abstract class GameTest : IDisposable
{
    static readonly List<(FieldInfo field, object value)> initialStatics = new List<(FieldInfo, object)>();

    protected readonly string saves = Path.Combine(Path.GetTempPath(), "castle-tests-" + Guid.NewGuid().ToString("N"));

    static GameTest()
    {
        foreach (Type type in typeof(chaptergui).Assembly.GetTypes())
        {
            RuntimeHelpers.RunClassConstructor(type.TypeHandle);
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!field.IsLiteral && !field.IsInitOnly)
                    initialStatics.Add((field, field.GetValue(null)));
        }
    }

    protected GameTest()
    {
        foreach (var (field, value) in initialStatics)
            field.SetValue(null, value);
        Engine.Reset(saves);
    }

    public void Dispose() => Directory.Delete(saves, true);

    // An active object with the given components, under parent if one is given.
    protected static GameObject Obj(string name, Transform parent = null)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent, false);
        return go;
    }

    protected static T Add<T>(string name, Transform parent = null) where T : Component =>
        Obj(name, parent).AddComponent<T>();

    // A behaviour added to an inactive object, wired by the caller, then woken as a scene loads it.
    protected static T Behaviour<T>(string name, Action<T> wire, Transform parent = null) where T : Component
    {
        GameObject go = Obj(name, parent);
        go.SetActive(false);
        T behaviour = go.AddComponent<T>();
        wire(behaviour);
        go.SetActive(true);
        return behaviour;
    }

    // A .dat save file of the save folder, as the scripts write and read it.
    protected static void Save(string file, playerdata data)
    {
        using (FileStream stream = File.Create(Application.persistentDataPath + "/" + file))
            new BinaryFormatter().Serialize(stream, data);
    }

    protected static playerdata Load(string file)
    {
        using (FileStream stream = File.OpenRead(Application.persistentDataPath + "/" + file))
            return (playerdata)new BinaryFormatter().Deserialize(stream);
    }

    protected static Text Text(string name, Transform parent = null) => Add<Text>(name, parent);

    protected static AudioSource Audio(string name = "audio") => Add<AudioSource>(name);

    // One frame with the key pressed, then released.
    protected static void Press(KeyCode key)
    {
        Input.SetKey(key, true);
        Engine.Frame();
        Input.SetKey(key, false);
    }
}
