// Stand-in for Unity's scene loading: at the frame's end the objects not kept go, then the
// host's builder for the scene runs.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.sceneToLoad = sceneName;
    }
}
