// Stand-in for the Unity engine (4.x API): GUI, input, screen, application, prefs, resources and randomness; the rest does nothing.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class GUI
    {
        public static GUISkin skin;
        // For the host: what the last OnGUI pass drew.
        public static List<string> drawn = new List<string>();

        public static void DrawTexture(Rect position, Texture image) => drawn.Add("texture " + image + " " + position);

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            drawn.Add("button " + style.name + " " + position);
            return Input.click is Vector3 point && position.Contains(point);
        }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        // For the host: the key pressed and the point touched (GUI coordinates) in the coming frame.
        public static KeyCode? key;
        public static Vector3? click;

        public static bool GetKeyDown(KeyCode key) => Input.key == key;
    }

    public static class Screen
    {
        public static int width, height;
    }

    public static class Application
    {
        // For the host: the level asked for (its index or name), to load after the frame, and whether Quit was called.
        public static object levelAsked;
        public static bool quit;

        public static void LoadLevel(int index) => Ask(index);

        public static void LoadLevel(string name) => Ask(name);

        static void Ask(object level)
        {
            levelAsked = level;
            Console.WriteLine("LoadLevel " + level);
        }

        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

        public static void Quit()
        {
            quit = true;
            Console.WriteLine("Quit");
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue) => prefs.GetValueOrDefault(key) is int value ? value : defaultValue;

        public static void SetInt(string key, int value) => prefs[key] = value;

        public static string GetString(string key, string defaultValue) => prefs.GetValueOrDefault(key) as string ?? defaultValue;

        /// <summary>
        /// Prefs live only in memory for this run, unlike Unity, which writes them to disk.
        /// </summary>
        public static void Save() { }
    }

    public static class Resources
    {
        // A file of that name in the Resources folder beside the build's output, as a texture.
        public static Object Load(string path)
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
            return Directory.Exists(folder) && Directory.GetFiles(folder, path + ".*").Length > 0 ? new Texture2D { name = path } : null;
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static int Range(int min, int max) => random.Next(min, max);

        public static float Range(float min, float max) => min + (max - min) * random.Next(1000001) / 1000000f;
    }

    public struct Color
    {
        public static Color red, green, blue;
    }

    public static class Debug
    {
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
    }

    public static class Gizmos
    {
        public static Color color;

        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    public enum AndroidActivityIndicatorStyle { Large }

    public static class Handheld
    {
        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }

        public static void StartActivityIndicator() { }
    }

    public class AndroidJavaObject { }
    public class AndroidJavaClass : AndroidJavaObject { }
}
