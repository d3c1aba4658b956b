/*
 * Uses the same press and release pattern as left steering, driving the car's right-steer input
 * while the touch is held.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using RacingGameKit.RGKCar.CarControllers;

public class RightTurn : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    #region Variables
    #endregion

    #region Interface Impl
    public void OnPointerUp(PointerEventData data)
    {
        if (GameManager.player)
        {
            GameManager.player.GetComponent<RGKCar_C2_Human>().RightUp();

        }
    }

    public void OnPointerDown(PointerEventData data)
    {
        // A press that arrives before GameManager has looked up the player is dropped, not queued.
        if (GameManager.player)
        {
            GameManager.player.GetComponent<RGKCar_C2_Human>().RightDown();

        }
    }
    #endregion
}
