/*
 * Runs the robot AIs, the missile and the two spawners, mostly without gravity, and checks
 * movement, attacks and timing by the velocities, counts and angles they produce. Robot<T> builds
 * each AI with a rigidbody, Animator and AudioSource, and Prefabs registers one tagged prefab so
 * spawned copies can be counted by tag. Most tests put an object named Creecher at the origin for
 * the robots to face or chase.
 */
using UnityEngine;
using Xunit;

/// <summary>The robots, the missile and the spawners.</summary>
public class EnemyTests : SceneTest
{
    static T Robot<T>(Vector3 position) where T : Component
    {
        Physics.gravity = Vector3.zero;
        return Get<T>(Make("Robot", position, typeof(Rigidbody), typeof(Animator), typeof(AudioSource), typeof(T)));
    }

    [Fact]
    public void RamRobotChasesAttacksUpCloseDodgesWeaponsAndWidensItsRangesWhenHit()
    {
        Make("Creecher", Vector3.zero);
        var chaser = Robot<RobotAi>(new Vector3(0, 0, 10));
        var attacker = Robot<RobotAi>(new Vector3(0, 0, 1));
        var dodger = Robot<RobotAi>(new Vector3(30, 0, 0));
        // The chaser faces the creature from 10 away and moves toward it without attacking. The
        // attacker, 1 away with upForce 0, attacks and stands still, and the dodger at x 30 jumps
        // upward from the AlienWeapon box 5 ahead. One hit of 10 widens the chaser's ranges to 35
        // and 40.
        chaser.transform.localEulerAngles = new Vector3(0, 180, 0);
        attacker.upForce = 0;
        Make("Spit", new Vector3(30, 0, 5), typeof(Collider)).tag = "AlienWeapon";
        Engine.Run(0.2f);
        Assert.True(chaser.rigidbody.velocity.z < 0);
        Assert.False(Get<Animator>(chaser.gameObject).GetBool("attacking"));
        Assert.True(Get<Animator>(attacker.gameObject).GetBool("attacking"));
        Assert.Equal(0, attacker.rigidbody.velocity.magnitude, 3);
        Assert.True(dodger.rigidbody.velocity.y > 100);
        chaser.SendMessage("ApplyDamage", 10);
        Assert.Equal(35, chaser.chaseRange);
        Assert.Equal(40, chaser.lookAtDistance);
    }

    [Fact]
    public void RamRobotStopsTurningForJoltOver18sOnlyAboveStabilaty()
    {
        Make("Creecher", Vector3.zero);
        var stunned = Robot<RobotAi>(new Vector3(10, 0, 0));
        var steady = Robot<RobotAi>(new Vector3(10, 0, 0));
        // Both robots are kinematic, so only turning changes them. A jolt of 36 holds the yaw at 0
        // past 1.9 s and releases it by 2.1 s, while a jolt of 10 lets the other reach 270, the
        // yaw that faces the origin from x 10.
        stunned.rigidbody.isKinematic = steady.rigidbody.isKinematic = true;
        stunned.SendMessage("jolt", 36f);
        steady.SendMessage("jolt", 10f);
        Engine.Run(1.9f);
        Assert.Equal(0, stunned.transform.localEulerAngles.y, 3);
        Assert.Equal(270, steady.transform.localEulerAngles.y, 0);
        Engine.Run(0.2f);
        Assert.NotEqual(0, stunned.transform.localEulerAngles.y, 3);
    }

    [Fact]
    public void MissileRobotFiresFourSinglesThenAVolleyOneShotAtATime()
    {
        Make("Creecher", Vector3.zero, typeof(Collider)).tag = "Player";
        var ai = Robot<MissileRobotAi>(new Vector3(0, 0, -5));
        ai.rigidbody.isKinematic = true;
        ai.attackRange = 10;
        ai.eye = Make("Eye", Vector3.zero, typeof(Renderer));
        ai.gun = Make("Gun", Vector3.zero);
        ai.Missiles = Shot("Missile");
        ai.MMsls = Shot("Volley").transform;
        // The counts are cumulative: one missile by 2.9 s, four by 13 s with no volley yet, the
        // volley by 14 s, and a fifth missile by 18 s.
        Engine.Run(2.9f);
        Assert.Equal(1, Count("Missile"));
        Engine.Run(10.1f);
        Assert.Equal(4, Count("Missile"));
        Assert.Equal(0, Count("Volley"));
        Engine.Run(1);
        Assert.Equal(1, Count("Volley"));
        Engine.Run(4);
        Assert.Equal(5, Count("Missile"));
    }

    [Fact]
    public void MissileFliesAt16OnThePlaneAndExplodesOnContactOnlyAfter02s()
    {
        Physics.gravity = Vector3.zero;
        var shot = Make("Missile", new Vector3(0, 0, 3), typeof(Rigidbody), typeof(Collider), typeof(missile));
        shot.transform.localEulerAngles = new Vector3(0, 90, 0);
        Get<missile>(shot).damaged = Engine.Prefab(Make("Boom", Vector3.zero)).transform;
        Make("Launcher", Vector3.zero, typeof(Collider));
        Make("Wall", new Vector3(8, 0, 0), typeof(Collider));
        // One frame puts the missile on z 0, flying along +x at 16 because of its yaw of 90. It
        // overlaps the launcher at the start yet survives the first 0.2 s, then explodes against
        // the wall at x 8 within the next 0.5 s, leaving a Boom copy.
        Engine.Frame();
        Assert.Equal(0, shot.transform.position.z, 3);
        Assert.Equal(16, shot.rigidbody.velocity.x, 0);
        Engine.Run(0.2f);
        Assert.True(shot);
        Engine.Run(0.5f);
        Assert.False(shot);
        Assert.NotNull(GameObject.Find("Boom(Clone)"));
    }

    [Fact]
    public void ChaserFliesAtItsTargetBelowItsSpeedCapAndWidensBothRangesWhenHit()
    {
        var ai = Robot<OtherRobotAi>(new Vector3(0, 0, 10));
        ai.Target = Make("Creecher", Vector3.zero).transform;
        ai.upForce = 0;
        ai.transform.localEulerAngles = new Vector3(0, 180, 0);
        // One frame starts the robot toward the target along -z. At -6 a further frame adds
        // nothing, so 6 is at or over the speed cap, and one hit of 10 widens the ranges to 25 and
        // 35.
        Engine.Frame();
        Assert.True(ai.rigidbody.velocity.z < 0);
        ai.rigidbody.velocity = new Vector3(0, 0, -6);
        Engine.Frame();
        Assert.Equal(-6, ai.rigidbody.velocity.z, 3);
        ai.SendMessage("ApplyDamage", 10);
        Assert.Equal(25, ai.chaseRange);
        Assert.Equal(35, ai.lookAtDistance);
    }

    static GameObject[] Prefabs(string tag)
    {
        var prefab = Make(tag, Vector3.zero);
        prefab.tag = tag;
        return new[] { Engine.Prefab(prefab) };
    }

    [Fact]
    public void SpawnRobotsWaitsForTheDifficultyDialogThenSpawnsUpToTheCap()
    {
        var spawner = Get<SpawnRobots>(Make("Spawner", Vector3.zero, typeof(SpawnRobots)));
        spawner.spawnPoints = new[] { Make("Point", new Vector3(5, 0, 0)).transform };
        spawner.enemyPrefabs = Prefabs("Enemy");
        spawner.yieldTimeMin = 1;
        spawner.yieldTimeMax = 2;
        // For the first 2 s, scaled time stays under 0.1 while the difficulty dialog is up. Two
        // dialog clicks, each followed by a frame, restore timeScale to 1, and the next 10 s spawn
        // two enemies, the cap.
        Engine.Run(2);
        Assert.True(Time.time < 0.1f);
        Assert.Equal(0, Count("Enemy"));
        GUI.Click(746, 545);
        Engine.Frame();
        GUI.Click(960, 640);
        Engine.Frame();
        Assert.Equal(1, Time.timeScale);
        Engine.Run(10);
        Assert.Equal(2, Count("Enemy"));
    }

    [Fact]
    public void SpawnPointsCountTheirWavesDownAndStopAtZero()
    {
        var spawner = Get<SpawnPoints>(Make("Spawner", Vector3.zero, typeof(SpawnPoints)));
        spawner.spawnPoints = new[] { Make("Point", new Vector3(5, 0, 0)).transform };
        spawner.prefabs = Prefabs("Crate");
        spawner.unlimetedObjects = false;
        spawner.amountObjects = 3;
        spawner.yieldTimeMin = 1;
        spawner.yieldTimeMax = 2;
        // With waits of 1 to 2 s, three crates appear within 10 s and amountObjects counts down to
        // 0; 5 more seconds add none.
        Engine.Run(10);
        Assert.Equal(3, Count("Crate"));
        Assert.Equal(0, spawner.amountObjects);
        Engine.Run(5);
        Assert.Equal(3, Count("Crate"));
    }
}
