/*
 * Checks the power-supply step and the per-module output files that follow PLC selection. The
 * tests read the supply, breaker and socket lists in document order and compare rack IDs and SNs.
 */
using System.IO;
using System.Linq;
using System.Xml;
using Xunit;

namespace oneKeyOK.Tests
{
    public class PowerTests
    {
        /// <summary>
        /// Returns one attribute value for each node selected from the file, in document order.
        /// </summary>
        static string[] ListOf(string strFile, string strNode, string strAttr)
        {
            return SysFileCopy.Load(strFile).SelectNodes(strNode).Cast<XmlElement>().Select(e => e.GetAttribute(strAttr)).ToArray();
        }

        [Fact]
        public void PowerStepWritesTheFourListsWithAModulePerRackWhereTheLoadCallsForOne()
        {
            using (var sys = new SysFileCopy { ScheduledPlc = "DO8" })
            {
                MainForm form = sys.StartWithPlc();
                Assert.Equal("OK", form.PowerSelect_Fun());
                // The total DC24V load must equal 16.3 to two decimal places.
                Assert.Equal(16.3f, Cls_Public.PCS_All.PC_DC24V, 2);
                // The rack IDs and SNs are zipped into "rack:SN" pairs, so each rack gets one PD1.
                Assert.Equal(new[] { "R1:PD1", "R2:PD1" }, ListOf(Cls_Path.ProPSDCListPathFinal, "PSDCList/PSDC", "RackID").Zip(ListOf(Cls_Path.ProPSDCListPathFinal, "PSDCList/PSDC", "SN"), (r, s) => r + ":" + s));
                // Only R1 gets an AC supply, while both racks get a breaker and a socket.
                Assert.Equal(new[] { "R1" }, ListOf(Cls_Path.ProPSACListPathFinal, "PSACList/PSAC", "RackID"));
                Assert.Equal(new[] { "QF1", "QF1" }, ListOf(Cls_Path.ProQFListPathFinal, "QFList/QF", "SN"));
                Assert.Equal(new[] { "R1", "R2" }, ListOf(Cls_Path.ProSocketListPathFinal, "SocketList/Socket", "RackID"));
            }
        }

        [Fact]
        public void LargerLoadTakesTheLargerSupplyAndARackWithoutLoadGetsNone()
        {
            using (var sys = new SysFileCopy())
            {
                MainForm form = sys.StartWithPoints();
                // Twenty extra DC24V outputs raise the load so that a larger supply is chosen.
                for (int i = 0; i < 20; i++) form.AddPoint_Fun("XV2" + i, "", "DO", "DC24V");
                form.PlcSelect_Fun();
                // R9 is a box with no load, so it must get neither a DC nor an AC supply.
                Cls_Public.arrProBoxList.Add(new Cls_BoxInfo { RackID = "R9" });
                Assert.Equal("OK", form.PowerSelect_Fun());
                Assert.Equal("PD5", ListOf(Cls_Path.ProPSDCListPathFinal, "PSDCList/PSDC", "SN")[0]);
                Assert.DoesNotContain("R9", ListOf(Cls_Path.ProPSDCListPathFinal, "PSDCList/PSDC", "RackID"));
                Assert.DoesNotContain("R9", ListOf(Cls_Path.ProPSACListPathFinal, "PSACList/PSAC", "RackID"));
            }
        }

        [Fact]
        public void ACatalogueSupplyWithFewerLimitsThanInputsOrOutputsIsReported()
        {
            // Each edit gives a catalogue supply two In or Out values but keeps a single LimitC.
            foreach (string[] edit in new[] { new[] { "Equip/PSDC/PSDCList.xml", "Out=\"DC24V\" LimitC=\"5A\"", "Out=\"DC24V/DC12V\" LimitC=\"5A\"" },
                                              new[] { "Equip/PSAC/PSACList.xml", "In=\"AC220V\" Out=\"AC24V\" LimitC=\"2A\"", "In=\"AC110V/AC220V\" Out=\"AC24V\" LimitC=\"2A\"" } })
                using (var sys = new SysFileCopy())
                {
                    File.WriteAllText(edit[0], File.ReadAllText(edit[0]).Replace(edit[1], edit[2]));
                    // The index error comes back as PowerSelect_Fun's returned text rather than as
                    // an exception out of the test.
                    Assert.Contains("Index was outside the bounds of the array", sys.StartWithPlc().PowerSelect_Fun());
                }
        }

        [Fact]
        public void ModuleFilesAreWrittenPerModuleWithUnusedChannelsRemoved()
        {
            using (var sys = new SysFileCopy { ScheduledPlc = "DO8" })
            {
                MainForm form = sys.StartWithPlc();
                form.PowerSelect_Fun();
                Assert.Equal("OK", form.ModuleFile_Fun());
                // There is one file for each of the eight PLC modules.
                Assert.Equal(8, Directory.GetFiles(Cls_Path.ProOutputPlcPathFinal).Length);
                foreach (string strDir in new[] { Cls_Path.ProOutputSafePathFinal, Cls_Path.ProOutputRelayPathFinal, Cls_Path.ProOutputPSACPathFinal })
                    Assert.Single(Directory.GetFiles(strDir));
                foreach (string strDir in new[] { Cls_Path.ProOutputPSDCPathFinal, Cls_Path.ProOutputQFPathFinal, Cls_Path.ProOutputSocketPathFinal })
                    Assert.Equal(2, Directory.GetFiles(strDir).Length);
                XmlDocument doc = new XmlDocument();
                doc.Load(Cls_Path.ProOutputPlcPathFinal + "$M$6.xml");
                // $M$6 keeps only channels 1 and 2, with signals DO01 and DO02.
                Assert.Equal(new[] { "1:DO01", "2:DO02" }, doc.SelectNodes("Module/ChannelList/Channel").Cast<XmlElement>().Select(c => c.GetAttribute("Order") + ":" + ((XmlElement)c.SelectSingleNode("Option")).GetAttribute("Signal")));
                // Six free-channel handles sit alongside the two kept channels.
                Assert.Equal(6, doc.SelectNodes("Module/FreeChannelHandleList/FreeChannelHandle").Count);
                doc.Load(Cls_Path.ProOutputPlcPathFinal + "$M$8.xml");
                // $M$8 keeps no channels at all.
                Assert.Empty(doc.SelectNodes("Module/ChannelList/Channel"));
                doc.Load(Cls_Path.ProOutputSafePathFinal + "$Safe$1.xml");
                // Two of the barrier's channel options carry AI02.
                Assert.Equal(2, doc.SelectNodes("Module/ChannelList/Channel/Option[@Signal='AI02']").Count);
            }
        }
    }
}
