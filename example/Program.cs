/*
 * Runs a scripted round of the game as text: each step sets input or sends a message, plays one or
 * more frames and prints the outcome through Say. With no physics, hits and pickups are delivered
 * by SendMessage. Each Press lasts only one frame, because input is cleared after every frame. The
 * asteroid and small asteroids found early are reused by later steps.
 */
using System;
using System.Linq;
using UnityEngine;

// Plays the engine's part: builds the game scene and plays a short round through the stand-in's frames.
var scene = new GameScene();
// The generator is reseeded after the scene is built, so any draws made during building come from
// its first seed, while the spawns in the round repeat from run to run.
UnityEngine.Random.InitState(1);
// With the camera at the origin on the 1920 by 1080 mode, one unit up maps to (960, 640, 0) on
// screen.
Input.mousePosition = scene.cam.WorldToScreenPoint(Vector3.up);
void Say(string step, string what) => Console.WriteLine($"{step,-10} {what}");
string Ship() => $"ship at {scene.ship.transform.position} facing {scene.ship.transform.up}, velocity {scene.body.velocity}";
// Fires for one frame, then treats the newest bullet, the last in scene order, as having hit the
// target. Last throws if no bullet exists yet.
void ShootAt(GameObject target)
{
    Input.Press("Fire1");
    scene.Play();
    GameObject.FindGameObjectsWithTag("Bullet").Last().SendMessage("OnCollisionEnter2D", new Collision2D(target));
}
string Hold() => $"cargo B{scene.cargo.BronzeCargo} S{scene.cargo.SilverCargo} G{scene.cargo.GoldCargo} P{scene.cargo.PlatinumCargo}, minerals {scene.station.minerals}, spaceBux {scene.station.spaceBux}";

scene.Play();
Say("start", $"{Ship()}, thrust {scene.player.thrusterText.text}, lives {scene.damage.livesText.text}, shield {scene.damage.shield}");

Input.mousePosition = scene.cam.WorldToScreenPoint(Vector3.right);
Input.Press("Fire2");
// Fire2 counts as pressed only in the first of these ten frames.
scene.Play(1);
Say("thrust", $"{Ship()}, effect shown {scene.player.thrusterEffect.activeSelf}");
Input.Release("Fire2");
scene.Play();
Say("release", $"{Ship()}, effect shown {scene.player.thrusterEffect.activeSelf}");

Input.Press("Fire1");
scene.Play();
Say("shoot", $"{GameObject.FindGameObjectsWithTag("Bullet").Length} bullet, fire rate {scene.weapon.fireRateText.text}, projectiles {scene.weapon.projectileText.text}");

scene.Play(3);
var asteroid = GameObject.FindGameObjectsWithTag("Asteroid").First();
Say("spawn", $"asteroid at {asteroid.transform.position}, velocity {asteroid.GetComponent<Rigidbody2D>().velocity}");

ShootAt(asteroid);
scene.Play();
var smalls = GameObject.FindGameObjectsWithTag("SmallAsteroid");
Say("split", $"{GameObject.FindGameObjectsWithTag("Asteroid").Length} asteroid, {smalls.Length} small ones");

foreach (var small in smalls)
{
    scene.Play(1);
    ShootAt(small);
}
scene.Play();
// The method group runs once per tag, so the ore comes out grouped by metal in this order.
var ores = new[] { "Bronze", "Silver", "Gold", "Platinum" }.SelectMany(GameObject.FindGameObjectsWithTag).ToList();
Say("mine", $"{smalls.Length} small asteroids shot, ore dropped: {string.Join(", ", ores.Select(o => o.tag))}");

foreach (var ore in ores) scene.ship.SendMessage("OnTriggerEnter2D", ore.GetComponent<Collider2D>());
scene.Play();
Say("pick up", Hold());

scene.ship.SendMessage("OnCollisionEnter2D", new Collision2D(asteroid));
scene.Play();
Say("hit", $"shield {scene.damage.shield}, lives {scene.damage.livesText.text}");

scene.station.gameObject.SendMessage("OnTriggerEnter2D", scene.ship.GetComponent<Collider2D>());
scene.Play();
Say("dock", $"{Ship()}, controls on {scene.player.enabled}, station panel {scene.station.stationUI.alpha}");

scene.station.ProcessMinerals();
scene.Play();
Say("sell", $"{Hold()}, thruster upgrade {scene.station.thrusterUpgradeText.text} enabled {scene.station.thrusterUpgrade.interactable}");
// Buys only when the station has left the thruster button enabled.
if (scene.station.thrusterUpgrade.interactable) scene.station.UpgradeThrusters();
scene.station.RefreshShields();
scene.Play();
Say("buy", $"spaceBux {scene.station.spaceBux}, thrust {scene.player.thrust}, next {scene.station.thrusterUpgradeText.text}, shield {scene.damage.shield}");

scene.station.EnablePlayer();
scene.Play();
Say("undock", $"controls on {scene.player.enabled}, station panel {scene.station.stationUI.alpha}");

Input.Press(KeyCode.P);
scene.Play();
Say("pause", $"timeScale {Time.timeScale}, controls on {scene.player.enabled}, pause menu {scene.pauseMenu.alpha}");
Input.Press(KeyCode.P);
scene.Play();
Say("resume", $"timeScale {Time.timeScale}, controls on {scene.player.enabled}, pause menu {scene.pauseMenu.alpha}");
