// Stand-in for Unity's engine services (Unity is an engine that is not on these machines): time,
// input, screen, immediate-mode GUI, levels, saved preferences and downloads, as far as the scripts
// call them. Host feeds the input and runs the frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using StbImageSharp;

namespace UnityEngine
{
    public static class Time
    {
        // Host sets deltaTime to the frame's seconds × timeScale and adds it to time.
        public static float deltaTime, time, timeScale = 1;
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public static class Input
    {
        public static bool GetKey(string name) => Host.keys.Contains(name);
        public static bool GetKeyDown(KeyCode key) => Host.keysDown.Contains(key.ToString().ToLowerInvariant());
        public static bool GetMouseButtonDown(int button) => button == 0 && Host.click != null;
        public static float GetAxis(string axisName) => Host.axes.TryGetValue(axisName, out var value) ? value : 0;
    }

    public static class Screen
    {
        public static int width = 800, height = 480;
    }

    public enum ScaleMode
    {
        ScaleToFit
    }

    public static class GUI
    {
        public static Matrix4x4 matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, 1));
        public static GUISkin skin;
        public static Color color;
        // What this frame drew, texts and textures' names, for the host to show.
        public static readonly List<string> drawn = new List<string>();
        internal static Vector2 area;

        public static void Label(Rect position, string text) => drawn.Add(text);
        public static void Label(Rect position, Texture image) => drawn.Add(image?.name);
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) => drawn.Add(image?.name);

        public static bool Button(Rect position, string text)
        {
            drawn.Add(text);
            return Clicked(position);
        }

        public static bool Button(Rect position, Texture image)
        {
            drawn.Add(image?.name);
            return Clicked(position);
        }

        // True when this frame's tap falls in the rect, taken inside the area and through the matrix.
        // The first button hit takes the tap, as Unity uses up the event.
        static bool Clicked(Rect r)
        {
            if (Host.click == null)
                return false;
            var from = matrix.MultiplyPoint3x4(new Vector3(area.x + r.x, area.y + r.y, 0));
            var to = matrix.MultiplyPoint3x4(new Vector3(area.x + r.x + r.width, area.y + r.y + r.height, 0));
            var tap = Host.click.Value;
            if (tap.x < from.x || tap.x >= to.x || tap.y < from.y || tap.y >= to.y)
                return false;
            Host.click = null;
            return true;
        }
    }

    public static class GUILayout
    {
        public static void BeginArea(Rect screenRect) => GUI.area = new Vector2(screenRect.x, screenRect.y);
        public static void EndArea() => GUI.area = Vector2.zero;
    }

    public static class Application
    {
        // The host replaces the scene at the end of the frame, or stops.
        public static void LoadLevel(string name) => Host.level = name;
        public static void Quit() => Host.quit = true;
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> kept = new Dictionary<string, object>();
        public static void SetString(string key, string value) => kept[key] = value;
        public static string GetString(string key) => kept.TryGetValue(key, out var value) ? value as string ?? "" : "";
        public static void SetInt(string key, int value) => kept[key] = value;
        public static int GetInt(string key) => kept.TryGetValue(key, out var value) && value is int number ? number : 0;
    }

    // An HTTP GET of url. A failed download leaves text empty and texture null.
    public class WWW
    {
        static readonly HttpClient http = new HttpClient();
        readonly Task<byte[]> download;

        public WWW(string url) => download = Task.Run(() => http.GetByteArrayAsync(url));

        public bool isDone => download.IsCompleted;
        byte[] bytes => download.IsCompletedSuccessfully ? download.Result : null;
        public string text => bytes == null ? "" : Encoding.UTF8.GetString(bytes);

        public Texture2D texture
        {
            get
            {
                var image = bytes == null ? null : ImageInfo.FromStream(new MemoryStream(bytes));
                return image == null ? null : new Texture2D(image.Value.Width, image.Value.Height);
            }
        }
    }
}
