using System;

namespace Description_Aggregator.Names
{
	/// <summary>
	/// Every time you add one of these to the list, make sure it is implemented in the appropriate de1 program.
	/// Descriptions are found via case insensitive string matching with power given to the de1 writers for
	/// renaming the fields however they wish.
	/// </summary>
    public class DescriptionNames
    {
		//General flight info - found in all sonde files
		public static string[] FlightNumberStrings = { "Flight number", "balloonProFlightName" };
		/// <summary>
		/// The date is expected as three dash-separated parts, which the output step reverses into
		/// slash form.
		/// </summary>
		public static string[] DateStrings = { "Date [GMT]" };
		public static string[] TimeStrings = { "Time [GMT]" };

		//Location and instrument info - found in all sonde files
		public static string[] LocationStrings = { "Location", "stationName" };
		/// <summary>
		/// The first title is the de1 name and the second the configuration name; lookup returns
		/// the first one that has a value.
		/// </summary>
		public static string[] StationLongitudeStrings = { "Longitude", "stationLongitude" }; //found in all de1 and header files
		public static string[] StationLatitudeStrings = { "Latitude", "stationLatitude" };  //found in all de1 and header files
		public static string[] De1LaunchAltitudeStrings = { "Launch altitude (km)" };
		/// <summary>
		/// Not read by the aggregator output.
		/// </summary>
		public static string[] RawconfigLaunchAltitudeStrings = { "stationAltitude" };

		//Balloon Pro Launch Configuration Parameters - found in most flights after 2008
		public static string[] SurfacePressureStrings = { "Surface pressure (mb)", "stationPressure" };
		public static string[] SurfaceTemperatureStrings = { "Surface temperature (deg)", "stationTemperature" };
		public static string[] SurfaceHumidityStrings = { "Surface humidity (%)", "stationHumidity" };
		public static string[] InstrumentTypeStrings = { "Instrument type", "Instrument Type" };
		public static string[] ManipulatedDataFieldsStrings = { "Manipulated Data Fields" };
		public static string[] PressureAltitudeSourceStrings = { "Pressure/altitude source", "pressureAltitudeDataSource" };
		//Pressure and altitude parameters are found in all non-EWKS de1 files pressureAltitudeDataSource=1
		public static string[] PressureSourceStrings = { "Pressure data source" };
		public static string[] AltitudeSourceStrings = { "Altitude data source" };

		//Reprocessing Start Times
		public static string[] StartAtDifferentDateTimeStrings = { "startAtDifferentDateTime" };
		/// <summary>
		/// Reprocessing fields are not part of the summary columns.
		/// </summary>
		public static string[] ReprocessingStartDateTimeStrings = { "reprocessingStartDateTime" };
    }
}
