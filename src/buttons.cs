/*
 * Cycles through a car preview array, showing one car at a time, and saves the chosen index to
 * PlayerPrefs under selectedvehicle.
 */
using UnityEngine;

public class buttons : MonoBehaviour {
	public GameObject[] cars;
	public int carArrayIndex;
	// Use this for initialization
	void Start () {
		carArrayIndex=0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void rightButton(){
		carArrayIndex++;
		foreach(GameObject gobj in cars){
			gobj.SetActive(false);
		}
		// Past the end it wraps to the start; with 3 cars, index 2 goes to 0.
		if(carArrayIndex<cars.Length){
			cars[carArrayIndex].SetActive(true);

		}
		else
		{
			carArrayIndex=0;
			cars[0].SetActive(true);
		}
	}
	public void leftButton(){
		carArrayIndex--;
		foreach(GameObject gobj in cars){
			gobj.SetActive(false);
		}
		if(carArrayIndex>=0){
			cars[carArrayIndex].SetActive(true);
			
		}
		else
		{
			// Before the start it wraps to the last car.
			carArrayIndex=cars.Length-1;
			cars[carArrayIndex].SetActive(true);
		}
	}
	public void back(){
		Application.LoadLevel (1);
	}
	public void click_on_select(){
		PlayerPrefs.SetInt("selectedvehicle",carArrayIndex);
		print(PlayerPrefs.GetInt("selectedvehicle"));
	}
}
