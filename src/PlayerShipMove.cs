/*
 * Moves the object each physics step from the input axes, and rotates it from the Rotate axis only
 * while mouse look is off.
 */
using UnityEngine;

public class PlayerShipMove : MonoBehaviour
{
	public float booster = 2;
	public static float turnSpeed = 1;
	public float speed = 1;
	

	// Use this for initialization
	void Start ()
	{
		
	}
	
	void FixedUpdate ()
	{
				// Fire3 at 1 with booster 2 gives a factor of 3; at 0 the factor is 1.
				float fire3 = Input.GetAxis ("Fire3") * booster + 1;
				float translationX = Input.GetAxis ("Horizontal") * speed * fire3;
				float translationY = Input.GetAxis ("Vertical") * speed * fire3;
				transform.Translate (translationX, translationY, 0f);
				
				if(PlayerController.mouseLookControls != true)
					{
						float rotation = Input.GetAxis("Rotate") * turnSpeed;
						transform.Rotate(0, 0, rotation);
					}
				
				
	}
}
