/*
 * Adds hygrometer description titles to the inherited radiosonde and general ones, each array
 * holding alternate titles for one field.
 */
namespace Description_Aggregator.Names
{
	class HygrometerDescriptionNames : RadiosondeDescriptionNames
	{
		//Hygrometer info - this is usually found
		public static string[] HygrometerNumberStrings = { "Hygrometer number", "hygroMirrorNumber" };

		/// <summary>
		/// Commas in this value are replaced with spaces before CSV output.
		/// </summary>
		public static string[] HygrometerLowTempCorrectionStrings = { "Low temperature correction" };

		//Bonus Balloon Pro info
		public static string[] HygrometerAttachedStrings = { "hygrometerAttached" };
		public static string[] MultipleHygrometersAttachedStrings = { "multipleHygrometersAttached" };
		public static string[] HygrometerChainNumber = { "hygrometerChainNumber" };
	}
}
