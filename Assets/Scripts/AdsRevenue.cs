/*
 * An empty MonoBehaviour whose only member, Main, does nothing.
 */
using UnityEngine;
using System;


[System.Serializable]
public class AdsRevenue : MonoBehaviour 
{
	public virtual void Main(){}
}
