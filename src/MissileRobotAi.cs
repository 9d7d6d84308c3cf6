/*
 * Flying robot that hovers on a constant upward force and uses raycasts to keep clear of geometry.
 * It turns toward and chases the object named Creecher, and fires missiles when the player is
 * close and straight ahead. FixedUpdate makes every decision. shoot runs as a coroutine guarded by
 * the shooting flag, and jolt sets hit, which pauses turning and chasing for a time.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class MissileRobotAi : MonoBehaviour
{
    public GameObject Target;
    public float lookAtDistance;
    public float chaseRange;
    public float attackRange;
    public float Damping;
    public float force;
    public float upForce;
    public int DodgeSpeed;
    public float stabilaty;
    public GameObject gun;
    public Rigidbody Missiles;
    public Transform MMsls;
    public bool shooting;
    public AudioClip shootAllSound;
    public AudioClip beepSound;
    public GameObject eye;
    public Color eyeColour;
    private Color normEyeColour;
    /// <summary>
    /// Counts shots in the current volley and is passed to the Animator; the fifth shot fires MMsls
    /// and resets it to zero.
    /// </summary>
    private int ShootAnim;
    /// <summary>
    /// While true, lookAt, chase and the retreat push are all skipped.
    /// </summary>
    private bool hit;
    private float Distance;
    private float attackTime;
    private Vector3 MoveDirection = Vector3.zero;
    private RaycastHit rayHit;
    internal Animator animator;
    
    public MissileRobotAi()
    {
        lookAtDistance = 25f;
        chaseRange = 15f;
        attackRange = 1.5f;
        Damping = 6f;
        force = 20f;
        upForce = 30f;
        DodgeSpeed = 200;
        stabilaty = 10f;
    }
    
    public virtual void Start()
    {
        // Stores the eye's starting glow so shoot can restore it after each warning flash.
        normEyeColour = eye.renderer.material.GetColor("_glowColour");
        Target = GameObject.Find("Creecher");
        animator = (Animator)GetComponent(typeof(Animator));
    }
    
    public virtual void FixedUpdate()
    {
        rigidbody.AddRelativeForce(Vector3.up * upForce);
        Distance = Vector3.Distance(Target.transform.position, transform.position);
        // An obstacle within 10 units ahead pushes the robot back and slightly up. The player is
        // excluded, so the robot does not back away from its target.
        if (Physics.Raycast(transform.position, transform.TransformDirection(0, 0, 1), out rayHit, 10)
            && !(rayHit.transform.tag == "Player"))
            rigidbody.AddRelativeForce(0, 1, -30);
        // Ground below or a ceiling above within 8 units gives an opposite push of 25 to keep
        // clearance.
        if (Physics.Raycast(transform.position, transform.TransformDirection(0, -1, 0), out rayHit, 8)
            && !(rayHit.transform.tag == "Player"))
            rigidbody.AddRelativeForce(Vector3.up * 25);
        if (Physics.Raycast(transform.position, transform.TransformDirection(0, 1, 0), out rayHit, 8)
            && !(rayHit.transform.tag == "Player"))
            rigidbody.AddRelativeForce(Vector3.down * 25);
        // Fires only inside attackRange, and only when the forward ray reaches the player. The
        // shooting flag stops a new shot from starting before the last coroutine finishes.
        if (!(Distance >= attackRange) && !shooting
            && Physics.Raycast(transform.position, transform.TransformDirection(0, 0, 1), out rayHit, 100)
            && rayHit.transform.gameObject.tag == "Player")
        {
            eye.renderer.material.SetColor("_glowColour", eyeColour);
            StartCoroutine(shoot());
        }
        if (!(Distance >= lookAtDistance))
            lookAt();
        if (!(Distance >= attackRange-10) && !hit)
        {
            float retreatForce = force*-1.8f;
            rigidbody.AddRelativeForce(Vector3.forward*retreatForce);
        }
        // Chasing covers the band between attackRange and chaseRange, 1.5 to 15 by default.
        if (!(Distance >= chaseRange) && !(Distance <= attackRange))
            chase();
    }
    
    public virtual void lookAt()
    {
        if (!hit)
        {
            Quaternion rotation = Quaternion.LookRotation(Target.transform.position - transform.position);
            transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * Damping);
        }
    }
    
    public virtual void chase()
    {
        if (hit == false)
        {
            float chaseForce = force*1.8f;
            rigidbody.AddRelativeForce(Vector3.forward*chaseForce);
        }
    }
    
    public virtual IEnumerator shoot() 
    {
        shooting = true;
        ShootAnim++;
        animator.SetInteger("Anim", ShootAnim);
        
        // Shots one to four beep, fire a Missiles after 1 s and allow the next shot 2 s later. The
        // fifth plays shootAllSound, fires MMsls after about 1.2 s and blocks shooting for 3 s
        // more.
        if (ShootAnim < 5)
        {
            audio.PlayOneShot(beepSound);
            yield return new WaitForSeconds(1);
            animator.SetTrigger("ReLoad");
            Instantiate(Missiles, gun.transform.position, gun.transform.rotation);
            eye.renderer.material.SetColor("_glowColour", normEyeColour);
            yield return new WaitForSeconds(2);
            shooting = false;
        }
        else
        {
            
            audio.PlayOneShot(shootAllSound);
            yield return new WaitForSeconds(0.6f);
            animator.SetTrigger("ReLoad");
            ShootAnim = 0;
            yield return new WaitForSeconds(0.594f);
            Instantiate(MMsls, gun.transform.position, gun.transform.rotation);
            eye.renderer.material.SetColor("_glowColour", normEyeColour);
            yield return new WaitForSeconds(3);
            shooting = false;
        }
    }
    
    /// <summary>
    /// Every call widens the robot's awareness: by default chaseRange goes from 15 to 35 and
    /// lookAtDistance from 25 to 40, and both keep growing with later calls.
    /// </summary>
    public virtual void ApplyDamage()
    {
        chaseRange += 20;
        lookAtDistance += 15;
    }
    
    /// <summary>
    /// Only jolts stronger than stabilaty stun the robot; a jolt of 40 sets hit for 40/30 s, about
    /// 1.33 s.
    /// </summary>
    public virtual IEnumerator jolt(float joltynes) 
    {
        if (!(joltynes <= stabilaty))
        {
            hit = true;
            yield return new WaitForSeconds(joltynes/30);
            hit = false;
        }
    }
}
