/*
 * Plays the game scene frame by frame and checks what its scripts computed, through the engine's
 * static clock, input and scene. Each test gets a new GameScene that is played once in the
 * constructor, then drives it with Input presses, SendMessage calls for collisions and triggers,
 * and more calls to Play. Objects are looked up by tag after each frame, so a check only sees
 * destructions that the engine's end-of-frame sweep has already removed. Input.Press lasts for a
 * single frame, because the engine clears input at the end of every frame.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds the game scene as the example does, plays frames and checks what the scripts computed.
public class JobTests
{
    readonly GameScene s = new GameScene();

    /// <summary>
    /// Plays before any test acts, so the scene's behaviours have had their first frame and their
    /// Start.
    /// </summary>
    public JobTests() => s.Play();

    static GameObject[] Find(string tag) => GameObject.FindGameObjectsWithTag(tag);
    static GameObject Tagged(string tag) => new GameObject(tag) { tag = tag };
    /// <summary>
    /// Collisions are not simulated, so a hit is delivered as a message carrying the other object.
    /// </summary>
    static void Hit(GameObject target, GameObject other) => target.SendMessage("OnCollisionEnter2D", new Collision2D(other));
    /// <summary>
    /// Copies a prefab 3 units above the origin with no rotation; the copy wakes, while the prefab
    /// stays out of the scene.
    /// </summary>
    GameObject Spawn(GameObject prefab) => GameObject.Instantiate(prefab, Vector3.up * 3, Quaternion.identity);

    /// <summary>
    /// Fire1 counts only for the next frame, since the frame clears input at its end; returns null
    /// when that frame made no bullet.
    /// </summary>
    GameObject Shoot()
    {
        Input.Press("Fire1");
        s.Play();
        return Find("Bullet").LastOrDefault();
    }

    /// <summary>
    /// Hands the ship's collider to the station's trigger handler, as entering the station's area
    /// would.
    /// </summary>
    void Dock() => s.station.gameObject.SendMessage("OnTriggerEnter2D", s.ship.GetComponent<Collider2D>());

    [Fact]
    public void ShipTurnsToTheMouseAndThrustsAlongItsUp()
    {
        // Puts the mouse one world unit to the ship's right through the camera's mapping, 100
        // pixels per unit, so the ship should turn to face +x.
        Input.mousePosition = s.cam.WorldToScreenPoint(s.ship.transform.position + Vector3.right);
        Input.Press("Fire2");
        s.Play(1);
        Assert.Equal(1, s.ship.transform.up.x, 3);
        Assert.Equal(4, s.body.velocity.x, 3);
        Assert.True(s.player.thrusterEffect.activeSelf);
        // The thruster text shows the thrust value, 40 before the upgrade and 60 after it.
        Assert.Equal("40Gs", s.player.thrusterText.text);
        Input.Release("Fire2");
        s.player.UpgradeThrust();
        s.Play();
        Assert.False(s.player.thrusterEffect.activeSelf);
        Assert.Equal("60Gs", s.player.thrusterText.text);
    }

    [Fact]
    public void LeftButtonShootsABulletThatIsGoneAfterASecond()
    {
        var bullet = Shoot();
        Assert.Single(Find("Bullet"));
        // The bullet's velocity must equal the ship's up times 7, to 3 decimals.
        Assert.Equal(0, ((Vector3)bullet.GetComponent<Rigidbody2D>().velocity - s.ship.transform.up * 7).magnitude, 3);
        Assert.Equal("1 's", s.weapon.fireRateText.text);
        Assert.Equal("1", s.weapon.projectileText.text);
        s.Play(1);
        // One second later the bullet's destroy time has passed, and the frame's sweep has removed
        // it.
        Assert.Empty(Find("Bullet"));
    }

    [Fact]
    public void FireRateHoldsBackTheNextShotAndProjIndexSetsTheBullets()
    {
        Shoot();
        // The second press comes within the fire interval, so only one bullet exists.
        Shoot();
        Assert.Single(Find("Bullet"));
        s.weapon.UpgradeFireRate();
        s.weapon.UpgradeProjectiles();
        // Waiting a second lets the fire interval pass; with two projectiles the bullets sit half
        // a unit either side of the centre.
        s.Play(1);
        Shoot();
        Assert.Equal(new[] { -0.5f, 0.5f }, Find("Bullet").Select(b => b.transform.position.x).OrderBy(x => x));
        s.weapon.UpgradeProjectiles();
        s.weapon.UpgradeProjectiles();
        s.Play(1);
        Shoot();
        Assert.Equal(3, Find("Bullet").Length);
        // One fire-rate upgrade takes the interval from 1 to 0.9 seconds, and the text shows it.
        Assert.Equal("0.9 's", s.weapon.fireRateText.text);
        Assert.Equal("3", s.weapon.projectileText.text);
    }

    [Fact]
    public void BulletSplitsABigAsteroidOnceAndBreaksASmallOne()
    {
        var asteroid = Spawn(s.spawner.spawnedObj);
        var bullet = Shoot();
        Hit(bullet, asteroid);
        // A second hit on the same asteroid must not split it again: 4 small rocks, not 8.
        Hit(bullet, asteroid);
        s.Play();
        var smalls = Find("SmallAsteroid");
        Assert.Equal(4, smalls.Length);
        // Each small rock moves along its own up at speed 0.5.
        Assert.All(smalls, small => Assert.Equal(0, ((Vector3)small.GetComponent<Rigidbody2D>().velocity - small.transform.up * 0.5f).magnitude, 3));
        Assert.Single(Find("Explosion"));
        Assert.Empty(Find("Asteroid"));
        Assert.Empty(Find("Bullet"));
        s.Play(1);
        // Breaking one small rock leaves 3 of the 4.
        Hit(Shoot(), smalls[0]);
        s.Play();
        Assert.Equal(3, Find("SmallAsteroid").Length);
        Assert.Empty(Find("Bullet"));
    }

    [Fact]
    public void BulletIsGoneOnEnemiesAndTheStation()
    {
        foreach (var tag in new[] { "Enemy", "Station" })
        {
            Hit(Spawn(s.weapon.bulletPrefab), Tagged(tag));
            s.Play();
            Assert.Empty(Find("Bullet"));
        }
    }

    [Fact]
    public void SmallAsteroidDropsOreByItsChances()
    {
        var prefab = s.spawner.spawnedObj.GetComponent<AsteroidBehaviour>().smallAsteroidPrefab;
        var metals = new[] { "Platinum", "Gold", "Silver", "Bronze" };
        var bands = new HashSet<int>();
        // Re-seeding before the roll and again before the drop means the test's Random.Range(1,
        // 100) gives the same first value that the drop draws. Bands: up to 5 Platinum, up to 15
        // Gold, up to 30 Silver, up to 50 Bronze, else nothing; a roll of 12 gives band 1, so only
        // Gold gains a piece.
        for (int seed = 0; seed < 40; seed++)
        {
            Random.InitState(seed);
            float roll = Random.Range(1f, 100f);
            int band = roll <= 5 ? 0 : roll <= 15 ? 1 : roll <= 30 ? 2 : roll <= 50 ? 3 : 4;
            bands.Add(band);
            var before = metals.Select(m => Find(m).Length).ToArray();
            Random.InitState(seed);
            Spawn(prefab).GetComponent<SmallAsteroidBehaviour>().MineralDropChance();
            // Band 4 skips past all four metals, so no metal count may rise.
            Assert.Equal(metals.Skip(band).Take(1), metals.Where((m, i) => Find(m).Length > before[i]));
        }
        // The 40 seeds must reach all five bands, nothing dropped included.
        Assert.Equal(5, bands.Count);
    }

    [Fact]
    public void SpawnerSendsRocksAfterItsOffsetAndEveryFrequency()
    {
        // No rock by 2.8 s; by 3.1 s the first one has come.
        s.Play(2.8f);
        Assert.Empty(Find("Asteroid"));
        s.Play(0.3f);
        var rock = Assert.Single(Find("Asteroid"));
        // The rock is pushed straight up with the spawner's force as its velocity.
        Assert.Equal(s.spawner.objectForce, rock.GetComponent<Rigidbody2D>().velocity.y, 3);
        Assert.InRange(rock.transform.localScale.x, 1f, 1.5f);
        s.Play(5);
        Assert.Equal(2, Find("Asteroid").Length);
        // By 64.1 s the first rock has been removed from the scene.
        s.Play(56);
        Assert.DoesNotContain(rock, Find("Asteroid"));
    }

    [Fact]
    public void ShipPicksUpOreByMetalUntilTheHoldIsFull()
    {
        foreach (var metal in new[] { "Bronze", "Silver", "Gold", "Platinum" })
            s.ship.SendMessage("OnTriggerEnter2D", Tagged(metal).AddComponent<Collider2D>());
        s.Play();
        Assert.Equal(new[] { 1f, 1f, 1f, 1f }, new[] { s.cargo.BronzeCargo, s.cargo.SilverCargo, s.cargo.GoldCargo, s.cargo.PlatinumCargo });
        Assert.Equal(4, s.station.minerals);
        Assert.Empty(Find("Gold"));
        // A full hold refuses the pickup: the Gold piece stays and GoldCargo keeps 1.
        s.station.minerals = s.station.cargoCap;
        s.ship.SendMessage("OnTriggerEnter2D", Tagged("Gold").AddComponent<Collider2D>());
        s.Play();
        Assert.Single(Find("Gold"));
        Assert.Equal(1, s.cargo.GoldCargo);
    }

    [Fact]
    public void HitsTakeTheShieldFirstThenLivesUntilGameOver()
    {
        // A big asteroid takes the shield first, so lives stay at 3.
        Hit(s.ship, Tagged("Asteroid"));
        Assert.False(s.damage.shield);
        Assert.Equal(3, s.damage.lives);
        // Three small hits with no shield take the lives to 0 and end the game.
        for (int i = 0; i < 3; i++) Hit(s.ship, Tagged("SmallAsteroid"));
        s.Play();
        Assert.Equal("0", s.damage.livesText.text);
        Assert.False(s.player.enabled || s.weapon.enabled || s.damage.shieldGO.activeSelf || s.damage.thrusterSource.isPlaying);
        Assert.Equal((1f, 0f), (s.gameOver.alpha, s.pauseMenu.alpha));
        Assert.Single(Find("Explosion"));
        // Neither the P key nor two calls to pauseControl may bring the controls back after game
        // over.
        for (int i = 0; i < 2; i++) { Input.Press(KeyCode.P); s.Play(); }
        Assert.False(s.player.enabled || s.weapon.enabled);
        s.pause.pauseControl();
        s.pause.pauseControl();
        Assert.False(s.player.enabled || s.weapon.enabled);
        s.damage.EnableShield();
        s.Play();
        Assert.True(s.damage.shieldGO.activeSelf);
    }

    [Fact]
    public void StationDocksBuysOreAndSellsUpgrades()
    {
        // Docking turns off steering, weapons and thrust and shows the station panel.
        Dock();
        Assert.False(s.player.enabled || s.weapon.enabled || s.player.thruster || s.damage.thrusterSource.isPlaying);
        Assert.True(s.station.active && s.station.stationUI.interactable);
        s.cargo.BronzeCargo = s.cargo.SilverCargo = s.cargo.GoldCargo = s.cargo.PlatinumCargo = 1;
        s.station.minerals = 4;
        // One piece of each metal pays 500 and empties both the station total and the ship's hold.
        s.station.ProcessMinerals();
        Assert.Equal(500, s.station.spaceBux);
        Assert.Equal(0, s.station.minerals + s.cargo.BronzeCargo + s.cargo.SilverCargo + s.cargo.GoldCargo + s.cargo.PlatinumCargo);
        s.station.UpgradeThrusters();
        s.station.UpgradeCargo();
        s.station.UpgradeFireRate();
        Assert.Equal(0, s.station.spaceBux);
        // The three upgrades spend all 500, and each cost rises after purchase.
        Assert.Equal((600f, 400f, 750f), (s.station.thrusterUpgradeCost, s.station.cargoUpgradeCost, s.station.fireRateUpgradeCost));
        Assert.Equal((60f, 20f, 0.9f), (s.player.thrust, s.station.cargoCap, s.weapon.fireRate));
        s.station.EnablePlayer();
        s.Play();
        Assert.True(s.player.enabled && s.weapon.enabled && s.damage.thrusterSource.isPlaying);
        Assert.Equal(0, s.station.stationUI.alpha);
    }

    [Fact]
    public void StationButtonsAreEnabledOnlyWhenAffordable()
    {
        // Projectiles cost 1000, so 999 leaves only that button off.
        s.station.spaceBux = 999;
        s.Play();
        Assert.False(s.station.projectileUpgrade.interactable);
        Assert.True(s.station.fireRateUpgrade.interactable && s.station.thrusterUpgrade.interactable && s.station.cargoUpgrade.interactable);
        s.station.spaceBux = 1000;
        s.Play();
        Assert.True(s.station.projectileUpgrade.interactable);
        Assert.Equal("Projectiles: 1000", s.station.projectileUpgradeText.text);
        // Buying projectiles spends all 1000, so the cheaper buttons go off for lack of funds.
        s.station.UpgradeProjectiles();
        s.Play();
        Assert.False(s.station.fireRateUpgrade.interactable || s.station.thrusterUpgrade.interactable || s.station.cargoUpgrade.interactable);
        Assert.Equal(2, s.weapon.projIndex);
        s.station.spaceBux = s.station.retireCost;
        // Another purchase takes projectiles to the cap: the text reads MAX and the button stays
        // off even with funds.
        s.station.UpgradeProjectiles();
        s.station.spaceBux = s.station.retireCost;
        s.Play();
        Assert.Equal("MAX", s.station.projectileUpgradeText.text);
        Assert.False(s.station.projectileUpgrade.interactable);
        Assert.True(s.station.retireButton.interactable);
        // Shield refresh is off while the shield is up and offered once it is gone.
        Assert.False(s.station.shieldRefresh.interactable);
        s.damage.shield = false;
        s.Play();
        Assert.Equal("Refresh Shields", s.station.shieldRefreshText.text);
        s.station.RefreshShields();
        Assert.True(s.damage.shield);
    }

    [Fact]
    public void ProcessMineralsWithAnEmptyHoldPaysNothing()
    {
        // The station's mineral total is 0, so ore on the ship alone pays nothing and stays
        // aboard.
        s.cargo.GoldCargo = 1;
        s.station.ProcessMinerals();
        Assert.Equal((0f, 1f), (s.station.spaceBux, s.cargo.GoldCargo));
    }

    [Fact]
    public void PStopsTimeAndShowsThePauseMenuUntilPressedAgain()
    {
        s.body.velocity = Vector2.up;
        Input.Press(KeyCode.P);
        s.Play();
        var position = s.ship.transform.position;
        // With timeScale 0 the frame skips body movement, so the ship stays put despite its
        // velocity.
        s.Play();
        Assert.Equal(position, s.ship.transform.position);
        Assert.Equal((0f, 1f), (Time.timeScale, s.pauseMenu.alpha));
        Assert.False(s.player.enabled || s.weapon.enabled || s.damage.thrusterSource.isPlaying);
        // Escape also resumes, like P.
        Input.Press(KeyCode.Escape);
        s.Play();
        Assert.Equal((1f, 0f), (Time.timeScale, s.pauseMenu.alpha));
        Assert.True(s.player.enabled && s.weapon.enabled);
        s.pause.pauseControl();
        Assert.Equal((0f, 1f), (Time.timeScale, s.pauseMenu.alpha));
        Assert.False(s.player.enabled);
        s.pause.pauseControl();
        Assert.Equal((1f, 0f), (Time.timeScale, s.pauseMenu.alpha));
        Assert.True(s.player.enabled);
    }

    [Fact]
    public void ResumingWhileDockedKeepsControlsOffAndClosesOptions()
    {
        // Resuming while docked must keep the controls off and close the options panel.
        Dock();
        Input.Press(KeyCode.P);
        s.Play();
        s.menu.ShowOptionsMenu();
        Input.Press(KeyCode.P);
        s.Play();
        Assert.False(s.player.enabled || s.weapon.enabled || s.optionsMenu.interactable);
        Assert.Equal(0, s.optionsMenu.alpha);
        s.pause.pauseControl();
        s.pause.pauseControl();
        Assert.False(s.player.enabled || s.weapon.enabled);
    }

    [Fact]
    public void MenusSwitchPanelsLoadScenesAndQuit()
    {
        s.menu.HideOptionsMenu();
        // Options and pause panels swap: showing one hides the other.
        Assert.Equal((0f, 1f), (s.optionsMenu.alpha, s.pauseMenu.alpha));
        s.menu.ShowOptionsMenu();
        Assert.Equal((1f, 0f), (s.optionsMenu.alpha, s.pauseMenu.alpha));
        s.damage.ShowPauseMenu();
        s.damage.ShowGameOver();
        Assert.Equal((1f, 0f), (s.gameOver.alpha, s.pauseMenu.alpha));
        s.damage.HideGameOver();
        Assert.Equal((0f, 1f), (s.gameOver.alpha, s.pauseMenu.alpha));
        s.menu.LoadScene("Credits");
        Assert.Equal("Credits", SceneManager.GetActiveScene().name);
        s.quit.doExitGame();
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void SettingsListResolutionsAndSetMixersQualityAndScreen()
    {
        var dropdown = s.settings.resolutionDropdown;
        // One entry per Screen.resolutions mode, in order, formatted as width x height and refresh
        // rate.
        Assert.Equal(new[] { "1280 x 720 60Hz", "1920 x 1080 60Hz", "2560 x 1440 144Hz" }, dropdown.options.Select(o => o.text));
        // The second mode is the current resolution at start, so the dropdown shows it.
        Assert.Equal(1, dropdown.value);
        s.settings.SetFullscreen(false);
        s.settings.SetResolution(0);
        Assert.Equal((1280, false), (Screen.currentResolution.width, Screen.fullScreen));
        s.settings.SetFullscreen(true);
        s.settings.SetResolution(1);
        s.settings.SetSoundsVolume(-20);
        s.settings.SetRadioVolume(-10);
        // Each mixer stores its volume under its own exposed name.
        s.settings.soundsAudio.GetFloat("soundsAudio", out float sounds);
        s.settings.radioAudio.GetFloat("radioAudio", out float radio);
        Assert.Equal((-20f, -10f), (sounds, radio));
        s.settings.SetQuality(2);
        Assert.Equal(2, QualitySettings.GetQualityLevel());
    }

    [Fact]
    public void CameraAndSceneryFollowTurnBlinkAndPan()
    {
        // The pans join after the constructor's frame, so the next frame starts them and updates
        // them.
        var pans = new Component[] { new GameObject("Menu").AddComponent<CameraPan>(), new GameObject("Credits").AddComponent<CreditPan>(), new GameObject("Cutscene").AddComponent<cutscenepan>() };
        s.body.velocity = new Vector2(2, 0);
        // At 2 units per second for 0.5 s the ship moves 1 unit; the camera follows exactly, the
        // background moves half as far.
        s.Play(0.5f);
        Assert.Equal(s.ship.transform.position, s.cam.transform.position);
        Assert.Equal(0.5f, s.background.transform.position.x, 3);
        Assert.Equal(-1, (s.compass.transform.rotation * Vector3.forward).y, 3);
        Assert.True(s.station.transform.up.x < 0);
        Assert.True(s.blink.lightSprite.activeSelf);
        Assert.Equal(0.25f, pans[0].transform.position.x, 3);
        Assert.Equal(10f, pans[1].transform.position.y, 3);
        Assert.Equal(0.5f, pans[2].transform.position.y, 3);
        s.Play(1);
        // Another second later the blinking light is off.
        Assert.False(s.blink.lightSprite.activeSelf);
    }

    [Fact]
    public void EdgeConstraintBuildsAClosedCircle()
    {
        // 33 points on a radius-50 circle, the last repeating the first to close the edge.
        var points = s.edge.GetComponent<EdgeCollider2D>().points;
        Assert.Equal(33, points.Length);
        Assert.Equal(points[0], points[32]);
        Assert.All(points, p => Assert.Equal(50, ((Vector3)p).magnitude, 3));
    }
}
