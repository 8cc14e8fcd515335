/*
 * Removes the Daylight object, sets the ambient light to a random grey between 0.55 and 0.7, then
 * destroys itself, so this runs once per scene.
 */
using UnityEngine;

public class Rotator : MonoBehaviour
{
	
	public GameObject Daylight;
	
    void Start()
    {
        Destroy(Daylight);
        climate();
    }
    
    void climate()
    {
        float dimmer = Random.Range(0.55f,0.7f);
        RenderSettings.ambientLight = new Color(dimmer, dimmer, dimmer);
       	
       	Destroy(this.gameObject);
        
    }
}
