/*
 * Draws the title screen with immediate-mode GUI: a full-screen background and three buttons on
 * the right that either load scene index 1 or open a store page. Pressing Escape sets isExit,
 * which swaps those buttons for an exit panel whose buttons quit the app or go back to the menu.
 * An ad is loaded and shown when the scene starts.
 */
using UnityEngine;

public class FirstSceneScript : MonoBehaviour {
	
	public GUISkin skin;
	
	public Texture backgroung;
	public Texture playButton;
	public Texture moreButton;
	public Texture btnExit;
    private bool isExit=false;
	 
    public void StartApptInitialize()
    {
        StartAppWrapper.loadAd();
    }

    public void ShowStartApp()
    {
        StartAppWrapper.showAd();
        StartAppWrapper.loadAd();
    }
	
	// Use this for initialization
	void Start () {
        StartApptInitialize();
        ShowStartApp();
    }

	void Update(){

		// Escape only raises the exit panel; the quitting itself is left to the panel's button.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			isExit = true;
		}
	}

	void OnGUI(){

		
		GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), backgroung);



		// The main buttons are not drawn while the exit panel is up, so only one set of buttons
		// can take clicks.
		if (!isExit) {

			// Every rect is a fraction of the live screen size, so the layout scales with
			// resolution; the skin must define custom styles 0, 1, 3, 4 and 5.
			if (GUI.Button (new Rect (Screen.width * 0.63f, Screen.height * 0.4f, Screen.width * 0.2f, Screen.height * 0.11f), string.Empty,skin.customStyles[0])) {
				Application.LoadLevel (1);
			}
			if(GUI.Button (new Rect (Screen.width * 0.63f, Screen.height * 0.55f, Screen.width * 0.2f, Screen.height * 0.11f),string.Empty,skin.customStyles[5])){
				print ("Settings...");

			    Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.shootergame&hl=en");
			}
			if(GUI.Button (new Rect (Screen.width * 0.63f, Screen.height * 0.7f, Screen.width * 0.2f, Screen.height * 0.11f), string.Empty,skin.customStyles[1])){
				print ("More Games...");


				Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.shootergame&hl=en");
			}

		}

		if (isExit) {
			GUI.DrawTexture (new Rect (Screen.width * 0.6f, Screen.height * 0.0f, Screen.width * 0.5f, Screen.height * 0.7f), btnExit);


			if(GUI.Button (new Rect (Screen.width * 0.79f, Screen.height * 0.3f, Screen.width * 0.15f, Screen.height * 0.1f), string.Empty,skin.customStyles[3])){
				// Application.Quit has no effect while running in the editor.
				Application.Quit();
			}
			if(GUI.Button (new Rect (Screen.width * 0.79f, Screen.height * 0.43f, Screen.width * 0.15f, Screen.height * 0.1f), string.Empty, skin.customStyles[4])){
				// Clearing the flag brings the main buttons back on the next GUI pass.
				isExit = false;
			}
		}

		
	}
}
