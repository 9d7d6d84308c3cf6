using System;
using UnityEngine;
using Xunit;

// The tests share the stand-in's one scene and its statics, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene, and builds its objects as a scene would.</summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Engine.NewScene();
    }

    protected static GameObject Make(string name, Vector3 position, params Type[] parts)
    {
        var go = new GameObject(name);
        go.transform.position = position;
        foreach (var part in parts)
            go.AddComponent(part);
        return go;
    }

    /// <summary>Holds the input down for one frame, then lets it go for one.</summary>
    protected static void Press(string input)
    {
        Input.Set(input, 1);
        Engine.Frame();
        Input.Set(input, 0);
        Engine.Frame();
    }

    /// <summary>A tagged body with a collider, moving at the given velocity.</summary>
    protected static Rigidbody Body(string tag, Vector3 position, Vector3 velocity = default)
    {
        var go = Make(tag, position, typeof(Rigidbody), typeof(Collider));
        go.tag = tag;
        go.rigidbody.velocity = velocity;
        return go.rigidbody;
    }

    /// <summary>Drops a body through the target's collider from just above it.</summary>
    protected static void Hit(GameObject target, string tag = "Untagged", float speed = 20) =>
        Body(tag, target.transform.position + new Vector3(0, 1.5f, 0), new Vector3(0, -speed, 0));

    protected static int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;

    /// <summary>A prefab with a rigidbody, tagged so that its clones can be counted.</summary>
    protected static Rigidbody Shot(string tag)
    {
        var go = Make(tag, Vector3.zero, typeof(Rigidbody));
        go.tag = tag;
        return Get<Rigidbody>(Engine.Prefab(go));
    }

    protected static T Get<T>(GameObject go) where T : Component => (T)go.GetComponent(typeof(T));

    /// <summary>A trigger box of the given size holding one script.</summary>
    protected static GameObject Zone(Type script, Vector3 position, float size = 2)
    {
        var go = Make(script.Name, position, typeof(Collider), script);
        go.transform.localScale = new Vector3(size, size, size);
        go.collider.isTrigger = true;
        return go;
    }

    /// <summary>The creature as its level holds it: "Creecher", tagged Player, with its body,
    /// collider, animator and health, and a child "CreecherScin" with the skin.</summary>
    protected static GameObject Creature(Vector3 position)
    {
        var creature = Make("Creecher", position, typeof(Rigidbody), typeof(Collider), typeof(Animator), typeof(Health));
        creature.tag = "Player";
        var skin = Make("CreecherScin", position, typeof(Renderer));
        skin.transform.parent = creature.transform;
        Get<Health>(creature).deadBody = Engine.Prefab(Make("DeadBody", Vector3.zero)).transform;
        Get<Health>(creature).guiGameObject = Make("GUI", Vector3.zero);
        return creature;
    }
}

/// <summary>A fade or a camera: what the scripts tell it.</summary>
public class Fade : MonoBehaviour
{
    public int ended;
    public bool fell;
    public void EndScene(int value) { ended += value; }
    public void falling(bool value) { fell = value; }
}
