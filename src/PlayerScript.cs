using UnityEngine;

public class PlayerScript : MonoBehaviour
{
    public static PlayerScript instance;

    public vp_FPPlayerEventHandler FPPlayer;

    /// <summary>
    /// Hands the player to GameManager, which showHint needs.
    /// </summary>
    void Awake()
    {
        instance = this;
        GameManager.startGame(FPPlayer);
    }
}
