using UnityEngine;

/// <summary>
/// Holds the in-game UI root and its popups for other scripts via
/// MenuController&lt;GameUIController&gt;.instance.
/// </summary>
public class GameUIController : MenuController<GameUIController>
{
    [System.Serializable]public struct Popups{public GameObject screenshot; public GameObject video; public GameObject settings; public GameObject loading;};

    public GameObject ui;
    public Popups popups;
}
