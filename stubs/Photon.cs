// Stand-in for Photon Unity Networking (PUN classic, the [PunRPC] era), not PUN itself:
// only the members this project calls, written from their callers. There is no game server:
// the rooms are made and joined in this one process, the player is alone in them, and an RPC
// reaches this player's own objects or nobody.
using System;
using System.Collections.Generic;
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

public class RoomInfo
{
	public string name { get; protected set; }
	public int playerCount { get; internal set; }
}

public class Room : RoomInfo
{
	public bool visible { get; set; }
	public bool open { get; set; }

	internal Room(string name) { this.name = name; }
}

public static class PhotonNetwork
{
	static readonly PhotonPlayer s_Player = new PhotonPlayer(1, "");
	static readonly List<Room> s_Rooms = new List<Room>();
	static Room s_Room;
	static bool s_Connected;

	// This player, ID 1.
	public static PhotonPlayer player { get { return s_Player; } }

	public static string playerName
	{
		get { return s_Player.name; }
		set { s_Player.name = value; }
	}

	// The room this player is in, or null.
	public static Room room { get { return s_Room; } }

	// Connects to the lobby of this process at once.
	public static bool ConnectUsingSettings(string gameVersion)
	{
		s_Connected = true;
		return true;
	}

	// The rooms made in this process, once connected.
	public static RoomInfo[] GetRoomList() { return s_Connected ? s_Rooms.ToArray() : new RoomInfo[0]; }

	// Makes a room of a new name and joins it.
	public static bool CreateRoom(string roomName)
	{
		if (!s_Connected || s_Rooms.Exists(r => r.name == roomName))
			return false;
		s_Rooms.Add(new Room(roomName));
		return JoinRoom(roomName);
	}

	// Joins a listed room, leaving the one this player is in.
	public static bool JoinRoom(string roomName)
	{
		Room joined = s_Connected ? s_Rooms.Find(r => r.name == roomName) : null;
		if (joined == null)
			return false;
		if (joined != s_Room)
		{
			if (s_Room != null)
				s_Room.playerCount--;
			joined.playerCount++;
			s_Room = joined;
		}
		return true;
	}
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
