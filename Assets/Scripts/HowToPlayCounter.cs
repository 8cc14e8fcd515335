using UnityEngine;

public class HowToPlayCounter : MonoBehaviour {

	public int mycount;
	private GameObject Main;
	private HowToPlayGameComplete m_Car; 
	
	
	void  Start () {
		Main = GameObject.Find("GameComplete");
		m_Car = Main.GetComponent<HowToPlayGameComplete>(); 
		
		
	}
	void OnTriggerEnter (Collider other){
		// A checkpoint counts only when reached in order; one with mycount above counter is
		// ignored and stays.
		if(m_Car.counter>=mycount)
		{
			m_Car.counter++;
			Destroy(gameObject);
		}
	}
}
