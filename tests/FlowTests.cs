/*
 * Plays the cameras, menus, level exits, cutscenes, credits and level start through the scene
 * engine and checks where objects end up, which levels load and when. Helpers that serve several
 * script types set their shared public fields, such as dammaged, levelswitch and fade, by
 * reflection, and the private Highlighted field is read the same way. GUI clicks go to fixed
 * screen points, each followed by a frame. Timed checks pin each event between two Engine.Run
 * calls.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>Cameras, menus, level flow, cutscenes, credits and the level start.</summary>
public class FlowTests : SceneTest
{
    static T Camera<T>(string name = "Main Camera") where T : Component
    {
        var camera = Make(name, Vector3.zero, typeof(Camera), typeof(Animation), typeof(T));
        camera.tag = "MainCamera";
        return Get<T>(camera);
    }

    [Fact]
    public void CamerasFollowTheirTargetsAndEaseTheirFieldOfView()
    {
        var one = Camera<CameraControl>();
        one.target = Make("Creecher", new Vector3(2, 0, 0)).transform;
        var two = Camera<CameraControlP2>("Camera2");
        two.target1 = one.target;
        two.target2 = Make("CreecherP2", new Vector3(22, 0, 0)).transform;
        Input.Set("Zoom", 1);
        // Each camera settles at its target plus (0, 1.5, -10), and the second follows the
        // midpoint of its two targets, (2 + 22) / 2 = 12 on x. One frame of Zoom 1 moves the
        // fields of view, which settle at 40 and 20 over the 3 s run.
        Engine.Frame();
        Input.Set("Zoom", 0);
        Engine.Run(3);
        // Comparing the text compares at the precision ToString prints.
        Assert.Equal(new Vector3(2, 1.5f, -10).ToString(), one.transform.position.ToString());
        Assert.Equal(40, one.camera.fieldOfView, 1);
        Assert.Equal(new Vector3(12, 1.5f, -10).ToString(), two.transform.position.ToString());
        Assert.Equal(20, two.camera.fieldOfView, 1);
    }

    [Fact]
    public void LevelSelectCameraSlidesBetweenItsPointsAndMenusSetTheCursorAndCreature()
    {
        Screen.lockCursor = true;
        var slider = Get<LaodLevelCamera>(Make("Camera", Vector3.zero, typeof(LaodLevelCamera)));
        // Creating LaodLevelCamera unlocks the cursor. One frame of Zoom 1 at sensetivety 0.25
        // then moves it 0.25 × 10 = 2.5 along the span from P1 to P2, and the t key loads level14.
        Assert.False(Screen.lockCursor);
        slider.Piont1 = Make("P1", Vector3.zero).transform;
        slider.Piont2 = Make("P2", new Vector3(10, 0, 0)).transform;
        slider.sensetivety = 0.25f;
        Input.Set("Zoom", 1);
        Engine.Frame();
        Assert.Equal(2.5f, slider.transform.position.x, 3);
        Input.Set("Zoom", 0);
        Press("t");
        Assert.Equal("level14", Application.loadedLevelName);

        var creature = Make("Creecher", Vector3.zero, typeof(Animator));
        CreecherControl.Role = true;
        // On their first frame, the menu scripts clear rolling, both the static Role and the
        // Animator's flag, and lock the cursor.
        Make("Menu", Vector3.zero, typeof(MenuControl), typeof(LockCercer));
        Engine.Frame();
        Assert.False(CreecherControl.Role);
        Assert.False(Get<Animator>(creature).GetBool("Role"));
        Assert.True(Screen.lockCursor);
    }

    /// <summary>
    /// Each button type here has a public dammaged field, which gets a Pressed prefab so that a
    /// press leaves a Pressed(Clone).
    /// </summary>
    static GameObject Button<T>() where T : Component
    {
        var button = Make(typeof(T).Name, Vector3.zero, typeof(Collider), typeof(Animation), typeof(T));
        typeof(T).GetField("dammaged").SetValue(Get<T>(button), Engine.Prefab(Make("Pressed", Vector3.zero)).transform);
        return button;
    }

    [Fact]
    public void MenuButtonsPressSpawnTheirCopyThenLoadOrFadeAndQuit()
    {
        var play = Button<MainMenuButton>();
        Get<MainMenuButton>(play).levelswitch = "level1";
        Hit(play);
        // The hit plays the button's animation and spawns its copy, but the level loads only
        // between 0.2 s and 0.7 s after it.
        Engine.Run(0.2f);
        Assert.True(play.animation.isPlaying);
        Assert.NotNull(GameObject.Find("Pressed(Clone)"));
        Assert.Null(Application.loadedLevelName);
        Engine.Run(0.5f);
        Assert.Equal("level1", Application.loadedLevelName);

        Time.timeScale = 0.5f;
        var exit = Button<ExitButton>();
        var fade = Get<Fade>(Make("Fade", Vector3.zero, typeof(Fade)));
        Get<ExitButton>(exit).fade = fade.gameObject;
        // The exit button resets a timeScale of 0.5 to 1 on its first frame. Its hit then runs the
        // fade to its end and quits.
        Engine.Frame();
        Assert.Equal(1, Time.timeScale);
        Hit(exit);
        Engine.Run(10);
        Assert.Equal(1, fade.ended);
        Assert.True(Engine.quit);
    }

    [Fact]
    public void ButtonSelectHighlightsTheEnemyStuffTextInItsForwardRay()
    {
        var select = Get<MainMenuButtonSelect>(Make("Select", Vector3.zero, typeof(MainMenuButtonSelect)));
        // The text stands 20 ahead on the select object's forward ray, tagged EnemyStuff, and one
        // frame makes it the value of Highlighted.
        var text = Make("Play", new Vector3(0, 0, 20), typeof(Collider), typeof(TextMesh));
        text.tag = "EnemyStuff";
        Engine.Frame();
        var highlighted = typeof(MainMenuButtonSelect).GetField("Highlighted", BindingFlags.NonPublic | BindingFlags.Instance);
        Assert.Same(Get<TextMesh>(text), highlighted.GetValue(select));
    }

    [Fact]
    public void OptionsMenuAppliesItsControls()
    {
        Make("Options", Vector3.zero, typeof(OptionsMenu));
        PauseMenu.anti = 0;
        // The GUI stub holds a single click point, so each click gets its own frame for OnGUI to
        // act on.
        void Click(float x, float y) { GUI.Click(x, y); Engine.Frame(); }
        Click(1110, 490);
        Assert.Equal(215, PauseMenu.sensitivity);
        // The two clicks on the anti-aliasing row first set QualitySettings.antiAliasing to 2,
        // then PauseMenu.anti to 3 while the quality value stays 2.
        Click(1035, 598);
        Assert.Equal(2, QualitySettings.antiAliasing);
        Click(1072.5f, 598);
        Assert.Equal(3, PauseMenu.anti);
        Assert.Equal(2, QualitySettings.antiAliasing);
        Click(960, 850);
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Click(930, 310);
        Assert.Equal(1536, Screen.currentResolution.width);
        Assert.Equal(864, Screen.currentResolution.height);

        // The sensitivity of 215 chosen above reaches Neck: one frame of Look 1 turns it 1 × 215 /
        // 100 = 2.15.
        CreecherControl.Role = false;
        var neck = Get<Neck>(Make("Neck", Vector3.zero, typeof(Neck)));
        Input.Set("Look", 1);
        Engine.Frame();
        Assert.Equal(2.15f, neck.rotation, 3);
    }

    static GameObject Level(int level)
    {
        // A level tile is a button with LockLevels, which removes the button and paints
        // LockedColor when the level is above the saved one.
        var go = Make("Level" + level, Vector3.zero, typeof(Renderer), typeof(MainMenuButton), typeof(LockLevels));
        Get<LockLevels>(go).level = level;
        Get<LockLevels>(go).LockedColor = new Color(0.2f, 0.2f, 0.2f);
        return go;
    }

    [Fact]
    public void LevelsAboveTheSavedOneLoseTheirButtonAndTurnLockedColor()
    {
        var first = Level(1);
        // With nothing saved, PlayerPrefs gives 0, so even level 1 loses its button. After 3 is
        // saved, level 3 keeps its button and a red of 1, while level 4 takes the locked 0.2.
        Engine.Frame();
        Assert.Null(first.GetComponent(typeof(MainMenuButton)));
        PlayerPrefs.SetInt("Level", 3);
        var open = Level(3);
        var locked = Level(4);
        Engine.Frame();
        Assert.NotNull(open.GetComponent(typeof(MainMenuButton)));
        Assert.Null(locked.GetComponent(typeof(MainMenuButton)));
        Assert.Equal(0.2f, locked.renderer.material.color.r);
        Assert.Equal(1, open.renderer.material.color.r);
    }

    static T Exit<T>(Fade fade) where T : Component
    {
        // The followed creature sits 50 above the exit zone and never touches it, so only the Hit
        // calls enter the exit.
        Camera<CameraControl>().target = Make("Creecher", new Vector3(0, 50, 0)).transform;
        var exit = Zone(typeof(T), Vector3.zero);
        typeof(T).GetField("levelswitch").SetValue(Get<T>(exit), "level2");
        typeof(T).GetField("fade").SetValue(Get<T>(exit), fade.gameObject);
        return Get<T>(exit);
    }

    [Fact]
    public void ExitStartsOnlyForThePlayerAndLoadsAfterWaitTimeAnd06s()
    {
        var fade = Get<Fade>(Make("Fade", Vector3.zero, typeof(Fade)));
        Exit<NextLevelTriger>(fade);
        // An Enemy entry does nothing in 2 s. A Player entry disables the camera's follow script
        // and ends the fade within 0.85 s, and the level loads between 0.85 s and 0.95 s.
        Hit(GameObject.Find("NextLevelTriger"), "Enemy");
        Engine.Run(2);
        Assert.True(Get<CameraControl>(GameObject.Find("Main Camera")).enabled);
        Hit(GameObject.Find("NextLevelTriger"), "Player");
        Engine.Run(0.85f);
        Assert.False(Get<CameraControl>(GameObject.Find("Main Camera")).enabled);
        Assert.Equal(1, fade.ended);
        Assert.Null(Application.loadedLevelName);
        Engine.Run(0.1f);
        Assert.Equal("level2", Application.loadedLevelName);
    }

    static SelfDestructButton SelfDestruct()
    {
        // The button stands 20 along x, clear of the exit zone at the origin. Its four effect
        // objects are fresh and start inactive, so each switch-on can be seen.
        var button = Get<SelfDestructButton>(Make("Button", new Vector3(20, 0, 0), typeof(Collider), typeof(Animation), typeof(SelfDestructButton)));
        foreach (var field in new[] { "explossion", "explossionDamage", "screen1", "screen2" })
            typeof(SelfDestructButton).GetField(field).SetValue(button, Make(field, Vector3.zero));
        button.countDown1 = Make("Count1", Vector3.zero, typeof(TextMesh));
        button.countDown2 = Make("Count2", Vector3.zero, typeof(TextMesh));
        foreach (var field in new[] { button.explossion, button.explossionDamage, button.screen1, button.screen2 })
            field.SetActive(false);
        return button;
    }

    [Fact]
    public void SelfDestructCountsDownOnceFromTheFirstHitAndItsExitCancelsIt()
    {
        var button = SelfDestruct();
        var cancelled = SelfDestruct();
        // The exit's SelfDestructScript is the second button, the one a Player entry cancels.
        Exit<SelfDestructNextLevel>(Get<Fade>(Make("Fade", Vector3.zero, typeof(Fade)))).SelfDestructScript = cancelled.gameObject;
        Hit(button.gameObject);
        Hit(cancelled.gameObject);
        Engine.Run(3.1f);
        // Both buttons show their screens by 3.1 s, and hitting the first again does not restart
        // its countdown.
        Assert.True(button.screen1.activeSelf && button.screen2.activeSelf);
        Hit(button.gameObject);
        Hit(GameObject.Find("SelfDestructNextLevel"), "Player");
        Engine.Run(2);
        // 5.1 s after the first hit both displays read 5. The explosion is still off at 10.6 s and
        // on at 11.6 s, while the cancelled button never explodes and the exit loads level2.
        Assert.Equal("5", Get<TextMesh>(button.countDown1).text);
        Assert.Equal("5", Get<TextMesh>(button.countDown2).text);
        Engine.Run(5.5f);
        Assert.False(button.explossion.activeSelf);
        Engine.Run(1);
        Assert.True(button.explossion.activeSelf && button.explossionDamage.activeSelf);
        Assert.False(cancelled.explossion.activeSelf);
        Assert.Equal("level2", Application.loadedLevelName);
    }

    [Fact]
    public void ShipExplodesBurstsOnceAndFadesToLevel13()
    {
        var ship = Get<ShipExplode>(Make("Cutscene", Vector3.zero, typeof(ShipExplode)));
        ship.Explotion = Engine.Prefab(Make("Fire", Vector3.zero));
        ship.Force = Make("Force", Vector3.zero);
        ship.Ship = Make("Ship", Vector3.zero);
        ship.deadShip = Make("DeadShip", Vector3.zero);
        ship.fade = Make("Fade", Vector3.zero, typeof(Fade));
        ship.Force.SetActive(false);
        ship.deadShip.SetActive(false);
        Engine.Run(3.05f);
        // By 3.05 s the force and the dead ship are on, the ship is destroyed and a Fire copy is
        // spawned. 0.1 s later the force is off again, the fade ends by 6.55 s, and level13 loads
        // between 6.55 s and 7.15 s.
        Assert.True(ship.Force.activeSelf && ship.deadShip.activeSelf);
        Assert.False(ship.Ship);
        Assert.NotNull(GameObject.Find("Fire(Clone)"));
        Engine.Run(0.1f);
        Assert.False(ship.Force.activeSelf);
        Engine.Run(3.4f);
        Assert.Equal(1, Get<Fade>(ship.fade).ended);
        Assert.Null(Application.loadedLevelName);
        Engine.Run(0.6f);
        Assert.Equal("level13", Application.loadedLevelName);
    }

    [Fact]
    public void MagnetCutsceneReturnsTheCreatureWalkingUnderTheGravityEffect()
    {
        var creature = Creature(Vector3.zero);
        var spit = Make("Spit", Vector3.zero, typeof(PrefabShooting));
        var scene = Get<MagnetCutscene>(Zone(typeof(MagnetCutscene), Vector3.zero));
        scene.realCreature = creature;
        scene.animCreature = Make("AnimCreecher", new Vector3(4, 0, 0));
        scene.magnet = Make("Magnet", Vector3.zero);
        scene.GravityParticls = Engine.Prefab(Make("Particles", Vector3.zero));
        scene.HowToUse = Make("HowToUse", Vector3.zero);
        scene.animCamera = Make("AnimCamera", Vector3.zero);
        scene.mainCamera = Camera<Animation>().gameObject;
        scene.HowToUse.SetActive(false);
        CreecherControl.Role = true;
        // The creature starts inside the cutscene zone at the origin and stays hidden through 7.3
        // s while the animated copy is shown. By 7.4 s it is back and walking, with a Gravaty of
        // strength 80, global gravity at zero, the second attack unlocked, the how-to shown, and
        // its x set to the copy's 4.
        Engine.Run(7.3f);
        Assert.False(creature.activeSelf);
        Assert.True(scene.animCreature.activeSelf);
        Engine.Run(0.1f);
        Assert.True(creature.activeSelf);
        Assert.False(CreecherControl.Role);
        Assert.Equal(80, Get<Gravaty>(creature).strength);
        Assert.Equal(0, Physics.gravity.magnitude);
        Assert.True(Get<PrefabShooting>(spit).attack2Unclocked);
        Assert.True(scene.HowToUse.activeSelf);
        Assert.Equal(4, creature.transform.position.x);
    }

    [Fact]
    public void CaptureCutsceneCreditsAndLevelStartAnswerThePlayer()
    {
        var camera = Camera<Animation>();
        Zone(typeof(CupturedCutscene), new Vector3(0, -2, 0));
        var credits = Get<Credits>(Zone(typeof(Credits), new Vector3(0, -2, 0)));
        credits.creditObj = new[] { Make("Name", new Vector3(9, 9, 9), typeof(Rigidbody)) };
        credits.creditObj[0].rigidbody.isKinematic = true;
        StartGravetyDirection.musicVoll = 0.3f;
        var start = Get<StartGravetyDirection>(Make("Start", Vector3.zero, typeof(AudioSource), typeof(StartGravetyDirection)));
        start.gravatyDirection = new Vector3(0, 0, -2);
        // On its first frame, the level start sets gravity to its direction and the music volume
        // to the static musicVoll of 0.3.
        Engine.Frame();
        Assert.Equal(-2, Physics.gravity.z);
        Assert.Equal(0.3f, start.audio.volume);
        // With gravity cleared, the Player hit on the credits leaves the camera animation playing,
        // releases the credit object from kinematic and destroys the credits zone, all within 0.3
        // s.
        Physics.gravity = Vector3.zero;
        Hit(credits.gameObject, "Player");
        Engine.Run(0.3f);
        Assert.True(camera.isPlaying);
        Assert.False(credits.creditObj[0].rigidbody.isKinematic);
        Assert.False(credits);
    }
}
