// Stands in for SmartLocalization.SmartCultureInfo (Smart Localization for Unity).
// A plain stand-in: a language as the game names it.
namespace SmartLocalization
{
	public class SmartCultureInfo
	{
		public string languageCode;

		public SmartCultureInfo(string languageCode)
		{
			this.languageCode = languageCode;
		}
	}
}
