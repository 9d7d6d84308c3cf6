/*
 * Exercises force zones, gravity scripts, switches, doors, destroyers and size-tuned looks by
 * placing them with trigger colliders, dropping or parking bodies in them, and running the frame
 * loop for set times. Most tests zero Physics.gravity so velocities come only from the scripts,
 * and timings are checked by bracketing each expected event between two runs.
 */
using UnityEngine;
using Xunit;

/// <summary>Force zones, gravity effects, triggers and props, looks and sound.</summary>
public class WorldTests : SceneTest
{
    [Fact]
    public void ZonesPushThePlayerPlainlyAndOtherBodiesTenfoldAndLeavingClearsFloating()
    {
        Physics.gravity = Vector3.zero;
        Get<Blow>(Zone(typeof(Blow), Vector3.zero)).floatynes = Vector3.up;
        var water = Make("Water", new Vector3(10, 0, 0), typeof(Collider), typeof(Animation), typeof(Water));
        water.transform.localScale = new Vector3(2, 2, 2);
        water.collider.isTrigger = true;
        Zone(typeof(Test), new Vector3(20, 0, 0));
        // Each zone holds one Player-tagged and one Rock-tagged body at its centre, so tags
        // compare within and across zones.
        var players = new[] { Body("Player", Vector3.zero), Body("Player", new Vector3(10, 0, 0)), Body("Player", new Vector3(20, 0, 0)) };
        var rocks = new[] { Body("Rock", Vector3.zero), Body("Rock", new Vector3(10, 0, 0)), Body("Rock", new Vector3(20, 0, 0)) };
        Engine.Run(0.2f);
        Assert.True(Blow.Floating && Water.Floating);
        Assert.Equal(0.2f, water.animation["Sky_Anim"].speed);
        Assert.True(players[0].velocity.y > 0);
        // Ratios are against the Blow player: rocks in Blow or Water move ten times as fast, the
        // Water player 1.2 times, and in Test both tags match at 1.5 times.
        Assert.Equal(10 * players[0].velocity.y, rocks[0].velocity.y, 4);
        Assert.Equal(1.2f * players[0].velocity.y, players[1].velocity.y, 4);
        Assert.Equal(10 * players[0].velocity.y, rocks[1].velocity.y, 4);
        Assert.Equal(1.5f * players[0].velocity.y, rocks[2].velocity.y, 4);
        Assert.Equal(players[2].velocity.y, rocks[2].velocity.y);
        // Moving both players out clears the static Floating flags of Blow and Water within one
        // frame.
        players[0].transform.position = players[1].transform.position = new Vector3(50, 0, 0);
        Engine.Frame();
        Assert.False(Blow.Floating || Water.Floating);
    }

    [Fact]
    public void GravatyPullsEachOtherBodyOnceAndLeavesItsOwnAlone()
    {
        Physics.gravity = Vector3.zero;
        var well = Body("Well", Vector3.zero);
        well.mass = 2;
        well.gameObject.AddComponent(typeof(Gravaty));
        var rock = Body("Rock", new Vector3(10, 0, 0));
        // The child gives the rock a second collider, yet the expected change is one pull of 0.2
        // per second over a single step, and the well's own body stays still.
        Make("Part", new Vector3(10, 0, 0), typeof(Collider)).transform.parent = rock.transform;
        Engine.Frame();
        Assert.Equal(-0.2f * Engine.step, rock.velocity.x, 5);
        Assert.Equal(0, well.velocity.magnitude);
    }

    static GameObject Splat(Vector3 position)
    {
        var shot = Body("Shot", position, new Vector3(0, -20, 0));
        var splat = (GravitySplat)shot.gameObject.AddComponent(typeof(GravitySplat));
        splat.damaged = Engine.Prefab(Make("Splash", Vector3.zero)).transform;
        splat.GravityParticls = Engine.Prefab(Make("Particles", Vector3.zero));
        splat.GravityParticls.tag = "Particles";
        return shot.gameObject;
    }

    [Fact]
    public void GravitySplatGivesABodyOneTemporaryGravatyAndIsGoneAfterAnyHit()
    {
        Physics.gravity = Vector3.zero;
        var target = Body("Target", Vector3.zero);
        target.isKinematic = true;
        Make("Wall", new Vector3(20, 0, 0), typeof(Collider));
        // Shots fall at 20 per second from 2 and 8 units above the target and 2 above the wall, so
        // one second lets all three land.
        var shots = new[] { Splat(new Vector3(0, 2, 0)), Splat(new Vector3(0, 8, 0)), Splat(new Vector3(20, 2, 0)) };
        Engine.Run(1);
        // Though two shots strike the target it ends with one particle clone and a Gravaty of
        // strength 80, and every shot is gone, which a destroyed Unity object reports as false;
        // the Gravaty is removed within 2.5 more seconds.
        Assert.Equal(80, Get<Gravaty>(target.gameObject).strength);
        Assert.Equal(1, Count("Particles"));
        Assert.False(shots[0] || shots[1] || shots[2]);
        Engine.Run(2.5f);
        Assert.Null(target.GetComponent(typeof(Gravaty)));
    }

    static CrasyGravaty Switch(Vector3 position, bool pressOnce)
    {
        var button = Get<CrasyGravaty>(Make("Switch", position, typeof(Collider), typeof(Animation), typeof(CrasyGravaty)));
        button.pressOnce = pressOnce;
        button.gravatyDirection2 = new Vector3(0, 5, 0);
        return button;
    }

    [Fact]
    public void CrasyGravatySetsGravityOnceOrAfterItsSpringBack()
    {
        Physics.gravity = Vector3.zero;
        var once = Switch(Vector3.zero, true);
        // The press-once switch sets gravity to 5 on its first hit; after a manual reset, a second
        // hit changes nothing.
        Hit(once.gameObject);
        Engine.Run(0.3f);
        Assert.Equal(5, Physics.gravity.y);
        Physics.gravity = Vector3.zero;
        Hit(once.gameObject);
        Engine.Run(0.3f);
        Assert.Equal(0, Physics.gravity.y);
        var spring = Switch(new Vector3(10, 0, 0), false);
        // The springing switch applies its gravity only between 0.9 and 1.1 seconds after the hit,
        // with PressButton then running backwards at half speed.
        Hit(spring.gameObject);
        Engine.Run(0.9f);
        Assert.Equal(0, Physics.gravity.y);
        Engine.Run(0.2f);
        Assert.Equal(5, Physics.gravity.y);
        Assert.Equal(-0.5f, spring.animation["PressButton"].speed);
    }

    [Fact]
    public void PropsAnswerTheirHits()
    {
        Physics.gravity = Vector3.zero;
        var camera = Get<Fade>(Make("Main Camera", Vector3.zero, typeof(Camera), typeof(Fade)));
        camera.tag = "MainCamera";
        // A Player-tagged body dropped into the pit makes the MainCamera-tagged Fade record
        // falling.
        Hit(Make("Pit", new Vector3(0, -30, 0), typeof(Collider), typeof(Fall)), "Player");
        var push = Make("Push", Vector3.zero).transform;
        Get<Mover>(Make("Mover", new Vector3(7, 7, 0), typeof(Mover))).Push = push;
        var tough = Make("Tough", new Vector3(10, 0, 0), typeof(Collider), typeof(DieOnHit));
        var weak = Make("Weak", new Vector3(20, 0, 0), typeof(Collider), typeof(DieOnHit));
        var doors = new[] { Make("Door", Vector3.zero, typeof(Animation)), Make("Gate", Vector3.zero, typeof(Animation)), Make("Vault", Vector3.zero, typeof(Animation)) };
        Get<DoorTrigger>(Make("Plate", new Vector3(30, 0, 0), typeof(Collider), typeof(DoorTrigger))).animationToPlay = doors[0];
        var valve = Make("Valve", new Vector3(40, 0, 0), typeof(Collider), typeof(Animation), typeof(waterButton));
        Get<waterButton>(valve).animationToPlay = doors[1];
        var special = Get<SpecialDoorTrigger>(Make("Lock", new Vector3(50, 0, 0), typeof(Collider), typeof(SpecialDoorTrigger)));
        special.animationToPlay = doors[2];
        // Two Enemy-tagged objects sit far off; with ObjectsNeeded at 1 the lock stays shut until
        // one is destroyed and it is hit again.
        special.ObjectsNeeded = 1;
        Make("Robot1", new Vector3(0, 99, 0)).tag = Make("Robot2", new Vector3(0, 99, 0)).tag = "Enemy";
        // DieOnHit survives a drop at 10 but not at 12, so its threshold lies between the two.
        Hit(tough, "Untagged", 10);
        Hit(weak, "Untagged", 12);
        foreach (var target in new[] { "Plate", "Valve", "Lock" })
            Hit(GameObject.Find(target));
        Engine.Run(0.3f);
        Assert.True(camera.fell);
        Assert.Equal(7, push.position.x);
        Assert.True(tough);
        Assert.False(weak);
        Assert.True(doors[0].animation.isPlaying && doors[1].animation.isPlaying && valve.animation.isPlaying);
        Assert.False(doors[2].animation.isPlaying);
        Object.Destroy(GameObject.Find("Robot1"));
        Hit(special.gameObject);
        Engine.Run(0.3f);
        Assert.True(doors[2].animation.isPlaying);
    }

    [Fact]
    public void DestroyersRemoveTheirObjectInTime()
    {
        var sounding = Make("Crumbs", Vector3.zero, typeof(AudioSource), typeof(Destroy));
        // With two clips supplied, the object is gone between 0.9 and 1.1 seconds; the hit debris
        // lasts past 2.9 and is gone by 3.1.
        Get<Destroy>(sounding).sounds = new[] { new AudioClip(), new AudioClip() };
        var debris = Make("Debris", new Vector3(10, 0, 0), typeof(Collider), typeof(DestroyAfterTime));
        Physics.gravity = Vector3.zero;
        Hit(debris);
        Engine.Run(0.9f);
        Assert.True(sounding);
        Engine.Run(0.2f);
        Assert.False(sounding);
        Engine.Run(1.8f);
        Assert.True(debris);
        Engine.Run(0.2f);
        Assert.False(debris);
    }

    [Fact]
    public void BlobAndInsectTuneThemselvesBySize()
    {
        var blob = Get<BlobAnimSpeed>(Make("Blob", Vector3.zero, typeof(AudioSource), typeof(Animation), typeof(BlobAnimSpeed)));
        // Scale 2 gives the blob max distance 8, pitch 1, Blob_Anim speed 0.65 and ping-pong
        // wrapping; the half-size insect flies at speed 3 in a loop.
        blob.transform.localScale = new Vector3(2, 2, 2);
        var insect = Make("Insect", Vector3.zero, typeof(Animation), typeof(InsectAnimSpeed1));
        insect.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        Engine.Frame();
        Assert.Equal(8, blob.audio.maxDistance);
        Assert.Equal(1, blob.audio.pitch);
        Assert.Equal(0.65f, blob.animation["Blob_Anim"].speed, 4);
        Assert.Equal(WrapMode.PingPong, blob.animation.wrapMode);
        Assert.Equal(3, insect.animation["Flying"].speed);
        Assert.Equal(WrapMode.Loop, insect.animation.wrapMode);
        // GlowChange with 1 raises volume to 0.2 over a second, -1 lowers it to 0.1 over half a
        // second, and 0 holds it.
        blob.SendMessage("GlowChange", 1f);
        Engine.Run(1);
        Assert.Equal(0.2f, blob.audio.volume, 3);
        blob.SendMessage("GlowChange", -1f);
        Engine.Run(0.5f);
        Assert.Equal(0.1f, blob.audio.volume, 3);
        blob.SendMessage("GlowChange", 0f);
        Engine.Run(0.5f);
        Assert.Equal(0.1f, blob.audio.volume, 3);
    }
}
