/*
 * Stores the game's player settings and progress in Unity PlayerPrefs through static properties,
 * so any script can read or write them without an instance. Each getter reads its key with a
 * default for a missing key, and each setter writes the key and calls PlayerPrefs.Save at once.
 * Booleans are kept as int 1 or 0, and the long counters as decimal strings, since PlayerPrefs has
 * no long type. When a PreferenceManager component wakes in a scene and its marker key is absent,
 * it wipes all stored prefs and writes starting values, so getter defaults matter only before that
 * or for keys it does not set.
 */
using UnityEngine;
using System;

public class PreferenceManager : MonoBehaviour
{
    /// <summary>
    /// Reads 1 as true; a missing key reads as 0, so sound is off until something sets it, as
    /// first-launch setup does.
    /// </summary>
    public static bool isSoundEnabled{
        get{
            if(PlayerPrefs.GetInt("isSoundEnabled") == 1)
                return true;
            else
                return false;
        }      
        set{
            PlayerPrefs.SetInt("isSoundEnabled",(value)?1:0);
            PlayerPrefs.Save();
        }
    }
    
    /// <summary>
    /// Defaults to 1 when the key has never been written.
    /// </summary>
    public static int gameType{
        get{
            return PlayerPrefs.GetInt("gameType",1);
        }      
        set{
            PlayerPrefs.SetInt("gameType",value);
            PlayerPrefs.Save();
        }
    }
    
    /// <summary>
    /// Defaults to 1; ThemeManager builds its resource folder name from this number.
    /// </summary>
    public static int levelTheme{
        get{
            return PlayerPrefs.GetInt("levelTheme",1);
        }      
        set{
            PlayerPrefs.SetInt("levelTheme",value);
            PlayerPrefs.Save();
        }
    }
    
    public static bool showTutorial{
        get{
            if(PlayerPrefs.GetInt("showTutorial") == 1)
            return true;
             else
                return false;
        }
        set{
            PlayerPrefs.SetInt("showTutorial",(value)?1:0);
            PlayerPrefs.Save();
        }
    }
    
    /// <summary>
    /// Unlike most flags here, a missing key reads as true, so a fresh install reports a first
    /// launch until this is set to false.
    /// </summary>
    public static bool firstLaunch{
        get{
            if(PlayerPrefs.GetInt("firstLaunch",1) == 1)
            return true;
             else
                return false;
        }
        set{
            PlayerPrefs.SetInt("firstLaunch",(value)?1:0);
            PlayerPrefs.Save();
        }
    }
    
    public static bool adsEnabled{
        get{
            if(PlayerPrefs.GetInt("adsEnabled") == 1)
            return true;
             else
                return false;
        }
        set{
            PlayerPrefs.SetInt("adsEnabled",(value)?1:0);
            PlayerPrefs.Save();
        }
    }
    
    /// <summary>
    /// A missing key reads as 0f; first-launch setup writes 1.0 here and 0.75 to audioVolume.
    /// </summary>
    public static float sfxVolume{
        get{
            return PlayerPrefs.GetFloat("sfxVolume");
        }
        set{
            PlayerPrefs.SetFloat("sfxVolume",value);
            PlayerPrefs.Save();
        }
    }
    
    public static float audioVolume{
        get{
            return PlayerPrefs.GetFloat("audioVolume");
        }
        set{
            PlayerPrefs.SetFloat("audioVolume",value);
            PlayerPrefs.Save();
        }
    }
    
    /// <summary>
    /// Kept as a decimal string because PlayerPrefs stores only int, float and string. A missing or
    /// empty value reads as 0, while stored text that is not a whole number makes long.Parse throw.
    /// The setter clamps negatives to 0, so coins = coins - 1500 while holding 1000 stores 0.
    /// </summary>
    public static long coins{
        get{
            String value = PlayerPrefs.GetString("coins");
            if(!String.IsNullOrEmpty(value)){
                return long.Parse(value);
            }else return 0;
        }
        set{
            long tmpValue = value;
            if(tmpValue < 0 )
                tmpValue = 0;
            PlayerPrefs.SetString("coins",tmpValue.ToString());
            PlayerPrefs.Save();
        }
    }
    
    /// <summary>
    /// Same string storage, zero default and negative clamping as coins.
    /// </summary>
    public static long tickets{
        get{
            String value = PlayerPrefs.GetString("tickets");
            if(!String.IsNullOrEmpty(value)){
                return long.Parse(value);
            }else return 0;
        }
        set{
            long tmpValue = value;
            if(tmpValue < 0 )
                tmpValue = 0;
            PlayerPrefs.SetString("tickets",tmpValue.ToString());
            PlayerPrefs.Save();
        }
    }
    
    public static string playerName{
        get{
            return PlayerPrefs.GetString("playerName");
        }
        set{
            PlayerPrefs.SetString("playerName",value);
            PlayerPrefs.Save();
        }
    }
    
    public static string playerId{
        get{
            return PlayerPrefs.GetString("playerId");
        }
        set{
            PlayerPrefs.SetString("playerId",value);
            PlayerPrefs.Save();
        }
    }
    
    public static string playerAvatar{
        get{
            return PlayerPrefs.GetString("playerAvatar");
        }
        set{
            PlayerPrefs.SetString("playerAvatar",value);
            PlayerPrefs.Save();
        }
    }
    
    public static int playerLevel{
        get{
            return PlayerPrefs.GetInt("playerLevel",0);
        }
        set{
            PlayerPrefs.SetInt("playerLevel",value);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// An int rather than a bool, defaulting to 0; any value is stored as given.
    /// </summary>
    public static int isAcceptedPolicy
    {
        get
        {
            return PlayerPrefs.GetInt("isAcceptedPolicy",0);
        }
        set
        {
            PlayerPrefs.SetInt("isAcceptedPolicy",value);
            PlayerPrefs.Save();
        }
    }
    
    public static int  playerXPLevel{
        get{
            return PlayerPrefs.GetInt("playerXPLevel",0);
        }
        set{
            PlayerPrefs.SetInt("playerXPLevel",value);
            PlayerPrefs.Save();
        }
    }
    
    /// <summary>
    /// Same string storage, zero default and negative clamping as coins.
    /// </summary>
    public static long playerXP{
        get{
            
            String value = PlayerPrefs.GetString("playerXP");
            if(!String.IsNullOrEmpty(value)){
                return long.Parse(value);
            }else return 0;
            
        }
        set{
            
            long tmpValue = value;
            
            if(tmpValue < 0)
                tmpValue = 0;
            
            PlayerPrefs.SetString("playerXP",tmpValue.ToString());
            PlayerPrefs.Save();
            
        }
    }
    
    /// <summary>
    /// A missing key reads as true, like firstLaunch.
    /// </summary>
    public static bool playAsGuest{
        get{
            if(PlayerPrefs.GetInt("playAsGuest",1) == 1)
            return true;
             else
                return false;
        }
        set{
            PlayerPrefs.SetInt("playAsGuest",(value)?1:0);
            PlayerPrefs.Save();
        }
    }
    
    /// <summary>
    /// With no stored value, returns yesterday at local midnight as the text of DateTime.ToBinary,
    /// so it can be parsed back with long.Parse and DateTime.FromBinary; this default is rebuilt on
    /// each read.
    /// </summary>
    public static string playerLastSession{
        get{
            DateTime date = DateTime.Now.Date.AddDays(-1);
            string value = PlayerPrefs.GetString("playerLastSession",date.ToBinary().ToString());
            return value;
        }
        set{
            PlayerPrefs.SetString("playerLastSession",value);
            PlayerPrefs.Save();
        }
    }
    
    /// <summary>
    /// Returns an empty string when never set.
    /// </summary>
    public static string playerTicketSession{
        get{
            string value = PlayerPrefs.GetString("playerTicketSession");
            return value;
        }
        set{
            PlayerPrefs.SetString("playerTicketSession",value);
            PlayerPrefs.Save();
        }
    }

    // Use this for initialization
    void Awake(){
        // Runs on every Awake of this component, but the setup acts only while its marker key is
        // missing.
        SetupGamePreferenceOnFirstLaunch();
    }
    
    /// <summary>
    /// Logs name, coins and tickets on one line; reading coins or tickets can throw as their
    /// getters do.
    /// </summary>
    public static void dump(){
        string s = "name: " + playerName + " coins: " + coins + " tickets: " + tickets;
        Debug.Log(s);
        
    }
    
    void SetupGamePreferenceOnFirstLaunch(){
        
        // The marker key is the text of this local 0, that is "0", stored with value 0; it is a
        // different key from the one the firstLaunch property uses.
        int firstLaunch = 0;
        // When the marker is absent, every existing pref is deleted first, so anything saved under
        // other keys before setup is lost, and then the starting values are written.
        if(!PlayerPrefs.HasKey(firstLaunch.ToString())){
            
            //DELETE PREF IF EXIST 
            PlayerPrefs.DeleteAll();
            PlayerPrefs.Save();
            
            
            //SET UP INITIAL VALUES
            PlayerPrefs.SetInt(firstLaunch.ToString(),firstLaunch);
            // These go through the property setters, each of which also saves; coins start at 1000
            // and the name at GUEST. Keys not set here, such as firstLaunch, keep their getter
            // defaults.
            coins = 1000;
            
            isSoundEnabled = true;
            audioVolume = .75f;
            sfxVolume = 1.0f;
            
            gameType = 1;
            
            playerName = "GUEST";
            
            showTutorial = true;
            
            adsEnabled = true;
            
            PlayerPrefs.Save();
            
        }
        
    }

}
