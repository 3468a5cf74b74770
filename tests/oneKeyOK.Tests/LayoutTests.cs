/*
 * Checks the device arrangement sheets and the frame layout built from a prepared project copy,
 * with a reserved DO8 module in two tests. Each test runs inside a disposable SysFileCopy and
 * reads the XML lists and per-item files under the Cls_Path locations.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Xunit;

namespace oneKeyOK.Tests
{
    public class LayoutTests
    {
        [Fact]
        public void ArrangementWritesSheetsForEveryKindOfDevice()
        {
            using (var sys = new SysFileCopy { ScheduledPlc = "DO8" })
            {
                sys.StartWithArrangement();
                XmlNodeList list = SysFileCopy.Load(Cls_Path.ProDeviceArrangeListPathFinal).SelectNodes("DeviceArrangeList/DeviceArrange");
                // Distinct keeps first-appearance order, so the sheets must come out rack by rack
                // and then in this exact sequence of device kinds.
                Assert.Equal(new[] { "R1", "R2", "Safe", "Relay", "SX", "PX", "PSDC", "PSAC", "QF", "Socket" },
                    list.Cast<XmlElement>().Select(e => e.GetAttribute("RackOrder")).Distinct());
                foreach (XmlElement e in list)
                    Assert.True(File.Exists(Cls_Path.ProOutputDeviceArrangePathFinal + e.GetAttribute("PosID") + ".xml"));
            }
        }

        [Fact]
        public void TerminalSizeIsReadFromTheFileTheCatalogueNames()
        {
            using (var sys = new SysFileCopy())
            {
                // Renaming the terminal file and pointing the catalogue's File attribute at the
                // new name shows that the size is read from the named file and not from the CT ID.
                File.Move("Equip/CT/CT1.xml", "Equip/CT/CTUK.xml");
                File.WriteAllText("Equip/CT/CTList.xml", File.ReadAllText("Equip/CT/CTList.xml").Replace("File=\"CT1\"", "File=\"CTUK\""));
                sys.StartWithArrangement();
                Assert.Contains(Directory.GetFiles(Cls_Path.ProOutputDeviceArrangePathFinal), f => File.ReadAllText(f).Contains("总长：104mm"));
            }
        }

        [Fact]
        public void LayoutPutsEveryDrawingInExactlyOneFrameWithoutOverlap()
        {
            using (var sys = new SysFileCopy { ScheduledPlc = "DO8" })
            {
                MainForm form = sys.StartWithArrangement();
                Assert.Equal("OK", form.Layout_Fun());
                XmlNodeList frames = SysFileCopy.Load(Cls_Path.ProFrameListPathFinal).SelectNodes("FrameList/Frame");
                Assert.Equal("Cover", ((XmlElement)frames[0]).GetAttribute("Type"));
                List<string> placed = new List<string>();
                int i = 0;
                foreach (XmlElement fr in frames)
                {
                    // Frames run three per row, 347 apart across and 260 down. For example, the
                    // fifth frame (i=4) sits at 347, -260.
                    Assert.Equal((i % 3) * 347, int.Parse(fr.GetAttribute("PosX")));
                    Assert.Equal(-(i / 3) * 260, int.Parse(fr.GetAttribute("PosY")));
                    i++;
                    XmlDocument doc = SysFileCopy.Load(Cls_Path.ProOutputFramePathFinal + fr.InnerText + ".xml");
                    Assert.DoesNotContain("#ProName#", doc.OuterXml);
                    var boxes = new List<float[]>();
                    foreach (XmlElement dev in doc.SelectNodes("Module/DeviceList/Device"))
                    {
                        // Reserved and empty placeholders are not drawings, so they are left out
                        // of the overlap and uniqueness checks.
                        if (dev.GetAttribute("Type") == "FrameReserved" || dev.GetAttribute("Type") == "EmptyPlace") continue;
                        placed.Add(dev.InnerText);
                        float[] p = dev.GetAttribute("ProtectDiv").Split(',').Select(float.Parse).ToArray();
                        // The first four ProtectDiv values give the protected area's x and y
                        // extents and the last two give its placed origin, so the box is the
                        // origin plus the width and height.
                        float[] box = { p[4], p[5], p[4] + p[1] - p[0], p[5] + p[3] - p[2] };
                        Assert.True(box[0] >= 0 && box[1] >= 0 && box[2] <= 297 && box[3] <= 210, dev.InnerText);
                        // Strict comparisons mean boxes that only touch at an edge are not counted
                        // as overlapping.
                        Assert.DoesNotContain(boxes, b => b[0] < box[2] && box[0] < b[2] && b[1] < box[3] && box[1] < b[3]);
                        boxes.Add(box);
                    }
                }
                Assert.Contains(Cls_ProjectPara.UserInfo_Name, SysFileCopy.Load(Cls_Path.ProOutputFramePathFinal + "Frame2.xml").OuterXml);
                // No drawing may appear in two frames or twice in one frame.
                Assert.Equal(placed.Count, placed.Distinct().Count());
                foreach (string strID in new[] { "$M$1", "$M$8", "$Safe$1", "$Relay$1", "$QF$2", "$PSDC$2", "$PSAC$1", "$Socket$2", "$SX$6.HatDown", "$PX$5.1", "$PointTableRow$10", "$DeviceArrange$72" })
                    Assert.Contains(strID, placed);
                Assert.Equal(8, placed.Count(s => s.StartsWith("$M$")));
            }
        }
    }
}
