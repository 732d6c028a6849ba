/*
 * When a Player-tagged collider enters this trigger, the hurdle plays Fall and that player
 * stumbles.
 */
using UnityEngine;

public class Hurdle : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            GetComponent<Animator>().SetTrigger("Fall");
            other.GetComponent<PlayerControllerForRace>().Stumble();
        }
    }
}
