/*
 * Moves this hurdle back and forth along one local axis and costs the player a life for staying
 * against it. Start finds the StartTimer and Main objects, which must exist, and saves the
 * starting coordinate that Update's ping-pong motion is offset from. Contact with a Player-tagged
 * collider runs one-second timers that raise Hurts; the first contact frame that sees it set costs
 * a life and, if ResetPosition is set, moves the car there through the GUI component.
 */
using UnityEngine;
using System.Collections;

public class HurdleBox : MonoBehaviour
{
    private Transform MyPos;
    /// <summary>
    /// Starting coordinate on the moving axis, so the motion stays between it and it plus Distance.
    /// </summary>
    private float Travel;
    public Transform ResetPosition;
    public bool Hurts;
    private GameObject Main;
    private Starting Starting;
    private GameObject MainA;
    private EldazaGUI gui;

    /// <summary>
    /// 1, 2 and 3 pick the local x, y and z axis; any other value leaves Travel at zero and the
    /// object still.
    /// </summary>
    public int Direction = 1;
    public float Speed = 1.0f;
    public float Distance = 10.0f;
    
    void Start()
    {
        Hurts = false;
        Main = GameObject.Find("StartTimer");
        Starting = Main.GetComponent<Starting>();
        MainA = GameObject.Find("Main");
        gui = MainA.GetComponent<EldazaGUI>();
        
        MyPos = transform.gameObject.transform;
        GetDistance();
    }

    void  GetDistance()
    {
		if (Direction == 1)
		{
			Travel = transform.gameObject.transform.localPosition.x;
		}
		if (Direction == 2)
		{
			Travel = transform.gameObject.transform.localPosition.y;
		}
		if (Direction == 3)
		{
			Travel = transform.gameObject.transform.localPosition.z;
		}
    }
  
  	void Update ()
  	{
	    Vector3 MePos = MyPos.transform.localPosition;
        
	    if (Direction == 1)
	    {
	    	// Example: Speed 1, Distance 10, Travel 3 at Time.time 12 gives PingPong 8, so x
	    	// becomes 11.
	    	MePos = new Vector3(Mathf.PingPong(Time.time * Speed, Distance) + Travel, transform.localPosition.y, transform.localPosition.z);
	    }
	    if (Direction == 2)
	    {
	    	MePos = new Vector3(transform.localPosition.x, Mathf.PingPong(Time.time * Speed, Distance) + Travel, transform.localPosition.z);
	    }
	    if (Direction == 3)
	    {
	    	MePos = new Vector3(transform.localPosition.x, transform.localPosition.y, Mathf.PingPong(Time.time * Speed, Distance) + Travel);
	    }

	    MyPos.transform.localPosition = MePos;
  	}
  
	void OnCollisionStay(Collision collision) 
	{
	    if (collision.gameObject.tag == "Player")
	    {
	    	// Each contact frame starts another one-second timer, so Hurts turns true a second
	    	// after first contact. A lost life stops the timers still waiting, so staying in
	    	// contact costs the next life a second later.
	    	StartCoroutine("ItHurts");

	    	if (Hurts)
	    	{
		    	Hurts = false;			
		    	StopCoroutine("ItHurts");
				Starting.LifeLost ();

				if (ResetPosition)
				{
					gui.CarPosition = ResetPosition;
					gui.PositionMe ();
				}
			}
	    }  
  	}
  
  	void OnCollisionExit (Collision collision) 
  	{
  		// Any collider leaving starts this timer, not only the player.
  		StartCoroutine("ItHurtsOK");
  	}	

	IEnumerator ItHurts ()
  	{
        yield return new WaitForSeconds(1);
		Hurts = true;
 	}

	/// <summary>
	/// Four seconds after contact ends, a raised Hurts that was never spent is cleared, so it can't
	/// cost a life on the next touch.
	/// </summary>
	IEnumerator ItHurtsOK ()
  	{
        yield return new WaitForSeconds(4);
        if (Hurts)
        {
			Hurts = false;
        }
  	}


}
