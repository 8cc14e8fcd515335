/*
 * Any collider entering this trigger calls CarDead on the Starting component of StartTimer.
 */
using UnityEngine;

public class GameOverScript : MonoBehaviour
{
    GameObject Main;
    Starting Starting;
	
    // Use this for initialization
    void Start()
    {
        Main = GameObject.Find("StartTimer");
        Starting = Main.GetComponent<Starting>();
    }

    void OnTriggerEnter(Collider other)
    {
        Starting.CarDead();
    }
}
