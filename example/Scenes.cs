/*
 * Builds every scene that the scripts load, from plain GameObjects with components. Register puts
 * one builder per scene name into SceneManager.scenes, and Program.Start calls it before the first
 * LoadScene. LoadScene then runs the builder while no object is awoken, and wakes everything
 * after. Each builder names its objects and fills the public fields that the scripts read. Objects
 * passed to SceneManager.Prefab are templates kept out of the scene and appear only through
 * copies. Master is one static mixer, so a volume set in one scene is still there in the next.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The engine's part: builds each scene that the scripts load from the objects, names and fields
/// that they look up. Sprites, textures, materials and clips are blank placeholders with names.
/// </summary>
public static class Scenes
{
    // An asset, so it is the same in every scene.
    public static AudioMixer Master = new AudioMixer { name = "master" };

    /// <summary>
    /// Eight names are registered and the last four share the Flight builder; LoadScene matches
    /// them ignoring case, so "Play" also builds Flight.
    /// </summary>
    public static void Register()
    {
        SceneManager.scenes["mainmenu"] = MainMenu;
        SceneManager.scenes["loading2"] = ControlsChoice;
        SceneManager.scenes["loading3"] = () => { Add<loadMenu>("Loader"); Add<i6parser>("IAS"); };
        SceneManager.scenes["loading"] = () => Add<loadMenu>("Loader");
        foreach (string name in new[] { "play", "game", "WorldWar", "ModernWar" })
            SceneManager.scenes[name] = Flight;
    }

    /// <summary>
    /// The GameObject constructor puts the object into SceneManager.objects, so it is in the open
    /// scene at once. The position is local, so x, y and z count from the parent, or from the world
    /// when parent is null.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        GameObject g = new GameObject(name);
        g.transform.SetParent(parent?.transform);
        g.transform.localPosition = new Vector3(x, y, z);
        return g;
    }

    /// <summary>
    /// Each component gets an object of its own, named so that GameObject.Find and the printout can
    /// reach it.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null) where T : Component => Obj(name, parent).AddComponent<T>();
    static Sprite Sprite(string name) => new Sprite { name = name };
    /// <summary>
    /// Gives a pair of textures: the named one and one with the "_060" suffix, the same suffix as
    /// the wings' material below.
    /// </summary>
    static Texture[] Paint(string name) => new[] { new Texture { name = name }, new Texture { name = name + "_060" } };

    /// <summary>
    /// A child with only a Renderer, whose shared material carries the given name.
    /// </summary>
    static void Model(GameObject parent, string name, string material)
    {
        Add<Renderer>(name, parent).sharedMaterial = new Material { name = material };
    }

    static void MainMenu()
    {
        Add<GoogleAnalytics>("GoogleAnalytics");
        Add<loadMenu>("Loader");
        GameObject ui = Obj("Menu");
        ui.AddComponent<fitPopularResolutions>();
        // The panels, textMoney and tip fill no field, so scripts can reach them only by name.
        Obj("leftPanel", ui);
        Obj("rightPanel", ui);
        mainMenu menu = ui.AddComponent<mainMenu>();
        menu.modernWardestroyed = Add<Text>("destroyed", ui);
        menu.modernWarscore = Add<Text>("score", ui);
        menu.soundOnOff = Add<Image>("sound", ui);
        menu.soundOn = Sprite("soundOn");
        menu.soundOff = Sprite("soundOff");
        menu.controlsToggle = Add<Image>("controls", ui);
        menu.accelOn = Sprite("accelOn");
        menu.accelOff = Sprite("accelOff");
        menu.master = Master;
        menu.textureUnlocked = new[] { Sprite("paint2"), Sprite("paint3") };
        menu.warningPanel = Obj("warningPanel", ui);
        Add<Text>("Text", menu.warningPanel);
        Add<Text>("textMoney", ui);
        Add<Text>("tip", ui);
        // The paint buttons start with their locked sprites; textureUnlocked holds the sprites for
        // paints 2 and 3.
        Add<Image>("setTexture2", ui).sprite = Sprite("paint2Locked");
        Add<Image>("setTexture3", ui).sprite = Sprite("paint3Locked");

        // The paints and models sit on root, which is a child of stand.
        GameObject root = Obj("root", Obj("stand"));
        swapTexture paints = root.AddComponent<swapTexture>();
        paints.swap0 = Paint("paint1");
        paints.swap1 = Paint("paint2");
        paints.swap2 = Paint("paint3");
        Model(root, "body", "f16");
        Model(root, "wings", "f16_060");

        GameObject camera = Obj("Main Camera", null, 0, 0, -20);
        camera.AddComponent<Camera>();
        camera.AddComponent<menuCamera>();
        GameObject ai = Obj("WW2AI");
        ai.AddComponent<Plane_AI>();
        // WW2AI becomes a template and only its copy at (0, 30, 100), named "WW2AI(Clone)", is in
        // the scene. The copy is not awoken during the build; LoadScene wakes it with the rest.
        Object.Instantiate(SceneManager.Prefab(ai), new Vector3(0, 30, 100), Quaternion.identity);
    }

    static void ControlsChoice()
    {
        Add<GoogleAnalytics>("GoogleAnalytics");
        Add<selectControls>("Controls");
        Add<findAudio>("AudioCheck");
        // Only the music source is routed to a mixer group named "Music"; click has none.
        Add<AudioSource>("music").outputAudioMixerGroup = new AudioMixerGroup { name = "Music" };
        Add<AudioSource>("click");
    }

    static void Flight()
    {
        Add<GameManager>("GameManager");
        // The explosion is made a template once its components are set. PlayerDead and each
        // EnemyDead keep this template as their Effect, and FlightOnDead places copies of it.
        GameObject explosion = Obj("Explosion");
        Explosion blast = explosion.AddComponent<Explosion>();
        blast.Force = 100;
        blast.Radius = 200;
        blast.Sounds = new[] { new AudioClip { name = "boom1" }, new AudioClip { name = "boom2" } };
        explosion.AddComponent<DeadTime>();
        SceneManager.Prefab(explosion);

        GameObject view = Obj("FlightCamera");
        view.AddComponent<Camera>();
        view.AddComponent<FlightView>();

        // Its name is the owner that Program's hit command uses when none is given.
        GameObject player = Obj("Fighter_v2", null, 0, 100, 0);
        player.AddComponent<Plane_Player>();
        // PlayerDead and Indicator are not added here, so GetComponent finds them only if a
        // component added above brought them in.
        player.GetComponent<PlayerDead>().Effect = explosion;
        player.AddComponent<DamageManager>();
        player.AddComponent<ModernIndicator>();
        // The middle slot is left null; the two cameras are children of the player, so they move
        // with it.
        player.GetComponent<Indicator>().CockpitCamera = new[] { Add<Camera>("Cockpit", player), null, Add<Camera>("RearView", player) };
        // One blank template, used by both launchers.
        GameObject missile = Obj("Missile");
        SceneManager.Prefab(missile);
        // Gun has 100 rounds and never runs out; Rockets has 4 and reloads once empty.
        player.AddComponent<WeaponController>().WeaponLists = new[] {
            Launcher(player, "Gun", 100, true, missile), Launcher(player, "Rockets", 4, false, missile) };
        swapShader outline = player.AddComponent<swapShader>();
        outline.swap = new Shader { name = "Outline" };
        outline._color = new Color(1, 0, 0);
        outline._thickness = 0.02f;
        Model(player, "body", "f16");
        Add<TrailRenderer>("trail", player).sharedMaterial = new Material { name = "trail" };
        GameObject smoke = Obj("smoke", player);
        smoke.AddComponent<ParticleSystem>();
        smoke.AddComponent<Renderer>().sharedMaterial = new Material { name = "smoke" };

        // Two airplanes (type 1) worth 150 each, and one ground target (type 2) worth 50 at x
        // 3000.
        Enemy("Enemy1", 1, 150, 0, 600, explosion);
        Enemy("Enemy2", 1, 150, 60, 600, explosion);
        Enemy("Target1", 2, 50, 3000, 0, explosion);
        Add<followPlayer>("Shadow");

        GameObject hud = Obj("HUD");
        hud.AddComponent<fitPanels>();
        Obj("leftPanel", hud);
        Obj("rightPanel", hud);
        GameUI ui = hud.AddComponent<GameUI>();
        ui._score = Add<Text>("score", hud);
        ui._destroyed = Add<Text>("destroyed", hud);
        ui._hits = Add<Text>("hits", hud);
        ui._armortext = Add<Text>("armour", hud);
        ui._armor = Add<Slider>("armourBar", hud);
        ui._missles = Add<Text>("ammo", hud);
        ui._time = Add<Text>("time", hud);
        ui.reloading = Add<Image>("reloading", hud);
        ui.weaponIcon = Add<Image>("weaponIcon", hud);
        // The HUD starts with the icon of WeaponLists[0], the gun.
        ui.weaponIcon.sprite = player.GetComponent<WeaponController>().WeaponLists[0].Icon;
        ui.soundOnOff = Add<Image>("sound", hud);
        ui.soundOn = Sprite("soundOn");
        ui.soundOff = Sprite("soundOff");
        ui.master = Master;
        ui.controlsToggle = Add<Image>("controls", hud);
        ui.accelOn = Sprite("accelOn");
        ui.accelOff = Sprite("accelOff");
        // The stick sits at (200, 200) inside HUD. Its only child, knob, is what PlayerController
        // reads with GetChild(0) as the stick's offset.
        ui.stick = Obj("scroll", hud, 200, 200);
        ui.stick.AddComponent<scrollFix>();
        Obj("knob", ui.stick);
        ui.calibrate = Obj("calibrate", hud);
        ui.menuButtons = Obj("PausePanel", hud);
        getSensitivity sensitivity = Add<getSensitivity>("Acceleration", ui.menuButtons);
        sensitivity.gameObject.AddComponent<Slider>();
        sensitivity.sensValue = Add<Text>("sensValue", ui.menuButtons);
        // The panel is switched off only after its children are built, so neither it nor they show
        // in GameObject.Find or FindObjectsOfType until something activates it.
        ui.menuButtons.SetActive(false);
        ui.menuGameOver = Obj("GameOverPanel", hud);
        foreach (string text in new[] { "textScore", "textScoreAirplanes", "textScoreTargetHits", "textMoney" })
            Add<Text>(text, ui.menuGameOver);
        Obj("destNewResult", ui.menuGameOver);
        Obj("scoreNewResult", ui.menuGameOver);
        // This panel is hidden in the same way as the pause panel.
        ui.menuGameOver.SetActive(false);
        Obj("ads", hud);

        RadarSystemMy radar = player.AddComponent<RadarSystemMy>();
        radar.imageCompass = Obj("compass", hud);
        // The compass has three blips and no others.
        radar.imageCompassPoints = new[] { Obj("blip1", radar.imageCompass), Obj("blip2", radar.imageCompass), Obj("blip3", radar.imageCompass) };

        GameObject building = Obj("Building");
        Model(building, "Plane001", "concrete");
        GameObject map = Obj("Map");
        mapGenerator generator = map.AddComponent<mapGenerator>();
        // Building is a template, copied only through mapGenerator.building.
        generator.building = SceneManager.Prefab(building);
        generator.mats = new[] { new Material { name = "brick" }, new Material { name = "glass" } };
        // There are 25 blocks tagged "mapblock", at heights 0, -1, down to -24, and one
        // "landBlock" at -50.
        for (int i = 0; i < 25; i++)
            Obj("block" + i, null, 0, -i, 0).tag = "mapblock";
        Obj("landBlock", null, 0, -50, 0).tag = "landBlock";
    }

    static WeaponLauncher Launcher(GameObject plane, string name, int ammo, bool infinite, GameObject missile)
    {
        WeaponLauncher launcher = Add<WeaponLauncher>(name, plane);
        // Ammo starts equal to AmmoMax, so each launcher begins full; the icon takes the
        // launcher's name, for example "GunIcon".
        launcher.Ammo = launcher.AmmoMax = ammo;
        launcher.InfinityAmmo = infinite;
        launcher.Icon = Sprite(name + "Icon");
        launcher.Missile = missile;
        return launcher;
    }

    /// <summary>
    /// Each enemy starts 100 up and is tagged "Enemy". Only type 1 flies with Plane_AI. With HP 20,
    /// one hit of 20 or two of 10 bring DamageManager to 0. The Collider and Rigidbody let
    /// Physics.OverlapSphere find it and let explosion forces push it.
    /// </summary>
    static void Enemy(string name, int type, int score, float x, float z, GameObject effect)
    {
        GameObject enemy = Obj(name, null, x, 100, z);
        enemy.tag = "Enemy";
        if (type == 1)
            enemy.AddComponent<Plane_AI>();
        EnemyDead dead = enemy.AddComponent<EnemyDead>();
        dead.EnemyType = type;
        dead.ScoreAdd = score;
        dead.Effect = effect;
        enemy.AddComponent<DamageManager>().HP = 20;
        enemy.AddComponent<Collider>();
        enemy.AddComponent<Rigidbody>();
    }
}
