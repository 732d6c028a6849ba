/*
 * Applies one shadow-casting mode and receive-shadows flag to every MeshRenderer on this object
 * and its children, then removes this component.
 */
using UnityEngine;
using UnityEngine.Rendering;

/*
 * This Script to set Shadow Settings For Game
 */

public class ShadowSetting : MonoBehaviour
{
    #region Fields
    public ShadowCastingMode  shadowCasting;

    public bool ReciveShadow;
    #endregion
    #region Functions

    #region ShadowSetting
    public void SetSettings()
    {
        MeshRenderer[] Meshes = GetComponentsInChildren<MeshRenderer>();

        for (int i = 0; i < Meshes.Length; i++)
        {
            Meshes[i].shadowCastingMode = shadowCasting;
            Meshes[i].receiveShadows = ReciveShadow;
        }
        // DestroyImmediate removes the component at once, so SetSettings acts only once.
        DestroyImmediate(this);
    }
    #endregion


    #endregion
}
