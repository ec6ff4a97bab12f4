// A small working replacement for iTween, the tweening library, with only what the scripts call:
// Hash and MoveTo. It moves at an even pace whatever the easetype: no easing curves.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

	public enum EaseType { linear, easeOutElastic }

	Hashtable args;
	float elapsed;
	bool moving;
	Vector3 from;

	/// <summary>Pairs of key and value.</summary>
	public static Hashtable Hash (params object[] args) {
		Hashtable hash = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2) hash [args [i]] = args [i + 1];
		return hash;
	}

	/// <summary>
	/// After "delay" and then "time" seconds of game time, the target stands at the "x", "y" and
	/// "z" given ("islocal": its localPosition), and "oncomplete" is sent to "oncompletetarget". A
	/// MoveTo identical to one still under way on the same object is dropped.
	/// </summary>
	public static void MoveTo (GameObject target, Hashtable args) {
		foreach (Component c in target.components) {
			iTween other = c as iTween;
			if (other != null && Same (other.args, args)) return;
		}
		target.AddComponent<iTween> ().args = args;
	}

	static bool Same (Hashtable a, Hashtable b) {
		if (a.Count != b.Count) return false;
		foreach (DictionaryEntry e in a) if (!b.ContainsKey (e.Key) || !Equals (e.Value, b [e.Key])) return false;
		return true;
	}

	float Get (string key, float otherwise) { return args.ContainsKey (key) ? System.Convert.ToSingle (args [key]) : otherwise; }

	bool local { get { return args.ContainsKey ("islocal") && (bool)args ["islocal"]; } }

	void Update () {
		elapsed += Time.deltaTime;
		float delay = Get ("delay", 0f), time = Get ("time", 1f);
		if (elapsed < delay) return;
		if (!moving) {
			moving = true;
			from = local ? transform.localPosition : transform.position;
		}
		float p = time <= 0f ? 1f : System.Math.Min (1f, (elapsed - delay) / time);
		Vector3 to = new Vector3 (Get ("x", from.x), Get ("y", from.y), Get ("z", from.z));
		Vector3 at = p >= 1f ? to : from + new Vector3 ((to.x - from.x) * p, (to.y - from.y) * p, (to.z - from.z) * p);
		if (local) transform.localPosition = at; else transform.position = at;
		if (p < 1f) return;
		gameObject.components.Remove (this);
		if (args.ContainsKey ("oncomplete")) {
			GameObject onCompleteTarget = args.ContainsKey ("oncompletetarget") ? (GameObject)args ["oncompletetarget"] : gameObject;
			onCompleteTarget.SendMessage ((string)args ["oncomplete"]);
		}
	}
}
