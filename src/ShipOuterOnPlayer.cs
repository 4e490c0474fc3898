using UnityEngine;

public partial class ShipOuterOnPlayer : MonoBehaviour
{
	public GameObject player;
	
	// Update is called once per frame
	void Update ()
	{
		transform.position = (player.transform.position);
		// Copies rotation too, so the outer hull turns exactly with the player.
		transform.rotation = (player.transform.rotation);
	}
}
