/*
 * Polls InputManager every frame and turns button names and look-pad drags into actions on the
 * player taken from PlayerScript.instance. The look pad keeps the previous touch in screen space
 * and writes the scaled delta to InputManager.lookDirection. Rotation is then eased from that
 * shared value.
 */
using UnityEngine;

public class GamePlayEventHandler : MonoBehaviour
{
    private vp_FPPlayerEventHandler FPPlayer
    {
        get
        {
            return PlayerScript.instance.FPPlayer;
        }
    }

    Vector3 lastTouchPosition;

    void Update()
    {
        InputAttack();
        InputReload();
        InputZoom();
        InputLookPad();
    }

    void InputAttack()
    {
        // While reloading, neither start nor stop is sent, so the attack state is left unchanged.
        if (FPPlayer.Reload.Active)
        {
            return;
        }

        if (InputManager.clickedButton == "AttackButton" || InputManager.clickedHoldedObject == "AttackButton")
        {
            FPPlayer.Attack.TryStart();
        }
        else
        {
            // Stop is sent every frame the button is not tapped or held, so attacking lasts only
            // while it is.
            FPPlayer.Attack.TryStop();
        }
    }

    void InputReload()
    {
        if (InputManager.clickedButton == "ReloadButton")
        {
            FPPlayer.Reload.TryStart();
        }
    }

    void InputZoom()
    {
        if (InputManager.clickedButton == "ZoomButton")
        {
            if (FPPlayer.Zoom.Active)
            {
                FPPlayer.Zoom.TryStop();
            }
            else
            {
                FPPlayer.Zoom.TryStart();
            }
        }
    }

    void InputLookPad()
    {
        InputManager.InputTouch touch = InputManager.getTouch("LookPad");

        if (touch.clickedButton == "LookPad")
        {
            lastTouchPosition = InputManager.uiCamera.WorldToScreenPoint(touch.clickedButtonPosition);
        }

        if (touch.clickedButtonUp == "LookPad")
        {
            lastTouchPosition = Vector3.zero;
            InputManager.lookDirection = Vector2.zero;
            return;
        }
        else if (touch.clickedHoldedObject == "LookPad")
        {

            Vector3 currentTouchPosition = InputManager.uiCamera.WorldToScreenPoint(touch.clickedHoldedObjectPosition);

            // Vector3.zero marks that no previous sample exists, so the first hold frame only
            // records a position.
            if (lastTouchPosition != Vector3.zero)
            {
                Vector3 movePosition = currentTouchPosition - lastTouchPosition;
                
                InputManager.lookDirection = new Vector2(getMultipliedLookVectorAxis(movePosition.x, true), getMultipliedLookVectorAxis(movePosition.y, false));
            }

            lastTouchPosition = currentTouchPosition;
        }
        else if(lastTouchPosition != Vector3.zero)
        {
            lastTouchPosition = Vector3.zero;
            InputManager.lookDirection = Vector2.zero;
        }



        // Lerp(a, a + b, t) equals a + b*t, so rotation grows by 2 * lookDirection * deltaTime. A
        // lookDirection of (5, 0) at a deltaTime of 0.02 adds (0.2, 0).
        FPPlayer.Rotation.Set(Vector2.Lerp(FPPlayer.Rotation.Get(), FPPlayer.Rotation.Get() + new Vector2(InputManager.lookDirection.x * 2f, InputManager.lookDirection.y * 2f), Time.deltaTime * 1f));
    }

    /// <summary>
    /// Scales a pixel delta by screen width, then by 0.75 when zoomed or 1.25 otherwise. A 40 px
    /// drag on a 2000 px wide screen gives 20, which becomes 25 unzoomed or 15 zoomed.
    /// </summary>
    float getMultipliedLookVectorAxis(float lookVectorAxis, bool isX)
    {
        float value = lookVectorAxis;

        if(isX)
        {
            value *= 1000f / Screen.width;
        }
        else
        {
            value *= 1000f / Screen.width;
        }

        if (FPPlayer.Zoom.Active)
        {
            value *= 0.75f;
        }
        else
        {
            value *= 1.25f;
        }

        return value;
    }
}
