// Stand-in for iTween (Pixelplacement's tweening library for Unity), not iTween itself:
// only the members this project calls, written from their callers. No tween runs over time:
// the object is put at the end of the move at once, and an "oncomplete" method is called at once.
using System;
using System.Collections;
using System.Reflection;
using UnityEngine;

public static class iTween
{
	public enum EaseType { easeInQuad, easeInBack, easeOutElastic }

	// Keys are kept in lower case, so "easeType" and "easetype" are the same key.
	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i].ToString().ToLowerInvariant()] = args[i + 1];
		return table;
	}

	// "position" (a Vector3 or a Transform) or "x"/"y"/"z"; "islocal" for local coordinates.
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		bool local = args["islocal"] is bool && (bool)args["islocal"];
		Vector3 v = local ? t.localPosition : t.position;
		object position = args["position"];
		if (position is Transform)
			v = local ? ((Transform)position).localPosition : ((Transform)position).position;
		else if (position is Vector3)
			v = (Vector3)position;
		else
			v = Axes(args, v);
		if (local)
			t.localPosition = v;
		else
			t.position = v;
		Complete(target, args);
	}

	// "amount" or "x"/"y"/"z", added to the position.
	public static void MoveBy(GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		t.position = t.position + Amount(args);
		Complete(target, args);
	}

	public static void RotateTo(GameObject target, Vector3 rotation, float time)
	{
		target.transform.eulerAngles = rotation;
	}

	public static void RotateAdd(GameObject target, Vector3 amount, float time)
	{
		Transform t = target.transform;
		t.eulerAngles = t.eulerAngles + amount;
	}

	// "amount" or "x"/"y"/"z" in whole turns (0.25 is 90 degrees), added to the local rotation.
	public static void RotateBy(GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		t.localEulerAngles = t.localEulerAngles + Amount(args) * 360f;
		Complete(target, args);
	}

	static Vector3 Amount(Hashtable args)
	{
		if (args["amount"] is Vector3)
			return (Vector3)args["amount"];
		return Axes(args, new Vector3(0f, 0f, 0f));
	}

	static Vector3 Axes(Hashtable args, Vector3 v)
	{
		if (args.ContainsKey("x")) v.x = Convert.ToSingle(args["x"]);
		if (args.ContainsKey("y")) v.y = Convert.ToSingle(args["y"]);
		if (args.ContainsKey("z")) v.z = Convert.ToSingle(args["z"]);
		return v;
	}

	// The move is already over: the "oncomplete" method is called now on the scripts of
	// "oncompletetarget" (default: the moved object), with "oncompleteparams" if given.
	static void Complete(GameObject target, Hashtable args)
	{
		string method = args["oncomplete"] as string;
		if (method == null)
			return;
		GameObject receiver = args["oncompletetarget"] as GameObject;
		if (receiver == null)
			receiver = target;
		object[] callArgs = args.ContainsKey("oncompleteparams") ? new[] { args["oncompleteparams"] } : new object[0];
		foreach (UnityEngine.MonoBehaviour mb in receiver.GetComponents<UnityEngine.MonoBehaviour>())
		{
			for (Type type = mb.GetType(); type != null && type != typeof(UnityEngine.MonoBehaviour); type = type.BaseType)
			{
				MethodInfo m = FindMethod(type, method, callArgs.Length);
				if (m == null)
					continue;
				try
				{
					m.Invoke(mb, callArgs);
				}
				catch (TargetInvocationException e)
				{
					System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				}
				break;
			}
		}
	}

	static MethodInfo FindMethod(Type type, string name, int parameterCount)
	{
		foreach (MethodInfo m in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			if (m.Name == name && m.GetParameters().Length == parameterCount)
				return m;
		return null;
	}
}
