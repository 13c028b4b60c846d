using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class PlayerTests : StandInTest
{
    [Fact]
    public void StickMovesPastTheDeadZoneAndFeedsTheAnimator()
    {
        var player = Player().gameObject;
        player.GetComponent<JoyStickMove>().moveForce = 50;
        var body = player.GetComponent<Rigidbody2D>();
        var anim = player.GetComponent<Animator>();
        // A stick value of 0.05 lies inside the dead zone, so one frame must give no velocity and
        // no PlayerMove.
        CrossPlatformInputManager.SetAxis("Horizontal", 0.05f);
        StandIn.Frame();
        Assert.Equal(0, body.velocity.x);
        Assert.False(anim.GetBool("PlayerMove"));

        // A full right stick with moveForce 50 must give an x velocity of 1 to three decimals;
        // LastMoveX records the direction, and an attack stick held up sets AttackY to 1 and
        // Attacking.
        CrossPlatformInputManager.SetAxis("Horizontal", 1);
        CrossPlatformInputManager.SetAxis("AVertical", 1);
        StandIn.Frame();
        Assert.Equal(1, body.velocity.x, 3);
        Assert.True(anim.GetBool("PlayerMove"));
        Assert.Equal(1, anim.GetFloat("LastMoveX"));
        Assert.Equal(1, anim.GetFloat("AttackY"));
        Assert.True(anim.GetBool("Attacking"));

        // With the move stick released, LastMoveX still reads 1; an attack value of 0.3 still
        // counts as attacking, and only 0 clears it.
        CrossPlatformInputManager.SetAxis("Horizontal", 0);
        CrossPlatformInputManager.SetAxis("AVertical", 0.3f);
        StandIn.Frame();
        Assert.True(anim.GetBool("Attacking"));
        Assert.Equal(1, anim.GetFloat("LastMoveX"));
        CrossPlatformInputManager.SetAxis("AVertical", 0);
        StandIn.Frame();
        Assert.False(anim.GetBool("Attacking"));
    }

    [Fact]
    public void NoPushOrAttackWhileChangingMap()
    {
        var player = Player().gameObject;
        var move = player.GetComponent<JoyStickMove>();
        move.moveForce = 50;
        // While changingMap is set, no push and no shot may happen, yet MoveY must still follow
        // the stick, so the animator keeps turning the player.
        move.changingMap = true;
        var gun = player.AddComponent<ProjectileController>();
        gun.projectile = Shot().GetComponent<PlayerProjectile>();
        gun.firePoint = player.transform;
        gun.cMap = move;
        CrossPlatformInputManager.SetAxis("Vertical", 1);
        CrossPlatformInputManager.SetAxis("AHorizontal", 1);
        StandIn.Frame();
        Assert.Equal(0, player.GetComponent<Rigidbody2D>().velocity.y);
        Assert.Equal(1, player.GetComponent<Animator>().GetFloat("MoveY"));
        Assert.Null(Object.FindObjectOfType<PlayerProjectile>());
    }

    [Fact]
    public void KeyboardMovesWithRawAxes()
    {
        var player = new GameObject("Player");
        var body = player.AddComponent<Rigidbody2D>();
        var anim = player.AddComponent<Animator>();
        player.AddComponent<PlayerMovement>().speed = 100;
        // Drives the script through Input.GetAxisRaw; after release PlayerMove must clear while
        // LastMoveY keeps -1.
        Input.SetAxisRaw("Vertical", -1);
        StandIn.Frame();
        Assert.True(body.velocity.y < 0);
        Assert.Equal(-1, anim.GetFloat("MoveY"));
        Assert.True(anim.GetBool("PlayerMove"));
        Input.SetAxisRaw("Vertical", 0);
        StandIn.Frame();
        Assert.False(anim.GetBool("PlayerMove"));
        Assert.Equal(-1, anim.GetFloat("LastMoveY"));
    }

    [Fact]
    public void PlayerFacesTheMouse()
    {
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.transform.position = new Vector3(0, 0, -10);
        var view = camera.AddComponent<Camera>();
        var player = Add<PlayerLookMouse>("Player").transform;
        // With the camera at z = -10 over the origin, mouse (100, 300) must turn the player to 90
        // degrees and (400, 0) to 180, each within a tenth of a degree.
        Input.mousePosition = new Vector3(100, 300, 0);
        StandIn.Frame();
        Assert.Equal(90, player.eulerAngles.z, 1);
        Input.mousePosition = new Vector3(400, 0, 0);
        StandIn.Frame();
        Assert.Equal(180, player.eulerAngles.z, 1);

        // The mouse on the player: forward lies along upwards.
        Input.mousePosition = new Vector3(view.pixelWidth / 2f, view.pixelHeight / 2f, 0);
        StandIn.Frame();
        // Compared with no tolerance, so the mouse on the player must give exactly no rotation.
        Assert.Equal(0, player.eulerAngles.z);
    }

    [Fact]
    public void AttackStickFiresOneShotPerCooldownThatFliesAndExpires()
    {
        var player = Player().gameObject;
        var gun = player.AddComponent<ProjectileController>();
        gun.projectile = Shot().GetComponent<PlayerProjectile>();
        gun.bulletSpeed = 10;
        gun.timeBetweenShots = 0.5f;
        gun.firePoint = player.transform;
        gun.cMap = player.GetComponent<JoyStickMove>();
        // The attack stick is held right for one frame only, so exactly one shot comes out, with a
        // z angle of 270.
        CrossPlatformInputManager.SetAxis("AHorizontal", 1);
        StandIn.Frame();
        CrossPlatformInputManager.SetAxis("AHorizontal", 0);
        var shot = Object.FindObjectOfType<PlayerProjectile>().transform;
        Assert.Equal(270, shot.eulerAngles.z, 2);
        // Ten frames later the shot must be at (2, 0): it flies along +x and has not yet expired.
        StandIn.Run(10);
        Assert.Equal(2, shot.position.x, 2);
        Assert.Equal(0, shot.position.y, 2);

        // Each further shot first waits out the 0.5-second cooldown; left, down and up must turn
        // the player to 90, 180 and 0 degrees, matching the 270 for right.
        foreach (var (x, y, angle) in new[] { (-1, 0, 90f), (0, -1, 180f), (0, 1, 0f) })
        {
            Seconds(0.5f);
            CrossPlatformInputManager.SetAxis("AHorizontal", x);
            CrossPlatformInputManager.SetAxis("AVertical", y);
            StandIn.Frame();
            CrossPlatformInputManager.SetAxis("AHorizontal", 0);
            CrossPlatformInputManager.SetAxis("AVertical", 0);
            Assert.Equal(angle, player.transform.eulerAngles.z, 2);
        }
        Assert.Equal(4, Shots().Length);

        // A Wall-tagged trigger must remove a shot while an untagged Door must not, so one of the
        // four goes and 3 remain.
        Touch(Shots().Last().gameObject, "OnTriggerEnter2D", new GameObject("Wall") { tag = "Wall" });
        Touch(Shots().First().gameObject, "OnTriggerEnter2D", new GameObject("Door"));
        StandIn.Frame();
        Assert.Equal(3, Shots().Length);
        // Two seconds later every remaining shot must have expired.
        Seconds(2);
        Assert.Empty(Shots());
    }

    [Fact]
    public void DestroyOverTimeRemovesWhenTimeRunsOut()
    {
        var blood = Add<DestroyOverTime>("Blood");
        // With destroyTime 0.5, the object must still exist at 0.4 seconds and be gone by 0.6.
        blood.destroyTime = 0.5f;
        Seconds(0.4f);
        Assert.Contains(blood.gameObject, StandIn.Objects);
        Seconds(0.2f);
        Assert.DoesNotContain(blood.gameObject, StandIn.Objects);
    }

    [Fact]
    public void ShotHitsEnemyShowsBloodAndNumberAndDropsHitsInsideItsDelay()
    {
        var prefab = Shot();
        prefab.damageToGive = 30;
        var boss = Add<LustHealth>("Lust", "Lust");
        boss.WarpExitDisable = boss.WarpExitDisable2 = new GameObject("Block");
        var skeleton = Add<SkeletonHealth>("Skeleton", "Skeleton");
        Seconds(1);
        var shot = Object.Instantiate(prefab.gameObject, Vector3.zero, Quaternion.identity);
        var second = Object.Instantiate(prefab.gameObject, Vector3.zero, Quaternion.identity);
        StandIn.Frame();
        // One shot touches the boss and then the skeleton: the boss drops by 30 to 270 but the
        // skeleton keeps 100, so a shot damages only its first target; the second shot then takes
        // the skeleton to 70.
        Touch(shot, "OnTriggerEnter2D", boss.gameObject);
        Touch(shot, "OnTriggerEnter2D", skeleton.gameObject);
        Assert.Equal(270, boss.EHealth);
        Assert.Equal(100, skeleton.EHealth);
        Touch(second, "OnTriggerEnter2D", skeleton.gameObject);
        Assert.Equal(70, skeleton.EHealth);
        // A fresh shot on the boss in the same frame is dropped inside the boss's hit delay,
        // leaving 270.
        Touch(Object.Instantiate(prefab.gameObject, Vector3.zero, Quaternion.identity), "OnTriggerEnter2D", boss.gameObject);
        Assert.Equal(270, boss.EHealth);
        // The damage number shows the damage dealt, 30, and three Blood clones exist after the
        // four touches.
        Assert.Equal("30", StandIn.Objects.First(g => g.name == "Number(Clone)").GetComponent<Text>().text);
        Assert.Equal(3, StandIn.Objects.Count(g => g.name == "Blood(Clone)"));
    }

    [Fact]
    public void DefeatedEnemiesGiveExperienceAndLevelThePlayerUp()
    {
        var health = Player();
        health.Health = 40;
        var damage = Shot();
        var level = health.gameObject.AddComponent<LevelUp>();
        level.damageToGive = damage;
        level.health = level.maxHealth = health;
        var ui = Add<HealthLevelUI>("HUD");
        ui.healthBar = ui.gameObject.AddComponent<Slider>();
        ui.exp = new GameObject("Exp").AddComponent<Slider>();
        ui.healthText = ui.gameObject.AddComponent<Text>();
        ui.Level = ui.exp.gameObject.AddComponent<Text>();
        ui.playerHealth = health;
        ui.lvl = level;
        var skeleton = Add<SkeletonHealth>("Skeleton", "Skeleton");
        skeleton.lvl = level;
        skeleton.expToGive = 60;
        var slime = Add<SlimeHealth>("Slime", "Slime");
        slime.lvl = level;
        slime.expToGive = 50;
        Assert.Equal(50, slime.EHealth);
        Seconds(1);

        // A call with the full 100 kills the skeleton at once; 60 of the 100 needed gives EXP 60
        // and the bar at 0.6.
        skeleton.EHealthUpdate(100);
        StandIn.Run(2);
        Assert.False(skeleton.gameObject.activeSelf);
        Assert.Equal(60, level.EXP);
        Assert.Equal(0.6f, ui.exp.value / ui.exp.maxValue, 3);

        // The slime's 50 brings EXP to 110, past 100: level 2 with EXP 0, so the extra 10 is not
        // carried over, ReqEXP 200, shot damage 20, and health raised from 40 and refilled to 150.
        slime.EHealthUpdate(50);
        StandIn.Run(2);
        Assert.False(slime.gameObject.activeSelf);
        Assert.Equal((2, 0, 200), (level.level, level.EXP, level.ReqEXP));
        Assert.Equal(20, damage.damageToGive);
        Assert.Equal((150f, 150f), (health.MaxHealth, health.Health));
        Assert.Equal(("Health: 150/150", "Level: 2"), (ui.healthText.text, ui.Level.text));
    }

    [Fact]
    public void ContactAndShotsHurtWithOneSecondOfSharedImmunity()
    {
        var health = Player();
        var youDied = GameObject.Find("YouDied");
        var skeleton = new GameObject("Skeleton") { tag = "Skeleton" };
        skeleton.transform.position = new Vector3(0.5f, 0, 0);
        var shot = new GameObject("Shot") { tag = "EnvyProjectile" };
        StandIn.Frame();
        Assert.False(youDied.activeSelf);
        // Contact at the very start must leave health at 100, so immunity is already active; one
        // second later the same contact takes 20.
        Touch(health.gameObject, "OnCollisionStay2D", skeleton);
        Assert.Equal(100, health.Health);

        Seconds(1);
        Touch(health.gameObject, "OnCollisionStay2D", skeleton);
        Assert.Equal(80, health.Health);
        Assert.Equal(-25 * StandIn.Step, health.GetComponent<Rigidbody2D>().velocity.x, 4);
        // A shot straight after the contact is blocked by the same immunity timer; after 1.02
        // seconds it takes 50, leaving 30.
        Touch(health.gameObject, "OnTriggerEnter2D", shot);
        Assert.Equal(80, health.Health);
        Seconds(1.02f);
        Touch(health.gameObject, "OnTriggerEnter2D", shot);
        Assert.Equal(30, health.Health);

        Seconds(1.02f);
        // A Pride contact must take the remaining 30 or more, so YouDied shows after a frame.
        Touch(health.gameObject, "OnCollisionStay2D", new GameObject("Pride") { tag = "Pride" });
        StandIn.Frame();
        Assert.True(youDied.activeSelf);
        // Health above the maximum must come back as 100 within a frame, and YouDied must hide
        // again.
        health.Health = 500;
        StandIn.Frame();
        Assert.False(youDied.activeSelf);
        Assert.Equal(100, health.Health);
    }

    [Fact]
    public void CameraFollowsThePlayer()
    {
        var player = Player().transform;
        player.GetComponent<JoyStickMove>().moveForce = 40;
        var camera = Add<CameraMovement>("Main Camera");
        CrossPlatformInputManager.SetAxis("Horizontal", 1);
        CrossPlatformInputManager.SetAxis("Vertical", 0.5f);
        // Each of five frames must leave the camera exactly on the player with z -10, with no lag,
        // while the player moves on.
        for (int i = 0; i < 5; i++)
        {
            StandIn.Frame();
            Assert.Equal(player.position + new Vector3(0, 0, -10), camera.transform.position);
        }
        Assert.True(player.position.x > 0);
    }

    /// <summary>
    /// Objects without a PlayerProjectile give null and are dropped, so the count is of live shots
    /// only.
    /// </summary>
    static PlayerProjectile[] Shots() => StandIn.Objects.Select(g => g.GetComponent<PlayerProjectile>()).Where(p => p != null).ToArray();
}
