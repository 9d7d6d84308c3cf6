/*
 * Drives the second player's creature and robot through the frame loop by setting named inputs and
 * sending messages, then checks physics, transforms, statics and spawned clones. Zero gravity
 * keeps the checked velocities free of falling.
 */
using UnityEngine;
using Xunit;

/// <summary>Two-player mode: creature two and robot two.</summary>
public class TwoPlayerTests : SceneTest
{
    [Fact]
    public void CreatureTwoRollsFlipsWalksLooksSpitsAndDiesOnItsOwnInputs()
    {
        var creature = Make("CreecherP2", Vector3.zero, typeof(Rigidbody), typeof(Collider), typeof(Animator), typeof(CreecherControlP2), typeof(HealthP2));
        Make("CreecherScin", Vector3.zero, typeof(Renderer)).transform.parent = creature.transform;
        var neck = Get<NeckP2>(Make("NeckP2", Vector3.zero, typeof(NeckP2)));
        var shooting = Get<PrefabShootingP2>(Make("Spit", Vector3.zero, typeof(PrefabShootingP2)));
        shooting.Mouth = Make("Mouth", Vector3.zero, typeof(Animation)).transform;
        shooting.theBullet = Shot("Bullet");
        Physics.gravity = Vector3.zero;
        Input.Set("Horizontal2", 1);
        Engine.Frame();
        Assert.True(creature.rigidbody.angularVelocity.z > 0);
        Input.Set("Horizontal2", 0);
        // Horizontal2 is cleared first so the roll stops before the flip, which is expected to
        // turn the creature to 180 degrees and set direct to -1.
        Press("Flip2");
        Assert.Equal(180, creature.transform.localEulerAngles.y, 1);
        Assert.Equal(-1, Get<CreecherControlP2>(creature).direct);
        Press("Unrole2");
        // Role is read through the class, so it is static state; unrolling also disables the
        // creature's collider.
        Assert.False(CreecherControlP2.Role);
        Assert.False(creature.collider.enabled);

        PauseMenu.sensitivity = 100;
        Input.Set("LookV2", -1);
        Input.Set("Spit2", 1);
        // Both inputs are held for one second: with sensitivity 100 the neck reaches -17, and
        // releasing Spit2 launches one bullet whose forward velocity equals the charged Speed of
        // 14.5.
        Engine.Run(1);
        Assert.Equal(-17, neck.rotation);
        Input.Set("Spit2", 0);
        Engine.Frame();
        Assert.Equal(14.5f, shooting.Speed, 2);
        Assert.Equal(shooting.Speed, GameObject.FindGameObjectsWithTag("Bullet")[0].rigidbody.velocity.z, 3);

        var health = Get<HealthP2>(creature);
        health.damaged = Engine.Prefab(Make("Wreck", Vector3.zero)).transform;
        health.guiGameObject = Make("GUI", Vector3.zero);
        // Sixty damage leaves the creature active; forty more, a hundred in all, deactivates it
        // and spawns a clone of the damaged prefab.
        creature.SendMessage("ApplyDamage", 60);
        Assert.True(creature.activeSelf);
        creature.SendMessage("ApplyDamage", 40);
        Assert.False(creature.activeSelf);
        Assert.NotNull(GameObject.Find("Wreck(Clone)"));
    }

    [Fact]
    public void RobotTwoFiresOneShotAtATimeMovesTiltsToItsLookAndOnlyAJoltOverStabilatyStunsIt()
    {
        var robot = Make("RobotP2", Vector3.zero, typeof(Rigidbody), typeof(Animator), typeof(AudioSource), typeof(MissileRobotAiP2));
        var ai = Get<MissileRobotAiP2>(robot);
        ai.eye = Make("Eye", Vector3.zero, typeof(Renderer));
        ai.gun = Make("Gun", Vector3.zero);
        ai.Missiles = Shot("Missile");
        ai.MMsls = Shot("Volley").transform;
        Physics.gravity = Vector3.zero;
        robot.transform.localEulerAngles = new Vector3(0, 0, 30);
        Input.Set("1Missile", 1);
        // Starting tilted 30 degrees on z, the robot levels below 1 degree within a second while
        // firing its first missile.
        Engine.Run(1);
        Assert.Equal(1, Count("Missile"));
        Assert.True(robot.transform.localEulerAngles.z < 1);
        // With 1Missile still held, the second missile exists only by 2.7 seconds, so shots come
        // one at a time.
        Engine.Run(1.7f);
        Assert.Equal(2, Count("Missile"));
        Input.Set("1Missile", 0);
        Engine.Run(2.5f);
        Input.Set("Unrole2", 1);
        Engine.Run(2);
        Assert.Equal(1, Count("Volley"));

        Input.Set("Horizontal2", 1);
        Engine.Frame();
        var body = robot.rigidbody;
        Assert.True(body.velocity.x < 0);
        // A jolt of 10 leaves steering on, as velocity keeps dropping; a jolt of 30 freezes
        // velocity for at least 0.9 seconds, and control is back by 1.1.
        robot.SendMessage("jolt", 10f);
        var before = body.velocity.x;
        Engine.Frame();
        Assert.True(body.velocity.x < before);
        robot.SendMessage("jolt", 30f);
        before = body.velocity.x;
        Engine.Run(0.9f);
        Assert.Equal(before, body.velocity.x);
        Engine.Run(0.2f);
        Assert.True(body.velocity.x < before);
        // The look child sits one unit above the robot; LookH2 is expected to spin the body with
        // negative z angular velocity.
        Make("Look", new Vector3(0, 1, 0), typeof(MissileRobotLookP2)).transform.parent = robot.transform;
        Input.Set("LookH2", 1);
        Engine.Frame();
        Assert.True(body.angularVelocity.z < 0);
    }
}
