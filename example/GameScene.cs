/*
 * Builds the whole game scene in code, wires each script's fields to the objects it needs, and
 * then runs it frame by frame through Play. Engine.Reset runs first because it empties the scene
 * list that every new in-scene GameObject joins. A script added to an in-scene object wakes as
 * soon as it is added, before its fields are set here, and its Start runs on the first Play frame,
 * after all the wiring is done. One AudioClip and the Sounds source are shared by most scripts,
 * and the Thruster sound source is shared by the damage, station and pause scripts. The three
 * hidden panels go to every script that handles them.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

// The game scene, built in code from the real scripts and joined as the Unity scene joins them.
// There is no child hierarchy: the ship is its own fire point (the wing points stay where they are put), and each rock is its own split or drop point.
public class GameScene
{
    public Camera cam;
    public GameObject ship;
    public PlayerController player;
    public WeaponBehaviour weapon;
    public DamageInput damage;
    public Cargo cargo;
    public Rigidbody2D body;
    public StationController station;
    public AsteroidSpawner spawner;
    public Pause pause;
    public MenuScript menu;
    public SettingsMenu settings;
    public Quit quit;
    public CompassLookat compass;
    public ParallaxBackground background;
    public Blink blink;
    public EdgeConstraint edge;
    public CanvasGroup pauseMenu, optionsMenu, gameOver;

    /// <summary>
    /// Each call makes a new in-scene GameObject that carries only this component and returns the
    /// component, so callers reach the object through its gameObject.
    /// </summary>
    static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    /// <summary>
    /// The prefab stays out of the scene, so FindGameObjectsWithTag never returns it and its
    /// component does not wake. The tag is set here because every Instantiate copy takes its tag
    /// from the prefab.
    /// </summary>
    static GameObject Prefab<T>(string name, string tag) where T : Component, new()
    {
        var prefab = Engine.Prefab(name);
        prefab.tag = tag;
        prefab.AddComponent<T>();
        return prefab;
    }

    /// <summary>
    /// A CanvasGroup starts fully shown, so each panel is made invisible and unclickable here.
    /// </summary>
    static CanvasGroup Panel(string name)
    {
        var panel = Add<CanvasGroup>(name);
        panel.alpha = 0;
        panel.interactable = panel.blocksRaycasts = false;
        return panel;
    }

    public GameScene()
    {
        // Reset clears the scene list, time and input, so it must come before anything is made, or
        // it would drop the objects made earlier.
        Engine.Reset();
        var clip = new AudioClip();
        var sounds = Add<AudioSource>("Sounds");
        var thrusterSound = Add<AudioSource>("Thruster sound");
        thrusterSound.Play();
        pauseMenu = Panel("PauseMenu");
        optionsMenu = Panel("OptionsMenu");
        gameOver = Panel("GameOver");

        ship = new GameObject("Player");
        body = ship.AddComponent<Rigidbody2D>();
        ship.AddComponent<Collider2D>();
        cargo = ship.AddComponent<Cargo>();
        cam = Add<Camera>("Main Camera");
        var rig = cam.gameObject.AddComponent<CameraRig>();
        rig.camTransform = cam.transform;
        rig.playerTransform = ship.transform;

        var stationObject = new GameObject("Station") { tag = "Station" };
        stationObject.transform.position = new Vector3(0, -10, 0);
        stationObject.AddComponent<Spin>().speedMod = 10;
        station = stationObject.AddComponent<StationController>();

        player = ship.AddComponent<PlayerController>();
        player.cam = cam;
        player.rb = body;
        player.thrusterEffect = new GameObject("ThrusterEffect");
        player.thrusterText = Add<Text>("ThrustText");
        player.station = stationObject;
        player.pickup = clip;
        player.pickupSource = sounds;

        // The Rigidbody2D is what moves each bullet copy, because every unpaused frame the engine
        // adds velocity times deltaTime to the position of each active body.
        var bullet = Prefab<Bullet>("Bullet", "Bullet");
        bullet.AddComponent<Rigidbody2D>();
        weapon = ship.AddComponent<WeaponBehaviour>();
        weapon.player = weapon.firePoint = ship.transform;
        weapon.firePointWingL = new GameObject("FirePointWingL").transform;
        weapon.firePointWingL.position = new Vector3(-0.5f, 0, 0);
        weapon.firePointWingR = new GameObject("FirePointWingR").transform;
        weapon.firePointWingR.position = new Vector3(0.5f, 0, 0);
        weapon.fireRateText = Add<Text>("FireRateText");
        weapon.projectileText = Add<Text>("ProjectileText");
        weapon.bulletPrefab = bullet;
        weapon.shoot = clip;
        weapon.shipSource = sounds;

        // One explosion prefab serves both the ship's damage script and every large asteroid.
        var explosion = Engine.Prefab("Explosion");
        explosion.tag = "Explosion";
        damage = ship.AddComponent<DamageInput>();
        damage.lives = 3;
        // The same Shield object is handed to the station as its shieldGO, so both scripts hold
        // one shield object.
        damage.shieldGO = new GameObject("Shield");
        damage.player = ship;
        damage.gameOver = gameOver;
        damage.pauseMenu = pauseMenu;
        damage.livesText = Add<Text>("LivesText");
        damage.splosionPrefab = explosion;
        damage.splitPoint = ship.transform;
        damage.shieldAudio = damage.impactAudio = clip;
        damage.shieldSource = damage.impactSource = sounds;
        damage.thrusterSource = thrusterSound;

        station.stationUI = Panel("StationUI");
        station.player = ship;
        station.resetPoint = stationObject.transform;
        station.shieldGO = damage.shieldGO;
        station.cargoCap = 10;
        station.fireRateUpgradeCost = 250;
        station.projectileUpgradeCost = 1000;
        station.thrusterUpgradeCost = 100;
        station.cargoUpgradeCost = 150;
        station.retireCost = 100000;
        station.spaceBuxText = Add<Text>("SpaceBuxText");
        station.mineralsText = Add<Text>("MineralsText");
        station.cargoCapText = Add<Text>("CargoCapText");
        station.fireRateUpgrade = Add<Button>("FireRateUpgrade");
        station.fireRateUpgradeText = Add<Text>("FireRateUpgradeText");
        station.projectileUpgrade = Add<Button>("ProjectileUpgrade");
        station.projectileUpgradeText = Add<Text>("ProjectileUpgradeText");
        station.thrusterUpgrade = Add<Button>("ThrusterUpgrade");
        station.thrusterUpgradeText = Add<Text>("ThrusterUpgradeText");
        station.cargoUpgrade = Add<Button>("CargoUpgrade");
        station.cargoUpgradeText = Add<Text>("CargoUpgradeText");
        station.shieldRefresh = Add<Button>("ShieldRefresh");
        station.shieldRefreshText = Add<Text>("ShieldRefreshText");
        station.retireButton = Add<Button>("RetireButton");
        station.retireButtonText = Add<Text>("RetireButtonText");
        station.stationSource = sounds;
        station.purchase = station.shieldRefreshAudio = clip;
        station.thrusterSource = thrusterSound;

        // The small asteroid is both the owner of the drop script and its drop point. Instantiate
        // swaps references to the prefab's own transform for the copy's, so each copy drops at its
        // own position.
        var small = Prefab<SmallAsteroidBehaviour>("SmallAsteroid", "SmallAsteroid");
        small.AddComponent<Rigidbody2D>();
        var drop = small.GetComponent<SmallAsteroidBehaviour>();
        drop.dropPoint = small.transform;
        // Each ore prefab carries only a Collider2D and is told apart by its tag. Program collects
        // dropped ore by these four tags and hands the collider to the ship as a trigger.
        drop.bronzeOrePrefab = Prefab<Collider2D>("BronzeOre", "Bronze");
        drop.silverOrePrefab = Prefab<Collider2D>("SilverOre", "Silver");
        drop.goldOrePrefab = Prefab<Collider2D>("GoldOre", "Gold");
        drop.platinumOrePrefab = Prefab<Collider2D>("PlatinumOre", "Platinum");

        var asteroid = Prefab<AsteroidBehaviour>("Asteroid", "Asteroid");
        asteroid.AddComponent<Rigidbody2D>();
        var split = asteroid.GetComponent<AsteroidBehaviour>();
        // All four split points are the asteroid's own transform, which each copy maps to itself,
        // so every piece starts where that copy is.
        split.splitPoint = split.secondSplitPoint = split.thirdSplitPoint = split.fourthSplitPoint = asteroid.transform;
        // The small asteroid prefab is not part of the asteroid, so copies keep pointing at the
        // prefab itself rather than at a copy of it.
        split.smallAsteroidPrefab = small;
        split.splosionPrefab = explosion;
        spawner = Add<AsteroidSpawner>("AsteroidSpawner");
        spawner.transform.position = new Vector3(0, 8, 0);
        spawner.spawnedObj = asteroid;

        pause = Add<Pause>("Pause");
        pause.player = ship;
        pause.pauseMenu = pauseMenu;
        pause.optionsMenu = optionsMenu;
        pause.station = stationObject;
        pause.thrusterSource = thrusterSound;

        menu = Add<MenuScript>("Menu");
        menu.optionsMenu = optionsMenu;
        menu.pauseMenu = pauseMenu;
        menu.gameOver = gameOver;
        quit = menu.gameObject.AddComponent<Quit>();
        settings = menu.gameObject.AddComponent<SettingsMenu>();
        settings.soundsAudio = new AudioMixer();
        settings.radioAudio = new AudioMixer();
        settings.resolutionDropdown = Add<Dropdown>("ResolutionDropdown");

        compass = Add<CompassLookat>("Compass");
        compass.compass = compass.transform;
        compass.station = stationObject.transform;
        background = Add<ParallaxBackground>("Background");
        background.cameraTransform = cam.transform;
        background.parallaxEffectMultiplier = 0.5f;
        blink = Add<Blink>("StationLight");
        blink.lightSprite = new GameObject("LightSprite");
        blink.offset = 0.5f;
        blink.speed = 1;
        edge = Add<EdgeConstraint>("PlayArea");
        // The edge collider is added before Radius and NumEdges are set, and all three are in
        // place before the first frame's Start.
        edge.gameObject.AddComponent<EdgeCollider2D>();
        edge.Radius = 50;
        edge.NumEdges = 32;
    }

    // One frame of a tenth of a second, or as many as the seconds given take.
    public void Play(float seconds = 0.1f)
    {
        // Counts in tenths: t runs 0, 0.1 and so on while it is below seconds minus a thousandth,
        // so 0.1 gives one frame, 1 gives ten and 0.25 gives three. The margin stops float drift
        // in t from adding a frame. Each frame is 0.1 s, scaled by Time.timeScale inside
        // Engine.Frame.
        for (float t = 0; t < seconds - 0.001f; t += 0.1f) Engine.Frame(0.1f);
    }
}
