// Stand-in for the engine, not the engine: scene loading, done by Engine at the end of the frame.
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single
    }

    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) => Engine.sceneToLoad = sceneBuildIndex;

        public static void LoadScene(string sceneName) => Engine.sceneToLoad = Engine.IndexOf(sceneName);
    }
}
