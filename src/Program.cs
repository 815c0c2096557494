using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text.RegularExpressions;

using Description_Aggregator.Names;

namespace Description_Aggregator
{
	/// <summary>
	/// Console tool that collects fle2 description files under the working folder and writes one
	/// summary CSV per launch location.
	/// </summary>
	class Program
	{
		/// <summary>
		/// Log file writer; stays null if opening the log failed, so ReportError then writes to the
		/// console only.
		/// </summary>
		private static StreamWriter errorWriter;

		/// <summary>
		/// Prefixes each message with the local date and time and writes it to the console and,
		/// when open, the log file.
		/// </summary>
		private static void ReportError(string error)
		{
			string message = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + ": " + error.Trim();
			Console.WriteLine(message);

			if (errorWriter != null)
			{
				errorWriter.WriteLine(message);
			}
		}

		/// <summary>
		/// Depth-first walk that appends every file ending in "fle2.dat" from this folder and all
		/// subfolders; the list is filled in place, so callers pass an empty list.
		/// </summary>
		private static void FindFlightDescriptionFiles(DirectoryInfo directory, ref List<FileInfo> fle2DatFiles)
		{
			Console.WriteLine("Searching in " + directory.Name);
			// The pattern is matched case-insensitively on Windows, so "FLE2.DAT" files are found
			// as well.
			fle2DatFiles.AddRange(directory.GetFiles("*fle2.dat"));
			DirectoryInfo[] subdirDirectories = directory.GetDirectories();
			foreach (DirectoryInfo subdirDirectory in subdirDirectories)
			{
				FindFlightDescriptionFiles(subdirDirectory, ref fle2DatFiles);
			}
		}

		/// <summary>
		/// Picks the flight number from the file name and loads its description; returns null with
		/// an empty flight number when no pattern fits or loading throws.
		/// </summary>
		private static DescriptionDictionary GetDescriptionDict(FileInfo fileInfo, out string flightNumber)
		{
			try
			{
				// Patterns are tried in order and the first match wins; every branch loads the
				// file with the same de1 reader whatever its suffix.
				Match m = Regex.Match(fileInfo.Name, @"^(.*)flt\.dat", RegexOptions.IgnoreCase);
				if (m.Success)
				{
					// Flight numbers are lowercased so that files that differ only in case go to
					// the same flight.
					flightNumber = m.Groups[1].Value.ToLower();
					DescriptionDictionary dict = new DescriptionDictionary();
					dict.LoadFromDE1File(fileInfo.FullName);
					return dict;
				}

				// For "ab123fle2.dat" this yields flight number "ab123".
				m = Regex.Match(fileInfo.Name, @"^(.*)fle2\.dat", RegexOptions.IgnoreCase);
				if (m.Success)
				{
					flightNumber = m.Groups[1].Value.ToLower();
					DescriptionDictionary dict = new DescriptionDictionary();
					dict.LoadFromDE1File(fileInfo.FullName);
					return dict;
				}

				m = Regex.Match(fileInfo.Name, @"^(.*)\.de1", RegexOptions.IgnoreCase);
				if (m.Success)
				{
					flightNumber = m.Groups[1].Value.ToLower();
					DescriptionDictionary dict = new DescriptionDictionary();
					dict.LoadFromDE1File(fileInfo.FullName);
					return dict;
				}

				m = Regex.Match(fileInfo.Name, @"^(.*)fle\.dat", RegexOptions.IgnoreCase);
				if (m.Success)
				{
					flightNumber = m.Groups[1].Value.ToLower();
					DescriptionDictionary dict = new DescriptionDictionary();
					dict.LoadFromDE1File(fileInfo.FullName);
					return dict;
				}

			}
			catch (Exception ex)
			{
				// Errors are logged and not rethrown, so one bad file does not stop the whole run.
				ReportError("Error loading description file " + fileInfo.Name + ": " + ex.ToString());
			}

			// Callers treat an empty flight number as "skip this file".
			flightNumber = "";
			return null;
		}

		/// <summary>
		/// Holds the per-flight dictionaries from each source file type; any of them may be null
		/// when that file was not loaded.
		/// </summary>
		private class FlightInformation
		{
			public DescriptionDictionary FLE2DescriptionDict { get; set; }
			public DescriptionDictionary FLEDescriptionDict  { get; set; }
			public DescriptionDictionary DE1DescriptionDict  { get; set; }
			public HeaderDictionary FLE2HeaderDict  { get; set; }
			public HeaderDictionary FLEHeaderDict  { get; set; }
			public HeaderDictionary FLTHeaderDict  { get; set; }

			public FlightInformation()
			{
				FLE2DescriptionDict = null;
				FLEDescriptionDict = null;
				DE1DescriptionDict = null;
				FLE2HeaderDict = null;
				FLEHeaderDict = null;
				FLTHeaderDict = null;
			}
		}

		/// <summary>
		/// Try to dig up a value based on a list of possible description string titles. This method goes down the list executing
		/// a search() on all the dictionaries, falling back to the next dictionary in the list if it doesn't find the field.
		/// </summary>
		/// <param name="searchArray">list of possible (alternate) description titles, for example (can use: "Ozone sonde number", "ozoneSerialNumber")</param>
		/// <param name="flightInfo">the flight data</param>
		/// <returns>the found value or the empty string if value not found</returns>
		private static string ValueOf(string[] searchArray, FlightInformation flightInfo)
		{
			// Sources are tried in priority order fle2, fle, de1; a value that is only whitespace
			// counts as missing and falls through to the next source.
			string value = "";
			if (flightInfo.FLE2DescriptionDict != null)
			{
				value = flightInfo.FLE2DescriptionDict.ValueOf(searchArray, false);
			}
			if (value.Trim() == "" && flightInfo.FLEDescriptionDict != null)
			{
				value = flightInfo.FLEDescriptionDict.ValueOf(searchArray, false);
			}
			if (value.Trim() == "" && flightInfo.DE1DescriptionDict != null)
			{
				value = flightInfo.DE1DescriptionDict.ValueOf(searchArray, false);
			}
			return value;
		}

		/// <summary>
		/// Try to dig up a value based on a description string title. This method goes down the tree looking
		/// for the title in the fle2, then hunts in fle (old name for corrected file), then in de1; failing that
		/// it gives up and returns the empty string.
		/// </summary>
		/// <param name="searchStr">the description string title to search for in the given flight, for example "Ozone sonde number"</param>
		/// <param name="flightInfo">the flight data</param>
		/// <returns>the found value or the empty string if value not found</returns>
		private static string ValueOf(string searchStr, FlightInformation flightInfo)
		{
			string[] searchArray = { searchStr };
			return ValueOf(searchArray, flightInfo);
		}

		/// <summary>
		/// Returns the notes for a given flight.  Tries to find the most comprehensive list of notes by taking
		/// the longest list found in the fle2, fle and de1 description dictionaries.
		/// </summary>
		/// <param name="flightInfo">the flight data</param>
		/// <returns>an ordered list of notes or an empty list if none found</returns>
		private static List<string> GetFlightNotes(FlightInformation flightInfo)
		{
			// Returns the list with the most notes, so on a tie the earlier source (fle2 before
			// fle before de1) is kept. The returned list belongs to the dictionary and is not a
			// copy.
			List<string> notes = new List<string>();
			if (flightInfo.FLE2DescriptionDict != null)
			{
				notes = flightInfo.FLE2DescriptionDict.Notes;
			}
			if (flightInfo.FLEDescriptionDict != null && flightInfo.FLEDescriptionDict.Notes.Count > notes.Count)
			{
				notes = flightInfo.FLEDescriptionDict.Notes;
			}
			if (flightInfo.DE1DescriptionDict != null && flightInfo.DE1DescriptionDict.Notes.Count > notes.Count)
			{
				notes = flightInfo.DE1DescriptionDict.Notes;
			}

			return notes;
		}

		/// <summary>
		/// Main routine for the Description Aggregator command line program.  Plow through each directory and all subdirectories
		/// looking for fle2.dat files.  Stick them in a dictionary with the key being the flight name and the value being a struct
		/// that holds an fle2 dictionary, an fle dictionary, a de1 dictionary and fle2, fle and flt header dictionaries (which may not 
		/// exist).  After that, we sort the flight names and output the data in a comma-separated file per location
		/// (this makes it easier to paste into Excel).
		/// </summary>
		/// <param name="args">command line arguments (not currently used)</param>
		private static void Main(string[] args)
		{
			try
			{
				// FileMode.Create overwrites any log left by an earlier run.
				errorWriter = new StreamWriter(new FileStream("aggregatorErrorLog.txt", FileMode.Create, FileAccess.Write));

				DirectoryInfo dataDirectory = new DirectoryInfo(Environment.CurrentDirectory);

				List<FileInfo> fle2DatFiles = new List<FileInfo>();
				FindFlightDescriptionFiles(dataDirectory, ref fle2DatFiles);

				Console.WriteLine("\nProcessing individual fle2 files:");
				Dictionary<string, FlightInformation> flightsDictionary = new Dictionary<string, FlightInformation>();
				foreach (FileInfo fileInfo in fle2DatFiles)
				{
					Console.WriteLine("fle2 file: " + fileInfo.Name);

					string flightNumber;
					DescriptionDictionary dict = GetDescriptionDict(fileInfo, out flightNumber);
					// A header that cannot be read is reported and left out, so one bad file does
					// not stop the whole run.
					HeaderDictionary headerDict = new HeaderDictionary();
					try
					{
						headerDict.LoadFromDatFile(fileInfo.FullName);
					}
					catch (Exception ex)
					{
						ReportError("Error loading header of file " + fileInfo.Name + ": " + ex.ToString());
						headerDict = null;
					}
					// Files whose name gave no flight number are reported and left out of the
					// output.
					if (flightNumber != "")
					{
						if (flightsDictionary.ContainsKey(flightNumber))
						{
							// Only the first fle2 file found for a flight is kept; later ones with
							// the same flight number are reported as duplicates.
							if (flightsDictionary[flightNumber].FLE2DescriptionDict == null)
							{
								flightsDictionary[flightNumber].FLE2DescriptionDict = dict;
								flightsDictionary[flightNumber].FLE2HeaderDict = headerDict;
							}
							else
							{
								ReportError("Warning: skipping duplicate fle2 file " + fileInfo.FullName);
							}
						}
						else
						{
							FlightInformation flightInfo = new FlightInformation();
							flightInfo.FLE2DescriptionDict = dict;
							flightInfo.FLE2HeaderDict = headerDict;
							flightsDictionary.Add(flightNumber, flightInfo);
						}
					}
					else
					{
						ReportError("Warning: empty flight number for file " + fileInfo.Name);
					}
				}

				// Sorting makes rows appear in ascending flight number order within each location
				// file, since each flight is appended in this order.
				List<string> sortedFlightNumbers = flightsDictionary.Keys.ToList<string>();
				sortedFlightNumbers.Sort();

				// Column order here must match the order of the values in the Write calls below;
				// the ozone columns each take two values, column and residual.
				string descriptionFileHeader = "Flight number, Date, Time [GMT], Location, Longitude, Latitude, Launch altitude (km), Surface pressure (mb), Surface temperature (deg), Surface humidity (%), Radiosonde number, Vaisala humicap sensor, Radiation correction, Pressure sensor offset, A/D System, Radiosonde Total Col. Water, Instrument Type, Ozone sonde number, Solution correction, Solution, Total column ozone (CMR), Total column residual (CMR), Total column ozone (SBUV), Total column residual (SBUV), Total column ozone (MLS), Total column residual (MLS), Time (sec) to pump 100 ml, Dry flowrate correction, Prep background #1 (uA), Prep background #2 (uA), Background current (uA), Background treatment, Coefficients, Pump coefficient pc0, pc1, pc2, pc3, Ozone lab temp, Ozone lab hum, Pressure data source, Altitude data source, Hygrometer number, Low temperature correction, Turn altitude, Turn pressure, Trop 1 altitude, Trop 2 altitude, Geopot anchoring method, Original source file, Geom Press Offset Corr";
				string headerFileExists = ", fle2 exists, fle exists, flt exists, de1 exists, fle2 traw exists, fle traw exists, flt traw exists";

				Console.WriteLine("Erasing old output files and creating new empty files");

				// First pass truncates each location file and writes only the header row, so the
				// second pass can append rows.
				foreach (string flightNumber in sortedFlightNumbers)
				{
					FlightInformation flightInfo = flightsDictionary[flightNumber];

					// Quotes are removed because the location is written inside quotes and becomes
					// part of the file name.
					string location = ValueOf(DescriptionNames.LocationStrings, flightInfo).Trim().Replace("\"", "");
					if (location == "")
					{
						location = "unknown";
					}

					string outputFileName = "description aggregation " + location + ".csv";
					Console.WriteLine(outputFileName);
					StreamWriter outputWriter = new StreamWriter(new FileStream(outputFileName, FileMode.Create, FileAccess.Write));
					outputWriter.WriteLine(descriptionFileHeader + headerFileExists + ", notes");
					outputWriter.Close();
				}

				Console.WriteLine("Outputting data");

				char[] dashArray = { '-' };
				foreach (string flightNumber in sortedFlightNumbers)
				{
					FlightInformation flightInfo = flightsDictionary[flightNumber];

					// Trimmed and unquoted as in the first pass, so the rows go to the file that
					// holds the header row.
					string location = ValueOf(DescriptionNames.LocationStrings, flightInfo).Trim().Replace("\"", "");
					string outputFileName = "description aggregation " + location + ".csv";
					if (location == "")
					{
						outputFileName = "description aggregation unknown.csv";
					}
					// FileMode.Append opens the file created in the first pass, or creates it if
					// missing.
					StreamWriter outputWriter = new StreamWriter(new FileStream(outputFileName, FileMode.Append));
					string flightValue = ValueOf(DescriptionNames.FlightNumberStrings, flightInfo);

					string dateValue = ValueOf(DescriptionNames.DateStrings, flightInfo);
					string dateReformattedValue = "";
					if (dateValue != "")
					{
						// A date such as "2010-05-17" becomes "17/05/2010"; any other shape leaves
						// the date column empty.
						string[] dateArray = dateValue.Split(dashArray);
						if (dateArray.Length == 3)
						{
							dateReformattedValue = dateArray[2] + "/" + dateArray[1] + "/" + dateArray[0];
						}
					}

					string timeValue = ValueOf(DescriptionNames.TimeStrings, flightInfo);
					string longitudeValue = ValueOf(DescriptionNames.StationLongitudeStrings, flightInfo);
					string latitudeValue = ValueOf(DescriptionNames.StationLatitudeStrings, flightInfo);
					string deLaunchAltitudeValue = ValueOf(DescriptionNames.De1LaunchAltitudeStrings, flightInfo);
					string deSurfaceValue = ValueOf(DescriptionNames.SurfacePressureStrings, flightInfo);
					string deTemperatureValue = ValueOf(DescriptionNames.SurfaceTemperatureStrings, flightInfo);
					string deHumidityValue = ValueOf(DescriptionNames.SurfaceHumidityStrings, flightInfo);
					string radiosondeNumberValue = ValueOf(RadiosondeDescriptionNames.RadiosondeNumberStrings, flightInfo);
					string vaisalaHumicapValue = ValueOf(RadiosondeDescriptionNames.VaisalaHumicapSensorStrings, flightInfo);
					string deRadiationValue = ValueOf(RadiosondeDescriptionNames.De1RadiationCorrectionStrings, flightInfo);
					string pressureOffsetValue = ValueOf(RadiosondeDescriptionNames.PressureSensorOffsetStrings, flightInfo);
					string adConversionValue = ValueOf(RadiosondeDescriptionNames.ADSystemStrings, flightInfo);
					string totalColumnWaterValue = ValueOf("Radiosonde Total Col. Water", flightInfo);
					string instrumentTypeValue = ValueOf(DescriptionNames.InstrumentTypeStrings, flightInfo);
					string ozonesondeNumberValue = ValueOf(OzonesondeDescriptionNames.OzonesondeNumberStrings, flightInfo);
					string oltmansCorrectionValue = ValueOf("Oltmans solution correction", flightInfo);
					string ozonesondeSolutionValue = ValueOf(OzonesondeDescriptionNames.OzonesondeSolutionStrings, flightInfo);
					string ozoneColCMRValue = ValueOf("Total ozone column (CMR)", flightInfo);
					string ozoneColSBUVValue = ValueOf("Total ozone column (SBUV)", flightInfo);
					string ozoneColMLSValue = ValueOf("Total ozone column (MLS)", flightInfo);
					string flowrateValue = ValueOf(OzonesondeDescriptionNames.FlowrateStrings, flightInfo);
					string flowrateCorrValue = ValueOf(OzonesondeDescriptionNames.FlowrateRHCorrectionStrings, flightInfo);
					string prepBack1Value = ValueOf(OzonesondeDescriptionNames.PrepBackgroundNo1Strings, flightInfo);
					string prepBack2Value = ValueOf(OzonesondeDescriptionNames.PrepBackgroundNo2Strings, flightInfo);
					string backCurrentValue = ValueOf(OzonesondeDescriptionNames.BackgroundCurrentStrings, flightInfo);
					string backTreatmentValue = ValueOf("Background treatment", flightInfo);
					string coefValue = ValueOf(OzonesondeDescriptionNames.CoefficientsStrings, flightInfo);
					string pc0Value = ValueOf(OzonesondeDescriptionNames.PumpCoeff0Strings, flightInfo);
					string pc1Value = ValueOf(OzonesondeDescriptionNames.PumpCoeff1Strings, flightInfo);
					string pc2Value = ValueOf(OzonesondeDescriptionNames.PumpCoeff2Strings, flightInfo);
					string pc3Value = ValueOf(OzonesondeDescriptionNames.PumpCoeff3Strings, flightInfo);
					string labTempValue = ValueOf(OzonesondeDescriptionNames.LabTemperatureStrings, flightInfo);
					string labHumValue = ValueOf(OzonesondeDescriptionNames.LabHumidityStrings, flightInfo);
					string pressureSourceValue = ValueOf(DescriptionNames.PressureSourceStrings, flightInfo);
					string altitudeSourceValue = ValueOf(DescriptionNames.AltitudeSourceStrings, flightInfo);
					string hygrometerNumberValue = ValueOf(HygrometerDescriptionNames.HygrometerNumberStrings, flightInfo);
					string hygroLowTempValue = ValueOf(HygrometerDescriptionNames.HygrometerLowTempCorrectionStrings, flightInfo);
					hygroLowTempValue = hygroLowTempValue.Replace(",", " "); //commas mess up columns so replace them
					string turnAltitudeValue = ValueOf("Turn altitude (km)", flightInfo);
					string turnPressureValue = ValueOf("Turn pressure (mb)", flightInfo);
					string tropo1AltitudeValue = ValueOf("Trop 1 altitude (km)", flightInfo);
					string tropo2AltitudeValue = ValueOf("Trop 2 altitude (km)", flightInfo);
					string geoAltValue = ValueOf("Geo alt anchoring method", flightInfo);
					string originalSourceValue = ValueOf("Original File Source", flightInfo);
					string geometricOffsetValue = ValueOf(RadiosondeDescriptionNames.GeometricPressureOffsetCorrectionAppliedStrings, flightInfo);
					// A value like "300 (12)" splits into "300" and "12", the column and residual;
					// anything that does not give exactly two parts writes 99999 to both columns.
					string[] ozoneCM = ozoneColCMRValue.Split(new char[]{'(', ')'}, StringSplitOptions.RemoveEmptyEntries);
					string ozoneCM1 = "99999"; string ozoneCM2 = "99999";
					if (ozoneCM.Length == 2)
					{
						ozoneCM1 = ozoneCM[0].Trim();
						ozoneCM2 = ozoneCM[1].Trim();
					}
					string[] ozoneSB = ozoneColSBUVValue.Split(new char[] { '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
					string ozoneSB1 = "99999"; string ozoneSB2 = "99999";
					if (ozoneSB.Length == 2)
					{
						ozoneSB1 = ozoneSB[0].Trim();
						ozoneSB2 = ozoneSB[1].Trim();
					}
					string[] ozoneML = ozoneColMLSValue.Split(new char[] { '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
					string ozoneML1 = "99999"; string ozoneML2 = "99999";
					if (ozoneML.Length == 2)
					{
						ozoneML1 = ozoneML[0].Trim();
						ozoneML2 = ozoneML[1].Trim();
					}

					//write description values
					outputWriter.Write("{0},{1},{2},\"{3}\",{4},{5},{6},{7},{8},{9},\"{10}\",{11},{12},{13},{14},{15},{16}",
						flightValue, dateReformattedValue, timeValue, location, longitudeValue, latitudeValue, deLaunchAltitudeValue, deSurfaceValue, deTemperatureValue, deHumidityValue, radiosondeNumberValue, vaisalaHumicapValue, deRadiationValue, pressureOffsetValue, adConversionValue, totalColumnWaterValue, instrumentTypeValue);
					// These values are written inside quotes so any commas in them stay in one
					// column; unquoted values below would split a row if they held a comma.
					outputWriter.Write(",\"{0}\",\"{1}\",\"{2}\",\"{3}\",\"{4}\",\"{5}\",\"{6}\",\"{7}\",\"{8}\",{9},{10},{11},{12},{13},{14},{15},{16},{17},{18},{19},{20},{21}",
						ozonesondeNumberValue, oltmansCorrectionValue, ozonesondeSolutionValue, ozoneCM1, ozoneCM2, ozoneSB1, ozoneSB2, ozoneML1, ozoneML2, flowrateValue, flowrateCorrValue, prepBack1Value, prepBack2Value, backCurrentValue, backTreatmentValue, coefValue, pc0Value, pc1Value, pc2Value, pc3Value, labTempValue, labHumValue);
					outputWriter.Write(",{0},{1},\"{2}\",{3},{4},{5},{6},{7},{8},{9},{10}",
						pressureSourceValue, altitudeSourceValue, hygrometerNumberValue, hygroLowTempValue, turnAltitudeValue, turnPressureValue, tropo1AltitudeValue, tropo2AltitudeValue, geoAltValue, originalSourceValue, geometricOffsetValue);
					//write header file exists fields
					outputWriter.Write(",{0},{1},{2},{3},{4},{5},{6}", (flightInfo.FLE2DescriptionDict == null) ? "" : "X", (flightInfo.FLEDescriptionDict == null) ? "" : "X", 
						(flightInfo.FLTHeaderDict == null) ? "" : "X", (flightInfo.DE1DescriptionDict == null) ? "" : "X", 
						HeaderFieldExistsStr(flightInfo.FLE2HeaderDict, RadiosondeHeaderNames.RawTemperatureStrings),
						HeaderFieldExistsStr(flightInfo.FLEHeaderDict, RadiosondeHeaderNames.RawTemperatureStrings),
						HeaderFieldExistsStr(flightInfo.FLTHeaderDict, RadiosondeHeaderNames.RawTemperatureStrings));

					//find and write notes about the flight
					List<string> notes = GetFlightNotes(flightInfo);
					// Notes are written as trailing comma-separated fields; a note already ending
					// in a comma gets no extra separator.
					outputWriter.Write(", ");
					foreach (string note in notes)
					{
						outputWriter.Write(note);
						if (!note.EndsWith(","))
						{
							outputWriter.Write(", ");
						}
					}

					//wrap up the flight info by writing a newline
					outputWriter.WriteLine();
					outputWriter.Close();
				}

				Console.WriteLine("Finished successfully");
				// Short pause so the final console message can be read before the window closes.
				System.Threading.Thread.Sleep(500);
			}
			catch (Exception ex)
			{
				ReportError(ex.ToString());
			}

			if (errorWriter != null)
			{
				errorWriter.Close();
			}
		}

		/// <summary>
		/// Returns "X" when the header dictionary holds any of the given names, and empty text when
		/// it does not or when the dictionary is null.
		/// </summary>
		private static string HeaderFieldExistsStr(HeaderDictionary headerDict, string[] names)
		{
			if (headerDict == null)
			{
				return "";
			}
			else
			{
				return headerDict.HeaderFieldExists(names) ? "X" : "";
			}
		}
	}
}
