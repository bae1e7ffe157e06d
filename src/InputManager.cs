using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sits on the UI camera and runs ahead of the other scripts: each frame it raycasts every touch
/// and reports the hit object's name and point, as clicked (began), held (moved or stationary) or
/// up (ended).
/// </summary>
public class InputManager : MonoBehaviour
{
    public struct InputTouch
    {
        public string clickedButton;
        public Vector3 clickedButtonPosition;
        public string clickedHoldedObject;
        public Vector3 clickedHoldedObjectPosition;
        public string clickedButtonUp;
    }

    public static Camera uiCamera;
    public static Vector2 lookDirection;

    public static string clickedButton;
    public static Vector3 clickedButtonPosition;
    public static string clickedHoldedObject;
    public static Vector3 clickedHoldedObjectPosition;

    private static List<InputTouch> touches = new List<InputTouch>();

    void Awake()
    {
        uiCamera = GetComponent<Camera>();
    }

    void Update()
    {
        clickedButton = null;
        clickedHoldedObject = null;
        touches.Clear();

        foreach (Touch touch in Input.touches)
        {
            RaycastHit hit;
            if (!Physics.Raycast(uiCamera.ScreenPointToRay(touch.position), out hit))
            {
                continue;
            }

            string name = hit.transform.gameObject.name;
            InputTouch inputTouch = new InputTouch();

            if (touch.phase == TouchPhase.Began)
            {
                clickedButton = inputTouch.clickedButton = name;
                clickedButtonPosition = inputTouch.clickedButtonPosition = hit.point;
            }
            else if (touch.phase == TouchPhase.Ended)
            {
                inputTouch.clickedButtonUp = name;
            }
            else
            {
                clickedHoldedObject = inputTouch.clickedHoldedObject = name;
                clickedHoldedObjectPosition = inputTouch.clickedHoldedObjectPosition = hit.point;
            }

            touches.Add(inputTouch);
        }
    }

    /// <summary>
    /// The touch on the named object this frame, or an empty one.
    /// </summary>
    public static InputTouch getTouch(string name)
    {
        return touches.Find(t => t.clickedButton == name || t.clickedHoldedObject == name || t.clickedButtonUp == name);
    }
}
