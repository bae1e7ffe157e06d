/*
 * Two-state checkbox that flips its value whenever InputManager reports a click on its background
 * object. When on, it shows the mark and trueValue; when off, it hides the mark and shows
 * falseValue.
 */
using UnityEngine;


public class CheckBoxScript : MonoBehaviour
{
    public Transform checkBoxBackground;
    public GameObject checkBoxMark;

    public TextMesh valueText;

    public bool defaultValue = false;
    public string trueValue;
    public string falseValue;

    private bool checkBoxValue;

    private string backgroundName;
    private string markName;

    private Vector3 startPosition;



    void Start()
    {
        backgroundName = checkBoxBackground.gameObject.name;
        markName = checkBoxMark.gameObject.name;
    }

    /// <summary>
    /// Must be called from outside to apply defaultValue; until then the value is false and
    /// valueText keeps whatever it held.
    /// </summary>
    public void setup()
    {
        setValue(defaultValue);
    }

    void Update()
    {
        // clickedButton is not cleared here, so other scripts polling the same name can react too.
        if (InputManager.clickedButton == backgroundName)
        {
            setValue(!checkBoxValue);
        }
    }

    void setValue(bool value)
    {
        checkBoxValue = value;

        if (value)
        {
            checkBoxMark.SetActive(true);
            valueText.text = trueValue;
        }
        else
        {
            checkBoxMark.SetActive(false);
            valueText.text = falseValue;
        }
    }

    public bool getValue()
    {
        return checkBoxValue;
    }
}
