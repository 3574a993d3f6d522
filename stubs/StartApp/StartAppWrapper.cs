// Stand-in for StartApp's back-key ad: a back press shows the loaded ad and says true, else false.
using UnityEngine;

namespace StartApp
{
	public static class StartAppWrapper
	{
		private static bool loaded;

		static StartAppWrapper()
		{
			Engine.Unloaded += Reset;
		}

		private static void Reset()
		{
			loaded = false;
		}

		public static void loadAd()
		{
			if (!AdStandIn.NoFill)
			{
				loaded = true;
			}
		}

		public static bool onBackPressed(string gameObjectName)
		{
			if (!loaded || AdStandIn.NoFill)
			{
				return false;
			}
			loaded = false;
			Debug.Log("StartApp interstitial shown");
			return true;
		}
	}
}
