using UnityEngine;

public class ShipMainSprite : MonoBehaviour
{
	
	// Update is called once per frame
	void Update ()
	{
		// The Animator needs a float parameter named Health; it receives 0 to 100 percent.
		GetComponent<Animator>().SetFloat("Health", PlayerController.healthperc);
	}
}
