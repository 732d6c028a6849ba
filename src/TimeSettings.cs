using UnityEngine;

/*
 * -> Time of Day Settings Like Morning Midday Evening Night, Set by TimeManager
 */
public class TimeSettings : ScriptableObject
{
    public Vector3 SunAngle;
    public float Exposure;
    public float AtmosphereThicness;
    public float Lightintensity;
    public Color LightColor;
}
