using UnityEngine;

/// <summary>
/// Pattern reads mBingoNumber.mIsSelected, not this component's mIsSelected.
/// </summary>
public class BingoComponent : MonoBehaviour
{
	public BingoNumber mBingoNumber;
	public bool mIsSelected = false;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
