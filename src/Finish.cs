using UnityEngine;

/// <summary>
/// The trigger at a level's end: when the player enters it, the level is complete.
/// </summary>
public class Finish : MonoBehaviour
{
    public GameManager GM;

    void OnTriggerEnter(Collider other)
    {
        GM = FindObjectOfType(typeof(GameManager)) as GameManager;

        if (other.gameObject.tag == "Player")
        {
            // GameManager.Update consumes and clears this flag.
            GM.levelup = true;
        }
    }
}
