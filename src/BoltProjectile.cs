/*
 * Moves the object along its local y axis each physics step and destroys it after lifetime steps.
 */
using UnityEngine;

public class BoltProjectile : MonoBehaviour
{
	public float boltspeed = 1f;
	public float lifetime = 100;
	public float coolDown = 5;
	
	void FixedUpdate ()
		{
			transform.Translate(0f, boltspeed, 0f);
			lifetime-= 1;
	
			if(lifetime <= 0)
				{
					Destroy(gameObject);
				}
	
		}
}
