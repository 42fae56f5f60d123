/*
 * Keeps the player's health in a static field, reset to the maximum at Start; each newly touching
 * "bullet" collider removes bulletDamage and records the hit time.
 */
using UnityEngine;

public class HealthBar : MonoBehaviour
{
    public static float curHealth;
    public float maxHealth = 100;
    public float bulletDamage = 5;

    void Start()
    {
        curHealth = maxHealth;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "bullet")
        {
            curHealth -= bulletDamage;
            GameController.hitedTime = Time.time;
        }
    }
}
