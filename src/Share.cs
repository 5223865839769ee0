using UnityEngine;

public class Share : MonoBehaviour {
	/// <summary>
	/// Last instance to run Awake; pref2 plays the hit sound through it.
	/// </summary>
	public static Share _instance;
	public AudioClip hitClip;  //击球音效

	void Awake()
	{
		_instance = this;
	}

	//播放击球音效
	public void HitSound()
	{
		gameObject.GetComponent<AudioSource>().PlayOneShot(hitClip);
	}
}
