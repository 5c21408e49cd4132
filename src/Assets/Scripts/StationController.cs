/*
 * Runs the station. Docking the player opens stationUI and freezes the ship's controls, and
 * EnablePlayer undocks it. While docked, minerals (the cargo count that PlayerController fills
 * through AddMineral) are sold through ProcessMinerals into spaceBux. spaceBux buys upgrades, and
 * each purchase raises that upgrade's cost. Update rewrites every label and enables each upgrade
 * and retire button only while spaceBux covers its cost, since the purchase methods do not check
 * the balance themselves. active tells Pause not to hand control back while docked.
 */
using UnityEngine;
using UnityEngine.UI;

public class StationController : MonoBehaviour
{

    public CanvasGroup stationUI;
    public GameObject player;
    public Transform resetPoint;
    public GameObject shieldGO;


    public float spaceBux;
    public Text spaceBuxText;


    /// <summary>
    /// Count of ore carried, capped at cargoCap by AddMineral and again in Update.
    /// </summary>
    public float minerals;
    public Text mineralsText;

    public float cargoCap;
    public Text cargoCapText;

    public Button fireRateUpgrade;
    public Text fireRateUpgradeText;
    public float fireRateUpgradeCost;

    public Button projectileUpgrade;
    public Text projectileUpgradeText;
    public float projectileUpgradeCost;
    /// <summary>
    /// Projectile level, from 1 to 3; Update disables the upgrade button at 3.
    /// </summary>
    public int projectiles = 1;

    public Button thrusterUpgrade;
    public Text thrusterUpgradeText;
    public float thrusterUpgradeCost;

    public Button cargoUpgrade;
    public Text cargoUpgradeText;
    public float cargoUpgradeCost;

    public Button shieldRefresh;
    public Text shieldRefreshText;
    
    public Button retireButton;
    public Text retireButtonText;
    public float retireCost;
    /// <summary>
    /// True while docked; Pause reads it before re-enabling the ship.
    /// </summary>
    public bool active = false;

    public AudioSource stationSource;

    public AudioClip purchase;
    public AudioClip shieldRefreshAudio;
    public AudioSource thrusterSource;

    void OnTriggerEnter2D(Collider2D col)
    {

        Debug.Log(col.gameObject.name + " returned to Station");


        // Matched on the object's name, not its tag.
        if (col.gameObject.name == "Player")
        {
            // Clearing thruster means the ship does not resume thrusting when EnablePlayer turns
            // the controller back on.
            player.GetComponent<PlayerController>().thruster = false;
            thrusterSource.Stop();
            player.GetComponent<PlayerController>().enabled = false;
            player.GetComponent<WeaponBehaviour>().enabled = false;
            stationUI.alpha = 1;
            stationUI.interactable = true;
            stationUI.blocksRaycasts = true;
            active = true;


        }

        if (col.gameObject.name == "Bullet")
        {

            Destroy(col);

        }

    }

    public void EnablePlayer()
    {
        player.GetComponent<PlayerController>().enabled = true;
        player.GetComponent<WeaponBehaviour>().enabled = true;
        // Restarts the thruster audio that was stopped on docking.
        thrusterSource.Play();
        stationUI.alpha = 0;
        stationUI.interactable = false;
        stationUI.blocksRaycasts = false;
        active = false;


    }

    void Update()
    {

        mineralsText.text = minerals.ToString();
        spaceBuxText.text = spaceBux.ToString();
        cargoCapText.text = " / " + cargoCap.ToString();


        // Backstop for cargoCap; AddMineral already stops at the cap.
        if (minerals > cargoCap)
        {
            minerals = cargoCap;
        }

    
      

        fireRateUpgradeText.text = "FireRate: " + fireRateUpgradeCost.ToString();

        if (spaceBux >= fireRateUpgradeCost)
        {
            fireRateUpgrade.interactable = true;
        }
        else
        {
            fireRateUpgrade.interactable = false;
        }

        projectileUpgradeText.text = "Projectiles: " + projectileUpgradeCost.ToString();
        // The non-short-circuit & means both checks always run; the button needs the funds and
        // fewer than 3 projectiles.
        if (spaceBux >= projectileUpgradeCost & projectiles < 3)
        {
            projectileUpgrade.interactable = true;
        }
        else
        {
            projectileUpgrade.interactable = false;
        }

        if(projectiles == 3) { projectileUpgradeText.text = "MAX"; }

        thrusterUpgradeText.text = "Thruster: " + thrusterUpgradeCost.ToString();

        if (spaceBux >= thrusterUpgradeCost)
        {
            thrusterUpgrade.interactable = true;
        }
        else
        {
            thrusterUpgrade.interactable = false;
        }

        cargoUpgradeText.text = "Cargo: " + cargoUpgradeCost.ToString();

        if (spaceBux >= cargoUpgradeCost)
        {
            cargoUpgrade.interactable = true;
        }
        else
        {
            cargoUpgrade.interactable = false;
        }

        retireButtonText.text = "RETIRE\n" + retireCost.ToString();


        if (spaceBux >= retireCost)
        {
            retireButton.interactable = true;
        }
        else
        {
            retireButton.interactable = false;
        }

        // Refresh is offered only while the shield is down.
        if(player.GetComponent<DamageInput>().shield == true)
        {
            shieldRefreshText.text = "Shields Active";
            shieldRefresh.interactable = false;
        }
        else
        {
            shieldRefreshText.text = "Refresh Shields";
            shieldRefresh.interactable = true;
        }
       
    }


    public void ProcessMinerals()
    {
        // Nothing happens with an empty hold.
        if (minerals >= 1f)
        {
            stationSource.PlayOneShot(purchase, 1.0f);
            // Pays 50, 100, 150 and 200 per bronze, silver, gold and platinum unit; for example, 2
            // bronze and 1 gold add 250.
            spaceBux += 50f * player.GetComponent<Cargo>().BronzeCargo + 100f * player.GetComponent<Cargo>().SilverCargo + 150f * player.GetComponent<Cargo>().GoldCargo + 200f * player.GetComponent<Cargo>().PlatinumCargo;
            player.GetComponent<Cargo>().BronzeCargo = 0;
            player.GetComponent<Cargo>().SilverCargo = 0;
            player.GetComponent<Cargo>().GoldCargo = 0;
            player.GetComponent<Cargo>().PlatinumCargo = 0;

            minerals = 0;
        }
    }

    public void UpgradeFireRate()
    {
        stationSource.PlayOneShot(purchase, 1.0f);
        spaceBux = spaceBux - fireRateUpgradeCost;

        // The cost grows by 500 per purchase, so a cost of 1000 becomes 1500, then 2000.
        fireRateUpgradeCost = fireRateUpgradeCost + 500;




        player.GetComponent<WeaponBehaviour>().UpgradeFireRate();



    }

    public void UpgradeThrusters()
    {
        stationSource.PlayOneShot(purchase, 1.0f);
        // Thruster upgrades also step up by 500 and add 20 thrust through UpgradeThrust.
        spaceBux = spaceBux - thrusterUpgradeCost;

        thrusterUpgradeCost = thrusterUpgradeCost + 500;


        player.GetComponent<PlayerController>().UpgradeThrust();

    }

    public void UpgradeCargo()
    {
        stationSource.PlayOneShot(purchase, 1.0f);
        spaceBux = spaceBux - cargoUpgradeCost;
        // Each cargo upgrade costs 250 more than the last and adds 10 to cargoCap.
        cargoUpgradeCost = cargoUpgradeCost + 250;

        cargoCap = cargoCap + 10;



    }

    public void UpgradeProjectiles()
    {
        stationSource.PlayOneShot(purchase, 1.0f);
        // The level is raised before payment; Update keeps the button off at 3.
        projectiles++;

        spaceBux = spaceBux - projectileUpgradeCost;

        // The steepest step of the upgrades: 7500 more each time.
        projectileUpgradeCost = projectileUpgradeCost + 7500;


        player.GetComponent<WeaponBehaviour>().UpgradeProjectiles();

    }

    public void AddMineral()
    {
        // This is the same cap PlayerController checks before a pickup, so a count already at the
        // cap is left unchanged.
        if (minerals < cargoCap)
        {
            minerals++;
        }
    }

    public void RefreshShields()
    {
        // Restores the shield without charging spaceBux.
        stationSource.PlayOneShot(shieldRefreshAudio, 1.0f);
        player.GetComponent<DamageInput>().shield = true;
    }


}
