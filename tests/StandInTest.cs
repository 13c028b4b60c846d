using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene at time zero, with no input and PlayerPrefs in a file of its own.
public abstract class StandInTest : IDisposable
{
    readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");

    protected StandInTest()
    {
        StandIn.Reset(prefs);
    }

    public void Dispose()
    {
        File.Delete(prefs);
    }

    protected static T Add<T>(string name, string tag = "Untagged") where T : Component
    {
        return new GameObject(name) { tag = tag }.AddComponent<T>();
    }

    protected static dynamic Add(Type type, string name, string tag = "Untagged")
    {
        return typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(new GameObject(name) { tag = tag }, null);
    }

    protected static GameObject Hidden(string name)
    {
        var gameObject = new GameObject(name);
        gameObject.SetActive(false);
        return gameObject;
    }

    // The player as the game scene has it: body, animator, stick movement, health and the death screen.
    protected static HealthScript Player(float health = 100)
    {
        new GameObject("YouDied");
        var player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        player.AddComponent<JoyStickMove>();
        var script = player.AddComponent<HealthScript>();
        script.Health = script.MaxHealth = health;
        return script;
    }

    // The player's shot prefab: a PlayerProjectile with its Damage, blood and damage number.
    protected static Damage Shot()
    {
        var shot = StandIn.Prefab("Shot");
        shot.AddComponent<PlayerProjectile>();
        var damage = shot.AddComponent<Damage>();
        damage.hit = shot.transform;
        damage.BloodParticle = StandIn.Prefab("Blood");
        damage.damageNumbers = StandIn.Prefab("Number");
        damage.damageNumberText = damage.damageNumbers.AddComponent<Text>();
        return damage;
    }

    // Delivers a contact to target from other, as a Collider2D for triggers and a Collision2D otherwise.
    protected static void Touch(GameObject target, string message, GameObject other)
    {
        object contact = message.StartsWith("OnTrigger") ? other.GetComponent<Collider2D>() ?? other.AddComponent<Collider2D>() : new Collision2D(other);
        target.SendMessage(message, contact);
    }

    protected static void Seconds(float seconds)
    {
        StandIn.Run((int)Math.Round(seconds / StandIn.Step));
    }
}
