// Stands in for the Tapjoy SDK (TapjoyUnity.Tapjoy): the connect result events the game subscribes to. The game
// itself never connects, so nothing raises them here. Nothing goes over the network.
namespace TapjoyUnity
{
	public static class Tapjoy
	{
		public delegate void OnConnectSuccessHandler();
		public delegate void OnConnectFailureHandler();

		public static event OnConnectSuccessHandler OnConnectSuccess;
		public static event OnConnectFailureHandler OnConnectFailure;
	}
}
