/*
 * Runs label generation and then point table generation on a project whose terminal strips are
 * already built, and checks exact texts in the generated XML and CSV files. Each test works inside
 * a using block of SysFileCopy and gets its MainForm from that fixture, so each test starts again
 * from the same prepared state. Text is the shared reader: it loads one file and returns the inner
 * text of the first XPath match. The second test calls Label_Fun before PointTable_Fun.
 */
using System.IO;
using System.Linq;
using System.Xml;
using Xunit;

namespace oneKeyOK.Tests
{
    public class LabelTests
    {
        static string Text(string strFile, string strXPath)
        {
            // SelectSingleNode returns null when nothing matches, so a missing node fails the test
            // with a NullReferenceException rather than an assertion message.
            return SysFileCopy.Load(strFile).SelectSingleNode(strXPath).InnerText;
        }

        [Fact]
        public void LabelsCarryTheOtherEndsReferenceAndTheListIsWritten()
        {
            using (var sys = new SysFileCopy())
            {
                MainForm form = sys.StartWithStrips();
                Assert.Equal("OK", form.Label_Fun());
                // After labelling, the project parameter list must have the same number of entries
                // as the system parameter list.
                Assert.Equal(Cls_Public.arrSysParaList.Count, Cls_Public.arrCurrentProParaList.Count);
                string strSX1 = Cls_Path.ProOutputSXPathFinal + "$SX$1.xml";
                // Each label text is two numbers and then the text, with commas between them. The
                // left label of terminal $SX$1-1 carries M3.1 and its right label carries PT101.1,
                // which is the reference at the other end of each wire.
                Assert.Equal("-20,-6,M3.1", Text(strSX1, "//CT[@ID='$SX$1-1']/LeftLabel"));
                Assert.Equal("27,-6,PT101.1", Text(strSX1, "//CT[@ID='$SX$1-1']/RightLabel"));
                Assert.Equal("2,1,PosID:X1", Text(strSX1, "//PosID"));
                Assert.Equal("-12,65,X1-1", Text(Cls_Path.ProOutputPlcPathFinal + "$M$3.xml", "//Label[@ID='1']"));
                Assert.Equal("32,49,M3.4", Text(Cls_Path.ProOutputSafePathFinal + "$Safe$1.xml", "//Label[@ID='5']"));
                Assert.Equal("-12,12,M6.2", Text(Cls_Path.ProOutputRelayPathFinal + "$Relay$1.xml", "//Label[@ID='3']"));
                Assert.Equal("-20,-16,GND", Text(Cls_Path.ProOutputPXPathFinal + "$PX$3.xml", "//CT[@ID='$PX$3-3']/LeftLabel"));
                string[] arrCsv = File.ReadAllLines(Cls_Path.ProOutputFilePathFinal + "接线端子标签清单.csv");
                // The CSV holds one line per terminal and label pair, such as M3 with X1-1.
                Assert.Contains("M3,X1-1", arrCsv);
                Assert.Contains("X2,LT101.1", arrCsv);
            }
        }

        [Fact]
        public void PointTableWritesCellsRowsAndARowDrawingPerPoint()
        {
            using (var sys = new SysFileCopy())
            {
                MainForm form = sys.StartWithStrips();
                form.Label_Fun();
                Assert.Equal("OK", form.PointTable_Fun());
                XmlDocument doc = new XmlDocument();
                doc.Load(Cls_Path.ProPointTableCellListPathFinal);
                // 80 cells in 10 rows is eight cells per row, which matches the eight texts
                // expected for row 4 below.
                Assert.Equal(80, doc.SelectNodes("PointTableCellList/PointTableCell").Count);
                doc.Load(Cls_Path.ProPointTableRowListPathFinal);
                Assert.Equal(10, doc.SelectNodes("PointTableRowList/PointTableRow").Count);
                doc.Load(Cls_Path.ProOutputPointTablePathFinal + "$PointTableRow$4.xml");
                // Keeps the third comma-separated field, the text after the two numbers, in
                // document order.
                string[] arrText = doc.SelectNodes("//TextForPointTable").Cast<XmlNode>().Select(n => n.InnerText.Split(',')[2].Trim()).ToArray();
                Assert.Equal(new[] { "LT101", "罐区液位", "AI", "4-20mA本安", "FB1.Ch1", "", "M3.Ch4", "X2.Ch1" }, arrText);
                // The expected text is the fourth entry of row 4 above; with eight cells per row,
                // 28 = 3 × 8 + 4.
                Assert.Equal("1,2,4-20mA本安", Text(Cls_Path.ProOutputPointTablePathFinal + "$PointTableCell28$.xml", "//TextForPointTable"));
            }
        }
    }
}
