/*
 * Holds the player car's throttle down while this UI element is pressed, and lets it go on pointer
 * up.
 */
using RacingGameKit.RGKCar.CarControllers;
using UnityEngine;
using UnityEngine.EventSystems;

public class Throttle : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
    #region Variables
    #endregion

    #region Interface Impl
    public void OnPointerUp(PointerEventData data)
    {
        if (GameManager.player)
        {
            // Unity sends pointer up to the element that received the press, even if the finger
            // slid off it, so the throttle is still released.
            GameManager.player.GetComponent<RGKCar_C2_Human>().ThrottleUp();

        }
    }

    public void OnPointerDown(PointerEventData data)
    {
        if (GameManager.player)
        {
            GameManager.player.GetComponent<RGKCar_C2_Human>().ThrottleDown();

        }
    }
    #endregion

}
