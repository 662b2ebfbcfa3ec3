/*
 * Turns presses and releases on an on-screen button into the static flight inputs on
 * moveairplanenosoftrotate, picking the input by the GameObject's name. While held, direction
 * buttons ramp their axis by 0.05 every 0.03 seconds and stop at ±0.7. Accel and brake jump
 * straight to 1. Releasing a button cancels any ramp and zeroes that button's input.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class buttonsStateCheck : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
	private float incrementVal=0;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}
	public void OnPointerDown( PointerEventData ped ){
		// Stops any ramp still running on this button before a new one starts.
		CancelInvoke ();
		if (gameObject.name == "up") {
			InvokeRepeating("increaseVerticalVal", 0.0f, 0.03f);
		}
		else if( gameObject.name == "down"){
			InvokeRepeating("decreaseVerticalVal", 0.0f, 0.03f);
		}
		else if(gameObject.name == "left"){
			InvokeRepeating("decreaseHorizontalVal", 0.0f, 0.03f);
		}
		else if (gameObject.name == "right") {
			InvokeRepeating("increaseHorizontalVal", 0.0f, 0.03f);
		}
		else if(gameObject.name == "accel")
		{
			moveairplanenosoftrotate.accInput=1.0f;
		}
		else if(gameObject.name == "brake")
		{
			moveairplanenosoftrotate.brakeInput=1.0f;
		}
		
		
	}
	/// <summary>
	/// Up and down share the vertical axis, and left and right share the horizontal one, so
	/// releasing either button of a pair resets the whole axis to 0.
	/// </summary>
	public void OnPointerUp( PointerEventData ped ){
		CancelInvoke ();
		if (gameObject.name == "up") {
			moveairplanenosoftrotate.verInput = 0f;
		} else if (gameObject.name == "down") {
			moveairplanenosoftrotate.verInput = 0f;
		} else if (gameObject.name == "left") {
			moveairplanenosoftrotate.horInput = 0f;
		} else if (gameObject.name == "right") {
			moveairplanenosoftrotate.horInput = 0f;
		} else if (gameObject.name == "accel") {
			moveairplanenosoftrotate.accInput = 0;
		} else if (gameObject.name == "brake") {
			moveairplanenosoftrotate.brakeInput = 0;
		}
	}
	void increaseVerticalVal(){
		moveairplanenosoftrotate.verInput+=.05f;
		// Starting from 0, the value passes 0.7 after about fifteen steps, roughly 0.4 seconds; it
		// is then clamped to 0.7 and the repeat stops.
		if (moveairplanenosoftrotate.verInput>.7f) {
			moveairplanenosoftrotate.verInput=.7f;
			CancelInvoke();
		}
	}
	void decreaseVerticalVal(){
		moveairplanenosoftrotate.verInput-=.05f;
		if (moveairplanenosoftrotate.verInput<-.7f) {
			moveairplanenosoftrotate.verInput=-.7f;
			CancelInvoke();
		}
	}
	void increaseHorizontalVal(){
		moveairplanenosoftrotate.horInput+=.05f;
		if (moveairplanenosoftrotate.horInput>.7f) {
			moveairplanenosoftrotate.horInput=.7f;
			CancelInvoke();
		}
	}
	void decreaseHorizontalVal(){
		moveairplanenosoftrotate.horInput-=.05f;
		if (moveairplanenosoftrotate.horInput<-.7f) {
			moveairplanenosoftrotate.horInput=-.7f;
			CancelInvoke();
		}
	}

}
