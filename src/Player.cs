/*
 * Declares an empty Player component with no fields or behaviour.
 */
using UnityEngine;
using ControlFreak2;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.UI;

public class Player : MonoBehaviour
{
  
}
