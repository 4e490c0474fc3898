/*
 * Moves the object along its local y axis each frame and destroys it after lifetime frames.
 */
using UnityEngine;

public class BeamProjectile : MonoBehaviour
{
	public float boltspeed = 1f;
	public float lifetime = 100;
	public float coolDown = 5;
	
	// Update is called once per frame
	void Update ()
		{
			transform.Translate(0f, boltspeed, 0f);
			lifetime-= 1;
	
			if(lifetime <= 0)
				{
					Destroy(gameObject);
				}
	
		}
}
