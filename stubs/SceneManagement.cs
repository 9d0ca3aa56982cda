// Stand-in for the Unity engine, which can't be had here: only the members that src/ and the start program
// call, written from those callers.
using System;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // what each scene of the build holds, made by the start program, by build index
        public static Action[] scenesInBuild = new Action[0];

        // the loaded scene's objects go, and the new scene's are made
        public static void LoadScene(int sceneBuildIndex)
        {
            GameObject.scene.Clear();
            scenesInBuild[sceneBuildIndex]();
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        UnityAction calls;

        public void AddListener(UnityAction call)
        {
            calls += call;
        }

        public void Invoke()
        {
            calls?.Invoke();
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        public readonly Events.UnityEvent onClick = new Events.UnityEvent();
    }
}
