// Stand-in for the iTween library, which no registry serves: a move takes no time; it sets the
// position at once, then sends "oncomplete" to "onCompleteTarget".
using System.Collections;
using UnityEngine;

public class iTween {
	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Move(target, args, 0); }
	public static void MoveAdd(GameObject target, Hashtable args) { Move(target, args, target.transform.position.x); }

	static void Move(GameObject target, Hashtable args, float from)
	{
		target.transform.position.x = from + (float)args["x"];
		if (args.Contains("oncomplete"))
			((GameObject)args["onCompleteTarget"]).SendMessage((string)args["oncomplete"]);
	}
}
