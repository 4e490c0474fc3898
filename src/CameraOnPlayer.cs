using UnityEngine;

public partial class CameraOnPlayer : MonoBehaviour
{
	public GameObject player;
	
	// Update is called once per frame
	void Update ()
	{
		transform.position = (player.transform.position);
		// Pulled back 10 units on Z so the player sits in front of the camera's near plane and
		// stays visible.
		transform.Translate (0f, 0f, -10f);
	}
}
