/*
 * Holds a gesture type, distance and time together with a ball position.
 */
using UnityEngine;

public class HitInfo {

    public GestureType gestureType;
    public float gestureDistance;
    public float gestureTime;
    public Vector3 ballPos;

}
