// Plain stand-in of the Unity engine's modules that the game's scripts call: camera, physics, touch
// input, screen, time, player prefs, resources, log, application, rendering, audio, the phone's
// camera, screen capture and scene management. Devices and the renderer only print what they are
// asked to do.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    // An orthographic camera looking along +z.
    public class Camera : Component
    {
        public float orthographicSize = 5;

        /// <summary>
        /// Always orthographic and ignores rotation, whereas a Unity camera defaults to
        /// perspective. A size of 0.5 gives 1080 pixels per unit.
        /// </summary>
        float pixelsPerUnit => Screen.height / (2 * orthographicSize);

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 offset = position - transform.position;
            return new Vector3(offset.x * pixelsPerUnit + Screen.width / 2f, offset.y * pixelsPerUnit + Screen.height / 2f, offset.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 offset = new Vector3((position.x - Screen.width / 2f) / pixelsPerUnit, (position.y - Screen.height / 2f) / pixelsPerUnit, 0);
            return new Ray(transform.position + offset, new Vector3(0, 0, 1));
        }
    }

    public class BoxCollider : Component
    {
        public Vector3 size = Vector3.one;
    }

    public static class Physics
    {
        // Hits the nearest box collider of an active object in front of a ray cast along +z.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float nearest = float.MaxValue;
            foreach (GameObject gameObject in Engine.activeObjects)
            {
                BoxCollider box = gameObject.GetComponent<BoxCollider>();
                if (box == null)
                {
                    continue;
                }
                Vector3 center = gameObject.transform.position;
                // Only unrotated box colliders are tested, straight along +z whatever
                // ray.direction holds; Unity's Raycast tests every collider type along the ray's
                // own direction.
                Vector3 half = Vector3.Scale(gameObject.transform.lossyScale, box.size) * 0.5f;
                float front = center.z - half.z;
                if (Mathf.Abs(ray.origin.x - center.x) <= half.x && Mathf.Abs(ray.origin.y - center.y) <= half.y && front >= ray.origin.z && front < nearest)
                {
                    nearest = front;
                    hitInfo.point = new Vector3(ray.origin.x, ray.origin.y, front);
                    hitInfo.transform = gameObject.transform;
                }
            }
            return hitInfo.transform != null;
        }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended }

    public enum KeyCode { Escape }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        public static Touch[] touches => Engine.touches;

        // The stand-in has no keys.
        public static bool GetKeyDown(KeyCode key) => false;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed size, unlike Unity, which reports the real screen or window.
        /// </summary>
        public static int width => 1920;
        public static int height => 1080;
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime => Engine.frameTime;
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out object value) ? (int)value : defaultValue;
        public static string GetString(string key, string defaultValue) => values.TryGetValue(key, out object value) ? (string)value : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
    }

    // A placeholder file Resources/PATH.prefab beside the program loads as a blank GameObject.
    public static class Resources
    {
        public static Object Load(string path) => Load(path, typeof(GameObject));

        public static Object Load(string path, Type systemTypeInstance)
        {
            bool exists = File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".prefab"));
            // Always a blank GameObject or null, whatever type is asked for; Unity returns an
            // asset of that type.
            return exists ? new GameObject(Path.GetFileName(path), false) : null;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static string persistentDataPath => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "guncamera")).FullName;

        public static void OpenURL(string url) => Console.WriteLine("application: open url " + url);
    }

    public class Texture : Object
    {
    }

    public class Material
    {
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class MeshRenderer : Renderer
    {
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip) => Console.WriteLine("audio: play " + clip.name);
    }

    public class WebCamTexture : Texture
    {
        public void Play() => Console.WriteLine("phone camera: playing");
        public void Stop() => Console.WriteLine("phone camera: stopped");
    }

    public static class ScreenCapture
    {
        // As on a phone: the file name is taken inside the persistent data path.
        public static void CaptureScreenshot(string filename)
        {
            string path = Path.Combine(Application.persistentDataPath, filename);
            // Writes an empty file at once; Unity writes the rendered image at the end of the
            // frame.
            File.WriteAllBytes(path, new byte[0]);
            Console.WriteLine("screen captured to " + path);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.pendingScene = sceneName;
        public static void LoadSceneAsync(string sceneName) => Engine.pendingScene = sceneName;
        public static Scene GetActiveScene() => new Scene { name = Engine.sceneName };
    }
}
