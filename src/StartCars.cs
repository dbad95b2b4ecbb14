/*
 * StartGO copies the car and joystick objects under this object.
 */
using UnityEngine;

public class StartCars : MonoBehaviour
{
    public GameObject car;
    public GameObject joystick;

    public void StartGO()
    {
        Instantiate(car, transform);
        Instantiate(joystick, transform);
    }
}
