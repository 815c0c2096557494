/*
 * Checks HeaderDictionary, which maps data-file column titles to standard names and units. It
 * covers .dat files that declare a header line count, headerless files that get a fixed 16-column
 * layout, the list constructor's numbering of duplicate titles, renaming with SetHeaderField, and
 * HeaderNames.ContainsHeader. The Load helper writes text to a temporary file and loads it.
 */
using System;
using System.Collections.Generic;
using Description_Aggregator.Names;
using Xunit;
namespace Description_Aggregator.Tests {
    public class HeaderDictionaryTests {
        static HeaderDictionary Load(string text) {
            HeaderDictionary header = new HeaderDictionary();
            header.LoadFromDatFile(DescriptionDictionaryTests.TempFile(text));
            return header;
        }

        [Fact]
        public void HeaderLinesFileGivesStandardNames() {
            // The last two of the five declared header lines hold column titles and units, and the
            // data line is not counted.
            HeaderDictionary header = Load("title\nHeader lines = 5\nnote\n Time, Press, Traw\n [min], [hpa], [deg C]\n0, 838, 20\n");
            Assert.Equal(3, header.Count);
            // "Traw" is stored under its standard name, so lookups by the standard names and by
            // index see the rewritten title.
            Assert.Equal(2, header.IndexOf(RadiosondeHeaderNames.RawTemperatureStrings));
            Assert.True(header.HeaderFieldExists(RadiosondeHeaderNames.RawTemperatureStrings));
            Assert.False(header.HeaderFieldExists(RadiosondeHeaderNames.ThetaStrings));
            Assert.Equal("Radiosonde Air Temperature (raw)", header.GetHeaderFieldName(2));
            Assert.Equal("[deg C]", header.GetHeaderFieldUnit(2));
            // The raw title no longer matches once it has been replaced by the standard name.
            Assert.Equal(-1, header.IndexOf("Traw", false));

            // Titles "Temp" and "Temp." in one header make loading fail.
            Assert.ThrowsAny<Exception>(() => Load("title\nHeader lines = 5\nnote\n Time, Temp, Temp.\n [min], [C], [C]\n"));
            // Without a "Header lines" count, loading fails.
            Assert.ThrowsAny<Exception>(() => Load("title\nno count\n Time, Press\n [min], [hpa]\n"));
        }

        [Fact]
        public void HeaderlessFileGetsFixedColumns() {
            // A first line of numbers is read as data, and 16 fixed columns are assumed, with
            // pressure at index 1 in [hpa].
            HeaderDictionary header = Load("0,838,1.7,20,300,30,-5,3,0.04,-6,5,0,25,0,0,0\n");
            Assert.Equal(16, header.Count);
            Assert.Equal(1, header.IndexOf(RadiosondeHeaderNames.De1PressureStrings));
            Assert.Equal("[hpa]", header.GetHeaderFieldUnit(1));

            // Three values do not fit the fixed layout, so loading fails.
            Assert.ThrowsAny<Exception>(() => Load("0,838,1.7\n"));
        }

        [Fact]
        public void ListConstructorNumbersDuplicatesAndSetHeaderFieldRenames() {
            // With false, titles stay as given and a repeat gets a numeric suffix: Temp, Temp2.
            HeaderDictionary header = new HeaderDictionary(new List<string> { "Temp", "Temp", "Press" },
                new List<string> { "[C]", "[C]", "[hpa]" }, false);
            Assert.Equal(new List<string> { "Temp", "Temp2", "Press" }, header.GetHeaderFieldNames());

            // The new title is normalized, so index 1 now answers the raw-temperature names and
            // "Temp2" is gone.
            header.SetHeaderField(1, "Traw", "[K]");
            Assert.Equal(1, header.IndexOf(RadiosondeHeaderNames.RawTemperatureStrings));
            Assert.Equal(-1, header.IndexOf("Temp2", false));
            // Renaming to a name another column already holds throws, as does index 3 in a
            // three-column header.
            Assert.ThrowsAny<Exception>(() => header.SetHeaderField(2, "Radiosonde Air Temperature (raw)", ""));
            Assert.ThrowsAny<Exception>(() => header.SetHeaderField(3, "X", ""));

            // With true, titles are normalized first and then numbered, so "Temp" and "TEMP"
            // become the same name plus "2".
            HeaderDictionary normalized = new HeaderDictionary(new List<string> { "Temp", "TEMP" },
                new List<string> { "[C]", "[C]" }, true);
            Assert.Equal(new List<string> { "Radiosonde Air Temperature", "Radiosonde Air Temperature2" }, normalized.GetHeaderFieldNames());
        }

        [Fact]
        public void ContainsHeaderMatchesExactTitlesOfTheType() {
            // Matches only the short titles exactly and case-sensitively: "traw" fails, and so
            // does the full frostpoint name.
            Assert.True(HeaderNames.ContainsHeader(typeof(RadiosondeHeaderNames), "Traw"));
            Assert.True(HeaderNames.ContainsHeader(typeof(RadiosondeHeaderNames), "Time"));
            Assert.False(HeaderNames.ContainsHeader(typeof(RadiosondeHeaderNames), "traw"));
            Assert.False(HeaderNames.ContainsHeader(typeof(RadiosondeHeaderNames), "Hygrometer Frostpoint Temperature"));
        }
    }
}
