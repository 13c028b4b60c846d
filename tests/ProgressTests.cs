/*
 * Checks saving, loading, pausing, restarting and the menu buttons by building scenes from
 * components and driving them with StandIn frames, key presses and PlayerPrefs. Game creates the
 * player, its shot, its level and the seven boss health scripts, and registers each one in parts
 * under its type. Wire then adds a script and fills each public field whose type has an entry in
 * parts, so every script shares the same instances. Game or GameScene must run before Wire,
 * Checkpoint or Part, because those read parts and health.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class ProgressTests : StandInTest
{
    /// <summary>
    /// GameScene creates one object for each name here, and all of them start active; the load test
    /// expects that only Heaven is still active after the first frame.
    /// </summary>
    static readonly string[] BarsAndMaps = { "LustBar", "GluttonyBar", "GreedBar", "WrathBar", "SlothBar", "EnvyBar", "PrideBar", "Heaven", "HeavenEnd", "LustHell", "LustDungeon", "EnvyHell", "EnvyDungeon", "GreedHell", "GreedDungeon", "SlothHell", "SlothDungeon", "GluttonyHell", "GluttonyDungeon", "WrathHell", "WrathDungeon", "PrideHell", "PrideDungeon" };
    /// <summary>
    /// Holds one instance per type, and the indexer overwrites an existing entry, so calling
    /// GameScene a second time points every later Wire and Part call at the new objects.
    /// </summary>
    readonly Dictionary<Type, object> parts = new Dictionary<Type, object>();
    HealthScript health;
    Damage damage;
    LevelUp level;

    // The player, its shot's damage, its level and the seven bosses' health, as the progress scripts take them.
    void Game()
    {
        health = Player();
        damage = Shot();
        level = health.gameObject.AddComponent<LevelUp>();
        level.damageToGive = damage;
        // Both of these LevelUp fields take the same HealthScript.
        level.health = level.maxHealth = health;
        (parts[typeof(HealthScript)], parts[typeof(Damage)], parts[typeof(LevelUp)]) = (health, damage, level);
        // Each boss object is named and tagged with its sin, for example LustHealth on an object
        // "Lust" tagged "Lust".
        foreach (var (type, tag) in new[] { (typeof(EnvyHealth), "Envy"), (typeof(FrostHealth), "Sloth"), (typeof(GluttonyHealth), "Gluttony"), (typeof(GreedHealth), "Greed"), (typeof(LustHealth), "Lust"), (typeof(PrideHealth), "Pride"), (typeof(WrathHealth), "Wrath") })
        {
            // The boss scripts are reached through dynamic, so their fields are resolved by name
            // at run time. The exits start hidden and the blocks start active.
            dynamic hp = parts[type] = Add(type, tag, tag);
            (hp.WarpExitEnable, hp.WarpExitEnable2, hp.WarpExitDisable, hp.WarpExitDisable2) = (Hidden("Exit"), Hidden("Exit2"), new GameObject("Block"), new GameObject("Block2"));
        }
    }

    // The game scene as it starts: every bar and map shown, and the player's PauseButton and StartLoad.
    Dictionary<string, GameObject> GameScene(Vector3 start)
    {
        Game();
        var music = Add<AudioManager>("AudioManager");
        music.BGM = music.gameObject.AddComponent<AudioSource>();
        (parts[typeof(ChangeMusic)], parts[typeof(AudioClip)]) = (Add<ChangeMusic>("Music"), new AudioClip());
        var notice = Add<GameSave>("Notice");
        notice.save = notice.gameObject.AddComponent<Text>();
        parts[typeof(GameSave)] = notice;
        new GameObject("PauseMenu");
        // The position is set before the first frame, so with no save the scene keeps this start
        // and stores it: a start of (4,4,0) gives PosX 4.
        health.transform.position = start;
        Wire<PauseButton>(health.gameObject);
        Wire<StartLoad>(health.gameObject);
        var named = BarsAndMaps.ToDictionary(name => name, name => new GameObject(name));
        // One frame lets the wired scripts start, and a scene that has no save writes its defaults
        // during this frame.
        StandIn.Frame();
        return named;
    }

    T Wire<T>(GameObject gameObject) where T : Component
    {
        var component = gameObject.AddComponent<T>();
        // The match is on the exact declared field type, so a field declared as a base type of a
        // registered instance stays unset.
        foreach (var field in typeof(T).GetFields().Where(f => parts.ContainsKey(f.FieldType)))
        {
            field.SetValue(component, parts[field.FieldType]);
        }
        return component;
    }

    /// <summary>
    /// Throws KeyNotFoundException when the type was never registered.
    /// </summary>
    T Part<T>() => (T)parts[typeof(T)];

    GameSave Checkpoint(Vector3 at)
    {
        var checkpoint = new GameObject("Checkpoint") { transform = { position = at } };
        // Save is wired before the contact, so it already has the player, shot, level and bosses
        // when the trigger fires.
        Wire<Save>(checkpoint);
        var notice = checkpoint.AddComponent<GameSave>();
        notice.save = checkpoint.AddComponent<Text>();
        // The player enters the trigger. Touch adds a Collider2D to the player if it lacks one.
        Touch(checkpoint, "OnTriggerEnter2D", health.gameObject);
        return notice;
    }

    /// <summary>
    /// The Loading and Sure objects exist before MenuCTRL is added, so they are already there when
    /// it starts on the next frame.
    /// </summary>
    static MenuCTRL Menu()
    {
        new GameObject("Loading");
        new GameObject("Sure");
        return Add<MenuCTRL>("Menu");
    }

    /// <summary>
    /// First throws when no live object has this name.
    /// </summary>
    static GameObject Named(string name) => StandIn.Objects.First(g => g.name == name);

    [Fact]
    public void CheckpointWritesEveryKeyThatLoadReadsRefillsHealthAndShowsGameSaved()
    {
        Game();
        (health.Health, health.MaxHealth, damage.damageToGive) = (20, 150, 30);
        (level.level, level.EXP, level.ReqEXP) = (3, 40, 300);
        (Part<LustHealth>().LustKilled, Part<WrathHealth>().WrathKilled) = (1, 1);
        var notice = Checkpoint(new Vector3(7, 3, 0));
        Assert.Equal(150, health.Health);
        // Health went from 20 up to MaxHealth 150 before saving, so the stored Health is 150. The
        // rotations are all zero.
        Assert.Equal(new[] { 7f, 3, 0, 0, 0, 0, 150 }, new[] { "PosX", "PosY", "PosZ", "RotX", "RotY", "RotZ", "Health" }.Select(PlayerPrefs.GetFloat));
        // Only the Lust and Wrath kill flags were 1, so LustDead and WrathDead are the only 1s
        // among the boss keys.
        Assert.Equal(new[] { 30, 3, 40, 300, 0, 0, 1, 0, 0, 1, 0 }, new[] { "Damage", "Lvl", "EXP", "ReqEXP", "EnvyDead", "GluttonyDead", "LustDead", "PrideDead", "SlothDead", "WrathDead", "GreedDead" }.Select(PlayerPrefs.GetInt));
        StandIn.Frame();
        Assert.Equal("GAME SAVED", notice.save.text);
        // Seconds turns 2.1 s into that time divided by Step, rounded to whole frames; by then the
        // notice text is cleared.
        Seconds(2.1f);
        Assert.Equal("", notice.save.text);
    }

    [Fact]
    public void GameSceneStartsFromTheSaveInHeavenWithKilledBossesDead()
    {
        var named = GameScene(new Vector3(4, 4, 0));
        // With no save, the first frame stores Health 100, Damage 10, Lvl 1 and ReqEXP 100.
        Assert.Equal((4f, 100f, 10, 1, 100), (PlayerPrefs.GetFloat("PosX"), PlayerPrefs.GetFloat("Health"), PlayerPrefs.GetInt("Damage"), PlayerPrefs.GetInt("Lvl"), PlayerPrefs.GetInt("ReqEXP")));
        Assert.Equal((new Vector3(4, 4, 0), 100f, 1), (health.transform.position, health.MaxHealth, level.level));
        Assert.Equal(new[] { "Heaven" }, named.Where(n => n.Value.activeSelf).Select(n => n.Key));

        (health.MaxHealth, damage.damageToGive, level.level, Part<GreedHealth>().GreedKilled) = (150, 30, 3, 1);
        Checkpoint(new Vector3(7, 3, 0));
        SceneManager.LoadScene("Game");
        StandIn.Frame();
        // Rebuilds the scene with a start of zero, so the asserted (7,3,0) can only come from the
        // checkpoint save.
        GameScene(Vector3.zero);
        Assert.Equal((new Vector3(7, 3, 0), 150f, 30, 3), (health.transform.position, health.MaxHealth, damage.damageToGive, level.level));
        // Greed was saved as killed, so its EHealth is 0; Envy was not, so it keeps 1000.
        Assert.Equal((0f, 1000f), (Part<GreedHealth>().EHealth, Part<EnvyHealth>().EHealth));
        // An extra frame passes before the killed boss is hidden and its exit shown.
        StandIn.Frame();
        Assert.False(Part<GreedHealth>().gameObject.activeSelf);
        Assert.True(Part<GreedHealth>().WarpExitEnable.activeSelf);
    }

    [Fact]
    public void PauseAndResumeByButtonAndByTheBackKey()
    {
        Game();
        var menu = new GameObject("PauseMenu");
        var back = Add<BackButtonLS>("Back");
        parts[typeof(BackButtonLS)] = back;
        (back.pauseButton, back.pauseMenu) = (Wire<PauseButton>(health.gameObject), menu);
        StandIn.Frame();
        back.pauseButton.Pause();
        float paused = Time.time;
        // Three frames run with timeScale 0, and Time.time must stay at the paused value.
        StandIn.Run(3);
        Assert.Equal((0f, true, paused), (Time.timeScale, back.bpm, Time.time));
        back.pauseButton.Resume();
        Assert.Equal((1f, false), (Time.timeScale, back.bpm));

        Input.PressKey(KeyCode.Escape);
        StandIn.Frame();
        Assert.Equal((0f, true, true), (Time.timeScale, back.bpm, menu.activeSelf));
        // A frame without a key press must leave the menu open, so one press toggles the menu only
        // once.
        StandIn.Frame();
        Assert.True(menu.activeSelf);
        Input.PressKey(KeyCode.Escape);
        StandIn.Frame();
        Assert.Equal((1f, false, false), (Time.timeScale, back.bpm, menu.activeSelf));
    }

    [Fact]
    public void RestartAfterDeathGoesBackToTheCheckpointAndDoesNothingWhileAlive()
    {
        var named = GameScene(Vector3.zero);
        (level.level, damage.damageToGive, Part<GreedHealth>().GreedKilled) = (3, 30, 1);
        Checkpoint(new Vector3(7, 3, 0));
        (level.level, damage.damageToGive, Part<GreedHealth>().EHealth) = (5, 50, 500);
        health.transform.position = new Vector3(50, 50, 0);
        named["LustBar"].SetActive(true);
        named["LustDungeon"].SetActive(true);
        var pause = health.GetComponent<PauseButton>();
        health.Health = 10;
        // Restart with Health 10 must change nothing: the position, the level and Greed's EHealth
        // of 500 stay as they are.
        pause.Restart();
        Assert.Equal((new Vector3(50, 50, 0), 5, 500f), (health.transform.position, level.level, Part<GreedHealth>().EHealth));

        health.Health = 0;
        // At Health 0, Restart brings back the checkpoint values: position (7,3,0), level 3,
        // damage 30, and EHealth 0 for the saved Greed kill. It also hides the open bar and
        // dungeon.
        pause.Restart();
        Assert.Equal((new Vector3(7, 3, 0), 3, 30, 0f), (health.transform.position, level.level, damage.damageToGive, Part<GreedHealth>().EHealth));
        Assert.False(named["LustBar"].activeSelf || named["LustDungeon"].activeSelf);
        StandIn.Frame();
        // The clip registered in parts reaches the music only after a frame.
        Assert.Same(Part<AudioClip>(), Object.FindObjectOfType<AudioManager>().BGM.clip);
    }

    [Fact]
    public void NewGameAsksThenWipesTheSaveOrClosesTheQuestion()
    {
        PlayerPrefs.SetFloat("Health", 100);
        var menu = Menu();
        StandIn.Frame();
        var (sure, loading) = (Named("Sure"), Named("Loading"));
        Assert.False(sure.activeSelf || loading.activeSelf);
        menu.newGameButton();
        Assert.True(sure.activeSelf);
        menu.newGameNo();
        Assert.False(sure.activeSelf);
        // Answering no must leave the save as it was.
        Assert.Equal(100, PlayerPrefs.GetFloat("Health"));

        menu.newGameButton();
        // timeScale is set to 0 first, so the assert shows that newGameYes sets it back to 1.
        Time.timeScale = 0;
        menu.newGameYes();
        // A Health of 0 means the key is gone, because GetFloat returns 0 for a missing key.
        Assert.Equal((false, true, 1f, 0f), (sure.activeSelf, loading.activeSelf, Time.timeScale, PlayerPrefs.GetFloat("Health")));
    }

    [Fact]
    public void ContinueShowsLoadingAndLoadsBuildIndexFourWhileTheBarFollows()
    {
        var menu = Menu();
        var bar = Add<LoadingBar>("LoadingBar");
        (bar.progBar, bar.Loading) = (bar.gameObject.AddComponent<Slider>(), Named("Loading"));
        StandIn.Frame();
        Time.timeScale = 0;
        menu.loadSceneContinue("Game");
        bar.LoadLevel01();
        Assert.Equal((true, 1f), (bar.Loading.activeSelf, Time.timeScale));
        var shown = new List<float>();
        // The 400-frame cap ends the loop if scene 4 never becomes active.
        for (int frame = 0; frame < 400 && SceneManager.GetActiveScene().buildIndex != 4; frame++)
        {
            shown.Add((float)Math.Round(bar.progBar.value, 2));
            StandIn.Frame();
        }
        Assert.Equal(4, SceneManager.GetActiveScene().buildIndex);
        // Only values that differ from the one before are kept, so a run such as 0.1, 0.1, 0, 0.1
        // becomes 0.1, 0, 0.1.
        Assert.Equal(new[] { 0.1f, 0, 0.1f, 0.2f, 0.3f }, shown.Where((value, i) => i == 0 || value != shown[i - 1]));
        // Loading the scene removes every object this test created.
        Assert.Empty(StandIn.Objects);
    }

    [Fact]
    public void MenuButtonsSwitchToTheNamedScene()
    {
        // Each entry pairs a button press with the object it should hide; a null entry expects
        // timeScale to be set back to 1 instead.
        var buttons = new (Action<string> press, string hides)[] { (s => Menu().loadScene(s), null), (s => Menu().loadScenePause(s), "PauseMenu"), (s => Menu().loadSceneDied(s), "YouDied"), (s => Add<MenuCTRL2>("Menu").loadScene(s), null) };
        foreach (var (press, hides) in buttons)
        {
            // Both objects are made again on each pass, because the previous scene load removed
            // them.
            var shown = new[] { new GameObject("PauseMenu"), new GameObject("YouDied") };
            Time.timeScale = 0.5f;
            // IndexOf compares tuples by value, so the presses use the scene names Scene0 to
            // Scene3 in order.
            press("Scene" + Array.IndexOf(buttons, (press, hides)));
            Assert.True(hides == null ? Time.timeScale == 1 : !shown.Single(g => g.name == hides).activeSelf);
            StandIn.Frame();
            Assert.Equal("Scene" + Array.IndexOf(buttons, (press, hides)), SceneManager.GetActiveScene().name);
            Assert.Empty(StandIn.Objects);
        }
    }

    [Fact]
    public void BackKeyOnTheTitleAsksToLeaveNoClosesTheQuestionYesQuits()
    {
        var menu = Menu();
        menu.bce = Add<BackButtonTS>("Back");
        menu.bce.exitQuestion = new GameObject("Exit");
        StandIn.Frame();
        Assert.False(menu.bce.exitQuestion.activeSelf);
        Input.PressKey(KeyCode.Escape);
        StandIn.Frame();
        Assert.True(menu.bce.exitQuestion.activeSelf);
        // After ExitNo, one frame passes before the question is checked as closed.
        menu.ExitNo();
        StandIn.Frame();
        Assert.False(menu.bce.exitQuestion.activeSelf);
        // Closing the question must not quit; only ExitYes sets hasQuit.
        Assert.False(Application.hasQuit);
        menu.ExitYes();
        Assert.True(Application.hasQuit);
    }
}
