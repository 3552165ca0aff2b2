// Part of the stand-in for the Unity engine.
using System;

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Color color;
        /// <summary>
        /// This is a separate RectTransform, unlike Unity, where it is the object's own transform.
        /// </summary>
        public RectTransform rectTransform = new();
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex)
        {
            Console.WriteLine("LoadScene " + sceneBuildIndex);
            Engine.next = sceneBuildIndex;
        }
    }
}
