/*
 * Moves its object's x to half the screen aspect ratio, positive for right and negative for left,
 * keeping y and z. With refresh set, it repeats this every LateUpdate.
 */
using UnityEngine;

public class GameUIAnchor : MonoBehaviour
{

    public bool right;
    public bool left;
    public bool refresh;

    private float ratio = 1;
    private int screenParam;

    private Transform thisTransform;

    // Use this for initialization
    void Start()
    {
        thisTransform = GetComponent<Transform>();
        setup();
    }

    private void setup()
    {
        ratio = (float)Screen.width / Screen.height;
        screenParam = Screen.width + Screen.height;

        if (right)
        {
            thisTransform.position = new Vector3(ratio / 2f, thisTransform.position.y, thisTransform.position.z);
        }

        if (left)
        {
            // Applied after right, so left wins when both are set. At 1920x1080 the ratio is
            // 1.778, which gives x = -0.889.
            thisTransform.position = new Vector3(-ratio / 2f, thisTransform.position.y, thisTransform.position.z);
        }
    }

    // Update is called once per frame
    void LateUpdate()
    {
        if (refresh)
        {
            setup();
        }
    }
}
