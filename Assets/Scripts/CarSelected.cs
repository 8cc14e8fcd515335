/*
 * Destroys this object unless CarNumber equals the saved SelectedCar index, and unparents it
 * either way.
 */
using UnityEngine;

public class CarSelected : MonoBehaviour
{

    public int CarNumber;
	
	int CarSel;
	
    // Use this for initialization
    void Start()
    {
		CarSel = PlayerPrefs.GetInt("SelectedCar");
		
		if(CarNumber == CarSel)
		{
			DontDelete();
		}
		else
		{
			DeleteMe();
		}
		
		transform.parent = null;
    }

    void DontDelete()
    {
    }
	
	void DeleteMe()
    {
        Destroy(gameObject);
    }
}
