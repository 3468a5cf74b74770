using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace oneKeyOK.Tests
{
    /// <summary>
    /// A fresh copy of the repository's SysFile in a temp folder, made the working directory,
    /// as the program starts with its system folder as the working directory.
    /// </summary>
    public class SysFileCopy : IDisposable
    {
        public readonly string Dir;

        public SysFileCopy()
        {
            string strRoot = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(strRoot, "SysFile")))
            {
                strRoot = Path.GetDirectoryName(strRoot.TrimEnd(Path.DirectorySeparatorChar));
            }
            Dir = Path.Combine(Path.GetTempPath(), "oneKeyOK_" + Guid.NewGuid().ToString("N"));
            Copy(Path.Combine(strRoot, "SysFile"), Dir);
            Directory.SetCurrentDirectory(Dir);
        }

        /// <summary>
        /// The main window, started as its Load event starts it.
        /// </summary>
        public MainForm Start()
        {
            Form = new MainForm();
            Assert.Equal("OK", Form.Start_Fun());
            return Form;
        }

        /// <summary>
        /// Start, then a new project opened by name.
        /// </summary>
        public MainForm StartWithProject()
        {
            Start();
            Assert.Equal("OK", Form.NewProject_Fun());
            Cls_ProjectIndex pro = (Cls_ProjectIndex)Cls_Public.arrProjectList[Cls_Public.arrProjectList.Count - 1];
            Assert.Equal("OK", Form.OpenProject_Fun(pro.Name));
            return Form;
        }

        public MainForm Form;

        /// <summary>
        /// Reserved PLC modules that StartWithPlc saves before the PLC step; a reserved DO8 gives
        /// the ten points a second rack, for the tests of steps that run per rack.
        /// </summary>
        public string ScheduledPlc = "";

        public static void SetScheduledPlc(MainForm form, string strValue)
        {
            System.Collections.ArrayList arrEdit = new System.Collections.ArrayList();
            arrEdit.Add(new Cls_ParaInfo { Sort = "ScheduledDevice", ID = "ScheduledPlc", Value = strValue });
            Assert.Equal("OK", form.SaveProPara_Fun(arrEdit));
        }

        /// <summary>
        /// Start, a new project, and the ten points of Points.csv imported.
        /// </summary>
        public MainForm StartWithPoints()
        {
            StartWithProject();
            Assert.Equal("OK", Form.ImportPoint_Fun(DataFile("Points.csv")));
            return Form;
        }

        /// <summary>
        /// Start, points imported, then barriers, relays and PLC as the menu runs them.
        /// </summary>
        public MainForm StartWithPlc()
        {
            StartWithPoints();
            if (ScheduledPlc != "") SetScheduledPlc(Form, ScheduledPlc);
            Assert.Equal("OK", Form.SafeSelect_Fun());
            Assert.Equal("OK", Form.RelaySelect_Fun());
            Assert.Equal("OK", Form.PlcSelect_Fun());
            return Form;
        }

        /// <summary>
        /// Start through PLC, then power and the module drawing files.
        /// </summary>
        public MainForm StartWithModuleFiles()
        {
            StartWithPlc();
            Assert.Equal("OK", Form.PowerSelect_Fun());
            Assert.Equal("OK", Form.ModuleFile_Fun());
            return Form;
        }

        /// <summary>
        /// Start through the module files, then the signal and power terminal strips.
        /// </summary>
        public MainForm StartWithStrips()
        {
            StartWithModuleFiles();
            Assert.Equal("OK", Form.SXCreate_Fun());
            Assert.Equal("OK", Form.PXCreate_Fun());
            return Form;
        }

        /// <summary>
        /// Start through the strips, then labels, point table and arrangement sheets.
        /// </summary>
        public MainForm StartWithArrangement()
        {
            StartWithStrips();
            Assert.Equal("OK", Form.Label_Fun());
            Assert.Equal("OK", Form.PointTable_Fun());
            Assert.Equal("OK", Form.DeviceArrange_Fun());
            return Form;
        }

        public static System.Xml.XmlDocument Load(string strFile)
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.Load(strFile);
            return doc;
        }

        public static string DataFile(string strName)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, strName);
        }

        static void Copy(string strFrom, string strTo)
        {
            Directory.CreateDirectory(strTo);
            foreach (string f in Directory.GetFiles(strFrom))
                File.Copy(f, Path.Combine(strTo, Path.GetFileName(f)));
            foreach (string d in Directory.GetDirectories(strFrom))
                Copy(d, Path.Combine(strTo, Path.GetFileName(d)));
        }

        public void Dispose()
        {
            if (Form != null) Form.Dispose();
            Directory.SetCurrentDirectory(Path.GetTempPath());
            Directory.Delete(Dir, true);
        }
    }
}
