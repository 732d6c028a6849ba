/*
 * Keeps a static instance. SetTime applies a TimeSettings preset to the scene: the main light's
 * rotation, colour and intensity, plus the skybox material's exposure and atmosphere thickness.
 */
using UnityEngine;

/*
 * -> For Time of Day Mode Like Morning Midday Evening Night
 */

public class TimeManager : MonoBehaviour
{
    #region Fields
    private static TimeManager _Instance;

    public Light MainLight;
    #endregion

    #region Properties
    //Instance of TimeManager
    public static TimeManager Instance { get => _Instance; }

    #endregion

    #region Functions

    private void Awake()
    {
        // The first instance to wake keeps the slot, and later ones leave it unchanged.
        if (!_Instance)
        {
            _Instance = this;
        }
    }


    public void SetTime(TimeSettings setting)
    {

        // SunAngle is read as Euler angles in degrees.
        MainLight.transform.rotation = Quaternion.Euler(setting.SunAngle);
        RenderSettings.skybox.SetFloat("_Exposure", setting.Exposure);
        RenderSettings.skybox.SetFloat("_AtmosphereThickness", setting.AtmosphereThicness);
        MainLight.color = setting.LightColor;
        MainLight.intensity = setting.Lightintensity;
    }
    #endregion
}
