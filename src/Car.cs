using UnityEngine;

public class Car : MonoBehaviour
{
    public float move;
    public float moveUp;
    public WheelCollider[] wheelColliders;

    // Wheels 0 and 1 steer by move; every wheel is driven by moveUp.
    void FixedUpdate()
    {
        wheelColliders[0].steerAngle = move * 30;
        wheelColliders[1].steerAngle = move * 30;
        foreach (WheelCollider wheel in wheelColliders)
        {
            wheel.motorTorque = moveUp * 300;
        }
    }
}
