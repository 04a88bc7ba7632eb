// Stand-in for the rest of the Unity engine that the game's scripts call: time, input, screen,
// settings, logging, resources, screenshots, sound, bodies, materials, UI and scenes. There is no
// renderer, sound device, physics or scene file: each member keeps its state or says what it does.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public static class Time
    {
        public static float time => (float)Host.time;

        /// <summary>The frame's length; inside FixedUpdate the fixed step, 0.02.</summary>
        public static float deltaTime { get; internal set; } = 1 / 60f;
    }

    public static class Random
    {
        private static readonly System.Random Generator = new System.Random();

        // Both ends included.
        public static float Range(float min, float max) => (float)(min + (max - min) * (Generator.Next(0x1000001) / (double)0x1000000));

        // The max excluded.
        public static int Range(int min, int max) => Generator.Next(min, max);
    }

    public enum KeyCode
    {
        None, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Host.down == key;
    }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
    }

    public static class Application
    {
        public static string productName { get; set; } = System.Reflection.Assembly.GetEntryAssembly()?.GetName().Name;
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> Ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => Ints.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetInt(string key, int value) => Ints[key] = value;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>The art is not in this repository: each path gives a blank prefab of that name, outside the scene.</summary>
    public static class Resources
    {
        internal static readonly Dictionary<string, GameObject> Loaded = new Dictionary<string, GameObject>();

        public static T Load<T>(string path) where T : Object
        {
            if (!Loaded.ContainsKey(path)) Loaded[path] = new GameObject(path, false);
            return Loaded[path] as T;
        }
    }

    /// <summary>No renderer: writes a blank (black) PNG of the screen's size times superSize.</summary>
    public static class ScreenCapture
    {
        public static void CaptureScreenshot(string filename, int superSize)
        {
            int w = Screen.width * superSize, h = Screen.height * superSize;
            var pixels = new MemoryStream();
            using (var z = new ZLibStream(pixels, CompressionLevel.Fastest, true)) z.Write(new byte[(w + 1) * h]);
            using var file = File.Create(filename);
            file.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            Chunk(file, "IHDR", BigEndian((uint)w).Concat(BigEndian((uint)h)).Concat(new byte[] { 8, 0, 0, 0, 0 }).ToArray());
            Chunk(file, "IDAT", pixels.ToArray());
            Chunk(file, "IEND", new byte[0]);
        }

        private static byte[] BigEndian(uint v) => new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };

        private static void Chunk(Stream file, string type, byte[] data)
        {
            var body = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
            uint crc = 0xFFFFFFFF;
            foreach (var b in body)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc >> 1) ^ (0xEDB88320 & (uint)-(int)(crc & 1));
            }

            file.Write(BigEndian((uint)data.Length));
            file.Write(body);
            file.Write(BigEndian(~crc));
        }
    }

    public class AudioClip : Object
    {
    }

    /// <summary>No sound device: it keeps the state.</summary>
    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume, pitch;
        public bool loop;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    /// <summary>No physics: the velocity is kept, nothing moves.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Shader : Object
    {
    }

    public class Material : Object
    {
        public Shader shader;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class MeshRenderer : Component
    {
        public Material material = new Material();
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class SerializeField : Attribute
    {
    }

    public class HideInInspector : Attribute
    {
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    /// <summary>No scene files exist: loading makes the name the active scene and logs it.</summary>
    public static class SceneManager
    {
        private static Scene active;

        public static void LoadScene(string name)
        {
            active = new Scene { name = name };
            Debug.Log("LoadScene " + name);
        }

        public static Scene GetActiveScene() => active;
    }
}
