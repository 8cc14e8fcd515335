/*
 * EnableRain shows this object's renderer; DisableRain destroys the object, so no later EnableRain
 * can bring it back.
 */
using UnityEngine;

public class RainController : MonoBehaviour
{
    void Start()
    {
        
    }

    public void EnableRain()
    {
        renderer.enabled = true;
	}
	
    public void DisableRain()
    {
        Destroy(gameObject);
	}
}
