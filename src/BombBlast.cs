/*
 * Spawns the blast prefab and plays the linked object's audio source every five seconds, starting
 * immediately. No spawning is scheduled if the level is already won or paused when Start runs.
 */
using UnityEngine;

public class BombBlast : MonoBehaviour
{

    public Transform prefeb;
    public GameObject[] bombGeneratePoint;
    
	int totalGenPoints;
	public GameObject other;

    // Use this for initialization
    void Start()
    {
        if (Global.isSucess || Global.isPause)
        {
            print("paused !!!!");
        }
        else
        {

            InvokeRepeating("generateBlast", 0f, 5f);

        }
    }

    // Update is called once per frame
    void Update()
    {
    }

    void generateBlast()
    {
        // Random.Range with int bounds excludes the maximum, so the point index is 0, 1 or 2; at
        // least three points must be assigned.
        Instantiate(prefeb, bombGeneratePoint[Random.Range(0, 3)].transform.position, Quaternion.identity);
        other.GetComponent<AudioSource>().Play();
    }
}
