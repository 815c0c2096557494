/*
 * Maps the column header names of data files to column positions and keeps parallel name and unit
 * lists in column order. Names can be converted to a canonical spelling through an alias table
 * shared by all instances. That table is built once, by reflection, from the string arrays in the
 * Names classes. Columns come from the list constructor, from a .dat header parsed by
 * LoadFromDatFile, or one at a time through AddHeaderField. Lookups accept several candidate names
 * and return the index of the first match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
namespace Description_Aggregator {
    public class HeaderDictionary {
        /// <summary>
        /// Maps each name to its column index; it is kept in step with headerFieldNames, so each
        /// stored index is that name's position in the list.
        /// </summary>
        protected Dictionary<string, int> dictionary;

        protected List<string> headerFieldNames;
        protected List<string> headerFieldUnits;

        /// <summary>
        /// Maps an alias to its canonical name; shared by all instances and filled on first
        /// construction.
        /// </summary>
        protected static Dictionary<string, string> nameNormalizationDictonary;
        public HeaderDictionary() {
            headerFieldNames = new List<string>();
            headerFieldUnits = new List<string>();
            dictionary = new Dictionary<string, int>();
            BuildNormalizationDictionary();
        }
        /// <summary>
        /// Stores the given lists themselves and rewrites the names in place, so the caller's list
        /// sees every change. Repeated names get numeric suffixes instead of an error:
        /// {"T","T","T"} becomes "T", "T2", "T3". Names are normalized only when normalizeNames is
        /// true.
        /// </summary>
        public HeaderDictionary(List<string> headerFields, List<string> headerFieldUnits, bool normalizeNames) {
            this.headerFieldNames = headerFields;
            this.headerFieldUnits = headerFieldUnits;
            BuildNormalizationDictionary();
            dictionary = new Dictionary<string, int>();
            for (int i = 0; i < headerFieldNames.Count; i++) {
                string fieldName = headerFieldNames[i].Trim();
                if (normalizeNames && nameNormalizationDictonary.ContainsKey(fieldName)) {
                    fieldName = nameNormalizationDictonary[fieldName];
                    headerFieldNames[i] = fieldName;
                }
                string key = fieldName;
                int duplicateKeyCounter = 1;
                while (dictionary.ContainsKey(key)) {
                    key = fieldName + (++duplicateKeyCounter).ToString();
                }
                headerFieldNames[i] = key;
                dictionary.Add(key, i);
            }
        }
        public bool HeaderFieldExists(string[] headerNames) {
            return (IndexOf(headerNames, false) >= 0);
        }
        /// <summary>
        /// Appends the file's columns through AddHeaderField, so a name that is already present, or
        /// that repeats in the file after normalization, throws.
        /// </summary>
        public void LoadFromDatFile(string datFilename) {
            using StreamReader reader = new StreamReader(new FileStream(datFilename, FileMode.Open, FileAccess.Read));
            char[] equalsSeparator = new char[] { '=' };
            char[] commaSeparator = new char[] { ',' };
            string[] headerTokenSeparators = new string[] { "  ", " Rel", "r TFp" };

            bool unpackHeaderFromNmiFile = true;
            List<string> headerFieldNames = null;
            List<string> headerFieldUnits = null;
            // handle those dat files that have no header fields or units
            string line = reader.ReadLine();
            // When the first line starts with "  Time", three more lines are skipped before the
            // line that is tested for data.
            if (line.StartsWith("  Time")) {
                // header has some junk at top, so skip
                line = reader.ReadLine();
                line = reader.ReadLine();
                line = reader.ReadLine();
            }
            string[] fields = line.Split(commaSeparator);
            if (fields.Length > 0) {
                double firstValue;
                // A numeric first field means the file has data but no header lines. In that case
                // the fixed 16 names and units are used, and the line must have exactly 16 comma
                // fields.
                if (Double.TryParse(fields[0], out firstValue)) {
                    unpackHeaderFromNmiFile = false;
                    headerFieldNames = new List<string>("Time,Press,Alt,Temp,Theta,RH,TFp V,O3 P,O3 Mr,TFp Hyg,H2O Mr,X0,T Pump,X1,X2,X3".Split(','));
                    headerFieldUnits = new List<string>("[min],[hpa],[km],[deg C],[K],[%],[deg C],[mPa],[ppmv],[deg C],[ppmv],[],[deg C],[],[],[]".Split(','));
                    if (fields.Length != headerFieldNames.Count) {
                        throw new System.Exception("Dat file missing headers, and count mismatch so no hard-coded header/unit insertion is possible");
                    }

                    // Rewinds the stream; DiscardBufferedData is also needed, because otherwise
                    // the reader keeps returning text it has already buffered.
                    reader.BaseStream.Position = 0;
                    reader.DiscardBufferedData();
                }
            }
            if (unpackHeaderFromNmiFile) {
                // the rest of this handles almost all data files
                bool searchDone = false;
                int lineCount = 0;
                int headerCount = int.MaxValue;
                while (!searchDone && !reader.EndOfStream) {
                    string[] found = reader.ReadLine().Split(equalsSeparator);
                    if (found.Length == 2 && found[0].Trim().Contains("Header lines")) {
                        headerCount = int.Parse(found[1]);
                    }
                    lineCount++;
                    if (lineCount == headerCount - 3) {
                        searchDone = true;
                    }
                }
                if (!searchDone) {
                    throw new Exception("Unable to parse the number of header lines in .dat file");
                }
                string nextLine = reader.ReadLine();
                headerFieldNames = new List<string>(nextLine.Split(commaSeparator));
                // Two or fewer comma tokens mean the line is space-aligned. It is then split on
                // the listed separators, with empty pieces dropped.
                if (headerFieldNames.Count <= 2) {
                    // deal with the goofier dat files
                    headerFieldNames = new List<string>(nextLine.Split(
                        headerTokenSeparators, StringSplitOptions.RemoveEmptyEntries)
                    );
                }
                for (int i = 0; i < headerFieldNames.Count; i++) {
                    headerFieldNames[i] = headerFieldNames[i].Trim();
                }
                nextLine = reader.ReadLine();
                headerFieldUnits = new List<string>(nextLine.Split(commaSeparator));
                if (headerFieldUnits.Count <= 2) {
                    // deal with the goofier dat files
                    headerFieldUnits = new List<string>(nextLine.Split(
                        headerTokenSeparators, StringSplitOptions.RemoveEmptyEntries)
                    );
                }
                for (int i = 0; i < headerFieldUnits.Count; i++) {
                    headerFieldUnits[i] = headerFieldUnits[i].Trim();
                }
            }
            if (headerFieldNames.Count <= 0 || headerFieldUnits.Count <= 0) {
                throw new Exception("Invalid number of header fields in " + datFilename);
            }
            // With fewer units than names, the last unit is dropped and blanks fill the gap: 10
            // names and 8 units leave 7 units plus 3 blanks. Extra units are not trimmed, so that
            // case throws below.
            if (headerFieldUnits.Count < headerFieldNames.Count) {
                headerFieldUnits.RemoveAt(headerFieldUnits.Count - 1);
                for (int i = 0, add = headerFieldNames.Count - headerFieldUnits.Count; i < add; ++i) {
                    headerFieldUnits.Add("");
                }
            }
            if (headerFieldNames.Count != headerFieldUnits.Count) {
                throw new Exception("Header fields count doesn't match units count in " + datFilename);
            }
            for (int i = 0; i < headerFieldNames.Count; i++) {
                string fieldName = headerFieldNames[i];
                string unitsName = headerFieldUnits[i];
                AddHeaderField(fieldName, unitsName);
            }
            reader.Close();
        }
        /// <summary>
        /// Each public static string[] with two or more entries maps every later entry to its first
        /// entry: {"A","B","C"} maps B and C to A. When several arrays list the same alias, the
        /// first one wins. The canonical name is not itself a key.
        /// </summary>
        protected static void BuildNormalizationDictionary() {
            if (nameNormalizationDictonary == null) {
                // Here's a sneaky, cheap trick to grab all of the known header field names.
                // We rely here on HeaderNames, RadiosondeHeaderNames, OzonesondeHeaderNames, and HygrometerHeaderNames 
                // all being collections of public static variables and also that the lists of equivalent name spellings 
                // are string arrays
                List<FieldInfo> allNameCollections = new List<FieldInfo>();
                allNameCollections.AddRange(typeof(Names.HeaderNames).GetFields(BindingFlags.Static | BindingFlags.Public));
                allNameCollections.AddRange(typeof(Names.RadiosondeHeaderNames).GetFields(BindingFlags.Static | BindingFlags.Public));
                allNameCollections.AddRange(typeof(Names.OzonesondeHeaderNames).GetFields(BindingFlags.Static | BindingFlags.Public));
                allNameCollections.AddRange(typeof(Names.HygrometerHeaderNames).GetFields(BindingFlags.Static | BindingFlags.Public));
                nameNormalizationDictonary = new Dictionary<string, string>();
                foreach (FieldInfo fieldInfo in allNameCollections) {
                    object value = fieldInfo.GetValue(null);
                    if (value is string[]) {
                        string[] arrayOfNames = (string[])value;
                        if (arrayOfNames.Length > 1) {
                            string normalizedName = arrayOfNames[0];
                            for (int i = 1; i < arrayOfNames.Length; ++i) {
                                if (!nameNormalizationDictonary.ContainsKey(arrayOfNames[i])) {
                                    nameNormalizationDictonary.Add(arrayOfNames[i], normalizedName);
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Always normalizes the name, unlike the constructor, and throws on a duplicate. The new
        /// index is the map's count before adding, which matches the list position only while the
        /// map and the lists stay the same length.
        /// </summary>
        public int AddHeaderField(string fieldName, string unitsName) {
            if (nameNormalizationDictonary.ContainsKey(fieldName)) {
                fieldName = nameNormalizationDictonary[fieldName];
            }
            if (dictionary.ContainsKey(fieldName)) {
                throw new Exception("Duplicate header field: " + fieldName);
            }
            dictionary.Add(fieldName, dictionary.Keys.Count);
            headerFieldNames.Add(fieldName);
            headerFieldUnits.Add(unitsName);
            return headerFieldNames.Count - 1;
        }
        public int Size() { return headerFieldNames.Count; }
        public int Count { get { return headerFieldNames.Count; } }
        /// <summary>
        /// Both getters return copies, so callers cannot change the stored names or units.
        /// </summary>
        public List<string> GetHeaderFieldNames() {
            return Extensions.Clone(headerFieldNames);
        }
        public string GetHeaderFieldName(int index) {
            return headerFieldNames[index];
        }
        public List<string> GetHeaderFieldUnits() {
            return headerFieldUnits.Clone();
        }
        public string GetHeaderFieldUnit(int index) {
            return headerFieldUnits[index];
        }
        /// <summary>
        /// The duplicate check runs after normalization and skips the field itself, so its unit can
        /// be changed under its current name or an alias of it.
        /// </summary>
        public void SetHeaderField(int index, string newFieldName, string newFieldUnit) {
            if (index < 0 || index >= headerFieldNames.Count) {
                throw new Exception("Invalid header index for setting header field");
            }
            if (nameNormalizationDictonary.ContainsKey(newFieldName)) {
                newFieldName = nameNormalizationDictonary[newFieldName];
            }
            if (dictionary.ContainsKey(newFieldName) && dictionary[newFieldName] != index) {
                throw new Exception("New header field name already exists");
            }
            string oldFieldName = headerFieldNames[index];
            // The old name is removed before the new one is stored, so renaming a column to its
            // current name still leaves exactly one entry.
            dictionary.Remove(oldFieldName);
            if (dictionary.ContainsKey(newFieldName)) {
                dictionary[newFieldName] = index;
            } else {
                dictionary.Add(newFieldName, index);
            }
            headerFieldNames[index] = newFieldName;
            headerFieldUnits[index] = newFieldUnit;
        }
        public int IndexOf(string[] searchArray) {
            return IndexOf(searchArray, true);
        }
        public int IndexOf(string searchValue, bool required) {
            return IndexOf(new string[] { searchValue }, required);
        }
        public int IndexOf(string searchValue) {
            return IndexOf(new string[] { searchValue }, true);
        }
        /// <summary>
        /// Earlier candidates take priority. With no match it throws, naming searchArray[0], when
        /// required, and otherwise returns -1, which HeaderFieldExists tests for.
        /// </summary>
        public int IndexOf(string[] searchArray, bool required) {
            if (searchArray.Length == 0) {
                throw new ArgumentException("Invalid input to header index search method");
            }
            foreach (string key in searchArray) {
                if (dictionary.ContainsKey(key)) {
                    return dictionary[key];
                }
            }
            if (required) {
                throw new ArgumentException("Cound not find index for " + searchArray[0]);
            }
            return -1;
        }
    }
} // end namespace
