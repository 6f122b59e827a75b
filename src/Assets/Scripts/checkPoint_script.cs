/*
 * When a collider tagged Player enters, marks this checkpoint as activated and reports its object
 * name to the game controller.
 */
using UnityEngine;

public class checkPoint_script : MonoBehaviour
{
    public gameController_script gameController;
    public int activation;

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            activation = 1;
            gameController.enterCheckPoint(gameObject.name);
        }
    }
}
