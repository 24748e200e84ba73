/*
 * Holds player settings for the session. Awake sets defaults and reads the joystick side and
 * language from PlayerPrefs, getlanguage gives other code the language index, and Start keeps one
 * instance alive across scene loads.
 */
using UnityEngine;

public class GameOptions : MonoBehaviour {
    //Khởi tạo
    public bool isOnParticle;
    public bool isOnSound;
    public bool isOnMusic;
    public bool isReplay;
    public bool isLeftJoyStick;
    public bool isOpenTut;
    int language;
    bool isinitlanguage;
    void Awake() {
        isOnParticle = true;
        isOnSound = true;
        isOnMusic = true;
        isReplay = false;
        //Info joystick
        isLeftJoyStick = PlayerPrefs.GetInt("joystick", 1) == 1;
        //Tut 
        isOpenTut = true;
        initlanguage();
    }
    void initlanguage() {
        // With no saved "oplanguage" value, a Russian system language maps to index 3 and every
        // other language to 0.
        language = PlayerPrefs.GetInt("oplanguage", -1);
        if (language == -1) {
            if (Application.systemLanguage == SystemLanguage.Japanese) {
                language = 0;
            } else if (Application.systemLanguage == SystemLanguage.Korean) {
                language = 0;
            } else if (Application.systemLanguage == SystemLanguage.Russian) {
                language = 3;
            } else if (Application.systemLanguage == SystemLanguage.Vietnamese) {
                language = 0;
            } else {
                language = 0;
            }
        }
        isinitlanguage = true;
    }
    //SETTER
    //Lưu giá trị language trong khi thao tác
    public void setlanguage(int lang) {
        language = lang;
    }
    //GETTER
    //Sẽ getter giá trị default cho ngôn ngữ nếu chưa khởi tạo
    public int getlanguage() {
        // Repeats the initlanguage steps, so a caller that runs before this Awake still gets the
        // saved or system-based value.
        if (!isinitlanguage) {
            language = PlayerPrefs.GetInt("oplanguage", -1);
            if (language == -1) {
                if (Application.systemLanguage == SystemLanguage.Japanese) {
                    language = 0;
                } else if (Application.systemLanguage == SystemLanguage.Korean) {
                    language = 0;
                } else if (Application.systemLanguage == SystemLanguage.Russian) {
                    language = 3;
                } else if (Application.systemLanguage == SystemLanguage.Vietnamese) {
                    language = 0;
                } else {
                    language = 0;
                }
            }
            isinitlanguage = true;
        }
        return language;
    }
    // singleton
    public static GameOptions instance;
    /// <summary>
    /// instance is set in Start, so it is still null while Awake runs. The first object survives
    /// scene loads, and any later copy destroys its own game object.
    /// </summary>
    void Start() {
        if (instance == null) {
            DontDestroyOnLoad(this.gameObject);
            instance = this;
        } else {
            if (instance != this) {
                Destroy(this.gameObject);
            }
        }
    }
}
