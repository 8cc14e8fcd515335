/*
 * Declares a component with no fields or behaviour of its own.
 */
using UnityEngine;
using System;

[System.Serializable]
public class NotificationME : MonoBehaviour {
	public NotificationME() {
	}
}
