using UnityEngine;
[System.Serializable]
public class CameraShake : MonoBehaviour
{
	//shaking effect.
	
	public  Vector3 originPosition;
	public  Quaternion originRotation;
	
	public  float shake_decay ;
	public  float shake_intensity ;
	
	
	
	public void Update (){
		// Each frame moves the camera by a random offset within the current intensity, then lowers
		// it by the decay. Once the intensity reaches zero or below the camera goes back to the
		// rest pose and shaking stops.
		if (shake_intensity > 0){
			transform.position = originPosition + Random.insideUnitSphere * shake_intensity;
			// Rotation components are jittered directly without normalising, so the result is only
			// near the original rotation.
			transform.rotation = new Quaternion(
				originRotation.x + Random.Range (-shake_intensity,shake_intensity) * .2f,
				originRotation.y + Random.Range (-shake_intensity,shake_intensity) * .2f,
				originRotation.z + Random.Range (-shake_intensity,shake_intensity) * .2f,
				originRotation.w + Random.Range (-shake_intensity,shake_intensity) * .2f);
			shake_intensity -= shake_decay;
			if (shake_intensity <= 0){
				transform.position = originPosition;
				transform.rotation = originRotation;
			}
		}
	}

	/// <summary>
	/// Records the rest pose before shaking starts. 0.3 falling by 0.002 per frame lasts about 150
	/// frames.
	/// </summary>
	public  void Shake(){

		originPosition = transform.position;
		originRotation = transform.rotation;
		shake_intensity = .3f;
		shake_decay = 0.002f;

	}




	


}
