/*
 * Forwards press and release on a left-steer UI element to the player car's controller, so
 * steering lasts only as long as the touch is held.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using RacingGameKit.RGKCar.CarControllers;

public class LeftTurn : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
   
    public void OnPointerUp(PointerEventData data)
    {

        if (GameManager.player)
        {
            GameManager.player.GetComponent<RGKCar_C2_Human>().LeftUp();

        }
    }

    public void OnPointerDown(PointerEventData data)
    {
        if (GameManager.player)
        {
            GameManager.player.GetComponent<RGKCar_C2_Human>().LeftDown();

        }
    }
}
