using UnityEngine;

/// <summary>
/// Empty component.
/// </summary>
public class GunObjectScript : MonoBehaviour {
    // Use this for initialization
    void Start()
    {
        
    }
}
