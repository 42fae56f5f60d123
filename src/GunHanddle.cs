/*
 * Holds the player's gun objects and can deactivate all of them at once.
 */
using UnityEngine;

public class GunHanddle : MonoBehaviour
{
    public GameObject[] guns;

    public void HideAllGuns()
    {
        foreach (GameObject gun in guns)
            gun.SetActive(false);
    }
}
