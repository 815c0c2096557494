/*
 * Lists hygrometer column header titles, each array holding alternate spellings of one column.
 * Given this type, HeaderNames.ContainsHeader gathers the public static string arrays by
 * reflection, inherited ones included, into one flat list and checks a header for an exact,
 * case-sensitive match against it.
 */
namespace Description_Aggregator.Names
{
    class HygrometerHeaderNames : RadiosondeHeaderNames
    {
		//Hygrometer - not always there but should be
		public static string[] HygrometerFrostCoverageStrings = { "Hygrometer Frost Coverage", "Frost" }; //1 = ice, 0 = none
		/// <summary>
		/// A header "Frost" matches the list above exactly, but "Filt Frost" matches only this one,
		/// since no partial matching is done.
		/// </summary>
		public static string[] HygrometerFilteredFrostCoverageStrings = { "Hygrometer Filtered Frost Coverage", "Filt Frost" }; //1 = ice, 0 = none
		public static string[] HygrometerTP2Strings = { "TP2" };
		public static string[] HygrometerAmbientSunlightStrings = { "Hygrometer Sunlight" };
		/// <summary>
		/// Still listed, so a file with this deprecated column title is still recognised as having
		/// a known header.
		/// </summary>
		public static string[] HygrometerLowSunlightStrings = { "Hygrometer Low Sunlight (deprecated)" };
		public static string[] HygrometerFrostpointADCStrings = { "Hygrometer Frostpoint ADC" };
		public static string[] HygrometerOpticsTemperatureADCStrings = { "Hygrometer Optics Block Temperature ADC" };
		public static string[] HygrometerOpticsTemperatureStrings = { "Hygrometer Optics Block Temperature" };
		public static string[] HygrometerOpticsHeaterStrings = { "Hygrometer Optics Block Heater" };
		public static string[] HygrometerMirrorHeaterStrings = { "Hygrometer Mirror Heater" };
		/// <summary>
		/// "P Int" is the short title that counts as hygrometer pressure, distinct from "Hygrometer
		/// Pressure Raw" on the next line.
		/// </summary>
		public static string[] HygrometerPressureStrings = { "Hygrometer Pressure", "P Int" };
		public static string[] HygrometerPressureRawStrings = { "Hygrometer Pressure Raw" };
		public static string[] HygrometerPressureSensorTemperatureStrings = { "Hygrometer Pressure Sensor Temperature" };
		public static string[] HygrometerGeopotAltitudeStrings = { "Hygrometer Geopot Altitude" };
		public static string[] HygrometerAVRAverageFrostpointStrings = { "Hygrometer AVR-Averaged Frostpoint" };
		public static string[] HygrometerBatteryVoltageStrings = { "Hygrometer Battery Voltage" };
		public static string[] HygrometerMirrorNumberStrings = { "Hygrometer Mirror Number" };
		public static string[] HygrometerCal0Strings = { "Hygrometer Calibration at 0 deg C" };
		public static string[] HygrometerCal45Strings = { "Hygrometer Calibration at -45 deg C" };
		public static string[] HygrometerCal79Strings = { "Hygrometer Calibration at -79 deg C" };
		/// <summary>
		/// Short aliases like "Hyg" and "FrostPoint" match only a header written exactly that way,
		/// since the lookup compares whole strings with case.
		/// </summary>
		public static string[] HygrometerFrostpointStrings = { "Hygrometer Frostpoint Temperature", "TFp Hyg", "TFpHyg", "Hyg", "FrostPoint" };
		public static string[] HygrometerWaterVaporMixingRatioStrings = { "Hygrometer WV Mixing Ratio", "H2O Mr", "Water" };
		public static string[] HygrometerRelativeHumidityStrings = { "Hygrometer Relative Humidity", "RH FP" };
		public static string[] HygrometerRelativeHumidityOverIceStrings = { "Hygrometer Relative Humidity Over Ice", "RHI FP" };
		public static string[] HygrometerCondensateStrings = { "Hygrometer Condensate", "Co" };
		public static string[] HygrometerFlagStrings = { "Hygrometer Flag", "H2O Flag" };
		public static string[] TotalColumnWaterStrings = { "Total Column Water (liquid)", "IPW FP" };
	}
}
