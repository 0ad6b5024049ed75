// Stand-in for the Unity engine's scene manager: one scene is loaded at a time. LoadScene replaces
// it at the end of the frame; LoadSceneAsync at the end of the next frame, when its operation's
// isDone turns true. The replaced scene's objects are destroyed and the host's Engine.sceneBuilder
// builds the new one's.
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        public string name { get; internal set; }
        public bool isLoaded => name == Engine.loadedScene;
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) =>
            Engine.RequestLoad(sceneName, Engine.frameCount, null);

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation operation = new AsyncOperation();
            Engine.RequestLoad(sceneName, Engine.frameCount + 1, operation);
            return operation;
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => LoadSceneAsync(Engine.buildScenes[sceneBuildIndex]);

        public static Scene GetSceneByName(string name) => new Scene { name = name };
    }
}
