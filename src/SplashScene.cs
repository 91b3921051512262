/*
 * Loads PreLoginScene by name three seconds after this component starts.
 */
using UnityEngine;

public class SplashScene : MonoBehaviour {

    // Use this for initialization
    void Start () {
	    Invoke ("loadScene", 3);
    }
	
    private void loadScene(){
		Application.LoadLevel("PreLoginScene");
    }

}
