/*
 * Gathers description values from key=value text files or flat XML configs into one string map,
 * and collects free-text note lines. Both loaders add to the same map, so a second file merges
 * into what is already there. Lookups take several alternative spellings of a key and try them in
 * order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
namespace Description_Aggregator {
    public class DescriptionDictionary {
        /// <summary>
        /// Maps each trimmed key to its trimmed text value; keys are case-sensitive.
        /// </summary>
        protected Dictionary<string, string> dictionary;
        /// <summary>
        /// Non-empty trimmed lines found after the key=value block of a text file; they accumulate
        /// across loads.
        /// </summary>
        public List<string> Notes { get; protected set; }
        public DescriptionDictionary() {
            dictionary = new Dictionary<string, string>();
            Notes = new List<string>();
        }
        /// <summary>
        /// Pairs names[i] with values[i], and a repeated name overwrites: names {"a","a"} with
        /// values {"1","2"} leave a=2.
        /// </summary>
        public void LoadDescriptionData(List<string> names, List<string> values) {
            if (names.Count != values.Count) {
                throw new Exception("Length of names list does not match length of values list");
            }
            for (int i = 0; i < names.Count; i++) {
                if (dictionary.ContainsKey(names[i])) {
                    dictionary[names[i]] = values[i];
                } else {
                    dictionary.Add(names[i], values[i]);
                }
            }
        }
        /// <summary>
        /// Always skips the first line. Only lines with exactly one '=' are pairs, so "a = b" gives
        /// key "a" and value "b", while "a=b=c" is not a pair. Non-pair lines before the first pair
        /// are ignored.
        /// </summary>
        public void LoadFromDE1File(string descriptionFilename) {
            Char[] EqualsSeparator = new Char[] { '=' };
            using StreamReader reader = new StreamReader(new FileStream(descriptionFilename, FileMode.Open, FileAccess.Read));
            reader.ReadLine();
            bool parsingDone = false;
            bool foundAKeyValuePair = false;
            while (!reader.EndOfStream && !parsingDone) {
                string line = reader.ReadLine();
                string[] lineTokens = line.Split(EqualsSeparator);
                if (lineTokens.Length == 2) {
                    string key = lineTokens[0].Trim();
                    // A key already present, including one from an earlier load, ends the load
                    // quietly and keeps the earlier value.
                    if (dictionary.ContainsKey(key)) {
                        // new de1 flies sometimes have this duplicate field
                        reader.Close();
                        return;
                    }
                    dictionary.Add(key, lineTokens[1].Trim());
                    foundAKeyValuePair = true;
                    continue;
                } else if (foundAKeyValuePair) { // notes lines or the header
                    // Stops at end of file or at a line containing "Time" or "[Ozone sonde #2]";
                    // that stopping line is not added.
                    while (!(line == null || line.Contains("Time") || line.Contains("[Ozone sonde #2]"))) {
                        if (line.Trim().Count() > 0) {
                            Notes.Add(line.Trim());
                        }
                        line = reader.ReadLine();
                        // This runs after each read and counts notes from earlier loads too, so a
                        // sixteenth note throws.
                        if (Notes.Count > 15) {
                            throw new Exception("Too many notes lines in file " + descriptionFilename +
                                ".  Maybe fix notes code?");
                        }
                    }
                    parsingDone = true;
                }
            }
            // This counts the whole map, so a file with no pairs passes if earlier loads left
            // entries.
            if (dictionary.Count() == 0) {
                throw new Exception("No description info parsed from file: " + descriptionFilename);
            }
            reader.Close();
        }
        /// <summary>
        /// Steps into elements named settings and reads every other element as one trimmed text
        /// value under its trimmed name. A repeated name throws.
        /// </summary>
        public void LoadFromRAWCONFIGFile(string descriptionFilename) {
            using System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(new FileStream(descriptionFilename, FileMode.Open, FileAccess.Read));
            // With no resolver, external resources that the document references are not fetched.
            reader.XmlResolver = null;
            while (reader.Read()) {
                while (reader.NodeType == System.Xml.XmlNodeType.Element) {
                    string name = reader.Name.Trim();
                    if (name == "settings") {
                        break;
                    }
                    // This call leaves the reader on the node after the element's end tag, so the
                    // inner loop looks at that node before the outer Read moves on.
                    string value = reader.ReadElementContentAsString().Trim();
                    if (dictionary.ContainsKey(name)) {
                        throw new Exception("RAWCONFIG dictionary already contains header key " + name);
                    } else {
                        dictionary.Add(name, value);
                    }
                }
            }
            reader.Close();
        }
        public string ValueOf(string[] searchArray) {
            return ValueOf(searchArray, true);
        }
        /// <summary>
        /// Returns the value of the first key in the array that the map holds. With no match it
        /// throws, naming searchArray[0], when required, and otherwise returns "".
        /// </summary>
        public string ValueOf(string[] searchArray, bool required) {
            if (searchArray.Length == 0) {
                throw new ArgumentException("Search array cannot be empty");
            }
            foreach (string key in searchArray) {
                if (dictionary.ContainsKey(key)) {
                    return dictionary[key];
                }
            }
            if (required) {
                throw new ArgumentException("Cound not find description value for " + searchArray[0]);
            }
            return "";
        }
        /// <summary>
        /// An empty stored value counts as missing. Parsing uses the current culture, so "12.5"
        /// gives 12.5 and "n/a" gives NaN or throws, depending on required.
        /// </summary>
        public double DoubleValueOf(string[] searchArray, bool required) {
            if (searchArray.Length == 0) {
                throw new ArgumentException("Search array cannot be empty");
            }
            string value = "";
            double doubleValue;
            foreach (string key in searchArray) {
                if (dictionary.ContainsKey(key)) {
                    value = dictionary[key];
                    break;
                }
            }
            if (value == "") {
                if (required) {
                    throw new System.Exception("Could not find description value for " + searchArray[0]);
                } else {
                    return double.NaN;
                }
            }
            if (Double.TryParse(value, out doubleValue)) {
                return doubleValue;
            }
            if (required) {
                throw new Exception("Could not parse description value " + searchArray[0] + " into a double");
            } else {
                return double.NaN;
            }
        }
        /// <summary>
        /// Overwrites each listed key that is present, then always sets searchArray[0]; an empty
        /// array fails on that index.
        /// </summary>
        public void SetDescriptionValue(string[] searchArray, string newValue) {
            foreach (string key in searchArray) {
                if (dictionary.ContainsKey(key)) {
                    dictionary[key] = newValue;
                }
            }
            dictionary[searchArray[0]] = newValue;
        }
        public string this[string[] searchArray] {
            get { return ValueOf(searchArray); }
        }
    }
} // end namespace
