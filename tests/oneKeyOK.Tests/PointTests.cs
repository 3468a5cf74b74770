/*
 * Checks point import, add, change, delete and export, and the per-signal statistics, against a
 * prepared project copy. Each test reads the point list file or Cls_Public.arrProPointList to
 * confirm what each form call left behind.
 */
using System.IO;
using System.Linq;
using System.Xml;
using Xunit;

namespace oneKeyOK.Tests
{
    public class PointTests
    {
        [Fact]
        public void ImportWritesEveryPointWithItsSignal()
        {
            using (var sys = new SysFileCopy())
            {
                sys.StartWithPoints();
                XmlDocument doc = new XmlDocument();
                doc.Load(Cls_Path.ProPointListPathFinal);
                // The sample import yields ten points, and for LT101 the initial and final signal
                // are still the same.
                Assert.Equal(10, doc.SelectNodes("PointList/Point").Count);
                XmlElement lt = (XmlElement)doc.SelectSingleNode("PointList/Point[@ID='LT101']");
                Assert.Equal("AI02", lt.GetAttribute("InitSigID"));
                Assert.Equal("AI02", lt.GetAttribute("LastSigID"));
                Assert.Equal("Point:SX", lt.GetAttribute("Type"));
                Assert.Equal("罐区液位", lt.GetAttribute("Name"));
            }
        }

        [Fact]
        public void ImportRefusesDuplicateIDAndUnknownSignal()
        {
            using (var sys = new SysFileCopy())
            {
                MainForm form = sys.StartWithPoints();
                string strFile = Path.Combine(sys.Dir, "bad.csv");
                // One row repeats an existing ID, one names a signal missing from the library, and
                // only the third is valid.
                File.WriteAllLines(strFile, new[] { "PT101,重复,AI,4-20mA", "PT900,未知,AI,0-10V", "PT901,新点,DI,干接点" });
                Assert.Equal("部分点未导入", form.ImportPoint_Fun(strFile));
                // Ten imported points plus PT901 make 11, so a bad row does not stop the valid
                // one.
                Assert.Equal(11, Cls_Public.arrProPointList.Count);
                // The duplicate row does not overwrite the existing point's name.
                Assert.Equal("进口压力", Cls_Point.GetOnePoint_Fun("PT101").Name);
                Assert.Equal("点ID重复，请修改！", form.AddPoint_Fun("PT101", "", "AI", "4-20mA"));
                Assert.Equal("信号不存在：AI,0-10V", form.AddPoint_Fun("PT900", "", "AI", "0-10V"));
            }
        }

        [Fact]
        public void AddChangeDeleteActOnTheFileAndExportKeepsTheColumns()
        {
            using (var sys = new SysFileCopy())
            {
                MainForm form = sys.StartWithProject();
                Assert.Equal("OK", form.AddPoint_Fun("P1", "泵", "DO", "DC24V"));
                Cls_PointInfo p = Cls_Point.GetOnePoint_Fun("P1");
                // The changes are made on the object from the list and must be saved through
                // ModPoint_Fun to reach the file.
                p.Type = "Point:SX:Plc";
                p.Plc_Ch = "$M$1.Ch1";
                Assert.Equal("OK", form.ModPoint_Fun(p));
                Assert.Equal("$M$1.Ch1", Cls_Point.GetOnePoint_Fun("P1").Plc_Ch);
                Assert.Equal("OK", form.ExportPoint_Fun());
                // The export writes only ID, name, signal type and signal, leaving out Type and
                // Plc_Ch.
                Assert.Equal(new[] { "P1,泵,DO,DC24V" }, File.ReadAllLines(Cls_Path.ProOutputFilePathFinal + "点表清单.csv"));
                Assert.Equal("OK", form.DeletePoint_Fun("P1"));
                Assert.Empty(Cls_Public.arrProPointList);
            }
        }

        [Fact]
        public void StatisticsCountPointsPerSignal()
        {
            using (var sys = new SysFileCopy())
            {
                MainForm form = sys.StartWithPoints();
                // Before barrier selection the PLC library cannot take every point; AI01 counts 3
                // and DI01 counts 2.
                Assert.Equal("PLC库不支持全部点", form.StatPoint_Fun());
                Assert.Equal(3, Cls_Public.arrStatsForPoint.Cast<Cls_StatsItemForPoint>().Single(i => i.Signal.ID == "AI01").Count);
                Assert.Equal(2, Cls_Public.arrStatsForPoint.Cast<Cls_StatsItemForPoint>().Single(i => i.Signal.ID == "DI01").Count);
                form.SafeSelect_Fun();
                Assert.Equal("OK", form.StatPoint_Fun());
                // After barrier selection AI01 counts 5, because points whose final signal became
                // AI01 are added to it.
                Assert.Equal(5, Cls_Public.arrStatsForPoint.Cast<Cls_StatsItemForPoint>().Single(i => i.Signal.ID == "AI01").Count);
                // A point added after the PLC step has a key inside the placed points' longer key.
                form.PlcSelect_Fun();
                form.AddPoint_Fun("PT103", "", "AI", "4-20mA");
                Assert.Contains("AI01,AI01,Point:SX", Cls_Public2.StatsPointSort().Split(';'));
            }
        }
    }
}
