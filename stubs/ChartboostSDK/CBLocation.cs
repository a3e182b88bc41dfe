// Stands in for ChartboostSDK.CBLocation (Chartboost SDK for Unity).
// A plain stand-in: a named place in the game where an ad is cached and shown.
namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation("Default");

		private readonly string name;

		private CBLocation(string name)
		{
			this.name = name;
		}

		public override string ToString()
		{
			return name;
		}
	}
}
