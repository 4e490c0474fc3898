/*
 * Fires four guns from prefabs each physics step. The left mouse button drives guns one and two,
 * and the right button drives guns three and four. Each gun keeps its own cooldown counter, so its
 * shots are spaced in physics steps. When a gun fires, its counter is set to the coolDown on that
 * gun's projectile prefab; otherwise the counter drops by one each step.
 */
using UnityEngine;

public partial class IronEagleWeapons : MonoBehaviour
{
	public GameObject projectileType1;
	public GameObject projectileType2;
	public GameObject projectileType3;
	public GameObject projectileType4;
	public GameObject gun1R;
	public GameObject gun1L;
	public GameObject gun2R;
	public GameObject gun2L;
	float cooldown1;
	float cooldown2;
	float cooldown3;
	float cooldown4;

	public float weaponSlots = 4;

	void FixedUpdate ()
	{
		// Each prefab needs a BoltProjectile component, because its coolDown is read here every
		// step.
		float firerate = projectileType1.GetComponent<BoltProjectile>().coolDown;
		float firerate2 = projectileType2.GetComponent<BoltProjectile>().coolDown;

		float firerate3 = projectileType3.GetComponent<BoltProjectile>().coolDown;
		float firerate4 = projectileType4.GetComponent<BoltProjectile>().coolDown;

		Vector3 firePos = gun1R.transform.position;
		Vector3 firePos2 = gun1L.transform.position;

		Vector3 firePos3 = gun2R.transform.position;
		Vector3 firePos4 = gun2L.transform.position;
		Quaternion fireRotation = transform.rotation;


		//Gun 1
		if(cooldown1 <= 0)
			{
				if (Input.GetKey("mouse 0"))
	    			{
						Instantiate(projectileType1, firePos, fireRotation);
						cooldown1 = firerate;
	    			}
			}		
		else
			{
				// The counter drops only while it is above zero. With coolDown 5, holding the
				// button fires on steps 1, 7 and 13: five steps count down between shots.
				cooldown1-=1;
			}


		if(cooldown2 <= 0)
			{
				if (Input.GetKey("mouse 0"))
				{
					Instantiate(projectileType2, firePos2, fireRotation);
					cooldown2 = firerate2;
				}
			}		
		else
			{
				cooldown2-=1;
			}

		//Gun2
		if(cooldown3 <= 0)
			{
				if (Input.GetKey("mouse 1"))
	    			{
						Instantiate(projectileType3, firePos3, fireRotation);
						cooldown3 = firerate3;
	    			}
			}		
		else
			{
				cooldown3-=1;
			}


		if(cooldown4 <= 0)
			{
				if (Input.GetKey("mouse 1"))
				{
					Instantiate(projectileType4, firePos4, fireRotation);
					cooldown4 = firerate4;
				}
			}		
		else
			{
				cooldown4-=1;
			}
	}
}
