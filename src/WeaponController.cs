using UnityEngine;

/// <summary>
/// The guns page's gun models; gun names match the prefabs under Resources/Guns. Only the current
/// gun is shown, and each choice is stored through GameManager.
/// </summary>
public class WeaponController : MonoBehaviour
{
    public GameObject[] guns;

    private int currentGun;

    void Awake()
    {
        currentGun = GameManager.instance.getSelectedGunIndex();
        showCurrentGun();
    }

    public void next()
    {
        selectGun((currentGun + 1) % guns.Length);
    }

    public void previous()
    {
        selectGun((currentGun + guns.Length - 1) % guns.Length);
    }

    public string getCurrentGunName()
    {
        return guns[currentGun].name;
    }

    void selectGun(int index)
    {
        currentGun = index;
        GameManager.instance.setSelectedGun(currentGun, getCurrentGunName());
        showCurrentGun();
    }

    void showCurrentGun()
    {
        for (int i = 0; i < guns.Length; i++)
        {
            guns[i].SetActive(i == currentGun);
        }
    }
}
