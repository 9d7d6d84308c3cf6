/*
 * Melee robot that hovers, steers away from surfaces with two diagonal raycasts, and dodges upward
 * from nearby AlienWeapon colliders. On every physics step its distance to Target decides the
 * action: attack inside attackRange, chase inside chaseRange, turn toward Target inside
 * lookAtDistance. With haveTwoTargets it flies toward TargetB once Target is out of that range.
 * jolt stuns the robot through hit, which blocks turning, chasing and dodging but not attacking.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class RobotAi : MonoBehaviour
{
    private float Distance;
    public GameObject Target;
    public bool haveTwoTargets;
    public Transform TargetB;
    public float lookAtDistance;
    public float chaseRange;
    public float attackRange;
    public float Damping;
    public float force;
    public float upForce;
    public int DodgeSpeed;
    public float avoydDistance;
    public bool AttacksPlayer;
    private bool hit;
    public float stabilaty;
    private float attackTime;
    
    private Vector3 MoveDirection = Vector3.zero;
    
    private RaycastHit rayHit;
    internal Animator animator;
    
    public RobotAi()
    {
        lookAtDistance = 25f;
        chaseRange = 15f;
        attackRange = 1.5f;
        Damping = 6f;
        force = 20f;
        upForce = 30f;
        DodgeSpeed = 200;
        avoydDistance = 8f;
        AttacksPlayer = true;
        stabilaty = 10f;
    }
    
    public virtual void Start()
    {
        animator = (Animator)GetComponent(typeof(Animator));
    }
    
    /// <summary>
    /// Awake runs before Start, so Target is found before the first physics step; with
    /// AttacksPlayer off, Target must already be assigned.
    /// </summary>
    public virtual void Awake()
    {
        if (AttacksPlayer)
            Target = GameObject.Find("Creecher");
    }
    
    public virtual void FixedUpdate()
    {
        float forceByUp = (upForce * 1.8f);
        rigidbody.AddRelativeForce(Vector3.up * forceByUp);
        Distance = Vector3.Distance(Target.transform.position, transform.position);
        // The rays point forward-up and forward-down, avoydDistance (8) long. A surface on either
        // ray that is not the player pushes the robot away with a force of 24.
        if (Physics.Raycast(transform.position, transform.TransformDirection(0, 1, 0.6f), out rayHit, avoydDistance)
            && !(rayHit.transform.tag == "Player"))
            rigidbody.AddRelativeForce(Vector3.down * 24);

        if (Physics.Raycast(transform.position, transform.TransformDirection(0, -1, 1), out rayHit, avoydDistance)
            && !(rayHit.transform.tag == "Player"))
            rigidbody.AddRelativeForce(Vector3.up * 24);
        
        // Each AlienWeapon collider within 7 units adds an upward push of force times DodgeSpeed,
        // 4000 by default, so several weapons stack their pushes.
        Collider[] nearby = Physics.OverlapSphere(transform.position, 7);
        foreach (Collider near in nearby)
        {
            if (near.tag == "AlienWeapon" && !hit)
            {
                float dodgeForce = force * DodgeSpeed;
                rigidbody.AddRelativeForce(Vector3.up * dodgeForce);
            }
        }

        if (!(Distance >= lookAtDistance))
            lookAt();

        // Beyond lookAtDistance the robot drops its attack pose and flies toward TargetB at base
        // force.
        if (!(Distance <= lookAtDistance) && haveTwoTargets)
        {
            Quaternion rotation = Quaternion.LookRotation(TargetB.position - transform.position);
            transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * Damping);
            animator.SetBool("attacking", false);
            rigidbody.AddRelativeForce(Vector3.forward*force);
        }

        // Attack and chase exclude each other. With defaults, at distance 1 it attacks, at 10 it
        // chases with force 36, and at 20 it only turns toward Target.
        if (!(Distance >= attackRange))
            attack();
        else if (!(Distance >= chaseRange))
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
            float chaseForce = force * 1.8f;
            animator.SetBool("attacking", false);
            rigidbody.AddRelativeForce(Vector3.forward* chaseForce);
        }
    }
    
    public virtual void attack()
    {
        animator.SetBool("attacking", true);
    }
    
    public virtual void ApplyDamage()
    {
        chaseRange += 20;
        lookAtDistance += 15;
    }
    
    /// <summary>
    /// Stun time is joltynes/18, so a jolt of 36 sets hit for 2 s; jolts at or below stabilaty do
    /// nothing.
    /// </summary>
    public virtual IEnumerator jolt(float joltynes) 
    {
        if (!(joltynes <= stabilaty))
        {
            hit = true;
            yield return new WaitForSeconds(joltynes/18);
            hit = false;
        }
    }
}
