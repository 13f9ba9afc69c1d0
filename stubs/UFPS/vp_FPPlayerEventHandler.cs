// Stands in for UFPS's vp_FPPlayerEventHandler and its vp_Message<V>: the player's messages the game sends
// (CameraGroundStomp, CameraBombShake: camera shakes of a strength). Each message keeps the values sent and raises
// Received, to which a camera part may listen.
using System;
using System.Collections.Generic;
using UnityEngine;

public class vp_Message<V>
{
	public readonly string Name;
	/// <summary>Every value sent, in order.</summary>
	public readonly List<V> Sent = new List<V>();
	public event Action<V> Received;

	public vp_Message(string name) { Name = name; }

	public void Send(V value)
	{
		Sent.Add(value);
		if (Received != null) Received(value);
	}
}

public class vp_FPPlayerEventHandler : MonoBehaviour
{
	/// <summary>A stomp shakes the camera (strength).</summary>
	public vp_Message<float> CameraGroundStomp = new vp_Message<float>("CameraGroundStomp");
	/// <summary>A blast shakes the camera (strength).</summary>
	public vp_Message<float> CameraBombShake = new vp_Message<float>("CameraBombShake");
}
