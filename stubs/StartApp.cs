// Stand-in for the StartApp ad SDK: shows no splash, only prints that it would.
using UnityEngine;

namespace StartApp
{
	public static class StartAppWrapper
	{
		public static void showSplash() => Host.Say("StartApp splash shown");
	}
}
