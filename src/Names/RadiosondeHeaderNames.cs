/*
 * Holds lists of alternative header spellings for radiosonde and GPS data columns, with one public
 * static string array per measured quantity. Each array gives a spelled-out name first, then
 * shorter variants such as "Praw" or "GPS lat". The arrays are static and not readonly, so every
 * instance shares them and any code can replace an array or change its entries.
 */
using System;
using System.Linq;

namespace Description_Aggregator.Names
{
    /// <summary>
    /// Adds only static members to HeaderNames, so an instance holds no state of its own beyond
    /// what the base class carries.
    /// </summary>
    public class RadiosondeHeaderNames : HeaderNames
    {
        public RadiosondeHeaderNames()
        {
        }

        /// <summary>
        /// The De1 lists give pressure and altitude in three forms each ("Pressure", "Press",
        /// "PRESS"), without the "Radiosonde" prefix used by RadiosondePressureStrings.
        /// </summary>
        public static String[] De1PressureStrings = { "Pressure", "Press", "PRESS" };
        public static String[] De1AltitudeStrings = { "Altitude", "Alt", "ALT" };

        public static String[] RadiosondePressureStrings = { "Radiosonde Pressure" };

        // Radiosonde Data
        public static String[] RadiosondePressureRawStrings = { "Radiosonde Pressure Raw", "Praw" };
        public static String[] RadiosondeGeopotAltitudeStrings = { "Radiosonde Geopotential Altitude" };
        public static String[] RadiosondeCorrTemperatureStrings = { "Radiosonde Corrected Temperature", "Tcorr" };
        
        /// <summary>
        /// Mixed-case and upper-case forms are listed as separate entries ("Temp", "TEMP"), along
        /// with a variant that ends in a period.
        /// </summary>
        public static String[] RadiosondeTemperatureStrings = { "Radiosonde Air Temperature", "Temp", "Temp.", "TEMP" };
        public static String[] RawTemperatureStrings = { "Radiosonde Air Temperature (raw)", "Traw" };

        public static String[] ThetaStrings = { "Radiosonde Theta", "Theta", "POT" };
        /// <summary>
        /// Several short forms share text with other entries: ".Hum" appears inside "Rel.Hum", and
        /// "RH" is the start of "RHraw" in RadiosondeRawHumidityStrings.
        /// </summary>
        public static String[] RadiosondeHumidityStrings = { "Radiosonde Humidity", "RH", ".Hum", "Rel.Hum", "HUM" };
        
        public static String[] RadiosondeRawHumidityStrings = { "Radiosonde Raw Humidity", "RHraw" };
        /// <summary>
        /// Besides the frostpoint labels, this list also contains the plain label "Dewpoint".
        /// </summary>
        public static String[] RadiosondeFrostpointStrings = { "Radiosonde Frostpoint", "TFp V", "Vais Fp", "Dewpoint" };
        public static String[] RadiosondeInternalTemperatureStrings = { "Radiosonde Internal Temperature", "TVaisI", "TiMetI" };
        public static String[] RadiosondeWaterVaporMixingRatioStrings = { "Radiosonde Water Vapor Mixing Ratio" };
        public static String[] RadiosondeTotalColumnWaterGasStrings = { "Radiosonde Total Column Water (Gas Phase)" };
        public static String[] RadiosondeTotalColumnWaterLiquidStrings = { "Radiosonde Total Column Water (Liquid Phase)", "IPW V" };
        public static String[] RadiosondeBatteryVoltageStrings = { "Radiosonde Battery Voltage" };
        public static String[] RadiosondePressureSensorTemperatureStrings = { "Radiosonde Pressure Sensor Temperature" };
        public static String[] RadiosondeHumiditySensorTemperatureStrings = { "Radiosonde Humidity Sensor Temperature" };
        public static String[] GPSLatitudeStrings = { "GPS Latitude", "GPS lat" };
        public static String[] GPSLongitudeStrings = { "GPS Longitude", "GPS lon" };
        public static String[] GPSAltitudeStrings = { "GPS Altitude", "GPS alt" };
        public static String[] GPSGeopotPressureStrings = { "GPS Geopot Pressure" };
        public static String[] GPSGeopotPressureVariableGravityStrings = { "GPS Geopot Pressure (Variable Gravity)" };
        public static String[] GPSNumSatsStrings = { "GPS Num Sats", "GPS sats" };
        public static String[] GPSTimeStrings = { "GPS Time" };
        public static String[] GPSEastVelocityStrings = { "GPS East Velocity" };
        public static String[] GPSNorthVelocityStrings = { "GPS North Velocity" };
        public static String[] GPSUpVelocityStrings = { "GPS Up Velocity" };
        public static String[] GPSHeadingFromLaunchStrings = { "GPS Heading From Launch", "GPS Heading" };
        public static String[] GPSElevationAngleFromLaunchStrings = { "GPS Elevation Angle from Launch", "GPS Elev Angle" };
        /// <summary>
        /// Wind speed and direction start with a "GPS" long form, then list the bare forms "Wind",
        /// "Wind Speed" and "Wind Dir".
        /// </summary>
        public static String[] WindSpeedStrings = { "GPS Wind Speed", "Wind", "Wind Speed" };
        public static String[] WindDirectionStrings = { "GPS Wind Direction", "Wind Dir" };
        /// <summary>
        /// The two flag lists and the rise-rate list each hold a single spelling with no short
        /// form.
        /// </summary>
        public static String[] PTUFlagStrings = { "PTU Flag" };
        public static String[] GPSFlagStrings = { "GPS Flag" };
        public static String[] RiseRateStrings = { "Rise Rate" };
    }
}
