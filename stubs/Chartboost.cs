// Stand-in for the ad service's SDK: no ad is ever on screen here.
namespace ChartboostSDK
{
	public static class Chartboost
	{
		public static bool isImpressionVisible() { return false; }
	}
}
