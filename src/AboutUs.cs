/*
 * Whenever enabled, animates this object's x and y scale up from zero.
 */
using UnityEngine;

public class AboutUs : MonoBehaviour {
	public iTween.EaseType easetype;
	void  OnEnable (){
		iTween.ScaleFrom(gameObject, iTween.Hash("x", 0,"y",0,"easetype", easetype, "time", 0.5f, "delay", 0.2f));
	}
}
