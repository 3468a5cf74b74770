/*
 * Tests the drawing and list outputs built after layout: DXF, one JPG per frame, the device list
 * CSV, the one-key run, a missing frame file, and the device preview form. Most tests build a
 * project through StartWithLayout and compare what they produce against FrameCount, which counts
 * the Frame nodes in the project's frame list. ParseDxf checks the structure of the DXF file and
 * returns its entity names so that tests can count lines and texts. The preview test writes to the
 * user's desktop and removes those files in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using Xunit;

namespace oneKeyOK.Tests
{
    public class OutputTests
    {
        static MainForm StartWithLayout(SysFileCopy sys)
        {
            MainForm form = sys.StartWithArrangement();
            // Layout must return "OK" before any output step runs, so a layout failure is reported
            // here and not as a confusing output failure.
            Assert.Equal("OK", form.Layout_Fun());
            return form;
        }

        static int FrameCount()
        {
            return SysFileCopy.Load(Cls_Path.ProFrameListPathFinal).SelectNodes("FrameList/Frame").Count;
        }

        /// <summary>
        /// Reads a DXF as group-code/value pairs and returns the entity type names of its
        /// ENTITIES section, after checking the sections come in order and every entity has a
        /// handle and numeric coordinates.
        /// </summary>
        static List<string> ParseDxf(string strFile)
        {
            string[] arrLine = File.ReadAllLines(strFile);
            // A DXF file is made of group-code and value line pairs, so an odd line count means a
            // pair is cut short.
            Assert.Equal(0, arrLine.Length % 2);
            var sections = new List<string>();
            var entities = new List<string>();
            string strSection = "";
            for (int i = 0; i < arrLine.Length; i += 2)
            {
                int code = int.Parse(arrLine[i].Trim());
                string value = arrLine[i + 1];
                // A section name is a code-2 value directly after a "0 SECTION" pair; arrLine[i -
                // 1] is the value line of the previous pair.
                if (code == 2 && arrLine[i - 1] == "SECTION") { strSection = value; sections.Add(value); }
                // ENDSEC is checked before the entity test below, so the ENDSEC record of ENTITIES
                // is not counted as an entity.
                if (code == 0 && value == "ENDSEC") strSection = "";
                if (code == 0 && strSection == "ENTITIES")
                {
                    entities.Add(value);
                    // The group code after each entity name must be 5, the handle; the last entity
                    // is followed by ENDSEC, so i + 2 stays in range.
                    Assert.Equal("5", arrLine[i + 2].Trim());
                }
                // Codes 10 to 40 carry coordinates and sizes. The invariant culture requires a dot
                // as the decimal point, and double.Parse throws on any other text, which fails the
                // test.
                if (code >= 10 && code <= 40) double.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
            }
            // Exactly these three sections, in this order, are expected; any further section fails
            // this check.
            Assert.Equal(new[] { "HEADER", "TABLES", "ENTITIES" }, sections);
            Assert.Equal("EOF", arrLine[arrLine.Length - 1]);
            return entities;
        }

        [Fact]
        public void DxfHoldsEveryFramesLinesAndTexts()
        {
            using (var sys = new SysFileCopy())
            {
                MainForm form = StartWithLayout(sys);
                Assert.Equal("OK", form.Dxf_Fun());
                List<string> entities = ParseDxf(Cls_Path.ProOutputFilePathFinal + "接线图纸CAD格式.dxf");
                // Every frame must add at least four LINE entities; with 3 frames, at least 12 are
                // needed.
                Assert.True(entities.Count(e => e == "LINE") >= 4 * FrameCount());
                Assert.Contains("TEXT", entities);
            }
        }

        [Fact]
        public void JpgIsWrittenForEveryFrame()
        {
            using (var sys = new SysFileCopy())
            {
                MainForm form = StartWithLayout(sys);
                Assert.Equal("OK", form.Jpg_Fun());
                // JPG files are numbered from 1 to the frame count; FileInfo.Length throws if a
                // file is missing, which fails the test.
                for (int i = 1; i <= FrameCount(); i++)
                    Assert.True(new FileInfo(Cls_Path.ProOutputFilePathFinal + "接线图纸JPG格式" + i + ".jpg").Length > 0);
            }
        }

        [Fact]
        public void DeviceListIsWrittenAndTheOutputFolderCopiedToPathShow()
        {
            using (var sys = new SysFileCopy())
            {
                MainForm form = StartWithLayout(sys);
                Assert.Equal("OK", form.OutputList_Fun());
                string[] arrCsv = File.ReadAllLines(Cls_Path.ProOutputFilePathFinal + "系统设备清单.csv");
                Assert.Contains("PLC,通用,PLC,DO8,1", arrCsv);
                Assert.Contains("Safe,通用,隔离栅,SF2,1", arrCsv);
                // The output folder is also copied to ProShow under the fixture's directory.
                Assert.True(File.Exists(Path.Combine(sys.Dir, "ProShow", "系统设备清单.csv")));
            }
        }

        [Fact]
        public void OneKeyRunsEveryStepFromTheImportedPoints()
        {
            using (var sys = new SysFileCopy())
            {
                MainForm form = sys.StartWithPoints();
                // The name contains <, >, & and quotes, to check that it survives the point list
                // storage unchanged and appears in the DXF in the form StringToUnicode gives.
                string strName = "回水<温度>&\"压力\"";
                form.AddPoint_Fun("TT102", strName, "AI", "4-20mA");
                Assert.Equal("OK", form.OneKey_Fun());
                Assert.Equal(strName, Cls_Point.GetOnePoint_Fun("TT102").Name);
                Assert.Contains("LINE", ParseDxf(Cls_Path.ProOutputFilePathFinal + "接线图纸CAD格式.dxf"));
                Assert.Contains(new Cls_ToDxf().StringToUnicode(strName), File.ReadAllText(Cls_Path.ProOutputFilePathFinal + "接线图纸CAD格式.dxf"));
                // The output folder must hold exactly one JPG per frame, no more and no fewer.
                Assert.Equal(FrameCount(), Directory.GetFiles(Cls_Path.ProOutputFilePathFinal, "*.jpg").Length);
                foreach (string strCsv in new[] { "点表清单.csv", "系统设备清单.csv", "接线端子标签清单.csv" })
                    Assert.True(File.Exists(Cls_Path.ProOutputFilePathFinal + strCsv), strCsv);
            }
        }

        [Fact]
        public void MissingFrameFileIsReportedByTheDrawingOutputs()
        {
            using (var sys = new SysFileCopy())
            {
                MainForm form = StartWithLayout(sys);
                // With one frame file gone, both drawing outputs must return a message other than
                // "OK".
                File.Delete(Cls_Path.ProOutputFramePathFinal + "Frame3.xml");
                Assert.NotEqual("OK", form.Dxf_Fun());
                Assert.NotEqual("OK", form.Jpg_Fun());
            }
        }

        [Fact]
        public void PreviewRendersADrawingAndAFolder()
        {
            using (var sys = new SysFileCopy())
            {
                sys.StartWithProject();
                string strDesktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                // CreateDirectory does nothing when the folder already exists, so this only covers
                // machines that have no desktop folder.
                Directory.CreateDirectory(strDesktop);
                File.Copy(Path.Combine(sys.Dir, "Equip", "Plc", "AI8.xml"), Path.Combine(strDesktop, "1.xml"), true);
                try
                {
                    using (var frm = new Frm.AssistFrmDeviceShow2())
                    {
                        // The button handlers are private, so they are found by reflection and
                        // called with a null sender.
                        MethodInfo click1 = typeof(Frm.AssistFrmDeviceShow2).GetMethod("Button1Click", BindingFlags.NonPublic | BindingFlags.Instance);
                        click1.Invoke(frm, new object[] { null, EventArgs.Empty });
                        var pictureBox1 = (System.Windows.Forms.PictureBox)typeof(Frm.AssistFrmDeviceShow2).GetField("pictureBox1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm);
                        Assert.NotNull(pictureBox1.Image);
                        MethodInfo click3 = typeof(Frm.AssistFrmDeviceShow2).GetMethod("Button3Click", BindingFlags.NonPublic | BindingFlags.Instance);
                        click3.Invoke(frm, new object[] { null, EventArgs.Empty });
                        // Button3Click writes a JPG under a "target" folder on the desktop, named
                        // after the source file with .jpg added.
                        Assert.True(File.Exists(Path.Combine(strDesktop, "target", "AI8.xml.jpg")));
                    }
                }
                finally
                {
                    // The cleanup runs even when an assertion fails. File.Delete does not throw
                    // for a missing file, but Directory.Delete does, hence the Exists check.
                    File.Delete(Path.Combine(strDesktop, "1.xml"));
                    File.Delete(Path.Combine(strDesktop, "1.jpg"));
                    if (Directory.Exists(Path.Combine(strDesktop, "target"))) Directory.Delete(Path.Combine(strDesktop, "target"), true);
                }
            }
        }
    }
}
