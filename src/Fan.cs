using UnityEngine;


public class Fan : MonoBehaviour
{
    public bool x;
    public bool y;
    public bool z;
    public bool Clock_Wise;
    int c;
    public float speed = 250f;




    
    void Start()
    {
        if (Clock_Wise)
            c = -1;
        else
            c = 1;

    }

    void Update()
    {

        if (x)
            transform.Rotate(c * Time.deltaTime * speed, 0, 0);
        else if (y)
            transform.Rotate(0, c * Time.deltaTime * speed, 0);
        else if (z)
            transform.Rotate(0, 0, c * Time.deltaTime * speed);

    }

    public void Change_Rotation()
    {
        if (Clock_Wise)
        {
            Clock_Wise = false;
            c = 1;
        }
        else
        {
            Clock_Wise = true;
            c = -1;
        }
    }
}
