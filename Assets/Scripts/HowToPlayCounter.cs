/*
 * Pickup that counts, then destroys itself, only once HowToPlayGameComplete's counter has reached
 * its mycount, so pickups with rising mycount values are taken in order.
 */
using UnityEngine;

public class HowToPlayCounter : MonoBehaviour {

	public int mycount;
	private GameObject Main;
	private HowToPlayGameComplete gameComplete; 
	
	
	void  Start () {
		Main = GameObject.Find("GameComplete");
		gameComplete = Main.GetComponent<HowToPlayGameComplete>(); 
		
		
	}
	void OnTriggerEnter (Collider other){
		if(gameComplete.counter>=mycount)
		{
			gameComplete.counter++;
			Destroy(gameObject);
		}
	}
}
