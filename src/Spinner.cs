/*
 * Runs a prize wheel: show resets the wheel and enables the spin button, onRotate picks one of
 * seven stop angles at random and tweens the wheel there over five seconds, and onComplete maps
 * that angle to a coin prize. The prize goes out as a SpinWheelResult through the static
 * OnSpinComplete event, shared by every Spinner. isDone keeps a spin from being scored twice, and
 * show must run again before the next spin because it rebuilds the angle table that onComplete
 * reverses.
 */
using UnityEngine;
using System;

public class Spinner : MonoBehaviour {
	
	
	 /// <summary>
	 /// Starts with an empty handler, so raising it with no subscribers does nothing.
	 /// </summary>
	 public static event Action<SpinWheelResult> OnSpinComplete = delegate {};
	
    /// <summary>
    /// Seven stops 51 degrees apart, from -51 to -357.
    /// </summary>
    private int[] startAngles;
    
    public GameObject mWheel;
	public GameObject mSpinBtn;
	public GameObject mSpinScreen;
       
    public UILabel mChipsLabel;
    
    public AudioClip mSfx;
    
    /// <summary>
    /// Prize labels; onComplete pairs them by position with the reversed angle table.
    /// </summary>
    string[] values = {
        "350 Coins","800 Coins","1200 Coins","500 Coins","450 Coins","1350 Coins","650 Coins"
    };
    
    
    private int chips = 0;
    
    private int endAngle;
    
    private bool isDone;

    // Use this for initialization
    void Start () {
        show();
    }
    
    // Update is called once per frame
    void Update () {
    }
    
    public void show(){
        startAngles = new int[]{-51,-102,-153,-204,-255,-306,-357};
        
        chips = 0;
        isDone = false;
        mSpinBtn.GetComponent<BoxCollider>().enabled = true;
        // Parks the wheel at the first stop before a spin.
        mWheel.transform.rotation  = Quaternion.Euler(0,0,-51);
		mSpinScreen.SetActive(true);
    }
	
    public void hide(){
		mSpinScreen.SetActive(false);
	}
	
    public void onRotate(){
		
        // Random.Range with int arguments excludes the upper bound, so each of the seven stops can
        // be picked.
        endAngle = startAngles[UnityEngine.Random.Range(0, startAngles.Length)];
        Debug.Log ("angle: " + endAngle);
        // Adds two full turns before the stop, e.g. -153 becomes -873; the rotation is absolute, so
        // the wheel stops at the stop that is scored.
        int angle = (endAngle - 720);
        
        GoTweenConfig tweenConfig = new GoTweenConfig();
        tweenConfig.rotation(new Vector3(0,0,angle),false);
        tweenConfig.easeType = GoEaseType.BackOut;
        tweenConfig.onComplete( (c) =>
        {
            onComplete();                       
        });
        
        
        Go.to (mWheel.transform, 5f, tweenConfig);
       
        // Disabling the button collider stops a second spin from starting while this tween runs.
        mSpinBtn.GetComponent<BoxCollider>().enabled = false;
        
    }
    
    public void onComplete(){
       
        if(!isDone)
        {
            isDone = true;
            Debug.Log ("here...");
            // After reversing, position k holds the stop that was at 6 - k, so -153, first at 2,
            // lands at 4 and pays values[4], 450 Coins.
            Array.Reverse(startAngles);
            
            int index = Array.FindIndex(startAngles, item => item == endAngle);
            Debug.Log ("index: " + index);
            
            if(index > 6)
                index -= 6;
            
            string value = values[index];
            Debug.Log(value);
            
            onDone(index);
        }
    }
    
    /// <summary>
    /// Matches the label back to a gold amount; every label yields WIN_TYPE_GOLD, and mTickets
    /// stays 0.
    /// </summary>
    private void onDone(int index){
        SpinWheelResult spinResult = new SpinWheelResult();
        string value = values[index];
        if(value.CompareTo("350 Coins") == 0)
        {
            spinResult.WIN_TYPE = SpinWheelResult.WIN_TYPE_GOLD;
            spinResult.mGold = 350;
            spinResult.mResultText = "350 Coins";
        }else if(value.CompareTo("800 Coins") == 0)
        {
            spinResult.WIN_TYPE = SpinWheelResult.WIN_TYPE_GOLD;
            spinResult.mGold = 800;
            spinResult.mResultText = "800 Coins";
        }else if(value.CompareTo("1200 Coins") == 0)
        {
           spinResult.WIN_TYPE = SpinWheelResult.WIN_TYPE_GOLD;
            spinResult.mGold = 1200;
            spinResult.mResultText = "1200 Coins";
        }else if(value.CompareTo("500 Coins") == 0)
        {
           spinResult.WIN_TYPE = SpinWheelResult.WIN_TYPE_GOLD;
            spinResult.mGold = 500;
            spinResult.mResultText = "500 Coins";
        }else if(value.CompareTo("450 Coins") == 0)
        {
            spinResult.WIN_TYPE = SpinWheelResult.WIN_TYPE_GOLD;
            spinResult.mGold = 450;
            spinResult.mResultText = "450 Coins";
        }else if(value.CompareTo("1350 Coins") == 0)
        {
           spinResult.WIN_TYPE = SpinWheelResult.WIN_TYPE_GOLD;
            spinResult.mGold = 1350;
            spinResult.mResultText = "1350 Coins";
        }else if(value.CompareTo("650 Coins") == 0)
        {
           spinResult.WIN_TYPE = SpinWheelResult.WIN_TYPE_GOLD;
            spinResult.mGold = 650;
            spinResult.mResultText = "650 Coins";
        }
		
		Debug.Log("Gold: " + spinResult.mGold + " Tick: " + spinResult.mTickets);
        
        if(OnSpinComplete != null){
			OnSpinComplete(spinResult);
		}
    }
}
