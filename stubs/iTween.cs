// Stand-in for the iTween tween plug-in: each tween is a component on the tweened object that waits
// "delay", then runs linearly over "time" in its Update. Keys are read regardless of case.
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear }

	Hashtable args;
	Action<float> step;
	float clock;

	public static Hashtable Hash(params object[] pairs)
	{
		var hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i < pairs.Length; i += 2) hash[pairs[i]] = pairs[i + 1];
		return hash;
	}

	static float Number(Hashtable args, string key) => Convert.ToSingle(args[key] ?? 0);

	static void Launch(GameObject target, Hashtable args, Action<float> step)
	{
		var tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.step = step;
	}

	/// <summary>Sends onupdate the current value (an int when from and to are ints) to onupdatetarget.</summary>
	public static void ValueTo(GameObject target, Hashtable args)
	{
		float from = Number(args, "from"), to = Number(args, "to");
		bool ints = args["from"] is int && args["to"] is int;
		var receiver = args["onupdatetarget"] as GameObject ?? target;
		Launch(target, args, p => {
			float value = from + (to - from) * p;
			receiver.SendMessage((string)args["onupdate"], ints ? (object)(int)MathF.Round(value) : value);
		});
	}

	public static void MoveFrom(GameObject target, Hashtable args)
	{
		var t = target.transform;
		float from = Number(args, "y"), to = t.position.y;
		Launch(target, args, p => {
			var position = t.position;
			position.y = from + (to - from) * p;
			t.position = position;
		});
	}

	public static void ScaleFrom(GameObject target, Hashtable args)
	{
		var t = target.transform;
		Vector3 from = (Vector3)args["scale"], to = t.localScale;
		Launch(target, args, p => t.localScale = from + (to - from) * p);
	}

	/// <summary>Fades the alpha of the object's Text or Image.</summary>
	public static void FadeFrom(GameObject target, Hashtable args)
	{
		var graphic = target.GetComponent<Graphic>();
		float from = Number(args, "a"), to = graphic.color.a;
		Launch(target, args, p => graphic.color.a = from + (to - from) * p);
	}

	public static int Count(GameObject target) => target.GetComponents<iTween>().Length;

	/// <summary>Ends the object's tweens where they stand.</summary>
	public static void Stop(GameObject target)
	{
		foreach (var tween in target.GetComponents<iTween>()) Destroy(tween);
	}

	void Update()
	{
		clock += Time.deltaTime;
		float delay = Number(args, "delay"), time = Number(args, "time");
		if (clock < delay) return;
		float p = time > 0 ? Math.Min(1, (clock - delay) / time) : 1;
		step(p);
		if (p < 1) return;
		Destroy(this);
		if (args["oncomplete"] is string done) gameObject.SendMessage(done);
	}
}
