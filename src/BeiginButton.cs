using UnityEngine;

public class BeiginButton : MonoBehaviour {
	/// <summary>
	/// Last instance to run Awake; pref2 reads condition through it.
	/// </summary>
	public static BeiginButton _instance;
	public int condition;  //当前界面：2规则页，3挑选人物，5成长值

	void Awake()
	{
		_instance = this;
	}
}
