/*
 * Horizontal slider that maps the knob's world x along the background to an integer in range,
 * shown as text and read through getValue. setup must run before use: it converts sliderLenght to
 * world units and places the knob at defaultValue. After that, Update moves the knob to any tap or
 * drag on the background.
 */
using UnityEngine;

public class SliderScript : MonoBehaviour {

    public Transform sliderBackground;
    public Transform sliderKnob;

    public TextMesh valueText;
    public Vector2 range;
    public int defaultValue;
    public float sliderLenght;
    public string[] valueNames;
    public string valueFormat;
    public int multiplyBy = 1;

    private int sliderValue;

    private string backgroundName;
    private string knobName;

    private float sliderStartPositionX;

    void Start() {
        
    }

    public void setup()
    {
        defaultValue = Mathf.Clamp(defaultValue, Mathf.RoundToInt(range.x), Mathf.RoundToInt(range.y));
        backgroundName = sliderBackground.gameObject.name;
        knobName = sliderKnob.gameObject.name;

        // Scaled by the background's world x scale, so the length is in the same units as
        // positions; the knob is taken to start at the middle of the track.
        sliderLenght = sliderLenght * sliderBackground.lossyScale.x;
        sliderStartPositionX = sliderKnob.position.x-(sliderLenght/2f);


        
        // With range (0, 10), default 5, length 2 and the knob at x 0, start is -1 and the knob
        // goes to -1 + 0.5 * 2 = 0.
        setKnobXPosition(sliderStartPositionX + ((defaultValue-range.x)/(range.y-range.x)*(sliderLenght)));
        setValue(sliderKnob.position.x);
    }

    // Update is called once per frame
    void Update() {
        if (InputManager.clickedHoldedObject == backgroundName)
        {
            float xPosition = filterKnobXPosition(InputManager.clickedHoldedObjectPosition.x);
            setKnobXPosition(xPosition);
            setValue(xPosition);
        }

        if (InputManager.clickedButton == backgroundName)
        {
            float xPosition = filterKnobXPosition(InputManager.clickedButtonPosition.x);
            setKnobXPosition(xPosition);
            setValue(xPosition);
        }
    }

    void setValue(float knobXPosition)
    {
        // The distance from the track start, as a fraction of the length, is spread over the range
        // and rounded. x 0 with start -1 and length 2 gives 0.5 * 10 + 0 = 5.
        sliderValue = Mathf.RoundToInt(Mathf.Abs(knobXPosition - sliderStartPositionX) / sliderLenght * (range.y - range.x) + range.x);

        if (valueNames.Length > 0)
        {
            // sliderValue indexes valueNames directly, so every value in range must be a valid
            // index.
            valueText.text = valueNames[sliderValue];
        } else
        {
            valueText.text = getValueString();
        }
    }

    private string getValueString()
    {
        int value = multiplyBy * sliderValue;

        // "test" yields an empty label and "money" goes through StringFormatter.formatMoney.
        // Anything else prints the number, so 5 with multiplyBy 100 shows 500.
        if (valueFormat == "test")
        {
            return string.Empty;
        }
        else if (valueFormat == "money")
        {
            return StringFormatter.formatMoney(value);
        }
        else {
            return value + string.Empty;
        }
    }

    public int getValue()
    {
        return multiplyBy * sliderValue;
    }

    void setKnobXLocalPosition(float x)
    {
        sliderKnob.localPosition = new Vector3(x, sliderKnob.localPosition.y, sliderKnob.localPosition.z);
    }
    void setKnobXPosition(float x)
    {
        sliderKnob.position = new Vector3(x, sliderKnob.position.y, sliderKnob.position.z);
    }

    float filterKnobXPosition(float inputX)
    {
        float positionX = inputX;

        // Taps outside the track are clamped to its two ends.
        if (positionX <= sliderStartPositionX)
        {
            positionX = sliderStartPositionX;
        }
        else if (positionX >= sliderStartPositionX + (sliderLenght))
        {
            positionX = sliderStartPositionX + (sliderLenght);
        }

        return positionX;
    }
}
