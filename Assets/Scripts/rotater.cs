/*
 * Spins the object about world axes through its own position, either continuously at fixed speeds
 * or, when manual is set, driven by the Horizontal and Vertical input axes.
 */
using UnityEngine;
	[System.Serializable]
public class rotater : MonoBehaviour {
		 public float xSpeed = 1;
public float ySpeed =1;
public float zSpeed =1;
public bool manual = false;




	// Update is called once per frame
	 public void Update () {
		// Angles are degrees per second because they are scaled by deltaTime; ySpeed drives the
		// right axis and xSpeed the up axis.
		if (!manual) 

		{transform.RotateAround(transform.position,Vector3.right, ySpeed * Time.deltaTime);
		transform.RotateAround(transform.position,Vector3.up, xSpeed * Time.deltaTime);
		transform.RotateAround(transform.position,Vector3.forward, zSpeed * Time.deltaTime);

		}else
			{
			if(Input.GetAxis ("Horizontal")!=0)
				transform.RotateAround(transform.position,Vector3.up, Input.GetAxis ("Horizontal")*xSpeed * Time.deltaTime);

			if(Input.GetAxis ("Vertical")!=0)
				transform.RotateAround(transform.position,Vector3.right, Input.GetAxis ("Vertical")*  ySpeed * Time.deltaTime);
			}
	
	}












}
