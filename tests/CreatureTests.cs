/*
 * Drives the creature's scripts through the scene engine and checks health, movement, look,
 * spitting and damage routing by the numbers they leave behind. Each test builds objects with the
 * SceneTest helpers, sets inputs or sends messages, runs frames or seconds, and asserts on fields,
 * transforms and spawned clones. CreecherControl.Role is static, so tests set it whenever the
 * outcome depends on rolling, for example what ApplyDamage costs. Contacts come from the physics
 * stub's box overlaps, so objects are placed to touch or stay apart at the right moment.
 */
using UnityEngine;
using Xunit;

/// <summary>The creatures and the damage routing.</summary>
public class CreatureTests : SceneTest
{
    /// <summary>
    /// Health starts at 100, so 86 is 100 less 70 percent of 20, the same figure a direct
    /// ApplyDamage of 20 gives while rolling in the health test below. The creature starts 3 above
    /// the spike zone and falls into it during the one-second run.
    /// </summary>
    [Fact]
    public void RollingCreatureFallingOnSpikesLoses70PercentOfTheirDamage()
    {
        CreecherControl.Role = true;
        var creature = Creature(new Vector3(0, 3, 0));
        Zone(typeof(SpikeDamage), Vector3.zero);
        Engine.Run(1);
        Assert.Equal(86, Get<Health>(creature).cr, 3);
    }

    [Fact]
    public void UnroleTogglesOncePerPressAndFlipTurnsTheRollingCreature()
    {
        var creature = Creature(Vector3.zero);
        var control = (CreecherControl)creature.AddComponent(typeof(CreecherControl));
        Physics.gravity = Vector3.zero;
        Input.Set("Horizontal", 1);
        Engine.Frame();
        // The stub adds torque / mass × dt in one step, so this expects 1400 of torque per unit of
        // mass from one frame of full Horizontal input, with gravity zeroed so nothing else moves
        // the body.
        Assert.Equal(1400 * Engine.step, creature.rigidbody.angularVelocity.z, 2);
        Input.Set("Horizontal", 0);
        Press("Flip");
        Assert.Equal(180, creature.transform.localEulerAngles.y, 1);
        Assert.Equal(-1, control.direct);
        // Holding Unrole through the 0.2 s run flips Role only once, because the Input stub counts
        // a press only as a rise from 0. Leaving rolling also disables the creature's collider and
        // clears the Animator's Role flag.
        Input.Set("Unrole", 1);
        Engine.Run(0.2f);
        Assert.False(CreecherControl.Role);
        Assert.False(creature.collider.enabled);
        Assert.False(Get<Animator>(creature).GetBool("Role"));
        Input.Set("Unrole", 0);
        // This frame lets the Input stub record Unrole at 0, so the following press is a new rise
        // and flips Role back on.
        Engine.Frame();
        Press("Unrole");
        Assert.True(CreecherControl.Role);
    }

    [Fact]
    public void WalkingPushesOnGroundAndJumpsOnlyWithGroundBelowAndNotAgainWithin06s()
    {
        var creature = Creature(new Vector3(0, 0.5f, 0));
        creature.AddComponent(typeof(CreecherControl));
        var body = creature.rigidbody;
        Physics.gravity = Vector3.zero;
        Engine.Frame();
        CreecherControl.Role = false;
        Press("Flip");
        Assert.Equal(0, body.velocity.y);

        // The feet are a trigger child, so the physics stub finds the creature's rigidbody through
        // the parent chain and also sends the feet's contacts to the creature's object. The ground
        // box, 1 thick at y -0.5, has its top at y 0.
        var feet = Make("Feet", Vector3.zero, typeof(Collider));
        feet.collider.isTrigger = true;
        feet.transform.localScale = new Vector3(0.5f, 0.4f, 0.5f);
        feet.transform.parent = creature.transform;
        Make("Ground", new Vector3(0, -0.5f, 0), typeof(Collider)).transform.localScale = new Vector3(20, 1, 20);
        Input.Set("Horizontal", 1);
        Engine.Run(0.1f);
        Assert.True(body.velocity.z > 0);
        Input.Set("Horizontal", 0);
        body.velocity = Vector3.zero;
        Press("Flip");
        Assert.Equal(12, body.velocity.y, 3);
        body.velocity = Vector3.zero;
        // The jump's frame lifted the body, so it is put back and stilled. The second Flip then
        // fails only through the 0.6 s wait, and the one after the 0.6 s run jumps again at 12.
        creature.transform.position = new Vector3(0, 0.5f, 0);
        Press("Flip");
        Assert.Equal(0, body.velocity.y);
        Engine.Run(0.6f);
        Press("Flip");
        Assert.Equal(12, body.velocity.y, 3);
    }

    /// <summary>
    /// One frame adds Look × sensitivity / 100, here 2 × 50 / 100 = 1, as in the options test where
    /// 1 × 215 / 100 = 2.15. The one-second run stops at the clamp of 17, shown as a yaw of 360 −
    /// 17 = 343, and an Unrole press returns it to 0.
    /// </summary>
    [Fact]
    public void NeckFollowsLookBySensitivityWithinItsClampAndUnroleRecentres()
    {
        CreecherControl.Role = false;
        PauseMenu.sensitivity = 50;
        var neck = (Neck)Make("Neck", Vector3.zero, typeof(Neck)).GetComponent(typeof(Neck));
        Input.Set("Look", 2);
        Engine.Frame();
        Assert.Equal(1, neck.rotation, 3);
        Engine.Run(1);
        Assert.Equal(17, neck.rotation);
        Assert.Equal(343, neck.transform.localEulerAngles.y, 1);
        Input.Set("Look", 0);
        Input.Set("Unrole", 1);
        Engine.Frame();
        Assert.Equal(0, neck.rotation);
    }

    [Fact]
    public void SpitChargesUpTo13sAndFiresOnlyWalkingWithTheJawIdle()
    {
        Creature(Vector3.zero);
        var spit = Make("Spit", Vector3.zero, typeof(PrefabShooting));
        var shooting = Get<PrefabShooting>(spit);
        shooting.Mouth = Make("Mouth", Vector3.zero, typeof(Animation)).transform;
        shooting.theBullet = Shot("Bullet");
        shooting.GravBullet = Shot("GravBullet");
        Physics.gravity = Vector3.zero;
        CreecherControl.Role = true;
        // Holding Spit for 2 s while rolling charges Speed into 17.6 to 17.9 and raises the skin's
        // _Strength above 2.8, yet letting go while rolling fires nothing.
        Input.Set("Spit", 1);
        Engine.Run(2);
        Assert.InRange(shooting.Speed, 17.6f, 17.9f);
        Assert.True(GameObject.Find("Creecher/CreecherScin").renderer.material.GetFloat("_Strength") > 2.8f);
        Input.Set("Spit", 0);
        Engine.Frame();
        Assert.Equal(0, Count("Bullet"));

        // While walking, one press fires a bullet moving forward at the charged Speed, and a
        // second press right after fires none. After 1 s, Spit2 fires a GravBullet only once
        // attack2Unclocked is set.
        CreecherControl.Role = false;
        Press("Spit");
        Assert.Equal(1, Count("Bullet"));
        Assert.Equal(shooting.Speed, Get<Rigidbody>(GameObject.FindGameObjectsWithTag("Bullet")[0]).velocity.z, 3);
        Press("Spit");
        Assert.Equal(1, Count("Bullet"));
        Engine.Run(1);
        Press("Spit2");
        Assert.Equal(0, Count("GravBullet"));
        shooting.attack2Unclocked = true;
        Press("Spit2");
        Assert.Equal(1, Count("GravBullet"));
    }

    [Fact]
    public void HealthCostsLessRollingBlendsTheSkinHealsAndDiesAtZero()
    {
        var creature = Creature(Vector3.zero);
        var health = Get<Health>(creature);
        CreecherControl.Role = true;
        creature.SendMessage("ApplyDamage", 20);
        Assert.Equal(86, health.cr, 3);
        CreecherControl.Role = false;
        // Walking takes the full 20, so 86 drops to 66. The skin's green then reads 1 − 0.85 ×
        // 0.34, where 0.34 is the lost share (100 − 66) / 100.
        creature.SendMessage("ApplyDamage", 20);
        Assert.Equal(66, health.cr, 3);
        Engine.Frame();
        Assert.Equal(1 - 0.85f * 0.34f, GameObject.Find("Creecher/CreecherScin").renderer.material.color.g, 3);
        // A heal of 1 restores the full 100 from 66, and 100 damage while walking then deactivates
        // the creature and leaves a DeadBody clone.
        creature.SendMessage("Heal", 1);
        Assert.Equal(100, health.cr);
        creature.SendMessage("ApplyDamage", 100);
        Assert.False(creature.activeSelf);
        Assert.NotNull(GameObject.Find("DeadBody(Clone)"));
    }

    [Fact]
    public void BodypartTakesWeaponDamageEachStepAndPassesItsOwnToTheCreature()
    {
        var creature = Creature(Vector3.zero);
        CreecherControl.Role = false;
        // The tail passes the 5 it receives on to the creature, which loses exactly 5.
        var part = Make("Tail", Vector3.zero, typeof(Collider), typeof(CreecherBodypart));
        part.collider.isTrigger = true;
        part.transform.parent = creature.transform;
        part.SendMessage("ApplyDamage", 5f);
        Assert.Equal(95, Get<Health>(creature).cr);
        Make("Claw", new Vector3(0, 0, 3), typeof(Collider)).tag = "EnemyWeapon";
        // The claw has no rigidbody and is first seen apart from the tail. Once moved onto the
        // tail, it overlaps on each step of the 0.1 s run, giving Enter and then Stay, and these
        // repeated contacts cost the expected 4 × 12.
        Engine.Frame();
        GameObject.Find("Claw").transform.position = Vector3.zero;
        Engine.Run(0.1f);
        Assert.Equal(95 - 4 * 12, Get<Health>(creature).cr);
    }

    /// <summary>
    /// Makes a tagged box with Brake whose damaged copy is a Cracked prefab, so destroying it
    /// leaves a Cracked(Clone) in its place.
    /// </summary>
    static Brake Breakable(string name, Vector3 position, string tag)
    {
        var go = Make(name, position, typeof(Collider), typeof(Brake));
        go.tag = tag;
        Get<Brake>(go).damaged = Engine.Prefab(Make("Cracked", Vector3.zero)).transform;
        return Get<Brake>(go);
    }

    /// <summary>A body with the script moving at speed into an Enemy with Brake.</summary>
    static (Brake self, Brake enemy) Impact(System.Type script, float speed, float y)
    {
        // The robot stands 1.5 along x from the rock, and the y argument keeps the pairs of one
        // test apart.
        var rock = Breakable("Rock", new Vector3(0, y, 0), "Untagged");
        rock.gameObject.AddComponent(typeof(Rigidbody));
        rock.gameObject.AddComponent(typeof(AudioSource));
        rock.gameObject.AddComponent(script);
        rock.rigidbody.velocity = new Vector3(speed, 0, 0);
        return (rock, Breakable("Robot", new Vector3(1.5f, y, 0), "Enemy"));
    }

    [Fact]
    public void ColisionDamagesOnlyImpactsOver8AndTakesHalfItself()
    {
        // With gravity off only the set speeds matter. At 8 neither side changes, while at 10 the
        // robot loses 16 and the rock half of that, 8.
        Physics.gravity = Vector3.zero;
        var slow = Impact(typeof(Colision), 8, 0);
        var fast = Impact(typeof(Colision), 10, 5);
        ((Colision)fast.self.GetComponent(typeof(Colision))).bumpRobot = new[] { new AudioClip() };
        Engine.Run(0.2f);
        Assert.Equal(100, slow.enemy.Health);
        Assert.Equal(100, slow.self.Health);
        Assert.Equal(84, fast.enemy.Health, 3);
        Assert.Equal(92, fast.self.Health, 3);
    }

    [Fact]
    public void Colision1SendsFastTaggedEntriesDamageToTheCreecher()
    {
        // The creature waits at y 20, away from every contact. An Enemy body at speed 5 through
        // the zone at x 3 costs it nothing, while a second one at 10 costs it 15.
        var health = Get<Health>(Creature(new Vector3(0, 20, 0)));
        CreecherControl.Role = false;
        Physics.gravity = Vector3.zero;
        Zone(typeof(Colision1), new Vector3(3, 0, 0));
        Body("Enemy", Vector3.zero, new Vector3(5, 0, 0));
        Engine.Run(0.5f);
        Assert.Equal(100, health.cr);
        Body("Enemy", Vector3.zero, new Vector3(10, 0, 0));
        Engine.Run(0.2f);
        Assert.Equal(85, health.cr, 3);
    }

    [Fact]
    public void ExplosionSendsItsDamageUpTheExplossionsParentChain()
    {
        // The moving part with Explosion meets the blast box at x 3, which is tagged Explossion
        // and parented to the distant hull. Both start at 200 and end at 100, so the damage
        // reaches the parent as well.
        var hull = Breakable("Hull", new Vector3(0, 5, 0), "Untagged");
        var blast = Breakable("Blast", new Vector3(3, 0, 0), "Explossion");
        blast.transform.parent = hull.transform;
        hull.Health = blast.Health = 200;
        Body("Part", Vector3.zero, new Vector3(10, 0, 0)).gameObject.AddComponent(typeof(Explosion));
        Physics.gravity = Vector3.zero;
        Engine.Run(0.3f);
        Assert.Equal(100, blast.Health);
        Assert.Equal(100, hull.Health);
    }

    [Fact]
    public void PickupHealsThePlayerOnceAndBreakableSwapsForItsDamagedCopyAtZero()
    {
        var creature = Creature(Vector3.zero);
        Get<Health>(creature).cr = 40;
        // The pickup lies 3 below the creature, which falls onto it during the 1.2 s run. This
        // heals 40 to 100, destroys the pickup and spawns its Sparkle copy.
        var pickup = Zone(typeof(HealthPickup), new Vector3(0, -3, 0));
        Get<HealthPickup>(pickup).damaged = Engine.Prefab(Make("Sparkle", Vector3.zero)).transform;
        Engine.Run(1.2f);
        Assert.Equal(100, Get<Health>(creature).cr);
        Assert.False(pickup);
        Assert.NotNull(GameObject.Find("Sparkle(Clone)"));

        // One hit of 60 leaves the crate standing and a second destroys it, putting the Cracked
        // copy at the crate's x of 9.
        var crate = Breakable("Crate", new Vector3(9, 9, 0), "Destroyable");
        crate.SendMessage("ApplyDamage", 60f);
        Assert.True(crate);
        crate.SendMessage("ApplyDamage", 60f);
        Assert.False(crate);
        Assert.Equal(9, GameObject.Find("Cracked(Clone)").transform.position.x);
    }
}
