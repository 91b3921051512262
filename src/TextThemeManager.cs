using UnityEngine;

public class TextThemeManager : MonoBehaviour {

    // Use this for initialization
    void Start () {
	    updateTextColor();
    }
	
    // Update is called once per frame
    void Update () {
	    
    }
    
    private void updateTextColor(){
        
        int levelTheme = PreferenceManager.levelTheme;
        UILabel label = gameObject.GetComponent<UILabel>();
        
        // The stored theme number, 1 by default, must exist in THEME_TO_TEXT_COLOR_MAP. The object
        // needs a UILabel.
        label.color = Constants.THEME_TO_TEXT_COLOR_MAP[levelTheme];
        Debug.Log("theme: " + levelTheme);
    }
}
