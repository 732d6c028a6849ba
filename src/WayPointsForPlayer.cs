using UnityEngine;

/*
 * TEST WAYPOINT FOR MAIN MENU
 */
public class WayPointsForPlayer : MonoBehaviour
{
    public Transform[] followPoints;
    public float speed;
    public int current;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (GameManager.Instance.Player.transform.position != followPoints[current].position)
        {
            Vector3 pos = Vector3.MoveTowards(GameManager.Instance.Player.transform.position, followPoints[current].position, speed * Time.deltaTime);
            GetComponent<Rigidbody>().MovePosition(pos);
        }
        else
        {
            current = (current + 1) % followPoints.Length;
        }

    }



}
