/*
 * Adds each frame's delta time to a static, shared race clock.
 */
using UnityEngine;

public class Finish : MonoBehaviour
{
    // The race clock.
    public static float totalTime;

    void Update()
    {
        totalTime += Time.deltaTime;
    }
}
