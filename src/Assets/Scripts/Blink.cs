/*
 * Toggles lightSprite on and off: InvokeRepeating flips on every speed seconds after an initial
 * offset delay, and Update copies on to the sprite's active state.
 */
using UnityEngine;

public class Blink : MonoBehaviour
{
    public GameObject lightSprite;
    public bool on;
    public float offset;
    public float speed;



    void Start()
    {
        InvokeRepeating("LightBlink", offset, speed);
    }

    void LightBlink()
    {
        on = !on;
    }

    private void Update()
    {
        if (on == true) { lightSprite.SetActive(true); }
        if (on == false) { lightSprite.SetActive(false); }
        
    }

}
