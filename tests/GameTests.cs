/*
 * Drives the example's scenes through Engine.Frame and checks the game by object state: positions,
 * health, health-bar scale, animator parameters, sound counts and the active scene. Each test
 * reloads a scene with Load, which clears Engine.objects, but Time.time, Application.quitAsked and
 * the builders stay static across tests. Objects are found by name, so references must be looked
 * up again after each scene load.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The jobs of the game, through the example's scenes. One class: the engine is static.</summary>
public class GameTests
{
    static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);
    static float Bar(GameObject o) => o.GetComponent<Image>().rectTransform.localScale.x;
    static int Health(GameObject o) => o.GetComponent<IDamageable>().health;

    /// <summary>Loads the scene and runs its first frame.</summary>
    static GameObject Load(string scene)
    {
        Scenes.Register();
        SceneManager.LoadScene(scene);
        // The first frame builds the scene at its end. The second gives its scripts Awake and
        // Start, so the test begins with them set up.
        Engine.Frame();
        Engine.Frame();
        return Find("player");
    }

    [Fact]
    public void AxesMoveThePlayerAndSetItsSpeed()
    {
        var player = Load("level1");
        var animator = player.GetComponent<Animator>();
        Engine.Frame(1, 0);
        Engine.Frame(1, 0);
        // With speed 5 and deltaTime 0.1, one step is 0.5. Two frames of held right end at x 0.5,
        // and the vertical-only frame still adds one step along x while y stays 0.
        Assert.Equal(new Vector3(0.5f, 0), player.transform.position);
        Assert.Equal(1f, animator.parameters["Speed"]);
        Engine.Frame(0, 1);
        Assert.Equal(new Vector3(1f, 0), player.transform.position);
        Assert.Equal(1f, animator.parameters["Speed"]);
    }

    [Fact]
    public void AttackHitsOnlyEnemiesInsideTheHitbox()
    {
        var player = Load("level1");
        var near = Find("crow");
        // The copy joins the scene at x -5, 5 away from the player at the origin, while the
        // original moves to x 1, inside the 1.5 attack size. 25 damage leaves 75 health and a bar
        // of 0.75.
        var far = Object.Instantiate(near, new Vector3(-5, 0), Quaternion.identity);
        near.transform.position = new Vector3(1, 0);
        Engine.Frame(0, 0, KeyCode.Mouse0);
        Assert.Equal((75, 0.75f), (Health(near), Bar(near)));
        Assert.Equal((100, 1f), (Health(far), Bar(far)));
        Assert.Equal(true, player.GetComponent<Animator>().parameters["attack"]);
        Assert.Equal(1, player.GetComponent<AudioSource>().plays);
        Engine.Frame();
        Assert.Equal(false, player.GetComponent<Animator>().parameters["attack"]);
    }

    [Fact]
    public void CrowChasesAndStrikesOncePerFrequency()
    {
        var player = Load("level1");
        var crow = Find("crow");
        var x = crow.transform.position.x;
        Engine.Frame();
        Assert.Equal(x - 0.2f, crow.transform.position.x, 4);
        Assert.Equal(100, Health(player));
        crow.transform.position = new Vector3(2.5f, 0);
        // At 2.5 the crow is within its size 3. Frequency 1.5 is 15 frames at deltaTime 0.1, so
        // after the 10-damage strike no second one lands in the next 13 frames, and one does
        // within 3 more.
        Scenes.Hold(2, 0, 0);
        Assert.Equal((90, 0.9f, 1), (Health(player), Bar(player), crow.GetComponent<AudioSource>().plays));
        Scenes.Hold(13, 0, 0);
        Assert.Equal(90, Health(player));
        Scenes.Hold(3, 0, 0);
        Assert.Equal(80, Health(player));
    }

    [Fact]
    public void EnemyAtZeroHealthLeavesTheScene()
    {
        Load("level1");
        var crow = Find("crow");
        // Health 1 keeps the crow. At 0 it is destroyed, and Engine removes it at the end of that
        // frame.
        crow.GetComponent<Crow>().health = 1;
        Engine.Frame();
        Assert.Contains(crow, Engine.objects);
        crow.GetComponent<Crow>().health = 0;
        Engine.Frame();
        Assert.DoesNotContain(crow, Engine.objects);
    }

    [Fact]
    public void PlayerAtZeroHealthLoadsDeath()
    {
        Load("level1").GetComponent<Player>().health = 0;
        Engine.Frame();
        Assert.Equal("death", SceneManager.active);
    }

    [Fact]
    public void DieZoneLoadsDeath()
    {
        var player = Load("level1");
        Assert.Equal("level1", SceneManager.active);
        // Moving onto the die zone's centre puts the player inside its 1.5 trigger radius.
        player.transform.position = Find("die").transform.position;
        Engine.Frame();
        Assert.Equal("death", SceneManager.active);
    }

    [Fact]
    public void TriggerWakesTheCaveToSpawnItsCrows()
    {
        var player = Load("level1");
        var cave = Find("cave").transform.position;
        // Three frames away from the trigger spawn nothing. The clones appear at the cave's
        // position, named by Instantiate.
        Scenes.Hold(3, 0, 0);
        Assert.Null(Find("crow(Clone)"));
        player.transform.position = Find("trigger").transform.position;
        Scenes.Hold(2, 0, 0);
        Assert.Equal(cave, Find("crow(Clone)").transform.position);
        Scenes.Hold(4, 0, 0);
        Assert.Equal(3, Engine.objects.Count(o => o.name == "crow(Clone)"));
    }

    [Fact]
    public void ButtonsStartRestartAndQuit()
    {
        Load("menu");
        Engine.All<ButtonScripts>().Single().StartButton();
        Engine.Frame();
        Assert.Equal("level1", SceneManager.active);
        Engine.Frame();
        // Health is lowered so that the check after restart shows level1 rebuilt with a fresh
        // player at 100.
        Find("player").GetComponent<Player>().health = 40;
        SceneManager.LoadScene("death");
        Engine.Frame();
        var buttons = Engine.All<ButtonScripts>().Single();
        buttons.RestarButton();
        Engine.Frame();
        Engine.Frame();
        Assert.Equal(("level1", 100), (SceneManager.active, Health(Find("player"))));
        buttons.QuitButton();
        Assert.True(Application.quitAsked);
    }
}
