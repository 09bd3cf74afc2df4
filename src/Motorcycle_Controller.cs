using UnityEngine;

/// <summary>
/// Drives a rider's motorcycle; forMobile switches its steering by the on-screen buttons on or off.
/// </summary>
public class Motorcycle_Controller : MonoBehaviour
{
    public bool forMobile;
}
