/*
 * Tests PLC module selection: the chosen rack system, the order and positions of modules, channel
 * assignment to points, reserved (scheduled) modules, the error messages, and clearing the
 * channels again. Tests read the result from the in-memory module and point lists and from the
 * PLC, barrier and relay list files. ProPlcSN gives the module SNs in list order, so assertions on
 * it also check ordering.
 */
using System.Linq;
using System.Xml;
using Xunit;

namespace oneKeyOK.Tests
{
    public class PlcTests
    {
        /// <summary>
        /// Returns the SN of each selected module in the order of arrProPlcModuleList.
        /// </summary>
        static string[] ProPlcSN()
        {
            return Cls_Public.arrProPlcModuleList.Cast<Cls_ProPlcIndex>().Select(i => i.SN).ToArray();
        }

        [Fact]
        public void PlcSelectionPlacesModulesOnRacksAndFillsEveryPoint()
        {
            using (var sys = new SysFileCopy())
            {
                sys.StartWithPlc();
                Assert.Equal("RS1", Cls_Public.strProBestPLCRackSys);
                XmlDocument doc = new XmlDocument();
                doc.Load(Cls_Path.ProPlcListPathFinal);
                // Power supply and CPU come first, then the I/O modules; AI8 is the third module,
                // which matches its PosID $M$3.
                Assert.Equal(new[] { "PS1", "CPU1", "AI8", "AO4", "DI8", "DO8" },
                    doc.SelectNodes("PlcList/Plc").Cast<XmlElement>().Select(e => e.GetAttribute("SN")).ToArray());
                XmlElement ai = (XmlElement)doc.SelectSingleNode("PlcList/Plc[@SN='AI8']");
                Assert.Equal("$M$3", ai.GetAttribute("PosID"));
                Assert.Equal("R1", ai.GetAttribute("RackID"));
                // Called before the point checks read arrProPointList.
                Cls_Point.GetProPointList_Fun();
                Assert.All(Cls_Public.arrProPointList.Cast<Cls_PointInfo>(), p => Assert.NotEqual("", p.Plc_Ch));
                // LT101 is on channel 4 of the third module, and ":Plc" is added to its Type after
                // the barrier stage.
                Assert.Equal("$M$3.Ch4", Cls_Point.GetOnePoint_Fun("LT101").Plc_Ch);
                Assert.Equal("Point:SX:Safe:Plc", Cls_Point.GetOnePoint_Fun("LT101").Type);
                // XV101 and P101 share the sixth module, DO8, on channels 1 and 2.
                Assert.Equal("$M$6.Ch1", Cls_Point.GetOnePoint_Fun("XV101").Plc_Ch);
                Assert.Equal("$M$6.Ch2", Cls_Point.GetOnePoint_Fun("P101").Plc_Ch);
                Assert.Equal("R1", Cls_Point.GetOnePoint_Fun("P101").RackID);
                // Only rack R1 is used, and the barrier and relay lists below also get R1.
                Assert.Equal(new[] { "R1" }, Cls_Public.arrProBoxList.Cast<Cls_BoxInfo>().Select(b => b.RackID).ToArray());
                doc.Load(Cls_Path.ProSafeListPathFinal);
                Assert.Equal("R1", ((XmlElement)doc.SelectSingleNode("SafeList/Safe")).GetAttribute("RackID"));
                doc.Load(Cls_Path.ProRelayListPathFinal);
                Assert.Equal("R1", ((XmlElement)doc.SelectSingleNode("RelayList/Relay")).GetAttribute("RackID"));
            }
        }

        [Fact]
        public void SmallerRackSystemIsChosenWhenBothFitAndReservedModuleIsPlaced()
        {
            using (var sys = new SysFileCopy())
            {
                MainForm form = sys.StartWithProject();
                form.AddPoint_Fun("ZS1", "", "DI", "干接点");
                // Reserves one AO4 module even though there are no AO points.
                SysFileCopy.SetScheduledPlc(form, "AO4");
                Assert.Equal("OK", form.ScheduledPlcCheck_Fun());
                Assert.Equal("OK", form.PlcSelect_Fun());
                Assert.Equal("RS1", Cls_Public.strProBestPLCRackSys);
                // The reserved AO4 takes position 3 ahead of DI8, so ZS1 lands on $M$4.Ch1.
                Assert.Equal(new[] { "PS1", "CPU1", "AO4", "DI8" }, ProPlcSN());
                Assert.Equal("$M$4.Ch1", Cls_Point.GetOnePoint_Fun("ZS1").Plc_Ch);
                Assert.Equal("OK", form.ScheduledPlcClear_Fun());
                // After clearing, the ScheduledPlc project parameter is an empty string.
                Assert.Equal("", Cls_ProjectPara_ScheduledPlc());
            }
        }

        [Fact]
        public void AFullModuleLeavesNoFreeChannelForTheNextSignal()
        {
            using (var sys = new SysFileCopy())
            {
                MainForm form = sys.StartWithPoints();
                // Seven more DO points are added, on top of XV101 and P101 from the fixture, which
                // fill more than the eight channels of one DO8.
                for (int i = 0; i < 7; i++) form.AddPoint_Fun("XV2" + i, "", "DO", "DC24V");
                // Barrier selection runs before PLC selection in this test.
                form.SafeSelect_Fun();
                Assert.Equal("OK", form.PlcSelect_Fun());
                Assert.Equal(2, ProPlcSN().Count(s => s == "DO8"));
                // Every point, including those on the second DO8, still gets a channel.
                Assert.All(Cls_Public.arrProPointList.Cast<Cls_PointInfo>(), p => Assert.NotEqual("", p.Plc_Ch));
            }
        }

        /// <summary>
        /// Reads the ScheduledPlc value from the ScheduledDevice group of the current project's
        /// parameters.
        /// </summary>
        static string Cls_ProjectPara_ScheduledPlc()
        {
            return new Cls_Project().GetParaValue_Fun("ScheduledDevice", "ScheduledPlc");
        }

        [Fact]
        public void TooManyModulesForEveryRackSystemIsReported()
        {
            using (var sys = new SysFileCopy())
            {
                MainForm form = sys.StartWithProject();
                form.AddPoint_Fun("ZS1", "", "DI", "干接点");
                // Twelve reserved DI8 modules plus power supply and CPU are too many for any rack
                // system, so the returned message starts with the fixed error text.
                SysFileCopy.SetScheduledPlc(form, string.Join(",", Enumerable.Repeat("DI8", 12)));
                Assert.StartsWith("没有能放下全部PLC模块的机架系统", form.PlcSelect_Fun());
                // "XX9" is not in the PLC catalog, and the check returns the catalog error in
                // place of "OK".
                SysFileCopy.SetScheduledPlc(form, "XX9");
                Assert.Equal("预约模块不在PLC型谱中", form.ScheduledPlcCheck_Fun());
            }
        }

        [Fact]
        public void PlcUnassignClearsTheChannels()
        {
            using (var sys = new SysFileCopy())
            {
                MainForm form = sys.StartWithPlc();
                Assert.Equal("OK", form.PlcOut_Fun());
                Cls_Point.GetProPointList_Fun();
                // PlcOut_Fun leaves every point without a PLC channel and removes ":Plc" from the
                // type.
                Assert.All(Cls_Public.arrProPointList.Cast<Cls_PointInfo>(), p => Assert.Equal("", p.Plc_Ch));
                Assert.Equal("Point:SX:Safe", Cls_Point.GetOnePoint_Fun("LT101").Type);
            }
        }
    }
}
