// Stand-in for the Unity engine's player loop. Engine is the stand-in's own host API (not an engine
// type): the host (example/, tests/) resets it, loads a scene by name through its sceneBuilder
// (which builds the scene's objects in code) and runs frames. One frame: Start for behaviours not
// yet started, Update, coroutines and invokes, trigger messages, mouse messages, OnGUI,
// OnRenderImage on the main camera, then deferred destroys and a scene change. Messages are found
// by name, private ones included; an exception in one is written to the console and the frame
// goes on. Time, Application, Screen, Debug and Random, which it drives, are here too.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class Engine
    {
        public static float frameLength = 1f / 60f;
        // Builds the objects of the named scene, as the scene file would hold them.
        public static Action<string> sceneBuilder;
        // The scene list of the build, for SceneManager.LoadSceneAsync(index).
        public static string[] buildScenes = new string[0];
        public static int frameCount { get; private set; }
        public static string loadedScene { get; private set; } = "";

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static float time;
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(MonoBehaviour behaviour, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<(Object target, float at)> destroys = new List<(Object, float)>();
        static readonly List<(string scene, int frame, AsyncOperation operation)> loads = new List<(string, int, AsyncOperation)>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static GameObject hovered, pressed;
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        // A new engine: no objects, no scene, time 0, no input, saves in saveFolder.
        public static void Reset(string saveFolder)
        {
            objects.Clear();
            coroutines.Clear();
            invokes.Clear();
            destroys.Clear();
            loads.Clear();
            touching.Clear();
            hovered = pressed = null;
            frameCount = 0;
            time = 0f;
            frameLength = 1f / 60f;
            Time.timeScale = 1f;
            Time.deltaTime = 0f;
            Time.realtimeSinceStartup = 0f;
            Input.Reset();
            GUI.drawn.Clear();
            Screen.width = 1280;
            Screen.height = 720;
            sceneBuilder = null;
            buildScenes = new string[0];
            loadedScene = "";
            Random.generator = new System.Random(0);
            Application.isQuitting = false;
            Application.persistentDataPath = saveFolder;
            DragonBones.UnityFactory.factory = new DragonBones.UnityFactory();
        }

        // Opens a scene at once, as the player does with its first scene.
        public static void LoadScene(string name)
        {
            foreach (GameObject go in objects.ToArray())
                DestroyNow(go);
            loads.Clear();
            loadedScene = name;
            sceneBuilder?.Invoke(name);
        }

        public static void Frames(int count)
        {
            for (int i = 0; i < count; i++)
                Frame();
        }

        public static void Frame()
        {
            frameCount++;
            // Each frame advances by a fixed 1/60 second times timeScale, and realtimeSinceStartup
            // by the same unscaled step. In Unity, both follow the measured wall-clock frame time.
            Time.deltaTime = frameLength * Time.timeScale;
            time += Time.deltaTime;
            Time.realtimeSinceStartup += frameLength;
            GUI.drawn.Clear();

            List<MonoBehaviour> behaviours = Behaviours();
            foreach (MonoBehaviour behaviour in behaviours)
                if (!behaviour.started && behaviour.isActiveAndEnabled)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            foreach (MonoBehaviour behaviour in behaviours)
                if (behaviour.started && behaviour.isActiveAndEnabled)
                    Send(behaviour, "Update");

            RunCoroutines();
            RunInvokes();
            // Trigger messages are sent after Update, coroutines and invokes, unlike Unity, which
            // sends them from its physics step before Update.
            SendTriggers();
            SendMouse();
            foreach (MonoBehaviour behaviour in Behaviours())
                if (behaviour.started && behaviour.isActiveAndEnabled)
                    Send(behaviour, "OnGUI");
            RenderImage();

            foreach (var entry in destroys.Where(d => d.at <= time).ToList())
            {
                destroys.Remove(entry);
                DestroyNow(entry.target);
            }
            var load = loads.FirstOrDefault(l => l.frame <= frameCount);
            if (load.scene != null)
            {
                foreach (var request in loads)
                    if (request.operation != null)
                        request.operation.isDone = true;
                LoadScene(load.scene);
            }
            Input.EndFrame();
        }

        static List<MonoBehaviour> Behaviours() =>
            objects.ToArray().SelectMany(go => go.components.ToArray()).OfType<MonoBehaviour>().ToList();

        // Calls the named message on one behaviour, if its class (or a base class) declares it.
        internal static void Send(MonoBehaviour behaviour, string message, params object[] args)
        {
            if (!messages.TryGetValue((behaviour.GetType(), message), out MethodInfo method))
            {
                for (Type type = behaviour.GetType(); method == null && type != null; type = type.BaseType)
                    method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == message);
                messages[(behaviour.GetType(), message)] = method;
            }
            if (method == null)
                return;
            try
            {
                method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
            }
        }

        static void SendToObject(GameObject go, string message, params object[] args)
        {
            foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().ToArray())
                if (go.activeInHierarchy)
                    Send(behaviour, message, args);
        }

        // Awake once, then OnEnable, for a behaviour whose object is active.
        internal static void Activate(MonoBehaviour behaviour)
        {
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                Send(behaviour, "Awake");
            }
            if (behaviour.enabled && !behaviour.onEnableCalled && behaviour.gameObject.activeInHierarchy)
            {
                behaviour.onEnableCalled = true;
                Send(behaviour, "OnEnable");
            }
        }

        static void Deactivate(MonoBehaviour behaviour)
        {
            if (behaviour.onEnableCalled)
            {
                behaviour.onEnableCalled = false;
                Send(behaviour, "OnDisable");
            }
        }

        internal static void EnabledChanged(MonoBehaviour behaviour)
        {
            if (!behaviour.gameObject.activeInHierarchy)
                return;
            if (behaviour.enabled)
                Activate(behaviour);
            else
                Deactivate(behaviour);
        }

        // An object's activation reaches its children that are active themselves. A deactivated
        // object's colliders lose their contacts: active again, they enter anew.
        internal static void ActiveChanged(Transform transform, bool active)
        {
            if (!active)
                touching.RemoveWhere(pair => pair.Item1.gameObject == transform.gameObject || pair.Item2.gameObject == transform.gameObject);
            foreach (MonoBehaviour behaviour in transform.gameObject.components.OfType<MonoBehaviour>().ToArray())
            {
                if (active)
                    Activate(behaviour);
                else
                {
                    Deactivate(behaviour);
                    StopAll(behaviour);
                }
            }
            foreach (Transform child in transform.children.ToArray())
                if (child.gameObject.activeSelf)
                    ActiveChanged(child, active);
        }

        static void StopAll(MonoBehaviour behaviour)
        {
            foreach (Coroutine coroutine in coroutines.Where(c => c.owner == behaviour).ToList())
                coroutines.Remove(coroutine);
            CancelInvoke(behaviour);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.Log("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        internal static void StopCoroutine(MonoBehaviour owner, IEnumerator routine) =>
            coroutines.RemoveAll(c => c.owner == owner && c.routine == routine);

        // Runs a coroutine to its next yield and notes what it waits for.
        static void Step(Coroutine coroutine)
        {
            bool more;
            try
            {
                more = coroutine.routine.MoveNext();
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                more = false;
            }
            if (!more)
            {
                coroutine.done = true;
                coroutines.Remove(coroutine);
                return;
            }
            coroutine.resumeFrame = frameCount + 1;
            coroutine.resumeTime = 0f;
            coroutine.waitingFor = null;
            if (coroutine.routine.Current is WaitForSeconds wait)
                coroutine.resumeTime = time + wait.seconds;
            else if (coroutine.routine.Current is Coroutine nested)
                coroutine.waitingFor = nested;
        }

        static void RunCoroutines()
        {
            foreach (Coroutine coroutine in coroutines.ToList())
            {
                if (!coroutines.Contains(coroutine))
                    continue;
                bool ready = coroutine.waitingFor != null
                    ? coroutine.waitingFor.done
                    : frameCount >= coroutine.resumeFrame && time >= coroutine.resumeTime;
                if (ready)
                    Step(coroutine);
            }
        }

        internal static void Invoke(MonoBehaviour behaviour, string method, float delay) =>
            invokes.Add((behaviour, method, time + delay));

        internal static void CancelInvoke(MonoBehaviour behaviour) => invokes.RemoveAll(i => i.behaviour == behaviour);

        static void RunInvokes()
        {
            foreach (var entry in invokes.Where(i => i.at <= time).ToList())
            {
                if (!invokes.Remove(entry))
                    continue;
                if (entry.behaviour.gameObject.activeInHierarchy)
                    Send(entry.behaviour, entry.method);
            }
        }

        internal static void Destroy(Object target, float delay) => destroys.Add((target, time + delay));

        /// <summary>
        /// Destroyed behaviours get OnDisable but no OnDestroy here, unlike Unity, which sends
        /// OnDestroy to each of them.
        /// </summary>
        static void DestroyNow(Object target)
        {
            if (target == null || target.destroyed || !(target is GameObject go))
                return;
            foreach (Transform child in go.transform.children.ToArray())
                DestroyNow(child.gameObject);
            if (go.activeInHierarchy)
                foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>())
                    Deactivate(behaviour);
            foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>())
                StopAll(behaviour);
            go.transform.parent?.children.Remove(go.transform);
            go.destroyed = true;
            objects.Remove(go);
        }

        internal static void RequestLoad(string scene, int frame, AsyncOperation operation) =>
            loads.Add((scene, frame, operation));

        internal static IEnumerable<Collider> Colliders() =>
            objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<Collider>()).ToList();

        // Overlapping boxes: OnTriggerEnter once, OnTriggerStay each frame after, OnTriggerExit when they part.
        static void SendTriggers()
        {
            // Overlapping active colliders on different objects get trigger messages with no
            // Rigidbody check here, unlike Unity, which sends them only when at least one of the
            // pair has a Rigidbody.
            List<Collider> colliders = Colliders().ToList();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if (colliders[i].gameObject != colliders[j].gameObject && colliders[i].Overlaps(colliders[j]))
                        now.Add(colliders[i].id < colliders[j].id ? (colliders[i], colliders[j]) : (colliders[j], colliders[i]));
            HashSet<(Collider, Collider)> before = touching;
            touching = now;
            foreach (var (a, b) in now.ToList())
            {
                string message = before.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
                SendToObject(a.gameObject, message, b);
                SendToObject(b.gameObject, message, a);
            }
            foreach (var (a, b) in before)
                if (!now.Contains((a, b)) && a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy)
                {
                    SendToObject(a.gameObject, "OnTriggerExit", b);
                    SendToObject(b.gameObject, "OnTriggerExit", a);
                }
        }

        // The collider under the mouse gets OnMouseDown, OnMouseDrag while held, OnMouseUp and
        // OnMouseExit; a click handler under it gets OnPointerClick on a press and release.
        static void SendMouse()
        {
            // No OnMouseEnter, OnMouseOver or OnMouseUpAsButton is ever sent here, unlike Unity,
            // which sends all three.
            Camera camera = Camera.main;
            GameObject under = camera != null && Physics.Raycast(camera.ScreenPointToRay(Input.mousePosition), out RaycastHit hit)
                ? hit.collider.gameObject : null;
            if (hovered != null && hovered != under && !hovered.destroyed)
                SendToObject(hovered, "OnMouseExit");
            hovered = under;
            if (Input.GetMouseButtonDown(0) && under != null)
            {
                pressed = under;
                SendToObject(under, "OnMouseDown");
            }
            if (Input.GetMouseButton(0) && pressed != null && !pressed.destroyed)
                SendToObject(pressed, "OnMouseDrag");
            if (Input.GetMouseButtonUp(0) && pressed != null)
            {
                if (!pressed.destroyed)
                    SendToObject(pressed, "OnMouseUp");
                if (pressed == under)
                    foreach (IPointerClickHandler handler in under.components.OfType<IPointerClickHandler>().ToArray())
                        try
                        {
                            handler.OnPointerClick(new PointerEventData());
                        }
                        catch (Exception e)
                        {
                            Console.WriteLine(e);
                        }
                pressed = null;
            }
        }

        // The main camera's image passes through each behaviour on it that has OnRenderImage.
        static void RenderImage()
        {
            Camera camera = Camera.main;
            if (camera == null)
                return;
            RenderTexture source = null;
            foreach (MonoBehaviour behaviour in camera.gameObject.components.OfType<MonoBehaviour>().ToArray())
            {
                if (!behaviour.isActiveAndEnabled || behaviour.GetType().GetMethod("OnRenderImage", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) == null)
                    continue;
                source ??= new RenderTexture(Screen.width, Screen.height, camera.backgroundColor);
                RenderTexture destination = new RenderTexture(Screen.width, Screen.height, default);
                Send(behaviour, "OnRenderImage", source, destination);
                source = destination;
            }
            if (source != null)
                camera.image = source;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        public static float realtimeSinceStartup { get; internal set; }
    }

    public static class Application
    {
        static string dataPath;

        // The save folder, set by the host and created when missing.
        public static string persistentDataPath
        {
            get => dataPath;
            // Settable here, and the folder is created when it is set, unlike Unity, where
            // persistentDataPath is read-only and chosen by the platform.
            set
            {
                dataPath = value;
                if (value != null)
                    Directory.CreateDirectory(value);
            }
        }

        // True once the game has asked to quit; the host's loop ends.
        public static bool isQuitting { get; internal set; }

        public static void Quit() => isQuitting = true;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed sizes that the host may set, unlike Unity, where they follow the window or
        /// display.
        /// </summary>
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        /// <summary>
        /// Seeded with 0 and reseeded by Reset, so every run draws the same numbers, unlike Unity,
        /// which seeds its generator differently at each startup.
        /// </summary>
        internal static System.Random generator = new System.Random(0);

        // An int from min up to, but not including, max.
        public static int Range(int min, int max) => min < max ? generator.Next(min, max) : min;
    }
}
