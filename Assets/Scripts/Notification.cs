/*
 * Spins its object about its local up axis at one degree per second.
 */
using UnityEngine;
using System;

[System.Serializable]
public class Notification : MonoBehaviour {
	public Notification() {
	}
	public virtual void LateUpdate () {
		transform.Rotate(Vector3.up * Time.deltaTime);
	}
}
