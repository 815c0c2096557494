/*
 * Checks DescriptionDictionary against two input formats. The first is DE1 text: a title line,
 * "name = value" pairs, then free note lines up to a column-title line. The second is RAWCONFIG
 * XML, whose elements under the root become values. Lookups take a list of alternative names, and
 * a flag chooses between throwing and returning an empty or NaN result. TempFile writes text to a
 * new temporary file and returns its path; HeaderDictionaryTests uses it too.
 */
using System;
using System.IO;
using System.Linq;
using Description_Aggregator.Names;
using Xunit;
namespace Description_Aggregator.Tests {
    public class DescriptionDictionaryTests {
        internal static string TempFile(string text) {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void DE1FileGivesValuesByTitleAndNotes() {
            DescriptionDictionary dict = new DescriptionDictionary();
            // Laid out as a title, five pairs, two notes with a blank line between, a column-title
            // line, then a data line.
            dict.LoadFromDE1File(TempFile("title\nstationName = Hilo\nLocation = Boulder\nFlowrate = 28.5\nBad = x\n" +
                "first note\n\nsecond note\n Time, Press\nafter the header\n"));

            // Gives Boulder even though "stationName = Hilo" comes first in the file.
            Assert.Equal("Boulder", dict.ValueOf(DescriptionNames.LocationStrings));
            // The names are tried in order: "Missing" is absent, so "Location" answers.
            Assert.Equal("Boulder", dict[new[] { "Missing", "Location" }]);
            // A missing name throws by default; passing false returns "".
            Assert.Throws<ArgumentException>(() => dict.ValueOf(new[] { "Missing" }));
            Assert.Equal("", dict.ValueOf(new[] { "Missing" }, false));
            // Blank lines and lines after the column-title line are not kept as notes.
            Assert.Equal(new[] { "first note", "second note" }, dict.Notes);

            // With true, a missing or unparsable value throws; with false it gives NaN.
            Assert.Equal(28.5, dict.DoubleValueOf(new[] { "Flowrate" }, true), 6);
            Assert.True(double.IsNaN(dict.DoubleValueOf(new[] { "Bad" }, false)));
            Assert.True(double.IsNaN(dict.DoubleValueOf(new[] { "Missing" }, false)));
            Assert.ThrowsAny<Exception>(() => dict.DoubleValueOf(new[] { "Bad" }, true));
            Assert.ThrowsAny<Exception>(() => dict.DoubleValueOf(new[] { "Missing" }, true));

            // Afterwards both names read "Lauder", so the value is set under each name given.
            dict.SetDescriptionValue(new[] { "Site", "stationName" }, "Lauder");
            Assert.Equal("Lauder", dict.ValueOf(new[] { "stationName" }));
            Assert.Equal("Lauder", dict.ValueOf(new[] { "Site" }));
        }

        [Fact]
        public void DE1FileRulesOnDuplicatesAndBadFiles() {
            DescriptionDictionary dict = new DescriptionDictionary();
            // A repeated name keeps its first value, and the pair after the repeat ("B = 3") is
            // not read.
            dict.LoadFromDE1File(TempFile("title\nA = 1\nA = 2\nB = 3\n"));
            Assert.Equal("1", dict.ValueOf(new[] { "A" }));
            Assert.Equal("", dict.ValueOf(new[] { "B" }, false));

            Assert.ThrowsAny<Exception>(() => new DescriptionDictionary().LoadFromDE1File(TempFile("title\nno pairs here\n")));
            // Seventeen note lines between the pairs and the column-title line make loading fail.
            string manyNotes = "title\nA = 1\n" + string.Concat(new string[17].Select((_, i) => "note " + i + "\n")) + "Time\n";
            Assert.ThrowsAny<Exception>(() => new DescriptionDictionary().LoadFromDE1File(TempFile(manyNotes)));
        }

        [Fact]
        public void ConfigFileReadsEveryElementUnderSettings() {
            // Runs once with no whitespace between elements and once with newlines and
            // indentation, expecting the same values both times.
            foreach (string separator in new[] { "", "\n  " }) {
                DescriptionDictionary dict = new DescriptionDictionary();
                dict.LoadFromRAWCONFIGFile(TempFile("<settings>" + separator + "<stationName>Boulder</stationName>" + separator +
                    "<stationPressure>838.2</stationPressure>" + separator + "<ozoneSerialNumber>2Z1</ozoneSerialNumber></settings>"));
                Assert.Equal("Boulder", dict.ValueOf(DescriptionNames.LocationStrings));
                // stationPressure is found through the surface-pressure names.
                Assert.Equal("838.2", dict.ValueOf(DescriptionNames.SurfacePressureStrings, false));
                Assert.Equal("2Z1", dict.ValueOf(new[] { "ozoneSerialNumber" }));
                // The root element is not stored as a value.
                Assert.Equal("", dict.ValueOf(new[] { "settings" }, false));
            }

            // A repeated element name makes loading fail.
            Assert.ThrowsAny<Exception>(() => new DescriptionDictionary().LoadFromRAWCONFIGFile(
                TempFile("<settings><a>1</a><a>2</a></settings>")));
        }
    }
}
