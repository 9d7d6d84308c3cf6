/*
 * Controls the second player's creature from the "2" axes and buttons. Rolled, it spins with
 * torque and flips its facing; unrolled, it walks by pushing forward while touching a trigger. The
 * static Role is also read by NeckP2 and PrefabShootingP2. Update toggles Role and sets collider
 * and animator; FixedUpdate applies the rolling torque.
 */
using UnityEngine;


[System.Serializable]
public class CreecherControlP2 : MonoBehaviour {
		
		public float maxSpeed = 7f;
		public int rotationSpeed = 700;
		public int force = 20;
		public float h;
		public int direct = 1;
		int state;
		public static bool Role = true;
		internal Animator animator;
		
	
		
	public void Start()
	
	{
		animator = GetComponent(typeof(Animator)) as Animator;
		rigidbody.sleepVelocity = 0;
		rigidbody.sleepAngularVelocity = 0;
		Role = true;
		
	}
	
	public void OnTriggerStay(Collider other)
	{
		if (other.gameObject.tag != "Player")
		{
			if (Role == false)
			{
				// Walking force stops being added once speed reaches maxSpeed, 7 by default.
				if(rigidbody.velocity.magnitude < maxSpeed)
				{
					if (Input.GetAxis("Horizontal2") !=0)
						
					{
						float acceleration = Input.GetAxis("Horizontal2") * force * direct * 1.5f;
						rigidbody.AddRelativeForce(Vector3.forward * acceleration);
										
								
					}
						
				}
				
			}
		
		}
		
	}

	
	
	public void Update()
	{
		if (rigidbody.IsSleeping())
		{
			rigidbody.WakeUp();
		}
		
		
		// Testing Role in both branches with else-if keeps one press to a single toggle.
		if (Input.GetButtonDown("Unrole2") && Role == true)
		
		{
			Role = false;
			
		}
		else if (Input.GetButtonDown("Unrole2") && Role == false)
		
		{
			Role = true;	
		}
		

		
		if (Role == true)
		{
			collider.enabled = true;
			animator.SetBool("Role", true);
			if (Input.GetButtonDown("Flip2"))
			{
				transform.localEulerAngles = transform.localEulerAngles + new Vector3(0,180,0);
				
				// direct flips with the 180 degree turn so walking force and the animator's H
				// input follow the new facing.
				if (direct == 1)
				{
					direct = -1;
				}
				else if (direct == -1)
				{
					direct = 1;
				}
				
			}
		}
		if (Role == false)
		{
			collider.enabled = false;
			animator.SetBool("Role", false);
			h = Input.GetAxis("Horizontal2");
			animator.SetFloat("H input", h * direct);
		}
		
	}
	public void FixedUpdate()
	{
		if (Role == true)
		{
			if(Input.GetAxis("Horizontal2") != 0)
			{
				float acceleration = Input.GetAxis("Horizontal2") * rotationSpeed * 2;
				rigidbody.AddTorque(0,0,acceleration);
			}
		}
	}
	
}
