/*
 * Unit tests for the HwParameters library that use no form. They cover reading a packaged config
 * from a zip database, version comparison, the parameter set's update callbacks and per-page
 * lists, value limits and lengths, and parameter copies. Each test builds its own objects.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization.Formatters.Binary;
using HwParameters;
using Xunit;

namespace WinDashboard.Tests
{
    public class HwParametersTests
    {
        [Fact]
        public void LoadConfigDBFile_ReadsTheConfigOfADatabase()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            // The config is written with BinaryFormatter as config.ini and zipped into test.db, so
            // LoadConfigDBFile has to open the zip entry and deserialize it.
            var written = new ConfigPackager { Title = "Test DB", Version = 7, DongleId = 42, sSoftwareVersionName = "1.2.30", lHardware = 5 };
            written.MenuItems.Add(new DBMenuItem { Name = "Page1", ParentName = "Root" });
            string ini = Path.Combine(dir, "config.ini");
            using (var f = File.Create(ini))
                new BinaryFormatter().Serialize(f, written);
            string db = Path.Combine(dir, "test.db");
            using (var zip = ZipFile.Open(db, ZipArchiveMode.Create))
                zip.CreateEntryFromFile(ini, "config.ini");

            ConfigPackager read = ConfigPackager.LoadConfigDBFile(db);

            Assert.Equal("Test DB", read.Title);
            Assert.Equal(7, read.Version);
            Assert.Equal(42, read.DongleId);
            Assert.Equal(5, read.lHardware);
            Assert.Equal("Page1", read.MenuItems[0].Name);
            // Missing files give null instead of an exception.
            Assert.Null(ConfigPackager.LoadConfigDBFile(Path.Combine(dir, "missing.db")));
            Assert.Null(ConfigPackager.LoadConfigFile(Path.Combine(dir, "missing.ini")));
        }

        [Fact]
        public void CheckVersions_GivesEachStatus()
        {
            // The third and fifth arguments stay the same throughout; only the first two numbers
            // and the fourth string vary. Unequal numbers 1 and 2 give Readonly. Equal numbers
            // with "1.2.30" or "1.2.20" in fourth place give NotReadonly, while "1.3.30" gives
            // LightReadonly.
            Assert.Equal(ConfigPackager.VersionStatus.Readonly, ConfigPackager.checkVersions(1, 2, "1.2.30", "1.2.30", "10"));
            Assert.Equal(ConfigPackager.VersionStatus.NotReadonly, ConfigPackager.checkVersions(1, 1, "1.2.30", "1.2.30", "10"));
            Assert.Equal(ConfigPackager.VersionStatus.NotReadonly, ConfigPackager.checkVersions(1, 1, "1.2.30", "1.2.20", "10"));
            Assert.Equal(ConfigPackager.VersionStatus.LightReadonly, ConfigPackager.checkVersions(1, 1, "1.2.30", "1.3.30", "10"));
        }

        [Fact]
        public void Parameters_FlowToHostDashboardAndPlc()
        {
            var set = new Parameters();
            set.ParameterCollection.Add(new Parameter { lNumber = 10, fValue = 1 });
            Assert.True(set.NumberExist(10));
            Assert.False(set.NumberExist(11));

            var calls = new List<string>();
            set.ParameterToHost = (p, s) => calls.Add("host " + p.lNumber + " " + s);
            set.ParameterToDashboard = (p, s) => calls.Add("dash " + p.fValue);
            set.ParameterToPLC = (p, s) => calls.Add("plc " + p.fValue);

            // UpdateToHost stores the new value in the existing entry for number 10, so the
            // collection still has one member, and passes the number and text to the host
            // callback.
            set.UpdateToHost(new Parameter { lNumber = 10, fValue = 5 }, "5.0");
            Assert.Equal(5, set.Get(10).fValue);
            Assert.Single(set.ParameterCollection);
            // Each update calls only its own callback, in the order the updates are made; the
            // value stored after the PLC update is 7.
            set.UpdateToDashboard(new Parameter { lNumber = 10, fValue = 6 });
            set.UpdateToPLC(new Parameter { lNumber = 10, fValue = 7 });
            Assert.Equal(new[] { "host 10 5.0", "dash 6", "plc 7" }, calls);
            Assert.Equal(7, set.Get(10).fValue);
        }

        [Fact]
        public void ActivePageAndPlcParameters_KeepOneEntryPerNumberAndPage()
        {
            var set = new Parameters();
            // A second add of number 3 for page p1 is ignored while p2 keeps its own entry, and
            // deleting from p1 does not touch p2.
            set.ActivePageParametersAdd("p1", new ParameterLight { lNumber = 3 });
            set.ActivePageParametersAdd("p1", new ParameterLight { lNumber = 3 });
            set.ActivePageParametersAdd("p2", new ParameterLight { lNumber = 3 });
            Assert.Single(set.ActivePageParameters["p1"]);
            Assert.Single(set.ActivePageParameters["p2"]);
            set.ActivePageParametersDelete("p1", 3);
            Assert.Empty(set.ActivePageParameters["p1"]);
            Assert.Single(set.ActivePageParameters["p2"]);

            // The PLC list follows the same rule: one entry per number and page.
            set.ActiveParametersPLCAdd("p1", new ParameterPLC { lNumber = 4 });
            set.ActiveParametersPLCAdd("p1", new ParameterPLC { lNumber = 4 });
            Assert.Single(set.ActiveParametersPLC["p1"]);
            set.ActiveParametersPLCDelete("p1", 4);
            Assert.Empty(set.ActiveParametersPLC["p1"]);
        }

        [Fact]
        public void ValueRules()
        {
            int i = 15;
            // 15, above the range 0 to 10, is clamped to 10; the double -1, below the range, is
            // replaced by the fourth argument, 5.
            Parameters.ValueRangeChecking(ref i, 0, 10);
            Assert.Equal(10, i);
            double d = -1;
            Parameters.ValueRangeChecking(ref d, 0, 10, 5, null);
            Assert.Equal(5, d);

            // Letters and '.' are accepted, and 'é' is refused.
            Assert.True(Parameters.IsCharForTextParameterValid('a'));
            Assert.True(Parameters.IsCharForTextParameterValid('.'));
            Assert.False(Parameters.IsCharForTextParameterValid('é'));

            var text = new Parameter { bText = true, lNumber = 9, lFieldRefNumber = 9, wFieldMaxIndex = 7 };
            // wFieldMaxIndex 7 gives 8 characters, and bWordOrByte doubles that to 16.
            Assert.Equal(8, Parameters.MaxLengthParametersValue(text));
            text.bWordOrByte = true;
            Assert.Equal(16, Parameters.MaxLengthParametersValue(text));
            // fNk 10 means one decimal: "1000.0" has six characters, more than the five of
            // "-50.0".
            var number = new Parameter { fParMax = 1000, fParMin = -50, fNk = 10 };
            Assert.Equal(6, Parameters.MaxLengthParametersValue(number));
            // "-100.000": three decimals count exactly.
            var fine = new Parameter { fParMax = 100, fParMin = -100, fNk = 1000 };
            Assert.Equal(8, Parameters.MaxLengthParametersValue(fine));
        }

        [Fact]
        public void ParameterCopies()
        {
            var p = new Parameter { lNumber = 12, sName = "Speed", sUnit = "rpm", fValue = 3.5, wListNumber = 2, fParMax = 100, sFormat = "0.0" };
            Parameter copy = p.Copy();
            // Copy gives an equal parameter, and changing the copy's value leaves the original
            // unchanged.
            Assert.True(p.Equals(copy));
            copy.fValue = 4;
            Assert.False(p.Equals(copy));

            // CopyLight keeps the number and value and takes the given priority.
            ParameterLight light = p.CopyLight(priorityType.Priority);
            Assert.Equal(12, light.lNumber);
            Assert.Equal(3.5, light.fValue);
            Assert.Equal(priorityType.Priority, light.PriorityType);

            ParameterPLC plc = p.ToParameterPLC();
            // Two conversions of the same parameter compare equal, and IsEqual notices a changed
            // fParMax.
            Assert.True(plc.IsEqual(p.ToParameterPLC()));
            var other = p.ToParameterPLC();
            other.fParMax = 50;
            Assert.False(plc.IsEqual(other));
        }
    }
}
