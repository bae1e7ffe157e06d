using UnityEngine;

/// <summary>
/// Menu scene references reached through MenuController&lt;MainMenuController&gt;.instance;
/// isSniper is set by GunsPageScript before the more-games page opens.
/// </summary>
public class MainMenuController : MenuController<MainMenuController>
{
    [System.Serializable]public struct Pages{public GameObject guns; public GameObject moreGames; public GameObject loading;};

    public WeaponController weaponController;
    public Pages pages;

    public bool isSniper;
}
