/*
 * Toggle button for the settings popup: in Start it hides its SelectedIcon child by scaling it to
 * zero and registers itself with SettingsPopupScript. click swaps the icon and background textures
 * and sets a target scale, which FixedUpdate then eases the SelectedIcon toward.
 */
using UnityEngine;

public class ButtonScript : MonoBehaviour
{
    public Texture unselectedIconTexture = null;
    public Texture selectedIconTexture = null;

    public Texture unselectedBackgroundTexture = null;
    public Texture selectedBackgroundTexture = null;

    private Renderer icon;
    private Renderer background;

    private Transform selectedIcon;

    private Vector3 selectedIconDefaultScale;
    private Vector3 lerpScale;
    private bool isLerp = false;


    // Use this for initialization
    void Start()
    {
        selectedIcon = transform.Find("SelectedIcon");
        selectedIconDefaultScale = selectedIcon.localScale;
        selectedIcon.localScale = Vector3.zero;

        background = transform.Find("Background").gameObject.GetComponent<Renderer>();

        if (unselectedIconTexture != null)
        {
            icon = transform.Find("Icon").gameObject.GetComponent<Renderer>();
        }

        // The object name must contain an underscore: "SettingsPopup_Rain" registers as "Rain",
        // and a name without an underscore makes index 1 out of range.
        GameObject.Find("SettingsPopup").GetComponent<SettingsPopupScript>().addButton(gameObject.name.Split('_')[1], this);
    }

    private void FixedUpdate()
    {
        if (isLerp)
        {
            // Each fixed step covers 30% of the remaining distance, and the scale snaps once it is
            // within 0.3. Growing from zero to (1,1,1) snaps on the fifth step.
            selectedIcon.localScale = Vector3.Lerp(selectedIcon.localScale, lerpScale, 0.3f);

            if (Vector3.Distance(selectedIcon.localScale, lerpScale) <= 0.3f)
            {
                selectedIcon.localScale = lerpScale;
                isLerp = false;
            }
        }
    }

    public void click(bool status)
    {
        selectedIcon.gameObject.SetActive(status);

        if (icon != null)
        {
            icon.material.mainTexture = status ? selectedIconTexture : unselectedIconTexture;
        }

        background.material.mainTexture = status ? selectedBackgroundTexture : unselectedBackgroundTexture;

        isLerp = true;
        lerpScale = status ? selectedIconDefaultScale : Vector3.zero;
    }
}
