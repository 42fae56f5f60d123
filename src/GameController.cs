/*
 * Draws playerHited over the full screen while Time.time is within hitedTextureShowRation seconds
 * of the static hitedTime. The start value of -2 keeps the texture hidden at launch.
 */
using UnityEngine;
 

 
public class GameController : MonoBehaviour
{

    public Texture2D playerHited;
    public float hitedTextureShowRation = 0.5f;
	public static float hitedTime=-2;
    // Use this for initialization
    void Start()
    {
        
    }


    void OnGUI()
    {
        if (hitedTime + hitedTextureShowRation >= Time.time)
        {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), playerHited);
        }
    }
}
