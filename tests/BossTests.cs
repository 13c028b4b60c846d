using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Tiled2Unity;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;
using Object = UnityEngine.Object;

public class BossTests : StandInTest
{
    /// <summary>
    /// Only a tagged GameObject at (x, 0, 0) with no components, for tests that need nothing but a
    /// Player-tagged target at a known spot.
    /// </summary>
    static GameObject PlayerAt(float x)
    {
        var player = new GameObject("Player") { tag = "Player" };
        player.transform.position = new Vector3(x, 0, 0);
        return player;
    }

    [Fact]
    public void EnvyMovesAgainstTheStickAfterItsStunAndShootsMirrored()
    {
        var envy = new GameObject("Envy") { tag = "Envy" };
        var body = envy.AddComponent<Rigidbody2D>();
        envy.AddComponent<Envy>().moveForce = 50;
        var gun = envy.AddComponent<EnvyProjectileController>();
        gun.projectile = StandIn.Prefab("EnvyShot").AddComponent<EnvyProjectile>();
        gun.bulletSpeed = 10;
        gun.timeBetweenShots = 1;
        gun.firePoint = envy.transform;
        // The move stick points right, yet the test expects Envy still at zero velocity at 1.4
        // seconds and moving left by 1.6, so its stun ends in that window and it then moves
        // against the stick.
        CrossPlatformInputManager.SetAxis("Horizontal", 1);
        Seconds(1.4f);
        Assert.Equal(0, body.velocity.x);
        Seconds(0.2f);
        Assert.True(body.velocity.x < 0);

        // With the attack stick held left, the shot made within two frames must sit to Envy's
        // right, which is the mirrored firing.
        CrossPlatformInputManager.SetAxis("AHorizontal", -1);
        StandIn.Run(2);
        var shot = Object.FindObjectOfType<EnvyProjectile>();
        Assert.True(shot.transform.position.x > envy.transform.position.x);
        // A trigger with a player object must remove the shot by the next frame.
        Touch(shot.gameObject, "OnTriggerEnter2D", PlayerAt(0));
        StandIn.Frame();
        Assert.DoesNotContain(shot.gameObject, StandIn.Objects);
    }

    [Fact]
    public void FrostChasesIsPushedOffAndStunnedByATouchAndFires()
    {
        // Frost uses the Sloth tag and a two-second stun in the shared chase check; the gun is
        // added afterwards, so that check runs without shooting.
        var frost = ChasesAndStopsAfterATouch<Frost>("Sloth", 2);
        var gun = frost.AddComponent<FrostProjectileController>();
        gun.projectile = StandIn.Prefab("Ice").AddComponent<FrostProjectile>();
        gun.firePoint = frost.transform;
        // The attack stick held straight down must give the ice shot a z angle of 0, within two
        // decimals.
        CrossPlatformInputManager.SetAxis("AVertical", -1);
        StandIn.Frame();
        Assert.Equal(0, Object.FindObjectOfType<FrostProjectile>().transform.eulerAngles.z, 2);
    }

    [Fact]
    public void GluttonyWaitsThreeSecondsThenChasesAndHealsOnTouchUpTo800()
    {
        var player = PlayerAt(5);
        var gluttony = new GameObject("Gluttony") { tag = "Gluttony" };
        var body = gluttony.AddComponent<Rigidbody2D>();
        gluttony.AddComponent<Gluttony>().speed = 1;
        var health = gluttony.AddComponent<GluttonyHealth>();
        health.WarpExitDisable = health.WarpExitDisable2 = new GameObject("Block");
        // Gluttony must stay idle until between 2.9 and 3.1 seconds, then chase the player at x =
        // 5, so its x velocity turns positive.
        Seconds(2.9f);
        Assert.Equal(0, body.velocity.x);
        Seconds(0.2f);
        Assert.True(body.velocity.x > 0);
        // The change over one frame is measured once the chase starts and again five seconds
        // later; matching to five decimals means the push per frame does not grow with time.
        float push = PushOfOneFrame(body);
        Seconds(5);
        Assert.Equal(push, PushOfOneFrame(body), 5);

        // Each touch adds 30: 500 becomes 530, while 790 would reach 820 but must stop at 800.
        health.EHealth = 500;
        Touch(gluttony, "OnCollisionEnter2D", player);
        StandIn.Frame();
        Assert.Equal(530, health.EHealth);
        health.EHealth = 790;
        Touch(gluttony, "OnCollisionEnter2D", player);
        StandIn.Frame();
        Assert.Equal(800, health.EHealth);
    }

    [Fact]
    public void GreedTakesHealthOnTouchAndJumpsOnceBetweenItsSpotsDuringItsPause()
    {
        var player = Player(1000);
        var greed = new GameObject("Greed") { tag = "Greed" };
        greed.transform.position = new Vector3(5, 0, 0);
        var body = greed.AddComponent<Rigidbody2D>();
        var script = greed.AddComponent<Greed>();
        script.speed = 10;
        script.hp = player;
        // Five spots on y = 20 at x = 0, 10, 20, 30 and 40, assigned in that order to teleport
        // through teleport5 by one tuple assignment.
        var spots = Enumerable.Range(0, 5).Select(i => new GameObject("Spot") { transform = { position = new Vector3(10 * i, 20, 0) } }).ToArray();
        (script.teleport, script.teleport2, script.teleport3, script.teleport4, script.teleport5) = (spots[0], spots[1], spots[2], spots[3], spots[4]);
        Seconds(0.9f);
        Assert.Equal(0, body.velocity.x);
        Seconds(0.2f);
        Assert.True(body.velocity.x < 0);

        var paused = body.velocity;
        // Ninety rounds of one touch, one frame and three more frames; ToArray forces all rounds
        // to run before the filtering that follows.
        var spotsVisited = Enumerable.Range(0, 90).Select(touch =>
        {
            Touch(greed, "OnCollisionEnter2D", player.gameObject);
            StandIn.Frame();
            var landed = greed.transform.position;
            StandIn.Run(3);
            // The landing point moved on by three steps of the current velocity must equal the
            // actual position to three decimals, so only the touch relocates Greed and it then
            // simply keeps flying.
            Assert.Equal(0, Vector2.Distance(landed + (Vector3)(body.velocity * (3 * StandIn.Step)), greed.transform.position), 3);
            return landed;
        }).ToArray().Where(p => p.y > 10).Select(p => (float)Math.Round(p.x)).Distinct().OrderBy(x => x);
        Assert.Equal(new[] { 0f, 10, 20, 30, 40 }, spotsVisited);
        Assert.Equal(100, player.Health);
        // The velocity from before the touches must still hold 0.8 seconds on and must have
        // changed 0.3 seconds later, so the pause ends inside that window.
        Seconds(0.8f);
        Assert.Equal(paused, body.velocity);
        Seconds(0.3f);
        Assert.NotEqual(paused, body.velocity);
    }

    [Fact]
    public void LustChasesAndStopsForASecondAfterATouch()
    {
        // Lust uses a one-second stun; the per-frame push must stay the same three seconds later,
        // as with Gluttony.
        var body = ChasesAndStopsAfterATouch<Lust>("Lust", 1).GetComponent<Rigidbody2D>();
        float push = PushOfOneFrame(body);
        Seconds(3);
        Assert.Equal(push, PushOfOneFrame(body), 5);
    }

    // How much one frame of the chase changes the boss's velocity.
    static float PushOfOneFrame(Rigidbody2D body)
    {
        var before = body.velocity;
        StandIn.Frame();
        // Distance rather than the x difference, so the measure is the size of the change whatever
        // its direction.
        return Vector2.Distance(before, body.velocity);
    }

    // A chasing boss speeds toward the player; a touch pushes it off and stops the chase for stun seconds.
    static GameObject ChasesAndStopsAfterATouch<T>(string tag, float stun) where T : Component
    {
        var player = PlayerAt(1);
        // dynamic lets each boss type's own speed field be set without a shared base type; a boss
        // type without a speed field fails at run time.
        dynamic boss = Add<T>(tag, tag);
        boss.speed = 10;
        var body = ((T)boss).gameObject.AddComponent<Rigidbody2D>();
        // With the player at x = 1, two frames of chase must already give a positive x velocity.
        StandIn.Run(2);
        Assert.True(body.velocity.x > 0);
        // The velocity is read straight after the message with no frame in between, so the push
        // must happen inside the collision handler.
        Touch(body.gameObject, "OnCollisionStay2D", player);
        var pushed = body.velocity;
        Assert.True(pushed.x < 0);
        // The pushed velocity must hold unchanged until stun minus 0.1 seconds and must have risen
        // back toward the player by stun plus 0.1.
        Seconds(stun - 0.1f);
        Assert.Equal(pushed, body.velocity);
        Seconds(0.2f);
        Assert.True(body.velocity.x > pushed.x);
        return body.gameObject;
    }

    [Fact]
    public void PrideFiresARingOfEightEachCooldownAfterItsStun()
    {
        var player = Player();
        player.transform.position = new Vector3(5, 0, 0);
        var pride = new GameObject("Pride") { tag = "Pride" };
        pride.AddComponent<Rigidbody2D>();
        var script = pride.AddComponent<Pride>();
        script.bulletSpeed = 4;
        script.timeBetweenShots = 1;
        var prefab = StandIn.Prefab("PrideShot");
        prefab.tag = "PrideProjectile";
        script.projectile = prefab.AddComponent<PrideProjectile>();
        // Eight fire points at 45-degree steps; the first goes into the field firePoint and the
        // rest into firePoint1 to firePoint7, and a missing name makes GetField return null so
        // SetValue throws a NullReferenceException.
        for (int i = 0; i < 8; i++)
        {
            var point = new GameObject("FirePoint").transform;
            point.rotation = Quaternion.Euler(0, 0, 45 * i);
            typeof(Pride).GetField(i == 0 ? "firePoint" : "firePoint" + i).SetValue(script, point);
        }
        // No shot may exist at 2.9 seconds; by 3.1 seconds there is one ring of eight whose z
        // angles, in the order Shots returns them, round to 0, 45, and so on up to 315.
        Seconds(2.9f);
        Assert.Null(Object.FindObjectOfType<PrideProjectile>());
        Seconds(0.2f);
        var ring = Shots();
        Assert.Equal(Enumerable.Range(0, 8).Select(i => 45f * i), ring.Select(s => (float)Math.Round(s.transform.eulerAngles.z)));
        Assert.All(ring, s => Assert.Equal(4, s.speed));
        // One more cooldown of one second adds a second ring, 16 shots in all.
        Seconds(1);
        Assert.Equal(16, Shots().Length);

        // Both sides of the hit are sent, the player's trigger with the shot and the shot's
        // trigger with the player; after a frame the player's health must be 75 and that shot
        // gone, leaving 15.
        Touch(player.gameObject, "OnTriggerEnter2D", ring[0].gameObject);
        Touch(ring[0].gameObject, "OnTriggerEnter2D", player.gameObject);
        StandIn.Frame();
        Assert.Equal(75, player.Health);
        Assert.Equal(15, Shots().Length);
    }

    /// <summary>
    /// Objects without a PrideProjectile give null from GetComponent and are dropped.
    /// </summary>
    static PrideProjectile[] Shots() => StandIn.Objects.Select(g => g.GetComponent<PrideProjectile>()).Where(p => p != null).ToArray();

    [Fact]
    public void EachBossDropsHitsInsideHalfASecondAndFallsOpeningBothExits()
    {
        Defeat<EnvyHealth>("Envy", h => h.EnvyKilled);
        Defeat<FrostHealth>("Sloth", h => h.FrostKilled);
        Defeat<GluttonyHealth>("Gluttony", h => h.GluttonyKilled);
        Defeat<GreedHealth>("Greed", h => h.GreedKilled);
        Defeat<LustHealth>("Lust", h => h.LustKilled);
        Defeat<PrideHealth>("Pride", h => h.PrideKilled);
        Defeat<WrathHealth>("Wrath", h => h.WrathKilled);
    }

    /// <summary>
    /// Works for any boss health type through dynamic: the type needs EHealth, WarpExitEnable,
    /// WarpExitEnable2, WarpExitDisable and WarpExitDisable2, and a health bar class named after it
    /// with UI appended is used when one exists.
    /// </summary>
    static void Defeat<T>(string tag, Func<T, int> killed) where T : Component
    {
        var prefab = Shot();
        dynamic hp = Add<T>(tag, tag);
        (hp.WarpExitEnable, hp.WarpExitEnable2) = (Hidden("Exit"), Hidden("Exit2"));
        (hp.WarpExitDisable, hp.WarpExitDisable2) = (new GameObject("Block"), new GameObject("Block2"));
        // Assembly.GetType with a bare name finds only a type in the global namespace; when it
        // finds none, bar stays null and the bar checks fall back to a fixed 5.
        Type barType = typeof(T).Assembly.GetType(typeof(T).Name + "UI");
        dynamic bar = barType == null ? null : Add(barType, tag + "Bar");
        if (bar != null)
        {
            bar.hp = hp;
            bar.BossHealthBar = ((Component)bar).gameObject.AddComponent<Slider>();
        }
        // With health set to 15, both block objects must be hidden within 0.6 seconds.
        hp.EHealth = 15;
        Seconds(0.6f);
        Assert.False(hp.WarpExitDisable.activeSelf);
        Assert.False(hp.WarpExitDisable2.activeSelf);

        // Two shots land in the same frame, yet health must fall only from 15 to 5, so the second
        // hit is dropped inside the half-second delay and the kill counter stays 0.
        for (int hit = 0; hit < 2; hit++)
        {
            Touch(Object.Instantiate(prefab.gameObject, Vector3.zero, Quaternion.identity), "OnTriggerEnter2D", ((T)hp).gameObject);
        }
        StandIn.Frame();
        Assert.Equal(5, (float)hp.EHealth);
        // For a boss without a bar, bar?. yields null and ?? 5 makes this comparison pass on its
        // own.
        Assert.Equal(5, bar?.BossHealthBar.value ?? 5);
        Assert.Equal(0, killed((T)hp));
        Assert.True(((T)hp).gameObject.activeSelf);

        // After the half second a third shot takes the last 5; the kill counter must read 1, the
        // boss object be inactive and both exits shown.
        Seconds(0.5f);
        Touch(Object.Instantiate(prefab.gameObject, Vector3.zero, Quaternion.identity), "OnTriggerEnter2D", ((T)hp).gameObject);
        StandIn.Frame();
        Assert.Equal(1, killed((T)hp));
        Assert.False(((T)hp).gameObject.activeSelf);
        Assert.True(hp.WarpExitEnable.activeSelf && hp.WarpExitEnable2.activeSelf);
    }

    [Fact]
    public void ArenaResetRestoresALivingBossAndLeavesADeadOneDead()
    {
        Reset<EnvyRestart, EnvyHealth>(h => h.EnvyKilled = 1);
        Reset<FrostRestart, FrostHealth>(h => h.FrostKilled = 1);
        Reset<GluttonyRestart, GluttonyHealth>(h => h.GluttonyKilled = 1);
        Reset<GreedRestart, GreedHealth>(h => h.GreedKilled = 1);
        Reset<LustRestart, LustHealth>(h => h.LustKilled = 1);
        Reset<PrideRestart, PrideHealth>(h => h.PrideKilled = 1);
    }

    /// <summary>
    /// While the boss lives, a touch on the restart object must refill EHealth to MaxEHealth and
    /// move the boss to its spawn at (3, 4, 0); once its kill counter is set, the same touch must
    /// leave health at 0 and the boss at the origin.
    /// </summary>
    static void Reset<TRestart, THealth>(Action<THealth> kill) where TRestart : Component where THealth : Component
    {
        var player = PlayerAt(0);
        dynamic restart = Add<TRestart>("Restart");
        dynamic hp = restart.hp = Add<THealth>("Boss");
        restart.boss = ((THealth)hp).gameObject;
        restart.bossSpawn = new GameObject("Spawn");
        restart.bossSpawn.transform.position = new Vector3(3, 4, 0);
        hp.EHealth = 1;
        // The asserts follow without a frame, so the reset must happen inside the collision
        // handler.
        Touch(restart.gameObject, "OnCollisionEnter2D", player);
        Assert.Equal(hp.MaxEHealth, hp.EHealth);
        Assert.Equal(new Vector3(3, 4, 0), restart.boss.transform.position);

        // The delegate sets the boss-specific kill counter, which the generic Reset cannot name
        // itself.
        kill((THealth)hp);
        hp.EHealth = 0;
        restart.boss.transform.position = Vector3.zero;
        Touch(restart.gameObject, "OnCollisionEnter2D", player);
        Assert.Equal(0, (float)hp.EHealth);
        Assert.Equal(Vector3.zero, restart.boss.transform.position);
    }

    [Fact]
    public void DungeonRespawnRevivesEveryEnemyAtFullHealthOnItsSpawnPoint()
    {
        // Enemy count and full health for each dungeon: slimes come back at 50, skeletons at 100.
        Respawn<RespawnEnvy, SkeletonHealth>(8, 100);
        Respawn<RespawnFrost, SkeletonColdHealth>(21, 100);
        Respawn<RespawnGluttony, SlimeHealth>(7, 50);
        Respawn<RespawnGreed, SkeletonHealth>(7, 100);
        Respawn<RespawnLust, SlimeHealth>(5, 50);
    }

    /// <summary>
    /// The constraint on SkeletonHealth means SkeletonColdHealth and SlimeHealth must derive from
    /// it; fields are matched by their exact type, so a field declared as the base type does not
    /// count for a derived THealth.
    /// </summary>
    static void Respawn<TRespawn, THealth>(int count, float full) where TRespawn : Component where THealth : SkeletonHealth
    {
        var respawn = Add<TRespawn>("Respawn");
        // The i-th GameObject field is paired with the i-th health field, which relies on
        // GetFields listing both kinds in matching order.
        var enemies = typeof(TRespawn).GetFields().Where(f => f.FieldType == typeof(GameObject)).ToList();
        var healths = typeof(TRespawn).GetFields().Where(f => f.FieldType == typeof(THealth)).ToList();
        Assert.Equal((count, count), (enemies.Count, healths.Count));
        // Every enemy starts dead and inactive, each with its own spawn point one unit apart along
        // y = 1.
        for (int i = 0; i < count; i++)
        {
            var hp = Add<THealth>("Enemy");
            hp.spawnPoint = new GameObject("Spawn") { transform = { position = new Vector3(i, 1, 0) } };
            hp.EHealth = 0;
            hp.gameObject.SetActive(false);
            enemies[i].SetValue(respawn, hp.gameObject);
            healths[i].SetValue(respawn, hp);
        }
        Touch(respawn.gameObject, "OnCollisionEnter2D", PlayerAt(0));
        Assert.All(healths.Select(f => (THealth)f.GetValue(respawn)), hp =>
        {
            Assert.True(hp.gameObject.activeSelf);
            Assert.Equal(full, hp.EHealth);
            Assert.Equal(hp.spawnPoint.transform.position, hp.transform.position);
        });
    }

    [Fact]
    public void WarpFadesMovesThePlayerHidesTheOldMapAndGivesTheControlsBack()
    {
        var player = Player().gameObject;
        var move = player.GetComponent<JoyStickMove>();
        var fader = new GameObject("Fader") { tag = "Fader" };
        var anim = fader.AddComponent<Animator>();
        fader.AddComponent<ScreenFader>();
        var warp = Add<Warp>("Warp");
        (warp.mapActive, warp.mapInactive, warp.changeMap) = (Hidden("LustHell"), new GameObject("Heaven"), move);
        warp.warpTarget = new GameObject("Target") { transform = { position = new Vector3(20, 5, 0) } }.transform;
        StandIn.Frame();
        // A touch from a Skeleton-tagged object must do nothing: controls not locked and the
        // hidden map still hidden.
        Touch(warp.gameObject, "OnCollisionEnter2D", new GameObject("Skeleton") { tag = "Skeleton" });
        Assert.False(move.changingMap);
        Assert.False(warp.mapActive.activeSelf);

        // The player's touch must at once lock the controls, show the new map and set the FadeOut
        // animator flag.
        Touch(warp.gameObject, "OnCollisionEnter2D", player);
        Assert.True(move.changingMap && warp.mapActive.activeSelf && anim.GetBool("FadeOut"));
        // Until the fader reports animationComplete, the player must stay at the origin.
        StandIn.Run(3);
        Assert.Equal(Vector3.zero, player.transform.position);
        // The first animationComplete moves the player to the target and sets FadeIn, while the
        // old map stays shown and the controls stay locked.
        fader.SendMessage("animationComplete");
        StandIn.Run(2);
        Assert.Equal(warp.warpTarget.position, player.transform.position);
        Assert.True(anim.GetBool("FadeIn") && warp.mapInactive.activeSelf && move.changingMap);
        // The second animationComplete ends the warp: the old map is hidden and the controls are
        // given back.
        fader.SendMessage("animationComplete");
        StandIn.Run(2);
        Assert.False(warp.mapInactive.activeSelf || move.changingMap);
    }

    [Fact]
    public void MapMusicPlaysOnTheBackgroundMusicAndTheSliderSetsItsVolume()
    {
        var manager = Add<AudioManager>("AudioManager");
        manager.BGM = manager.gameObject.AddComponent<AudioSource>();
        var map = Add<NewMapMusic>("LustHell");
        map.newMusic = Add<ChangeMusic>("Music");
        map.mapMusic = new AudioClip();
        var volume = Add<Volume>("Volume");
        StandIn.Frame();
        // A Skeleton-tagged touch must leave the background music silent.
        Touch(map.gameObject, "OnCollisionEnter2D", new GameObject("Skeleton") { tag = "Skeleton" });
        StandIn.Frame();
        Assert.False(manager.BGM.isPlaying);
        // The player's touch must put the map's own clip on BGM and start it.
        Touch(map.gameObject, "OnCollisionEnter2D", PlayerAt(0));
        StandIn.Frame();
        Assert.Same(map.mapMusic, manager.BGM.clip);
        Assert.True(manager.BGM.isPlaying);
        // The volume slider's callback must write its value straight to the background music's
        // volume.
        volume.VolumeController(0.3f);
        Assert.Equal(0.3f, manager.BGM.volume);
    }

    [Fact]
    public void TileShowsOnlyInsideItsWindowOfEachCycle()
    {
        var tile = new GameObject("Tile");
        var renderer = tile.AddComponent<MeshRenderer>();
        var animator = tile.AddComponent<TileAnimator>();
        (animator.StartTime, animator.Duration, animator.TotalAnimationTime) = (0.5f, 0.25f, 1);
        // The Select is lazy, so each Seconds call runs while Assert.Equal walks the sequence, in
        // order; with a one-second cycle and a window from 0.5 to 0.75, times 0.4, 0.6, 0.8 and
        // 1.6 give hidden, shown, hidden, shown, the last being 0.6 into the second cycle.
        var shown = new[] { 0.4f, 0.2f, 0.2f, 0.8f }.Select(s => { Seconds(s); return renderer.enabled; });
        Assert.Equal(new[] { false, true, false, true }, shown);

        // With its fields left at their defaults, the animator must not hang a frame: the frame
        // runs on a worker task given one second, and the renderer must end up disabled.
        var unset = new GameObject("Tile").AddComponent<TileAnimator>();
        unset.gameObject.AddComponent<MeshRenderer>();
        Assert.True(Task.Run(StandIn.Frame).Wait(1000));
        Assert.False(unset.GetComponent<MeshRenderer>().enabled);
    }

    [Fact]
    public void InitialOpacityBelowOneSetsTheColourAlphaAndOneLeavesTheMaterial()
    {
        // An opacity of 0.4 must replace the red colour with white at alpha 0.4, while 1 leaves
        // the material's red untouched.
        foreach (float opacity in new[] { 0.4f, 1f })
        {
            var layer = Hidden("Layer");
            var renderer = layer.AddComponent<MeshRenderer>();
            renderer.material = new Material();
            renderer.material.SetColor("_Color", new Color(1, 0, 0, 1));
            layer.AddComponent<TiledInitialShaderProperties>().InitialOpacity = opacity;
            // The layer is activated only after InitialOpacity is set, so the script sees the
            // test's value when it is switched on.
            layer.SetActive(true);
            Assert.Equal(opacity < 1 ? new Color(1, 1, 1, 0.4f) : new Color(1, 0, 0, 1), renderer.material.GetColor("_Color"));
        }
    }

    [Fact]
    public void LeftoverImportObjectLogsAnError()
    {
        var error = Console.Error;
        var log = new StringWriter();
        Console.SetError(log);
        Add<ImportBehaviour>("Lust map").ImportName = "lust.tmx";
        StandIn.Frame();
        Console.SetError(error);
        Assert.Contains("ImportBehaviour lust.tmx left in scene", log.ToString());
        Assert.Contains("Lust map", log.ToString());
    }
}
