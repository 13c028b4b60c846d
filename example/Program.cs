// The host's part, which Unity would play: builds a small game scene out of the project's classes,
// then runs frames, works the sticks and delivers the shots' touches until the Lust boss falls.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

static class Program
{
    static void Main()
    {
        StandIn.Reset();

        new GameObject("YouDied");
        var player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        var move = player.AddComponent<JoyStickMove>();
        move.moveForce = 10;
        var health = player.AddComponent<HealthScript>();
        health.Health = health.MaxHealth = 100;

        var blood = StandIn.Prefab("Blood");
        blood.AddComponent<DestroyOverTime>().destroyTime = 0.5f;
        var number = StandIn.Prefab("DamageNumber");
        number.AddComponent<DestroyOverTime>().destroyTime = 1;
        var shot = StandIn.Prefab("Shot");
        shot.AddComponent<PlayerProjectile>();
        var damage = shot.AddComponent<Damage>();
        damage.damageToGive = 25;
        damage.hit = shot.transform;
        damage.BloodParticle = blood;
        damage.damageNumbers = number;
        damage.damageNumberText = number.AddComponent<Text>();

        var gun = player.AddComponent<ProjectileController>();
        gun.projectile = shot.GetComponent<PlayerProjectile>();
        gun.bulletSpeed = 10;
        gun.timeBetweenShots = 0.25f;
        gun.firePoint = player.transform;
        gun.cMap = move;

        var level = player.AddComponent<LevelUp>();
        level.damageToGive = damage;
        level.health = level.maxHealth = health;
        var ui = new GameObject("HUD").AddComponent<HealthLevelUI>();
        ui.healthBar = ui.gameObject.AddComponent<Slider>();
        ui.exp = new GameObject("ExpBar").AddComponent<Slider>();
        ui.healthText = ui.gameObject.AddComponent<Text>();
        ui.Level = ui.exp.gameObject.AddComponent<Text>();
        ui.playerHealth = health;
        ui.lvl = level;

        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraMovement>();

        var lust = new GameObject("Lust") { tag = "Lust" };
        lust.transform.position = new Vector3(0, 8, 0);
        lust.AddComponent<Rigidbody2D>();
        lust.AddComponent<Lust>().speed = 0.5f;
        var bossHealth = lust.AddComponent<LustHealth>();
        bossHealth.WarpExitEnable = Hidden("ExitToHeaven");
        bossHealth.WarpExitEnable2 = Hidden("ExitToNextHell");
        bossHealth.WarpExitDisable = new GameObject("ExitBlock");
        bossHealth.WarpExitDisable2 = new GameObject("ExitBlock2");
        var lustCollider = lust.AddComponent<Collider2D>();
        var bar = new GameObject("LustBar").AddComponent<LustHealthUI>();
        bar.BossHealthBar = bar.gameObject.AddComponent<Slider>();
        bar.hp = bossHealth;

        CrossPlatformInputManager.SetAxis("Horizontal", 1);
        for (int frame = 1; lust.activeSelf && health.Health > 0 && frame < 6000; frame++)
        {
            if (frame == 11)
            {
                CrossPlatformInputManager.SetAxis("Horizontal", -1);
            }
            if (frame == 21)
            {
                CrossPlatformInputManager.SetAxis("Horizontal", 0);
            }
            Vector3 toBoss = lust.transform.position - player.transform.position;
            bool across = Math.Abs(toBoss.x) > Math.Abs(toBoss.y);
            CrossPlatformInputManager.SetAxis("AHorizontal", across ? Math.Sign(toBoss.x) : 0);
            CrossPlatformInputManager.SetAxis("AVertical", across ? 0 : Math.Sign(toBoss.y));

            StandIn.Frame();

            foreach (var flying in StandIn.Objects.Where(g => g.GetComponent<PlayerProjectile>() != null && Near(g, lust)).ToList())
            {
                flying.SendMessage("OnTriggerEnter2D", lustCollider);
            }
            if (Near(player, lust))
            {
                player.SendMessage("OnCollisionStay2D", new Collision2D(lust));
                lust.SendMessage("OnCollisionStay2D", new Collision2D(player));
            }
            if (frame % 50 == 0 || !lust.activeSelf)
            {
                Console.WriteLine($"{Time.time,5:0.0} s  player at {player.transform.position}  {ui.healthText.text}  Lust {bar.BossHealthBar.value}/{bar.BossHealthBar.maxValue}  exits {(bossHealth.WarpExitEnable.activeSelf ? "open" : "closed")}");
            }
        }
        Console.WriteLine(lust.activeSelf ? "The player fell." : "Lust falls; both exits are open.");
    }

    static GameObject Hidden(string name)
    {
        var gameObject = new GameObject(name);
        gameObject.SetActive(false);
        return gameObject;
    }

    static bool Near(GameObject a, GameObject b) => Vector2.Distance(a.transform.position, b.transform.position) < 1;
}
