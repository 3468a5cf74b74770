/*
 * Checks signal rules, terminal strips and power strips created after the module files. The tests
 * read the rule, SX and PX lists, reload the points from file, and compare each point's strip type
 * and channel with what the lists hold.
 */
using System.Collections;
using System.IO;
using System.Linq;
using System.Xml;
using Xunit;

namespace oneKeyOK.Tests
{
    public class SXTests
    {
        [Fact]
        public void SignalRulesAndTerminalStripsGiveEveryPointItsTypeAndChannel()
        {
            using (var sys = new SysFileCopy())
            {
                MainForm form = sys.StartWithModuleFiles();
                Assert.Equal("OK", form.SXCreate_Fun());
                XmlDocument rules = SysFileCopy.Load(Cls_Path.ProSigRuleListPathFinal);
                // The points are reloaded so the checks see what SXCreate_Fun wrote to the file.
                Cls_Point.GetProPointList_Fun();
                foreach (Cls_PointInfo p in Cls_Public.arrProPointList)
                {
                    // Every point must end at a strip through an SX:Point rule and must have both
                    // an SX type and an SX channel.
                    Assert.NotEmpty(rules.SelectNodes("ProSRList/Rule[@PointID='" + p.ID + "' and @Type='SX:Point']").Cast<XmlNode>());
                    Assert.NotEqual("", p.SX);
                    Assert.NotEqual("", p.SX_Ch);
                }
                // LT101 goes through the barrier, so its rules chain Plc:Safe, Safe:SX, SX:Point
                // in that order.
                Assert.Equal(new[] { "Plc:Safe", "Safe:SX", "SX:Point" }, rules.SelectNodes("ProSRList/Rule[@PointID='LT101']").Cast<XmlElement>().Select(e => e.GetAttribute("Type")));
                foreach (XmlElement sx in SysFileCopy.Load(Cls_Path.ProSXListPathFinal).SelectNodes("SXList/SX"))
                {
                    XmlDocument strip = SysFileCopy.Load(Cls_Path.ProOutputSXPathFinal + sx.InnerText + ".xml");
                    Assert.Equal(int.Parse(sx.GetAttribute("Num")), strip.SelectNodes("Module/ChannelList/Channel").Count);
                    // Each strip channel carries two CT entries, so a strip with Num 3 must hold
                    // six.
                    Assert.Equal(2 * int.Parse(sx.GetAttribute("Num")), strip.SelectNodes("Module/ChannelList/Channel/CT").Count);
                }
                Assert.Equal("$SX$2.Ch2", Cls_Point.GetOnePoint_Fun("LT102").SX_Ch);
            }
        }

        [Fact]
        public void PointTakesTheSXTypeOfTheRuleOfItsFirstDevice()
        {
            using (var sys = new SysFileCopy())
            {
                // A rule's SigID is a list: AI01 is not in "DI01/AI011".
                File.WriteAllText("SigRule/PlcIO.xml", File.ReadAllText("SigRule/PlcIO.xml").Replace("SigID=\"DI01\"", "SigID=\"DI01/AI011\""));
                MainForm form = sys.StartWithModuleFiles();
                form.SXCreate_Fun();
                // PT101 no longer matches the edited rule and gets the rule item shown here.
                Assert.Equal("Plc.Plc,SXL.+", SysFileCopy.Load(Cls_Path.ProSigRuleListPathFinal).SelectSingleNode("ProSRList/Rule[@PointID='PT101' and @Type='Plc:SX']/Item").InnerText);
                // Each point's SX type follows the rule of the first device it connects to, so the
                // three points get AI, DO and IO types.
                Assert.Equal("D12:AI,+,-", Cls_Point.GetOnePoint_Fun("LT101").SX);
                Assert.Equal("D12:DO,+,-", Cls_Point.GetOnePoint_Fun("P101").SX);
                Assert.Equal("D12:IO,+,-", Cls_Point.GetOnePoint_Fun("PT101").SX);
            }
        }

        [Fact]
        public void TerminalDivideBatchesPointsIntoStrips()
        {
            using (var sys = new SysFileCopy())
            {
                MainForm form = sys.StartWithPoints();
                ArrayList arrEdit = new ArrayList();
                arrEdit.Add(new Cls_ParaInfo { Sort = "TerminalDivide", ID = "CTGroup_PointLimit", Value = "2" });
                // The point limit is saved before selection and module files so that the later
                // steps use it.
                form.SaveProPara_Fun(arrEdit);
                form.SafeSelect_Fun();
                form.RelaySelect_Fun();
                form.PlcSelect_Fun();
                form.ModuleFile_Fun();
                Assert.Equal("OK", form.SXCreate_Fun());
                // With a limit of two, the three AI01 points fill one strip of two and a second
                // strip of one.
                Assert.Equal(new[] { "2", "1" }, SysFileCopy.Load(Cls_Path.ProSXListPathFinal).SelectNodes("SXList/SX[@SigID='AI01']").Cast<XmlElement>().Select(e => e.GetAttribute("Num")));
                // TT101 lands on the first channel of the second strip.
                Assert.Equal("$SX$2.Ch1", Cls_Point.GetOnePoint_Fun("TT101").SX_Ch);
            }
        }

        [Fact]
        public void PowerStripsAreOnePerVoltagePerRack()
        {
            using (var sys = new SysFileCopy { ScheduledPlc = "DO8" })
            {
                MainForm form = sys.StartWithModuleFiles();
                form.SXCreate_Fun();
                Assert.Equal("OK", form.PXCreate_Fun());
                XmlNodeList px = SysFileCopy.Load(Cls_Path.ProPXListPathFinal).SelectNodes("PXList/PX");
                // There is one power strip per voltage per rack, and R2 has no AC24V strip.
                Assert.Equal(new[] { "R1:AC220V", "R1:AC24V", "R1:DC24V", "R2:AC220V", "R2:DC24V" }, px.Cast<XmlElement>().Select(e => e.GetAttribute("RackID") + ":" + e.GetAttribute("Signal")));
                foreach (XmlElement e in px)
                    Assert.Equal(int.Parse(e.GetAttribute("Num")), SysFileCopy.Load(Cls_Path.ProOutputPXPathFinal + e.InnerText + ".xml").SelectNodes("Module/ChannelList/Channel").Count);
            }
        }
    }
}
