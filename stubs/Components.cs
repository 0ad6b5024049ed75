// Stand-in for the Unity engine's animation, audio, text, texture and GUI members the scripts use.
// Devices and renderers are plain: Animation and Animator keep what they were told to play or set,
// AudioSource keeps what it played, GUI records what was drawn in the frame for the host to read,
// and a RenderTexture is a plain array of pixels.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly Dictionary<string, int> integers = new Dictionary<string, int>();

        public void SetInteger(string name, int value) => integers[name] = value;
        public int GetInteger(string name) => integers.TryGetValue(name, out int value) ? value : 0;
    }

    public class Animation : Behaviour
    {
        string playing;

        public bool Play(string animation)
        {
            playing = animation;
            return true;
        }

        public bool IsPlaying(string name) => playing == name;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool playOnAwake { get; set; } = true;
        public bool isPlaying { get; private set; }
        // Every clip played so far.
        public readonly List<AudioClip> played = new List<AudioClip>();

        public void PlayOneShot(AudioClip clip)
        {
            played.Add(clip);
            isPlaying = true;
        }

        public void Stop() => isPlaying = false;
    }

    public class TextMesh : Component
    {
        public string text { get; set; }
    }

    public class LineRenderer : Component
    {
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class RenderTexture : Texture
    {
        public readonly Color[] pixels;

        public RenderTexture(int width, int height, Color fill)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
            Array.Fill(pixels, fill);
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out float value) ? value : 0f;
    }

    [Serializable]
    public class GUIStyle
    {
    }

    public static class GUI
    {
        // The texts drawn this frame, in order: what the screen shows.
        public static readonly List<string> drawn = new List<string>();

        public static void Box(Rect position, string text) => drawn.Add(text);
        public static void Label(Rect position, string text, GUIStyle style) => drawn.Add(text);

        // True when a click lands in the button (GUI rects count y from the top of the screen).
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            drawn.Add(text);
            Vector3 mouse = Input.mousePosition;
            return Input.GetMouseButtonDown(0) && position.Contains(new Vector2(mouse.x, Screen.height - mouse.y));
        }
    }

    // Public fields to and from one line of JSON through System.Text.Json; null strings are
    // written as "", and a blank line gives a record whose fields are all null.
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj)
        {
            JsonObject json = new JsonObject();
            foreach (FieldInfo field in obj.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                object value = field.GetValue(obj);
                json[field.Name] = field.FieldType == typeof(string) && value == null
                    ? JsonValue.Create("") : JsonSerializer.SerializeToNode(value, field.FieldType, options);
            }
            return json.ToJsonString();
        }

        public static T FromJson<T>(string json) =>
            string.IsNullOrWhiteSpace(json) ? Activator.CreateInstance<T>() : JsonSerializer.Deserialize<T>(json, options);
    }
}
