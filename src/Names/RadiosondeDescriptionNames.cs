namespace Description_Aggregator.Names
{
    /// <summary>
    /// Inherits the general description titles so one class gives access to both sets of names.
    /// </summary>
    class RadiosondeDescriptionNames : DescriptionNames
    {
		//Radiosonde info - this is usually found
		public static string[] RadiosondeNumberStrings = { "Vaisala number", "Radiosonde number", "iMetSerialNumber" };

		/// <summary>
		/// Title lists are checked in order, so earlier entries win when a file has both.
		/// </summary>
		public static string[] VaisalaHumicapSensorStrings = { "Vaisala humicap sensor" };
		//Radiation correction info
		public static string[] De1RadiationCorrectionStrings = { "Radiation correction" };
        /// <summary>
        /// Configuration-file title; the summary uses only the de1 radiation correction.
        /// </summary>
        public static string[] RawconfigApplyRadiationCorrectionStrings = { "applySolarRadiationCorrection" };
		public static string[] PressureSensorOffsetStrings = { "Pressure sensor offset", "Vaisala pressure offset" };
		//Geometric pressure offset correction
		public static string[] GeometricPressureOffsetCorrectionAppliedStrings = { "Geom Press Offset Corr" };

		//A to D conversion information
		public static string[] ADSystemStrings = { "A/D System" };
	}
}
