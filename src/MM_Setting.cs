/*
 * Loads, shows and saves the game settings. Start gathers every Transform under OBSound, including
 * OBSound itself, attaches the toggle and slider listeners, and then calls defaultsetting.
 * defaultsetting reads PlayerPrefs into the PlayerPref statics, the controls, the audio sources
 * and the quality level. Each handler later writes three places: the PlayerPrefs key, the static,
 * and the toggle's "Background" image, which is hidden when on and shown when off.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
///设置
/// </summary>
public class MM_Setting : MonoBehaviour
{

    public Toggle sound;
    public Toggle music;
    public Toggle quality;
    public Toggle auto_shoot;
    public Slider sensitivity;
    public AudioSource bbmusic;
    public Transform OBSound;
    public Transform[] ObSound_no;
    void Start()
    {

        // The array is taken only once here, so AudioSources added under OBSound later are not
        // muted or unmuted.
        ObSound_no = OBSound.GetComponentsInChildren<Transform>();
        // The listeners are attached before defaultsetting runs. So when defaultsetting assigns
        // isOn or value and it differs from the control's current state, the handler runs and
        // saves the same value back.
        sound.onValueChanged.AddListener((bool value) =>
        {
            Sound(value);
        });
        music.onValueChanged.AddListener((bool value) =>
        {
            Music(value);
        });
        quality.onValueChanged.AddListener((bool value) =>
        {
            Quality(value);
        });
        auto_shoot.onValueChanged.AddListener((bool value) =>
        {
            Auto_shoot(value);
        });
        sensitivity.onValueChanged.AddListener((float value)=> 
        {
            ValueChangeCheck();
        });
        defaultsetting();
    }

    private void ValueChangeCheck()
    {
        // Runs on every slider change, so each move is written to PlayerPrefs at once.
        PlayerPref.Sensitivity = sensitivity.value;
        PlayerPrefs.SetFloat("sensivity", PlayerPref.Sensitivity);
    }
    public void defaultsetting()
    {
        // First run is detected by the "sound" key alone. Every setting defaults to on, including
        // low quality, and sensitivity defaults to 1.
        if (!PlayerPrefs.HasKey("sound"))
        {
            PlayerPrefs.SetInt("sound", 1);
            PlayerPrefs.SetInt("music", 1);
            PlayerPrefs.SetInt("autoshoot", 1);
            PlayerPrefs.SetInt("lowquality", 1);
            PlayerPrefs.SetFloat("sensivity", 1);
        }
        if (PlayerPrefs.GetInt("sound") == 1)
        {

            PlayerPref.IsSoundOn = true;
            sound.isOn = true;
            // Only the on branches touch the Background image here. In the off branches it keeps
            // its scene state unless a listener fires.
            sound.gameObject.transform.FindChild("Background").GetComponent<Image>().enabled = false;
            foreach (Transform child in ObSound_no)
            {
                if (child.GetComponent<AudioSource>())
                {
                    child.GetComponent<AudioSource>().volume = 1;
                }
                // Runs after the general case, so a child named "Fire" ends at 0.1 instead of 1.
                if (child.name == "Fire" && child.GetComponent<AudioSource>())
                {
                    child.GetComponent<AudioSource>().volume = .1f;
                }
            }
        }
        else
        {
            PlayerPref.IsSoundOn = false;
            sound.isOn = false;
            foreach (Transform child in ObSound_no)
            {
                if (child.GetComponent<AudioSource>())
                {
                    child.GetComponent<AudioSource>().volume = 0;
                }
            }
        }
        if (PlayerPrefs.GetInt("music") == 1)
        {
            PlayerPref.IsMusicOn = true;
            music.isOn = true;
            music.gameObject.transform.FindChild("Background").GetComponent<Image>().enabled = false;
            bbmusic.Play();
        }
        else
        {
            PlayerPref.IsMusicOn = false;
            music.isOn = false;
            bbmusic.Stop();
        }
        if (PlayerPrefs.GetInt("autoshoot") == 1)
        {
            PlayerPref.AutoFire = true;
            auto_shoot.isOn = true;
            auto_shoot.gameObject.transform.FindChild("Background").GetComponent<Image>().enabled = false;
        }
        else
        {
            PlayerPref.AutoFire = false;
            auto_shoot.isOn = false;
        }
        if (PlayerPrefs.GetInt("lowquality") == 1)
        {
            PlayerPref.IsQualityLow = true;
            quality.isOn = true;
            quality.gameObject.transform.FindChild("Background").GetComponent<Image>().enabled = false;
            // Low quality selects quality level 3 and normal selects 4, the same pair Quality
            // uses.
            QualitySettings.SetQualityLevel(3);

        }
        else
        {
            QualitySettings.SetQualityLevel(4);
            PlayerPref.IsQualityLow = false;
            quality.isOn = false;
        }
        // "sensivity" is the key used both here and in ValueChangeCheck, so the two must stay
        // identical.
        PlayerPref.Sensitivity = PlayerPrefs.GetFloat("sensivity");
        sensitivity.value = PlayerPref.Sensitivity;
    }
    // Update is called once per frame
    void Update()
    {

    }
    void Sound(bool value)
    {
        if (value)
        {
            sound.gameObject.transform.FindChild("Background").GetComponent<Image>().enabled = false;
            PlayerPref.IsSoundOn = true;
            PlayerPrefs.SetInt("sound", 1);
            foreach (Transform child in ObSound_no)
            {
                // Same volumes as defaultsetting: 1 for every AudioSource and 0.1 for children
                // named "Fire", or 0 for all of them when off.
                if (child.GetComponent<AudioSource>())
                {
                    child.GetComponent<AudioSource>().volume = 1;
                }
                if (child.name == "Fire" && child.GetComponent<AudioSource>())
                {
                    child.GetComponent<AudioSource>().volume = .1f;
                }
            }
        }
        else
        {
            sound.gameObject.transform.FindChild("Background").GetComponent<Image>().enabled = true;
            PlayerPref.IsSoundOn = false;
            PlayerPrefs.SetInt("sound", 0);
            foreach (Transform child in ObSound_no)
            {
                if (child.GetComponent<AudioSource>())
                {
                    child.GetComponent<AudioSource>().volume = 0;
                }
            }
        }
    }
    void Music(bool value)
    {
        if (value)
        {
            music.gameObject.transform.FindChild("Background").GetComponent<Image>().enabled = false;
            PlayerPref.IsMusicOn = true;
            PlayerPrefs.SetInt("music", 1);
            // Turning music off pauses the source rather than stopping it. Turning it on starts
            // playback if the source is not playing, then unpauses it.
            if (!bbmusic.isPlaying)
            {
                bbmusic.Play();
            }
            bbmusic.UnPause();
        }
        else
        {
            music.gameObject.transform.FindChild("Background").GetComponent<Image>().enabled = true;
            PlayerPref.IsMusicOn = false;
            PlayerPrefs.SetInt("music", 0);
            bbmusic.Pause();
        }
    }
    void Quality(bool value)
    {
        if (value)
        {
            quality.gameObject.transform.FindChild("Background").GetComponent<Image>().enabled = false;
            PlayerPref.IsQualityLow = true;
            PlayerPrefs.SetInt("lowquality", 1);
            QualitySettings.SetQualityLevel(3);
        }
        else
        {
            quality.gameObject.transform.FindChild("Background").GetComponent<Image>().enabled = true;
            PlayerPref.IsQualityLow = false;
            PlayerPrefs.SetInt("lowquality", 0);
            QualitySettings.SetQualityLevel(4);
        }
    }
    /// <summary>
    /// This class only stores auto fire in PlayerPref.AutoFire and PlayerPrefs; nothing here acts
    /// on it.
    /// </summary>
    void Auto_shoot(bool value)
    {
        if (value)
        {
            auto_shoot.gameObject.transform.FindChild("Background").GetComponent<Image>().enabled = false;
            PlayerPref.AutoFire = true;
            PlayerPrefs.SetInt("autoshoot", 1);
        }
        else
        {
            auto_shoot.gameObject.transform.FindChild("Background").GetComponent<Image>().enabled = true;
            PlayerPref.AutoFire = false;
            PlayerPrefs.SetInt("autoshoot", 0);
        }
    }
}
