// Stands in for the Tapjoy SDK (TapjoyUnity.Tapjoy): Connect succeeds at once and raises OnConnectSuccess; a test can
// make the next Connect fail (raising OnConnectFailure) with FailNextConnect. Nothing goes over the network.
using UnityEngine;

namespace TapjoyUnity
{
	public static class Tapjoy
	{
		public delegate void OnConnectSuccessHandler();
		public delegate void OnConnectFailureHandler();

		public static event OnConnectSuccessHandler OnConnectSuccess;
		public static event OnConnectFailureHandler OnConnectFailure;

		static bool s_FailNext;
		public static bool IsConnected { get; private set; }
		public static int connectCount;

		/// <summary>Connects (at once): OnConnectSuccess, or OnConnectFailure after FailNextConnect.</summary>
		public static void Connect(string sdkKey)
		{
			connectCount++;
			bool ok = !s_FailNext;
			s_FailNext = false;
			IsConnected = ok;
			Debug.Log("Tapjoy: connect " + (ok ? "succeeded" : "failed"));
			if (ok) { if (OnConnectSuccess != null) OnConnectSuccess(); }
			else if (OnConnectFailure != null) OnConnectFailure();
		}

		public static void Connect() { Connect(""); }

		/// <summary>For tests: the next Connect fails.</summary>
		public static void FailNextConnect() { s_FailNext = true; }

		/// <summary>Not connected, no handlers, as at a program start.</summary>
		public static void Reset()
		{
			OnConnectSuccess = null;
			OnConnectFailure = null;
			s_FailNext = false;
			IsConnected = false;
			connectCount = 0;
		}
	}
}
