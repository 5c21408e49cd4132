/*
 * Holds the per-ore counts carried by the player. PlayerController adds one for each ore picked
 * up, and StationController.ProcessMinerals reads all four to pay out and then zeroes them.
 */
using UnityEngine;

public class Cargo : MonoBehaviour
{

    
    public float bronzeCargo;
    public float silverCargo;
    public float goldCargo;
    public float platinumCargo;


    public float BronzeCargo { get { return bronzeCargo; }set { bronzeCargo = value; } }
    public float SilverCargo { get { return silverCargo; } set { silverCargo = value; } }
    public float GoldCargo { get { return goldCargo; } set { goldCargo = value; } }
    public float PlatinumCargo { get { return platinumCargo; } set { platinumCargo = value; } }



}
