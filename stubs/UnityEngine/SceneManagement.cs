// Stand-in for the Unity engine's UnityEngine.SceneManagement and AsyncOperation: loads swap
// scenes at the end of the frame through the scene builders the host registers.
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.QueueLoad(sceneName, new AsyncOperation { progress = 0.8f });
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var op = new AsyncOperation();
            Engine.QueueLoad(sceneName, op);
            return op;
        }

        public static Scene GetActiveScene() { return new Scene { name = Engine.activeScene }; }
    }
}
