/*
 * Runs the level-select screen. A counter from 1 to 10 chooses which level preview is drawn, arrow
 * buttons step it, and a play button saves selectedLevel to PlayerPrefs and loads the
 * Ancient_Egypt scene. Progress comes from the unlockLevel preference, read once in Start and
 * clamped to at most 10. Pages above that value show a lock image instead of a play button. Some
 * pages set Global gun flags as soon as they are drawn, without a click, and Back or Escape starts
 * the Android activity indicator and returns to scene 0.
 */
using UnityEngine;

public class LevelMenu : MonoBehaviour
{

    public Texture bg;
    public Texture levelbox;

    /// <summary>
    /// One preview per page, chosen by the counter through the if chain in OnGUI; LevelLocked is
    /// the overlay drawn on pages that are still locked.
    /// </summary>
    public Texture
        GameLevel1,
        Gamelevel2,
        Gamelevel3,
        GameLevel4,
        Gamelevel5,
        Gamelevel6,
        Gamelevel7,
        Gamelevel8,
        Gamelevel9,
        Gamelevel10,
        LevelLocked;


    public GUISkin skins;
    /// <summary>
    /// The page currently shown. It is public and is first set to the highest unlocked level.
    /// </summary>
    public int counter;

    /// <summary>
    /// The screen size is read once, when the component is created, so every rect below scales from
    /// these stored values rather than the live size.
    /// </summary>
    private float SW = Screen.width;
    private float SH = Screen.height;
    public float localSpeed = 5f;
    int unlockedLevels = 1;

    public float playBtnWidth = 0.25f;
    public float playBtnHeight = 0.13f;
    public float levelBtnWidth = 0.23f;
    public float levelBtnHeight = 0.08f;

    AndroidJavaObject jObject;
    AndroidJavaClass pluginClass;

    public AudioClip buttonClick;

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
    void Start()
    {
        // Example: a missing key gives 1, and a stored 12 is clamped to 10.
        unlockedLevels = PlayerPrefs.GetInt("unlockLevel", 1);
        if(unlockedLevels>10)
        {
            unlockedLevels = 10;
        }
        // Opens the menu on the furthest level the player has unlocked.
        counter = unlockedLevels;
        StartApptInitialize();
        ShowStartApp();
    }

    // Update is called once per frame
    void Update()
    {
        // Shows the loading indicator first, so it is visible while scene 0 loads.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Load();
            Application.LoadLevel(0);
        }
    }

    void OnGUI()
    {
        // The skin is assigned on every GUI pass so that customStyles indexes 7 to 10 resolve
        // against it.
        GUI.skin = skins;

        GUI.DrawTexture(new Rect(0f, 0f, SW, SH), bg);
        GUI.DrawTexture(new Rect(SW * 0.24f, SH * 0.1f, SW * 0.5f, SH * 0.7f), levelbox);

        // Exactly one preview is drawn for counter values 1 to 10; any other value draws none.
        if (counter == 1)
        {
            GUI.DrawTexture(new Rect(SW * 0.31f, SH * 0.25f, SW * 0.36f, SH * 0.4f), GameLevel1);
        }
        else if (counter == 2)
        {
            GUI.DrawTexture(new Rect(SW * 0.31f, SH * 0.25f, SW * 0.36f, SH * 0.4f), Gamelevel2);
        }
        else if (counter == 3)
        {
            GUI.DrawTexture(new Rect(SW * 0.31f, SH * 0.25f, SW * 0.36f, SH * 0.4f), Gamelevel3);
        }
        else if (counter == 4)
        {
            GUI.DrawTexture(new Rect(SW * 0.31f, SH * 0.25f, SW * 0.36f, SH * 0.4f), GameLevel4);
        }
        else if (counter == 5)
        {
            GUI.DrawTexture(new Rect(SW * 0.31f, SH * 0.25f, SW * 0.36f, SH * 0.4f), Gamelevel5);
        }
        else if (counter == 6)
        {
            GUI.DrawTexture(new Rect(SW * 0.31f, SH * 0.25f, SW * 0.36f, SH * 0.4f), Gamelevel6);
        }
        else if (counter == 7)
        {
            GUI.DrawTexture(new Rect(SW * 0.31f, SH * 0.25f, SW * 0.36f, SH * 0.4f), Gamelevel7);
        }
        else if (counter == 8)
        {
            GUI.DrawTexture(new Rect(SW * 0.31f, SH * 0.25f, SW * 0.36f, SH * 0.4f), Gamelevel8);
        }
        else if (counter == 9)
        {
            GUI.DrawTexture(new Rect(SW * 0.31f, SH * 0.25f, SW * 0.36f, SH * 0.4f), Gamelevel9);
        }
        else if (counter == 10)
        {
            GUI.DrawTexture(new Rect(SW * 0.31f, SH * 0.25f, SW * 0.36f, SH * 0.4f), Gamelevel10);
        }

        // Back button; it is always drawn, whatever the page.
        if (GUI.Button(new Rect(SW * 0.31f, SH * 0.66f, SW * 0.14f, SH * 0.1f), string.Empty, skins.customStyles[7]))
        {
            // Sound is stored as the string "True"; a missing key also means sound is on.
            if (PlayerPrefs.GetString("SoundOn", "True") == "True")
                audio.PlayOneShot(buttonClick, 0.1f);
            Load();
            Application.LoadLevel(0);
        }


        #region Pendu Levels

        // Level 1 needs no unlock check and uses its own button rect, placed to the right of the
        // Back button.
        if (counter == 1)
        {
            if (GUI.Button(new Rect(SW * 0.53f, SH * 0.66f, SW * 0.14f, SH * 0.1f), string.Empty, skins.customStyles[9]))
            {
                if (PlayerPrefs.GetString("SoundOn", "True") == "True")
                    audio.PlayOneShot(buttonClick, 0.1f);
                Load();
                // All ten levels load the same Ancient_Egypt scene, and only this saved value
                // differs. Save writes the preference out before the scene change.
                PlayerPrefs.SetInt("selectedLevel", 1);
                PlayerPrefs.Save();
                Application.LoadLevel("Ancient_Egypt");
                // LoadLevel does not end this method, so this flag is still set after the call.
                Global.gun1 = true;
            }
        }
        else if (counter == 2)
        {
            if (unlockedLevels >= 2)
            {

                // This is set on every GUI pass while the unlocked page 2 is showing, even if Play
                // is never pressed.
                Global.gun2 = true;
                // Pages 2 to 10 share this centered play-button rect.
                if (GUI.Button(new Rect(SW * 0.37f, SH * 0.72f, SW * 0.2f, SH * 0.1f), string.Empty, skins.customStyles[9]))
                {
                    if (PlayerPrefs.GetString("SoundOn", "True") == "True")
                        audio.PlayOneShot(buttonClick, 0.1f);
                    Load();
                    PlayerPrefs.SetInt("selectedLevel", 2);
                    PlayerPrefs.Save();
                    Application.LoadLevel("Ancient_Egypt");

                    // An ad is shown after loading only from pages 2, 4, 8 and 10.
                    ShowStartApp();
                }
            } else {
                // A locked page draws only the lock image, so no play button exists for it.
                GUI.DrawTexture(new Rect(SW * 0.52f, SH * 0.52f, SW * 0.1f, SH * 0.3f), LevelLocked);
            }
        } else if (counter == 3) {
            if (unlockedLevels >= 3) {

                if (GUI.Button(new Rect(SW * 0.37f, SH * 0.72f, SW * 0.2f, SH * 0.1f), string.Empty, skins.customStyles[9])) {
                    // On pages 3 to 8, Load runs before the click sound; both happen in the same
                    // frame, so the order has no visible effect.
                    Load();
                    if (PlayerPrefs.GetString("SoundOn", "True") == "True")
                        audio.PlayOneShot(buttonClick, 0.1f);
                    PlayerPrefs.SetInt("selectedLevel", 3);
                    PlayerPrefs.Save();
                    Application.LoadLevel("Ancient_Egypt");
                }
            } else {
                GUI.DrawTexture(new Rect(SW * 0.52f, SH * 0.52f, SW * 0.1f, SH * 0.3f), LevelLocked);
            }
        } else if (counter == 4) {
            if (unlockedLevels >= 4) {
                if (GUI.Button(new Rect(SW * 0.37f, SH * 0.72f, SW * 0.2f, SH * 0.1f), string.Empty, skins.customStyles[9])) {
                    Load();
                    if (PlayerPrefs.GetString("SoundOn", "True") == "True")
                        audio.PlayOneShot(buttonClick, 0.1f);
                    PlayerPrefs.SetInt("selectedLevel", 4);
                    PlayerPrefs.Save();
                    Application.LoadLevel("Ancient_Egypt");

                    ShowStartApp();
                }
            } else {
                GUI.DrawTexture(new Rect(SW * 0.52f, SH * 0.52f, SW * 0.1f, SH * 0.3f), LevelLocked);
            }
        } else if (counter == 5) {
            if (unlockedLevels >= 5) {
                // Like page 2, this grants the gun flags just by showing the unlocked page, and
                // nothing here clears them.
                Global.gun2 = true;
                Global.gun3 = true;
                if (GUI.Button(new Rect(SW * 0.37f, SH * 0.72f, SW * 0.2f, SH * 0.1f), string.Empty, skins.customStyles[9])) {
                    Load();
                    if (PlayerPrefs.GetString("SoundOn", "True") == "True")
                        audio.PlayOneShot(buttonClick, 0.1f);
                    PlayerPrefs.SetInt("selectedLevel", 5);
                    PlayerPrefs.Save();
                    Application.LoadLevel("Ancient_Egypt");
                }
            } else {
                GUI.DrawTexture(new Rect(SW * 0.52f, SH * 0.52f, SW * 0.1f, SH * 0.3f), LevelLocked);
            }
        } else if (counter == 6) {
            if (unlockedLevels >= 6)
            {

                if (GUI.Button(new Rect(SW * 0.37f, SH * 0.72f, SW * 0.2f, SH * 0.1f), string.Empty, skins.customStyles[9]))
                {
                    Load();
                    if (PlayerPrefs.GetString("SoundOn", "True") == "True")
                        audio.PlayOneShot(buttonClick, 0.1f);
                    PlayerPrefs.SetInt("selectedLevel", 6);
                    PlayerPrefs.Save();
                    Application.LoadLevel("Ancient_Egypt");
                }
            } else {
                GUI.DrawTexture(new Rect(SW * 0.52f, SH * 0.52f, SW * 0.1f, SH * 0.3f), LevelLocked);
            }
        } else if (counter == 7) {
            if (unlockedLevels >= 7) {
                if (GUI.Button(new Rect(SW * 0.37f, SH * 0.72f, SW * 0.2f, SH * 0.1f), string.Empty, skins.customStyles[9])) {
                    Load();
                    if (PlayerPrefs.GetString("SoundOn", "True") == "True")
                        audio.PlayOneShot(buttonClick, 0.1f);
                    PlayerPrefs.SetInt("selectedLevel", 7);
                    PlayerPrefs.Save();
                    Application.LoadLevel("Ancient_Egypt");
                }
            } else {
                GUI.DrawTexture(new Rect(SW * 0.52f, SH * 0.52f, SW * 0.1f, SH * 0.3f), LevelLocked);
            }
        } else if (counter == 8) {
            if (unlockedLevels >= 8) {
                // Page 8 grants guns 2 to 4 in the same way, again without a click.
                Global.gun2 = true;
                Global.gun3 = true;
                Global.gun4 = true;


                if (GUI.Button(new Rect(SW * 0.37f, SH * 0.72f, SW * 0.2f, SH * 0.1f), string.Empty, skins.customStyles[9])) {
                    Load();
                    if (PlayerPrefs.GetString("SoundOn", "True") == "True")
                        audio.PlayOneShot(buttonClick, 0.1f);
                    PlayerPrefs.SetInt("selectedLevel", 8);
                    PlayerPrefs.Save();
                    Application.LoadLevel("Ancient_Egypt");
                    ShowStartApp();
                }
            } else {
                GUI.DrawTexture(new Rect(SW * 0.52f, SH * 0.52f, SW * 0.1f, SH * 0.3f), LevelLocked);
            }
        } else if (counter == 9) {
            if (unlockedLevels >= 9) {
                if (GUI.Button(new Rect(SW * 0.37f, SH * 0.72f, SW * 0.2f, SH * 0.1f), string.Empty, skins.customStyles[9])) {
                    if (PlayerPrefs.GetString("SoundOn", "True") == "True")
                        audio.PlayOneShot(buttonClick, 0.1f);
                    Load();
                    PlayerPrefs.SetInt("selectedLevel", 9);
                    PlayerPrefs.Save();
                    Application.LoadLevel("Ancient_Egypt");
                }
            } else {
                GUI.DrawTexture(new Rect(SW * 0.52f, SH * 0.52f, SW * 0.1f, SH * 0.3f), LevelLocked);
            }
        } else if (counter == 10) {
            // Because Start clamps the value to 10, this check passes for any stored unlock value
            // of 10 or more.
            if (unlockedLevels >= 10) {
                if (GUI.Button(new Rect(SW * 0.37f, SH * 0.72f, SW * 0.2f, SH * 0.1f), string.Empty, skins.customStyles[9])) {
                    if (PlayerPrefs.GetString("SoundOn", "True") == "True")
                        audio.PlayOneShot(buttonClick, 0.1f);
                    Load();
                    PlayerPrefs.SetInt("selectedLevel", 10);
                    PlayerPrefs.Save();
                    Application.LoadLevel("Ancient_Egypt");
                    ShowStartApp();

                }
            } else {
                GUI.DrawTexture(new Rect(SW * 0.52f, SH * 0.52f, SW * 0.1f, SH * 0.3f), LevelLocked);
            }
        }


        #endregion

        // The forward arrow is hidden on page 10, so the arrows cannot push the counter past 10.
        if (counter != 10)
        {
            if (GUI.Button(new Rect(SW * 0.67f, SH * 0.4f, SW * 0.05f, SH * 0.09f), string.Empty, skins.customStyles[8]))
            {
                if (PlayerPrefs.GetString("SoundOn", "True") == "True")
                    audio.PlayOneShot(buttonClick, 0.1f);

                counter++;
            }
        }
        // The back arrow is hidden on page 1, so the arrows stop the counter at 1.
        if (counter != 1)
        {
            if (GUI.Button(new Rect(SW * 0.26f, SH * 0.4f, SW * 0.05f, SH * 0.09f), string.Empty, skins.customStyles[10]))
            {
                if (PlayerPrefs.GetString("SoundOn", "True") == "True")
                    audio.PlayOneShot(buttonClick, 0.1f);
                counter--;
                if (counter < 0)
                {
                    Load();
                    Application.LoadLevel("livemenu");
                }
            }
        }
    }

    /// <summary>
    /// Shows Android's large activity spinner through Handheld. It is called before each scene
    /// change so the spinner covers the load, and nothing here stops it.
    /// </summary>
    void Load()
    {
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
    }
}
