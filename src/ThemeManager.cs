/*
 * On start, replaces this object's UI2DSprite image with the same-named sprite from Resources in
 * the folder for the stored level theme, so theme 2 with sprite bg loads 2_theme/bg; if none is
 * found the current image stays.
 */
using UnityEngine;

public class ThemeManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
		updateTheme();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void updateTheme(){
		
		string theme = getThemeFolder();
		UI2DSprite sprite = gameObject.GetComponent<UI2DSprite>();
		
		if(sprite!=null){
		    string name = sprite.sprite2D.name;
			Sprite spriteInstance = Resources.Load<Sprite>(theme + "/" + name);
			
			if(spriteInstance != null)
				gameObject.GetComponent<UI2DSprite>().sprite2D = spriteInstance;
		}
		
		 
		

	}
	
	string getThemeFolder(){
		string theme = "_theme";
		theme = PreferenceManager.levelTheme + theme;
		return theme;
	}
}
