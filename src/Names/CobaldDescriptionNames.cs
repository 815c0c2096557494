/*
 * Lists the description title for the Cobald serial number.
 */
namespace Description_Aggregator.Names
{
    class CobaldDescriptionNames : DescriptionNames
    {
		public static string[] CobaldSondeNumberDe1Strings = { "Cobald serial number" };
	}
}
