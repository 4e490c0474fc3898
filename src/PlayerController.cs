/*
 * Holds player state in static fields that other scripts read, pauses the game on Escape, and
 * turns the ship toward the cursor in mouse-look mode. Health becomes a percentage each physics
 * step.
 */
using UnityEngine;

public partial class PlayerController : MonoBehaviour
{
	public static bool paused;
	public static bool boosting;
	public static float velocity;
	public GameObject pauseMenu;
	public GameObject shipOuter;
	public GameObject shipInner;
	Vector3 mousePosition;
	
	//control settings
	public static bool mouseLookControls = true;
	
	public float health = 1000;
	public float maxhealth = 1000;
	
	public static float healthperc = 100;

	// Use this for initialization
	void Start ()
	{
		// Start replaces the true initializer, so play begins with mouse look off.
		mouseLookControls = false;
	}
	
	void FixedUpdate(){
		// For example, 750 of 1000 health gives 75.
		healthperc = (health/maxhealth) * 100;
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		if(Input.GetKey("escape") && !paused)
			{
				paused = true;
				Time.timeScale = 0f;
				pauseMenu.SetActive(true); 
			}
		
		if(!paused && PlayerController.mouseLookControls == true)
			{
				//let ship face where camera is pointing
				mousePosition = Input.mousePosition;		
				mousePosition = Camera.main.ScreenToWorldPoint(mousePosition);
		
				Quaternion lookDirection = Quaternion.LookRotation(transform.position - mousePosition, Vector3.forward);
				transform.rotation = lookDirection;
				// Only the z angle is kept, so the ship turns in the 2D plane.
				transform.eulerAngles = new Vector3(0f, 0f, transform.eulerAngles.z);
			}
		
	}
}
