/*
 * Spins this object every frame about one local axis at speed degrees per second. The sign comes
 * from Clock_Wise at Start and is flipped by Change_Rotation.
 */
using UnityEngine;


public class Fan : MonoBehaviour
{
    public bool x;
    public bool y;
    public bool z;
    public bool Clock_Wise;
    /// <summary>
    /// Holds -1 for clockwise and 1 otherwise. Update multiplies it by speed and frame time.
    /// </summary>
    int direction;
    /// <summary>
    /// At the default 250 and 60 frames per second, the object turns about 4.2 degrees per frame.
    /// </summary>
    public float speed = 250f;




    
    void Start()
    {
        if (Clock_Wise)
            direction = -1;
        else
            direction = 1;

    }

    void Update()
    {

        // Only the first flag set, checked in x, y, z order, is used. With none set, the object
        // stays still.
        if (x)
            transform.Rotate(direction * Time.deltaTime * speed, 0, 0);
        else if (y)
            transform.Rotate(0, direction * Time.deltaTime * speed, 0);
        else if (z)
            transform.Rotate(0, 0, direction * Time.deltaTime * speed);

    }

    public void Change_Rotation()
    {
        if (Clock_Wise)
        {
            Clock_Wise = false;
            direction = 1;
        }
        else
        {
            Clock_Wise = true;
            direction = -1;
        }
    }
}
