/*
 * Tests clearing generated results and the selection and unassignment of barrier (Safe) and relay
 * modules. Each test prepares points through the fixture or AddPoint_Fun, runs a MainForm step and
 * checks the module lists, point channels, LastSigID and Type. ProSafeSN gives the selected
 * barrier SNs in list order.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace oneKeyOK.Tests
{
    public class SafeRelayTests
    {
        static string[] ProSafeSN()
        {
            return Cls_Public.arrProSafeModuleList.Cast<Cls_ProSafeIndex>().Select(i => i.SN).ToArray();
        }

        [Fact]
        public void ClearRemovesGeneratedListsAndRecreatesFolders()
        {
            using (var sys = new SysFileCopy())
            {
                MainForm form = sys.StartWithPoints();
                // Fake generated files and a dummy box stand in place of real results so that
                // clearing has something to remove.
                File.WriteAllText(Cls_Path.ProPlcListPathFinal, "<PlcList/>");
                File.WriteAllText(Cls_Path.ProDeviceArrangeListPathFinal, "<DeviceArrangeList/>");
                File.WriteAllText(Cls_Path.ProOutputSafePathFinal + "old.xml", "<Module/>");
                Cls_Public.arrProBoxList.Add(new Cls_BoxInfo());
                Assert.Equal("OK", form.ClearResult_Fun());
                Assert.False(File.Exists(Cls_Path.ProPlcListPathFinal));
                Assert.False(File.Exists(Cls_Path.ProDeviceArrangeListPathFinal));
                // GetFiles would throw if the folder were missing, so this also checks that the
                // folder still exists, now empty.
                Assert.Empty(Directory.GetFiles(Cls_Path.ProOutputSafePathFinal));
                Assert.Empty(Cls_Public.arrProBoxList);
                // The point list is input, not a result, and must remain.
                Assert.True(File.Exists(Cls_Path.ProPointListPathFinal));
            }
        }

        [Fact]
        public void SafeSelectionGivesBarrierChannelsToExactlyTheBarrierPoints()
        {
            using (var sys = new SysFileCopy())
            {
                MainForm form = sys.StartWithPoints();
                Assert.Equal("OK", form.SafeSelect_Fun());
                Assert.Equal(new[] { "SF2" }, ProSafeSN());
                Cls_Point.GetProPointList_Fun();
                // Exactly two points get barrier channels, channels 1 and 2 of the first module,
                // in point list order.
                Assert.Equal(new[] { "$Safe$1.Ch1", "$Safe$1.Ch2" }, Cls_Public.arrProPointList.Cast<Cls_PointInfo>().Where(p => p.Safe_Ch != "").Select(p => p.Safe_Ch).ToArray());
                // LT101's LastSigID becomes AI01 on the barrier; after unassigning, in the test
                // below, it goes back to AI02.
                Assert.Equal("AI01", Cls_Point.GetOnePoint_Fun("LT101").LastSigID);
                Assert.Equal("Point:SX:Safe", Cls_Point.GetOnePoint_Fun("LT102").Type);
                // PT101 is not a barrier point and gets no channel.
                Assert.Equal("", Cls_Point.GetOnePoint_Fun("PT101").Safe_Ch);
            }
        }

        [Fact]
        public void SafeSelectionTakesTheSmallestModuleThatFitsAndAddsModulesForMorePoints()
        {
            using (var sys = new SysFileCopy())
            {
                MainForm form = sys.StartWithProject();
                form.AddPoint_Fun("L1", "", "AI", "4-20mA本安");
                form.SafeSelect_Fun();
                // One intrinsically safe point gets SF1.
                Assert.Equal(new[] { "SF1" }, ProSafeSN());
                form.AddPoint_Fun("L2", "", "AI", "4-20mA本安");
                form.AddPoint_Fun("L3", "", "AI", "4-20mA本安");
                form.SafeSelect_Fun();
                // With three points, SF2 is listed first and SF1 second; L3 lands on the second
                // module, so L1 and L2 share SF2.
                Assert.Equal(new[] { "SF2", "SF1" }, ProSafeSN());
                Assert.Equal("$Safe$2.Ch1", Cls_Point.GetOnePoint_Fun("L3").Safe_Ch);
            }
        }

        [Fact]
        public void SafeUnassignRestoresTheFieldSignal()
        {
            using (var sys = new SysFileCopy())
            {
                MainForm form = sys.StartWithPoints();
                form.SafeSelect_Fun();
                Assert.Equal("OK", form.SafeOut_Fun());
                Cls_Point.GetProPointList_Fun();
                Cls_PointInfo p = Cls_Point.GetOnePoint_Fun("LT101");
                Assert.Equal("AI02", p.LastSigID);
                Assert.Equal("", p.Safe_Ch);
                // Unassigning clears the channel and removes ":Safe" from the type.
                Assert.Equal("Point:SX", p.Type);
            }
        }

        [Fact]
        public void RelaySelectionGivesRelayChannelsAndUnassignClearsThem()
        {
            using (var sys = new SysFileCopy())
            {
                MainForm form = sys.StartWithPoints();
                Assert.Equal("OK", form.RelaySelect_Fun());
                // Exactly one relay module, RL1, is selected.
                Assert.Equal("RL1", Assert.Single(Cls_Public.arrProRelayModuleList.Cast<Cls_ProRelayIndex>()).SN);
                Cls_Point.GetProPointList_Fun();
                Assert.Equal("$Relay$1.Ch1", Cls_Point.GetOnePoint_Fun("P101").Relay_Ch);
                Assert.Equal("Point:SX:Relay", Cls_Point.GetOnePoint_Fun("P101").Type);
                // P101 gets a relay channel and XV101 does not, though both are DO points on the
                // PLC.
                Assert.Equal("", Cls_Point.GetOnePoint_Fun("XV101").Relay_Ch);
                Assert.Equal("OK", form.RelayOut_Fun());
                Cls_Point.GetProPointList_Fun();
                Assert.Equal("", Cls_Point.GetOnePoint_Fun("P101").Relay_Ch);
            }
        }
    }
}
