using UnityEngine;
using UnityEngine.UI;

public partial class MouseLookControlsText : MonoBehaviour
{
	public GameObject playerShip;
	public Text trueFalse;
	
	public void OnButton(){
		// The player ship must have a PlayerController that holds both hull objects, or this
		// button fails.
		var playerController = playerShip.GetComponent<PlayerController>();
			
			var shipOuter = playerController.shipOuter;
			var shipInner = playerController.shipInner;
			
		// Toggles the static flag, so every PlayerController and PlayerShipMove sees the new mode
		// at once.
		if (PlayerController.mouseLookControls == true){
				PlayerController.mouseLookControls = false;
				
				// Exactly one hull's mover stays enabled, so the ship is never driven twice in a
				// frame.
				shipOuter.GetComponent<PlayerShipMove>().enabled = false; //outer control set false mouselook
				shipInner.GetComponent<PlayerShipMove>().enabled = true; //inner control set true free look
			}
		else if (PlayerController.mouseLookControls == false){
			PlayerController.mouseLookControls = true;
				
				shipOuter.GetComponent<PlayerShipMove>().enabled = true; //outer control set true mouselook
				shipInner.GetComponent<PlayerShipMove>().enabled = false; //inner control set false free look
			}
		
	}
	// Update is called once per frame
	void Update ()
	{
		// The label follows the flag every frame, so it also reflects changes made elsewhere, such
		// as in Start.
		if(PlayerController.mouseLookControls == true){
			trueFalse.text = "true";
		}
		if(PlayerController.mouseLookControls == false){
			trueFalse.text = "false";
		}
	}
}
