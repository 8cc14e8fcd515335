/*
 * Costs a life whenever any collider enters this trigger, with no tag check, and always sends the
 * car to ResetPosition through the GUI component found on Main.
 */
using UnityEngine;

public class HurdleGameOverTrigger : MonoBehaviour
{
    public Transform ResetPosition;
    private GameObject Main;
    private Starting Starting;
    private GameObject MainA;
    private EldazaGUI gui;
    
    void Start()
    {
        Main = GameObject.Find("StartTimer");
        Starting = Main.GetComponent<Starting>();
        MainA = GameObject.Find("Main");
        gui = MainA.GetComponent<EldazaGUI>();
    }
    
    void OnTriggerEnter(Collider collision)
    {
        Starting.LifeLost ();
		
        gui.CarPosition = ResetPosition;
        gui.PositionMe ();
    }
    

}
