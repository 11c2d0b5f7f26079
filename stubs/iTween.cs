// Stand-in for the iTween tween library: the tweens this game starts, each run as a component on
// its target in the engine's frames on scaled time. Every ease is a straight line, and a tween
// ends exactly on its target; pingPong loops for ever.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, spring, easeInSine, easeInCirc, easeInOutSine }
	public enum LoopType { pingPong }

	string kind;
	Hashtable args;
	float delay, time, elapsed;
	Vector3 from, to;
	bool running, preset;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", args); }
	public static void PunchScale(GameObject target, Hashtable args) { Launch(target, "punch", args); }
	public static void AudioTo(GameObject target, Hashtable args) { Launch(target, "audio", args); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, "value", args); }

	/// <summary>Sets the given scale at once and tweens back to the scale the target had.</summary>
	public static void ScaleFrom(GameObject target, Hashtable args)
	{
		iTween t = Launch(target, "scale", args);
		t.to = target.transform.localScale;
		t.from = t.Target(t.to);
		target.transform.localScale = t.from;
		t.preset = true;
	}

	static iTween Launch(GameObject target, string kind, Hashtable args)
	{
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.args = args;
		t.time = args.ContainsKey("time") ? t.F("time") : 1f;
		t.delay = args.ContainsKey("delay") ? t.F("delay") : 0f;
		return t;
	}

	float F(string key) { return Convert.ToSingle(args[key]); }

	void Start()
	{
		if (delay <= 0) Begin();
	}

	void Begin()
	{
		running = true;
		// As in iTween, a tween that starts ends the running one of its kind on the target.
		foreach (iTween other in gameObject.components.OfType<iTween>().ToList())
		{
			if (other != this && other.running && other.kind == kind && kind != "value") Destroy(other);
		}
		if (!preset)
		{
			from = kind == "value" ? new Vector3(F("from"), 0, 0) : Get();
			to = kind == "punch" ? from : Target(from);
		}
	}

	void Update()
	{
		if (!running)
		{
			delay -= Time.deltaTime;
			if (delay > 0.0001f) return;
			Begin();
		}
		elapsed += Time.deltaTime;
		float p = time > 0 && elapsed < time - 0.0001f ? elapsed / time : 1f;
		if (kind == "punch") Set(from + Target(Vector3.zero) * (float)Math.Sin(Math.PI * p));
		else Set(p >= 1f ? to : Vector3.Lerp(from, to, p));
		if (p < 1f) return;
		if (Equals(args["looptype"], LoopType.pingPong))
		{
			Vector3 end = to;
			to = from;
			from = end;
			elapsed = 0;
		}
		else Destroy(this);
	}

	// The given axes (x, y, z), the volume or the end value; axes not given keep v's.
	Vector3 Target(Vector3 v)
	{
		if (kind == "audio") return new Vector3(F("volume"), 0, 0);
		if (kind == "value") return new Vector3(F("to"), 0, 0);
		return new Vector3(args.ContainsKey("x") ? F("x") : v.x, args.ContainsKey("y") ? F("y") : v.y, args.ContainsKey("z") ? F("z") : v.z);
	}

	bool Local { get { return Equals(args["islocal"], true); } }
	AudioSource Source { get { return args["audiosource"] as AudioSource ?? GetComponent<AudioSource>(); } }

	Vector3 Get()
	{
		if (kind == "move") return Local ? transform.localPosition : transform.position;
		if (kind == "rotate") return transform.localEulerAngles;
		if (kind == "audio") return new Vector3(Source.volume, 0, 0);
		return transform.localScale;
	}

	void Set(Vector3 v)
	{
		if (kind == "move" && Local) transform.localPosition = v;
		else if (kind == "move") transform.position = v;
		else if (kind == "rotate") transform.localEulerAngles = v;
		else if (kind == "audio") Source.volume = v.x;
		else if (kind == "value")
		{
			foreach (MonoBehaviour m in gameObject.components.OfType<MonoBehaviour>().ToList()) Engine.Send(m, (string)args["onupdate"], v.x);
		}
		else transform.localScale = v;
	}
}
