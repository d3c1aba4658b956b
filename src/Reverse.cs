/*
 * Maps pressing and releasing this UI element to starting and stopping the player car's reverse
 * input.
 */
using RacingGameKit.RGKCar.CarControllers;
using UnityEngine;
using UnityEngine.EventSystems;

public class Reverse : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
    #region Variables
   

    #endregion

    #region Interface Impl
    public void OnPointerUp(PointerEventData data)
    {
        // Unity's bool check on a GameObject is false both before the player is found and after it
        // is destroyed.
        if (GameManager.player)
        {
            GameManager.player.GetComponent<RGKCar_C2_Human>().ReverseUp();

        }
    }

    public void OnPointerDown(PointerEventData data)
    {
        if (GameManager.player)
        {
            GameManager.player.GetComponent<RGKCar_C2_Human>().ReverseDown();

        }
    }
    #endregion

}
