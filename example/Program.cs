using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: does the Unity player's part. Loads the guns scene, runs each step named on the
/// command line (NAME taps that object, NAME:hold holds it for one second, NAME:drag:DX,DY drags it
/// by DX,DY pixels) with two seconds of frames after each, then prints the active scene and each
/// active object with its components and any TextMesh text.
/// </summary>
public static class Program
{
    public static void Main(string[] steps)
    {
        Scenes.register();
        Engine.load(GameSettings.mainMenuSceneName);
        Engine.run(2f);
        foreach (string step in steps)
        {
            run(step);
        }
        Console.WriteLine("scene: " + SceneManager.GetActiveScene().name);
        foreach (GameObject gameObject in Engine.activeObjects)
        {
            TextMesh textMesh = gameObject.GetComponent<TextMesh>();
            string components = string.Join(", ", Array.ConvertAll(gameObject.GetComponents<Component>(), c => c.GetType().Name));
            Console.WriteLine("  " + gameObject.name + " [" + components + "]" + (textMesh != null ? " \"" + textMesh.text + "\"" : ""));
        }
    }

    public static void run(string step)
    {
        Console.WriteLine("> " + step);
        string[] parts = step.Split(':');
        GameObject target = GameObject.Find(parts[0]);
        if (target == null)
        {
            Console.WriteLine("no active object named " + parts[0]);
        }
        else
        {
            Vector3 point = InputManager.uiCamera.WorldToScreenPoint(target.transform.position);
            touch(point, TouchPhase.Began);
            if (parts.Length > 1 && parts[1] == "hold")
            {
                for (float time = 0; time < 1f; time += Engine.frameTime)
                {
                    touch(point, TouchPhase.Stationary);
                }
            }
            else if (parts.Length > 2)
            {
                string[] delta = parts[2].Split(',');
                Vector3 end = point + new Vector3(float.Parse(delta[0], CultureInfo.InvariantCulture), float.Parse(delta[1], CultureInfo.InvariantCulture), 0);
                for (int i = 1; i <= 10; i++)
                {
                    touch(Vector3.Lerp(point, end, i / 10f), TouchPhase.Moved);
                }
                point = end;
            }
            touch(point, TouchPhase.Ended);
        }
        Engine.touches = new Touch[0];
        Engine.run(2f);
    }

    // One frame with a single touch at a screen point.
    public static void touch(Vector3 point, TouchPhase phase)
    {
        Engine.touches = new[] { new Touch { position = point, phase = phase } };
        Engine.frame();
    }
}
