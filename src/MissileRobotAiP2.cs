/*
 * Runs the second player's missile robot: the "2" axes push the rigidbody, "1Missile" fires one
 * missile and "Unrole2" fires a volley. Each shot is a coroutine that lights the eye, waits,
 * spawns its prefab at the gun and restores the eye. It holds shooting true through a cooldown.
 * Update keeps the body upright, and jolt blocks all input for a time after a hard hit.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MissileRobotAiP2 : MonoBehaviour {


	public int force = 20;
	public float stabilaty =10f;
	public float LookSpeed = 10f;
	
	public GameObject gun;
	public Rigidbody Missiles;
	public Transform MMsls;
	/// <summary>
	/// True from the start of a shot until its cooldown ends; FixedUpdate starts no shot while it
	/// is set.
	/// </summary>
	public bool shooting;
	
	public AudioClip shootAllSound;
	public AudioClip beepSound;
	
	public GameObject eye;
	
	public Color eyeColour;
	Color normEyeColour;
	
	/// <summary>
	/// Set by jolt; while true FixedUpdate ignores movement and both fire buttons.
	/// </summary>
	bool hit = false;
	
	int ShootAnim;
	internal Animator animator;
	
	public void Start()
	
	{	
		normEyeColour = eye.renderer.material.GetColor("_glowColour");
		animator = GetComponent(typeof(Animator)) as Animator;
	}

	public void Update()
		{
		// Eases the Z tilt back toward zero each frame, the short way round, so the robot rights itself
		// after knocks.
		float eulerZ = Mathf.LerpAngle(transform.rotation.eulerAngles.z, 0, Time.deltaTime * LookSpeed);
		Quaternion AngZ = transform.rotation;
		Vector3 newAngZ = AngZ.eulerAngles;
		newAngZ.z = eulerZ;
		AngZ.eulerAngles = newAngZ;
		transform.rotation = AngZ;
		
	}
	
	public void FixedUpdate()
	{
		if (!hit)
		{
			if(Input.GetAxis("Horizontal2") != 0)
			{
				float acceleration = Input.GetAxis("Horizontal2") * force;
				// Positive input pushes toward negative X here and toward negative Y below.
				rigidbody.AddForce(Vector3.left * acceleration);
			}
			if(Input.GetAxis("Vertical2") != 0)
			{
				float acceleration = Input.GetAxis("Vertical2") * force;
				rigidbody.AddForce(Vector3.down * acceleration);
			}
			
			if (!shooting)
			{
				if (Input.GetButton("1Missile"))
				{
					eye.renderer.material.SetColor("_glowColour", eyeColour);
					StartCoroutine(shoot());
				}
			}
			
			if (!shooting)
			{
				if (Input.GetButton("Unrole2"))
				{
					eye.renderer.material.SetColor("_glowColour", eyeColour);
					StartCoroutine(shootAll());
				}
			}	
		}
	}
	
	public IEnumerator shoot()
	{

		shooting = true;
		// Counts 1 to 4 for the animator; after the fourth shot's cooldown it resets to 0, so the
		// next shot sends 1 again.
		ShootAnim ++;
		animator.SetInteger("Anim", ShootAnim);
		audio.PlayOneShot(beepSound);
		yield return new WaitForSeconds(0.3f);
		animator.SetTrigger("ReLoad");
		Instantiate(Missiles, gun.transform.position, gun.transform.rotation);
		eye.renderer.material.SetColor("_glowColour", normEyeColour);
		// With the 0.3 s windup, a single missile keeps firing blocked for 2.3 seconds.
		yield return new WaitForSeconds(2);
		shooting = false;
		
		if (ShootAnim > 3)
		{
			ShootAnim = 0;
		}
		
	}
	
	public IEnumerator shootAll()
	{
		shooting = true;
		
		audio.PlayOneShot(shootAllSound);
		yield return new WaitForSeconds(1);
		animator.SetTrigger("ShootAll");
		// The volley spawns 1.594 s after the press, then a 3 s cooldown follows.
		yield return new WaitForSeconds(0.594f);
		Instantiate(MMsls, gun.transform.position, gun.transform.rotation);
		eye.renderer.material.SetColor("_glowColour", normEyeColour);
		yield return new WaitForSeconds(3);
		shooting = false;
	}
	
	public IEnumerator jolt(float joltynes)
	{
		// Only jolts above stabilaty stop control, for joltynes/30 seconds: 30 against stabilaty
		// 10 freezes input for 1 second.
		if (joltynes > stabilaty)
		{
			hit = true;
			yield return new WaitForSeconds(joltynes/30);
			hit = false;
		}
	}
}
