/*
 * Simpler chaser that hovers on twice upForce and turns toward Target inside lookAtDistance.
 * Inside chaseRange it pushes forward while it is slower than maxSpeed. Each ApplyDamage call
 * widens both ranges by 10.
 */
using System;
using UnityEngine;

[Serializable]
public class OtherRobotAi : MonoBehaviour
{
    public float Distance;
    public Transform Target;
    public float lookAtDistance;
    public float chaseRange;
    public float attackRange;
    public float Damping;
    public float force;
    public float upForce;
    public float maxSpeed;
    public bool grabbed;
    private float attackTime;
    private Vector3 MoveDirection = Vector3.zero;
    internal Animator animator;
    
    public OtherRobotAi()
    {
        lookAtDistance = 25f;
        chaseRange = 15f;
        attackRange = 1.5f;
        Damping = 6f;
        force = 20f;
        upForce = 30f;
        maxSpeed = 5.5f;
    }
    
    public virtual void Start()
    {
        animator = (Animator)GetComponent(typeof(Animator));
        // A robot set as grabbed starts in the attacking animation state.
        if (grabbed)
            animator.SetBool("attacking", true);
    }
    
    public virtual void FixedUpdate()
    {
        float forceByUpForce = (upForce * 2);
        rigidbody.AddRelativeForce(Vector3.up * forceByUpForce);
        Distance = Vector3.Distance(Target.position, transform.position);
        
        if (!(Distance >= lookAtDistance))
            lookAt();
        
        // Past lookAtDistance there is no chase, even if chaseRange has grown larger than
        // lookAtDistance.
        if (!(Distance <= lookAtDistance))
            return;
        
        if (!(Distance >= chaseRange))
            chase();
    }
    
    public virtual void lookAt()
    {
        Quaternion rotation = Quaternion.LookRotation(Target.position - transform.position);
        transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * Damping);
    }
    
    public virtual void chase()
    {
        // A forward force of 40 is applied only while speed is under 5.5, which caps how fast the
        // chase can get.
        if (rigidbody.velocity.magnitude < maxSpeed)
        {
            float chaseForce = force*2;
            rigidbody.AddRelativeForce(Vector3.forward*chaseForce);
        }
    }
    
    public virtual void ApplyDamage()
    {
        chaseRange += 10;
        lookAtDistance += 10;
    }
}
