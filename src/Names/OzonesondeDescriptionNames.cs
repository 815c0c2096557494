/*
 * Lists ozonesonde description titles on top of the inherited radiosonde and general ones, and
 * several arrays pair a de1-style title with a camel-case key for the same value. The aggregator
 * hands an array to each description dictionary in turn, fle2, then fle, then de1, and keeps the
 * first non-blank result, so any title in the array can supply the field.
 */
namespace Description_Aggregator.Names
{
    class OzonesondeDescriptionNames : RadiosondeDescriptionNames
    {
		//Ozonesonde info - this is usually found
        public static string[] OzonesondeNumberStrings = { "Ozone sonde number", "ozoneSerialNumber" };

		//Solution info
		public static string[] OzonesondeSolutionStrings = { "Solution", "ozoneSolution" };

		//Ozonesonde sample flowrate info
        public static string[] FlowrateStrings = { "Time (sec) to pump 100 ml", "ozonePumpFlowrate" };
        /// <summary>
        /// Lab temperature and humidity go to the "Ozone lab temp" and "Ozone lab hum" CSV columns.
        /// </summary>
        public static string[] LabTemperatureStrings = { "Lab temp. for flowrate", "ozoneLabTemperature" };
        public static string[] LabHumidityStrings = { "Lab humidity for flowrate", "ozoneLabHumidity" };
        public static string[] FlowrateRHCorrectionStrings = { "Dry flowrate correction", "ozoneRHFlowrateCorrection" };

		//Ozonesonde prep background current info
        public static string[] PrepBackgroundNo1Strings = { "Prep background #1 (uA)", "Background current #1 (uA)", "backgroundCurrentBeforeExposureToO3" };
        /// <summary>
        /// Each background array also accepts the "Background current #n" title, so both spellings
        /// fill the same CSV column.
        /// </summary>
        public static string[] PrepBackgroundNo2Strings = { "Prep background #2 (uA)", "Background current #2 (uA)", "backgroundCurrent10MinutesAfterO3Exposure" };

		//Ozonesonde flight background current info
        public static string[] BackgroundCurrentStrings = { "Background current (uA)", "Ozone background", "ozoneCellBackground" };

		//Ozonesonde pump efficiency correction
		public static string[] CoefficientsStrings = { "Coefficients", "pumpEfficiencyCorrection" };
		public static string[] OzonePumpCorrectionFileStrings = { "Ozone pump correction file", "pumpEfficiencyCoefficientsFile" };
        /// <summary>
        /// Only pc0 has a long title; pc1 to pc3 match their short names alone, and each fills its
        /// own CSV column.
        /// </summary>
        public static string[] PumpCoeff0Strings = { "Pump coefficient pc0", "pc0" };
        public static string[] PumpCoeff1Strings = { "pc1" };
        public static string[] PumpCoeff2Strings = { "pc2" };
        public static string[] PumpCoeff3Strings = { "pc3" };
		public static string[] PumpEffCorrPressuresStrings = { "Pump eff corr pressures" };
		public static string[] PumpEffCorrValuesStrings = { "Pump eff corr values" };
		public static string[] PumpEffInterpolationStrings = { "Pump eff interpolation" };

		//Bonus Balloon Pro info
		public static string[] OzonesondeAttachedStrings = { "ozonesondeAttached" };
		public static string[] MultipleOzonesondesAttachedStrings = { "multipleOzonesondesAttached" };
		public static string[] OzonesondeChainNumber = { "ozonesondeChainNumber" };
    }
}
