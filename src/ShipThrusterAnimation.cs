using UnityEngine;

public class ShipThrusterAnimation : MonoBehaviour
{
	
	// Update is called once per frame
	void Update ()
	{
		//outside ship engine animations for speed and boosting
		
		//calculate speed on pc
		float translationX = Mathf.Abs (Input.GetAxis ("Horizontal"));
		float translationY = Mathf.Abs (Input.GetAxis ("Vertical"));
		// Sums absolute axes, so diagonal input gives up to 2, not the vector length.
		PlayerController.velocity = (translationX + translationY);
		
		GetComponent<Animator>().SetFloat("Speed", PlayerController.velocity);
		GetComponent<Animator>().SetBool("Boost", PlayerController.boosting);
		
		//change boost settings
		if(Input.GetKeyDown("left shift")){
			PlayerController.boosting = true;
			// Boosting lowers turning to 0.85 per step; releasing restores the starting 1.
			PlayerShipMove.turnSpeed = 0.85f;
		}
		if(Input.GetKeyUp("left shift")){
			PlayerController.boosting = false;
			PlayerShipMove.turnSpeed = 1f;	
		}
		
	}
}
