/*
 * Slides the object back and forth along one local axis picked by Direction (1 x, 2 y, 3 z),
 * easing toward a ping-pong target measured from its starting coordinate.
 */
using UnityEngine;

public class HUrdleBoxRidder : MonoBehaviour {

	private Transform MyPos;
	private float Travel;
	public Vector3 temp;
	public int Direction = 1;
	public float Speed = 1F;
	public float Distance = 10F;

	void Start () {
		MyPos = gameObject.transform;
		GetDistance();
	}

	/// <summary>
	/// Records the starting coordinate on the chosen axis as the base of the swing; other Direction
	/// values leave Travel at zero.
	/// </summary>
	void GetDistance(){
		if (this.Direction == 1){Travel = gameObject.transform.localPosition.x;}
		if (this.Direction == 2){Travel = gameObject.transform.localPosition.y;}
		if (this.Direction == 3){Travel = gameObject.transform.localPosition.z;}
	}

	void Update () {
		temp = MyPos.transform.localPosition;
		
        if (Direction == 1){
			// PingPong stays within 0 to Distance: with Speed 1, Distance 10 and time 12, it gives
			// 8.
			temp = new Vector3( Mathf.PingPong(Time.time *Speed,Distance) + this.Travel ,  this.transform.localPosition.y ,  this.transform.localPosition.z );
		}
        if (Direction == 2){
			temp = new Vector3( this.transform.localPosition.x ,  Mathf.PingPong(Time.time *Speed,Distance) + this.Travel ,  this.transform.localPosition.z );
		}
        if (Direction == 3){
			temp = new Vector3( this.transform.localPosition.x ,  this.transform.localPosition.y ,  Mathf.PingPong(Time.time *Speed,Distance) + this.Travel );
		}
		
        // Moves only part of the way each frame, so the object trails the target smoothly.
        this.transform.localPosition = Vector3.Lerp(this.transform.localPosition, temp, Time.deltaTime *Speed);
		
	}
}
