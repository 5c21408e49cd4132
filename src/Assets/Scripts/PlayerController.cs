/*
 * Flies the player ship: FixedUpdate turns it to face the mouse, Update applies thrust while Fire2
 * is held, and trigger contacts with ore pick it up. A pickup is taken only while the station's
 * minerals count is below its cargoCap. It then raises both that count, through AddMineral, and
 * the matching Cargo total, which StationController later turns into spaceBux. Pause and
 * StationController also clear thruster from outside.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour {

    public Camera cam;
    public Rigidbody2D rb;

    public GameObject thrusterEffect;
    public Text thrusterText;
    public GameObject station;

    public float thrust;
    public bool thruster;
    public AudioClip pickup;
    public AudioSource pickupSource;

	// Use this for initialization
	void Start () {

        // Overrides any inspector value, so every run starts at 40 and UpgradeThrust adds 20 from
        // there (40, 60, 80...).
        thrust = 40f;


    }
	
	void FixedUpdate () {



        // Works in screen pixels: the ship's position is projected through cam and subtracted from
        // the mouse position.
        Vector3 viewPosition = cam.WorldToScreenPoint(transform.position);
        Vector3 diffrenceVector = Input.mousePosition - viewPosition;
        float angle = Mathf.Atan2(diffrenceVector.y, diffrenceVector.x) * Mathf.Rad2Deg;
        // Atan2 measures from +x, but the ship's nose is its local up, hence the -90. A mouse
        // straight above gives 90, so the rotation is 0.
        transform.rotation = Quaternion.AngleAxis(angle - 90, Vector3.forward);

			

        
	}

    void Update()
    {
        if(Input.GetButtonDown("Fire2"))
        {
            thruster = true;
        }

        if(Input.GetButtonUp("Fire2"))
        {
            thruster = false;
        }

        if (thruster == true)
        {
            // Force is along the ship's local up and is scaled by frame time because it runs every
            // Update.
            rb.AddRelativeForce(Vector3.up * thrust * Time.deltaTime);
            thrusterEffect.SetActive(true);
            
        }

        if(thruster == false)
        {
            thrusterEffect.SetActive(false);
        }

        thrusterText.text = thrust.ToString() + "Gs";
    }

    public void UpgradeThrust()
    {
        thrust = thrust + 20;
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        // The capacity check is read from the station, not from Cargo. Each ore tag is tested the
        // same way, and the ore object is destroyed only when the pickup succeeds.
        if (col.gameObject.CompareTag("Bronze") & station.GetComponent<StationController>().minerals < station.GetComponent<StationController>().cargoCap)
        {
            Destroy(col.gameObject);
            station.GetComponent<StationController>().AddMineral();
            gameObject.GetComponent<Cargo>().BronzeCargo = gameObject.GetComponent<Cargo>().BronzeCargo + 1;
            Debug.Log(gameObject.GetComponent<Cargo>().BronzeCargo);
            pickupSource.PlayOneShot(pickup, 1.0f);
        }
        if (col.gameObject.CompareTag("Silver") & station.GetComponent<StationController>().minerals < station.GetComponent<StationController>().cargoCap)
        {
            Destroy(col.gameObject);
            station.GetComponent<StationController>().AddMineral();
            gameObject.GetComponent<Cargo>().SilverCargo = gameObject.GetComponent<Cargo>().SilverCargo + 1;
            Debug.Log(gameObject.GetComponent<Cargo>().SilverCargo);
            pickupSource.PlayOneShot(pickup, 1.0f);
        }
        if (col.gameObject.CompareTag("Gold") & station.GetComponent<StationController>().minerals < station.GetComponent<StationController>().cargoCap)
        {
            Destroy(col.gameObject);
            station.GetComponent<StationController>().AddMineral();
            gameObject.GetComponent<Cargo>().GoldCargo = gameObject.GetComponent<Cargo>().GoldCargo + 1;
            Debug.Log(gameObject.GetComponent<Cargo>().GoldCargo);
            pickupSource.PlayOneShot(pickup, 1.0f);
        }
        if (col.gameObject.CompareTag("Platinum") & station.GetComponent<StationController>().minerals < station.GetComponent<StationController>().cargoCap)
        {
            Destroy(col.gameObject);
            station.GetComponent<StationController>().AddMineral();
            gameObject.GetComponent<Cargo>().PlatinumCargo = gameObject.GetComponent<Cargo>().PlatinumCargo + 1;
            Debug.Log(gameObject.GetComponent<Cargo>().PlatinumCargo);
            pickupSource.PlayOneShot(pickup, 1.0f);
        }

    }
}
