/*
 * Lists ozonesonde column header titles with their short aliases, each array naming one column;
 * HeaderNames.ContainsHeader collects these and the inherited lists by reflection and tests a
 * header for exact, case-sensitive equality.
 */
namespace Description_Aggregator.Names
{
    class OzonesondeHeaderNames : RadiosondeHeaderNames
    {
		//Ozonesonde - found in some files
		public static string[] OzonePressureStrings = { "Ozone Partial Pressure", "O3 P", "Ozone P" };
		public static string[] OzoneMixingRatioStrings = { "Ozone Mixing Ratio", "O3 Mr", "OzoneMr", "O3 M" };
		public static string[] OzoneCellCurrentStrings = { "Ozonesonde Cell Current", "O3 Cell I", "O3ICell", "CURRNT" };
		/// <summary>
		/// "Pump" and "TBOX" are accepted as pump temperature, matched only when the header equals
		/// them exactly.
		/// </summary>
		public static string[] OzonePumpTemperatureStrings = { "Ozonesonde Pump Temperature", "T Pump", "Pump", "TBOX" };
		public static string[] OzoneBatteryStrings = { "Ozonesonde Battery Voltage", "O3Bat" };
		public static string[] OzonePumpCurrentStrings = { "Ozonesonde Pump Current", "I Pump" };
		public static string[] TotalColumnOzoneStrings = { "Total Column Ozone", "Total Column O3" };
		public static string[] TotalColumnOzoneWithExtrapolationStrings = { "Total Column w/ Extrap Ozone", "Total w/ Extrap O3" };
		public static string[] TotalColumnOzoneSBUVStrings = { "Total Column w/ SBUV Ozone", "Total w/ SBUV O3" };
		public static string[] OzonesondeFlagStrings = { "O3 Flag" };
	}
}
