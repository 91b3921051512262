// Stand-in for NGUI, the UI library of the game's screens, not NGUI itself: widgets that hold what
// they would draw, a grid over its transform's children, and NGUITools.PlaySound, which keeps what
// played in mPlayed.
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = string.Empty;
	public Color color;
}

public class UISlider : MonoBehaviour
{
	public float value;
}

public class UITexture : MonoBehaviour
{
	public Texture mainTexture;
}

public class UI2DSprite : MonoBehaviour
{
	public Sprite sprite2D;
}

public class UIGrid : MonoBehaviour
{
	public Transform GetChild(int index)
	{
		return transform.GetChild(index);
	}

	public List<Transform> GetChildList()
	{
		List<Transform> list = new List<Transform>();
		for(int index = 0; index < transform.childCount; index++)
			list.Add(transform.GetChild(index));
		return list;
	}
}

public static class NGUITools
{
	public static List<AudioClip> mPlayed = new List<AudioClip>();

	/// <summary>
	/// Plays the clip once at the listener's volume; nothing for null.
	/// </summary>
	public static void PlaySound(AudioClip clip)
	{
		if(clip != null) {
			mPlayed.Add(clip);
			Debug.Log("sound: " + clip.name + " (volume " + AudioListener.volume + ")");
		}
	}
}
