// Stand-in for Photon Unity Networking (PUN classic, the [PunRPC] era), not PUN itself:
// only the members this project calls, written from their callers. There is no game server:
// the player sits alone in an offline room, so an RPC reaches this player's own objects or nobody.
using System;
using System.Reflection;
using UnityEngine;

namespace Photon
{
	public class MonoBehaviour : UnityEngine.MonoBehaviour
	{
		// The PhotonView on the same GameObject.
		public PhotonView photonView { get { return PhotonView.Get(this); } }
	}
}

[AttributeUsage(AttributeTargets.Method)]
public sealed class PunRPC : Attribute { }

public enum PhotonTargets { All, OthersBuffered }

public class PhotonStream { }

public class PhotonMessageInfo { }

public class PhotonPlayer
{
	public int ID { get; private set; }
	public string name { get; set; }

	internal PhotonPlayer(int id, string name)
	{
		ID = id;
		this.name = name;
	}
}

public class RoomInfo { }

public class Room : RoomInfo
{
	public string name { get; private set; }
	public bool visible { get; set; }
	public bool open { get; set; }

	internal Room(string name) { this.name = name; }
}

public static class PhotonNetwork
{
	static readonly PhotonPlayer s_Player = new PhotonPlayer(1, "");
	static readonly Room s_Room = new Room("offline room");

	// This player, ID 1.
	public static PhotonPlayer player { get { return s_Player; } }

	public static string playerName
	{
		get { return s_Player.name; }
		set { s_Player.name = value; }
	}

	public static Room room { get { return s_Room; } }

	// No server to list rooms from.
	public static RoomInfo[] GetRoomList() { return new RoomInfo[0]; }
}

public class PhotonView : Photon.MonoBehaviour
{
	public static PhotonView Get(Component component) { return component.GetComponent<PhotonView>(); }

	// Calls the [PunRPC] method of that name on each script of this GameObject at once when the
	// targets include this player; Others... reach nobody, this player being alone in the room.
	public void RPC(string methodName, PhotonTargets target, params object[] parameters)
	{
		if (target == PhotonTargets.OthersBuffered)
			return;
		object[] args = parameters ?? new object[0];
		int called = 0;
		foreach (UnityEngine.MonoBehaviour mb in gameObject.GetComponents<UnityEngine.MonoBehaviour>())
		{
			for (Type type = mb.GetType(); type != null && type != typeof(UnityEngine.MonoBehaviour); type = type.BaseType)
			{
				object[] callArgs;
				MethodInfo m = FindRpc(type, methodName, args, out callArgs);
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
				called++;
				break;
			}
		}
		if (called == 0)
			Debug.Log("PhotonView of '" + name + "' has no method \"" + methodName + "\" marked with the [PunRPC] attribute that takes these parameters.");
	}

	// The arguments must fit the parameters; a last PhotonMessageInfo parameter is filled in.
	static MethodInfo FindRpc(Type type, string name, object[] args, out object[] callArgs)
	{
		callArgs = null;
		foreach (MethodInfo m in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
		{
			if (m.Name != name || !m.IsDefined(typeof(PunRPC), false))
				continue;
			ParameterInfo[] ps = m.GetParameters();
			bool withInfo = ps.Length == args.Length + 1 && ps[ps.Length - 1].ParameterType == typeof(PhotonMessageInfo);
			if (ps.Length != args.Length && !withInfo)
				continue;
			bool fits = true;
			for (int i = 0; i < args.Length && fits; i++)
			{
				Type p = ps[i].ParameterType;
				fits = args[i] == null ? !p.IsValueType : p.IsInstanceOfType(args[i]);
			}
			if (!fits)
				continue;
			callArgs = args;
			if (withInfo)
			{
				callArgs = new object[args.Length + 1];
				args.CopyTo(callArgs, 0);
				callArgs[args.Length] = new PhotonMessageInfo();
			}
			return m;
		}
		return null;
	}
}
