// Stand-in for the Unity engine's runtime services: Time, Screen, Input, PlayerPrefs, Application, Debug and the script attributes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Screen
    {
        /// <summary>
        /// These are plain fields that code can assign, fixed at 1280 by 720. Unity reports the
        /// real window size.
        /// </summary>
        public static int width = 1280;
        public static int height = 720;
    }

    public enum KeyCode
    {
        Escape = 27,
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.keysDown.Contains(key);
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Prefs live only in these dictionaries for the life of the process. Unity writes them to
        /// persistent storage.
        /// </summary>
        private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        private static readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public static bool HasKey(string key)
        {
            return ints.ContainsKey(key) || floats.ContainsKey(key);
        }

        public static void SetInt(string key, int value)
        {
            floats.Remove(key);
            ints[key] = value;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return ints.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetFloat(string key, float value)
        {
            ints.Remove(key);
            floats[key] = value;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            float value;
            return floats.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void DeleteAll()
        {
            ints.Clear();
            floats.Clear();
        }
    }

    public class AsyncOperation
    {
        internal string scene;
        public bool allowSceneActivation = true;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }

        public static void LoadLevel(string name)
        {
            Engine.sceneToLoad = name;
        }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            Engine.sceneLoading = new AsyncOperation { scene = name };
            return Engine.sceneLoading;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    public class HideInInspector : Attribute
    {
    }

    public class RequireComponent : Attribute
    {
        public readonly Type type;

        public RequireComponent(Type type)
        {
            this.type = type;
        }
    }
}
