/*
 * Drives the player creature in two modes kept in the static Role flag: rolled, where horizontal
 * input spins the body and Flip turns it around, and unrolled, where it walks by pushing forward
 * while touching a trigger. Unrolled, it can also jump when ground is close below. "Unrole"
 * toggles the mode; Update sets collider, animator and facing. FixedUpdate applies rolling torque
 * and OnTriggerStay the walking force. Health, Neck and PrefabShooting read Role, and
 * MagnetCutscene sets it.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CreecherControl : MonoBehaviour {
	float maxSpeed = 6f;
	public int rotationSpeed = 700;
	public int force = 20;
	public float h;
	public int direct = 1;
	public bool ControlerInput = true;
	public bool keybordInput = true;
	int state;
	/// <summary>
	/// Static, so other scripts reach it without a reference; Start resets it to rolled.
	/// </summary>
	public static bool Role = true;
	internal Animator animator;
	bool canJump = true;
	RaycastHit rayHit;

	public void Start()

	{
		animator = GetComponent(typeof(Animator)) as Animator;
		// Zero sleep thresholds stop the body sleeping at low speed, and Update wakes it if it
		// sleeps anyway.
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
				// Force is added only below maxSpeed 6, capping walk speed without clamping
				// velocity.
				if(rigidbody.velocity.magnitude < maxSpeed)
				{
					if (Input.GetAxis("Horizontal") !=0)
						
					{
						// direct reverses the push when facing the other way; full input gives 20
						// × 1.5 = 30.
						float acceleration = Input.GetAxis("Horizontal") * force * direct * 1.5f;
						rigidbody.AddRelativeForce(Vector3.forward * acceleration);
						rigidbody.AddTorque(0,0,-Input.GetAxis("Horizontal") * 10);
					}
						
				}
				
			}
		
		}
		
	}

	

	public void Update()
	{
		if (Role == false)
		{
			// A ray 1.5 long along the body's local down axis must hit something before a jump is
			// allowed.
			if (Physics.Raycast(transform.position,transform.TransformDirection(0,-1,0), out rayHit,1.5f))
			{
				if (Input.GetButtonDown("Flip") && canJump == true)					
				{
					animator.SetTrigger("Jump");
					rigidbody.AddRelativeForce(0,12,3, ForceMode.Impulse);
					// canJump blocks another jump until jumpWait reopens it 0.6 seconds later.
					canJump = false;
					StartCoroutine(jumpWait());
					
				}
			}
		}
		if (rigidbody.IsSleeping())
		{
		rigidbody.WakeUp();
		}
		

		// The else-if means one press toggles the mode exactly once per frame.
		if (Input.GetButtonDown("Unrole") && Role == true)
		
		{
			Role = false;
									
		}
		else if (Input.GetButtonDown("Unrole") && Role == false)
		
		{
			Role = true;
			
			
		}

		
		if (Role == true)
		{
			collider.enabled = true;
			animator.SetBool("Role", true);
			if (Input.GetButtonDown("Flip"))
			{
			transform.localEulerAngles = transform.localEulerAngles + new Vector3(0,180,0);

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

			h = Input.GetAxis("Horizontal");
			animator.SetFloat("H input", h * direct);
		}
		
	}

	public IEnumerator jumpWait()

	{
		yield return new WaitForSeconds (0.6f);
		canJump = true;
	}
	public void FixedUpdate()
	{
		if (Role == true)
		{
		if(Input.GetAxis("Horizontal") != 0)
		{
			// Full input gives 700 × 2 = 1400 torque around Z; negative input spins the other way.
			float acceleration = Input.GetAxis("Horizontal") * rotationSpeed * 2;
			rigidbody.AddTorque(0,0,acceleration);
		}
		}
	}

}
