/*
 * Works as a trigger zone that offers a load menu when an object tagged "Player" enters. It fills
 * the fuel and cargo sliders from that aircraft's current load, updates the percentage labels as
 * the sliders move, and on submit writes the slider values back to the aircraft. Leaving the zone
 * hides only the menu button.
 */
using UnityEngine;
using UnityEngine.UI;

public class loadingZone : MonoBehaviour {
	
	public GameObject obj_btnLoadMenu;
	public GameObject obj_pnlLoadMenu;
	private Button btn_loadMenu;
	
	private Slider sld_Fuel;
	private Text txt_Fuel;
	
	private Slider sld_Cargo;
	private Text txt_Cargo;
	
	private Button btn_submitLoadMenu;
	
	private int paxValue;
	private int cargoValue;
	
	public myAircraft myAircraftScript;

	// Use this for initialization
	
	void Awake() {
		btn_loadMenu = obj_btnLoadMenu.GetComponent<Button>();
		
		sld_Fuel = obj_pnlLoadMenu.transform.Find("Slider_Fuel").GetComponent<Slider>();
		txt_Fuel = obj_pnlLoadMenu.transform.Find("Text_Label_FPCT").GetComponent<Text>();
		
		sld_Cargo = obj_pnlLoadMenu.transform.Find("Slider_Cargo").GetComponent<Slider>();
		txt_Cargo = obj_pnlLoadMenu.transform.Find("Text_Label_CPCT").GetComponent<Text>();
		
		btn_submitLoadMenu = obj_pnlLoadMenu.transform.Find("Button_submitLoadMenu").GetComponent<Button>();
		
	}
	
	void Start () {
		btn_loadMenu.onClick.AddListener(openLoadMenu);
		
		sld_Fuel.onValueChanged.AddListener(changeFuelText);
		sld_Cargo.onValueChanged.AddListener(changeLoadText);
		btn_submitLoadMenu.onClick.AddListener(submitLoadMenu);
		
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnTriggerEnter(Collider other) {
		if ( other.tag == "Player" ) {
			myAircraftScript = other.gameObject.GetComponent<myAircraft>();
			
			// The fuel slider works in percent; for example, 600 of 1200 gives 50.
			sld_Fuel.value = ( myAircraftScript.fuelOnBoard / myAircraftScript.maxFuel  )*100F;
			txt_Fuel.text = sld_Fuel.value.ToString() + "%";
				
			// The cargo slider works in absolute units up to 120 percent of maxCargo; for example,
			// a maxCargo of 500 gives a maximum of 600, and 550 reads as 110%.
			sld_Cargo.maxValue = myAircraftScript.maxCargo + myAircraftScript.maxCargo/5F;
			sld_Cargo.value = myAircraftScript.cargoOnBoard;
			txt_Cargo.text = ( sld_Cargo.value / myAircraftScript.maxCargo * 100F ).ToString() + "%";
			
			
			obj_btnLoadMenu.SetActive(true);
		}
	}
	
	void OnTriggerExit(Collider other) {
		if ( other.tag == "Player" ) {
			obj_btnLoadMenu.SetActive(false);
		}
	}
	
	void openLoadMenu() {
		obj_pnlLoadMenu.SetActive(true);
		
		
	}

	void changeFuelText(float sldValue) {
		txt_Fuel.text = sldValue.ToString() + "%";
		
	}
	
	void changeLoadText(float sldValue) {
		if ( myAircraftScript != null ) {
			txt_Cargo.text =  ( sldValue / myAircraftScript.maxCargo * 100F ).ToString() + "%"; 

			// Cargo above maxCargo turns the label red.
			if ( sldValue > myAircraftScript.maxCargo ) {
				txt_Cargo.color = Color.red;	
			} else {
				txt_Cargo.color = Color.white;
			}
		}
		
	}
	
	public void submitLoadMenu() {
		if ( myAircraftScript != null ) {
			// The fuel percentage is converted back to units; for example, 50 of 1200 gives 600.
			myAircraftScript.fuelOnBoard = sld_Fuel.value/100F * myAircraftScript.maxFuel;
			
			myAircraftScript.cargoOnBoard = sld_Cargo.value;
		}
		
		
		obj_pnlLoadMenu.SetActive(false);
	}
}
