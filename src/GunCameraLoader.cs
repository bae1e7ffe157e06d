/*
 * In Awake, instantiates the gun prefab named by GameManager from Resources/Guns and parents it to
 * the FPS camera. It then activates the gun, player and UI.
 */
using UnityEngine;

public class GunCameraLoader : MonoBehaviour
{
    public GameObject player;
    public GameObject fpsCamera;
    public GameObject ui;

    void Awake()
    {
        string gunName = GameManager.instance.getSelectedGunName();
        Debug.Log("loading " + gunName);
        GameObject gun = Instantiate(Resources.Load("Guns/" + gunName, typeof(GameObject))) as GameObject;
        gun.name = gunName;
        gun.transform.parent = fpsCamera.transform;
        gun.SetActive(true);
        player.SetActive(true);
        ui.SetActive(true);
    }
}
