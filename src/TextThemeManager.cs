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
        
        int mlevelTheme = PreferenceManager.levelTheme;
        UILabel mLabel = gameObject.GetComponent<UILabel>();
        
        // The stored theme number, 1 by default, must exist in THEME_TO_TEXT_COLOR_MAP. The object
        // needs a UILabel.
        mLabel.color = Constants.THEME_TO_TEXT_COLOR_MAP[mlevelTheme];
        Debug.Log("theme: " + mlevelTheme);
    }
}
