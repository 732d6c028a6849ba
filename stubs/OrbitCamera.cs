// Stands in for the orbit camera plug-in: it keeps the target it is given to orbit.
using UnityEngine;

public class OrbitCamera : MonoBehaviour
{
    public Transform target;

    public void SetTarget(Transform t)
    {
        target = t;
    }
}
