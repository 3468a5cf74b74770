/*
 * Tests the project lifecycle: creating, opening and switching projects, saving project and system
 * parameters, and deleting a project. The tests use MainForm methods and then inspect Cls_Public
 * lists, Cls_ProjectPara values and the ProInfo.xml file in the project folder. ProInfoValue reads
 * one parameter of the currently open project by Sort and ID.
 */
using System.Collections;
using System.IO;
using System.Threading;
using System.Xml;
using Xunit;

namespace oneKeyOK.Tests
{
    public class ProjectTests
    {
        static string ProInfoValue(string strSort, string strID)
        {
            // Builds the XPath from the two arguments and reads the Value attribute of the
            // matching Para in the open project's ProInfo.xml.
            return ((XmlElement)SysFileCopy.Load(Cls_ProjectPara.UserInfo_Path + "/ProInfo.xml").SelectSingleNode("ProInfo/Para[@Sort='" + strSort + "' and @ID='" + strID + "']")).GetAttribute("Value");
        }

        [Fact]
        public void NewProjectIsListedWithEveryParameter()
        {
            using (var sys = new SysFileCopy())
            {
                MainForm form = sys.Start();
                Assert.Equal("OK", form.NewProject_Fun());
                // Assert.Single both checks there is exactly one project and returns it.
                Cls_ProjectIndex pro = (Cls_ProjectIndex)Assert.Single(Cls_Public.arrProjectList);
                Assert.Equal(Cls_Path.ProjectListDirPathFinal + pro.Name, pro.Path);
                Assert.Equal("设计者", pro.Author);
                XmlDocument doc = new XmlDocument();
                doc.Load(pro.Path + "/ProInfo.xml");
                // A new project stores one Para for each system parameter.
                Assert.Equal(Cls_Public.arrSysParaList.Count, doc.SelectNodes("ProInfo/Para").Count);
                Assert.Equal(pro.ID, ((XmlElement)doc.SelectSingleNode("ProInfo/Para[@ID='ID']")).GetAttribute("Value"));
            }
        }

        [Fact]
        public void OpenProjectResolvesEquipPathsAndCreatesOutputFolders()
        {
            using (var sys = new SysFileCopy())
            {
                sys.StartWithProject();
                // ProInfo.xml keeps the equipment path in the relative form, and Cls_ProjectPara
                // exposes the PSAC path in the same form.
                Assert.Equal("\\Equip\\Safe\\", ProInfoValue("Equip", "SafePath"));
                Assert.Equal("\\Equip\\PSAC\\", Cls_ProjectPara.Equip_PSACPath);
                Assert.Equal("SK1", ProInfoValue("Equip", "SocketSN"));
                Assert.True(Directory.Exists(Cls_Path.ProOutputFramePathFinal));
                Assert.Equal("F1", Cls_Public.FrameSelected.SN);
                // Opening the project also selects frame F1, with a drawing length of 297, and
                // cover C1.
                Assert.Equal(297, Cls_Public.FrameSelected.FrameDrawingSize_Length);
                Assert.Equal("C1", Cls_Public.CoverSelected.SN);
            }
        }

        [Fact]
        public void SecondProjectLeavesNothingOfTheFirst()
        {
            using (var sys = new SysFileCopy())
            {
                MainForm form = sys.StartWithProject();
                string strFirst = Cls_ProjectPara.UserInfo_Path;
                // A dummy point is left in memory to show that opening another project empties the
                // point list.
                Cls_Public.arrProPointList.Add(new Cls_PointInfo());
                // More than a second passes before the second project is created; the assertions
                // below need its path to differ from the first.
                Thread.Sleep(1100);
                form.NewProject_Fun();
                Cls_ProjectIndex second = (Cls_ProjectIndex)Cls_Public.arrProjectList[1];
                Assert.Equal("OK", form.OpenProject_Fun(second.Name));
                Assert.Equal(second.Path, Cls_ProjectPara.UserInfo_Path);
                Assert.NotEqual(strFirst, Cls_ProjectPara.UserInfo_Path);
                Assert.Equal(Cls_Public.arrSysParaList.Count, Cls_Public.arrCurrentProParaList.Count);
                Assert.Empty(Cls_Public.arrProPointList);
            }
        }

        [Fact]
        public void ParametersSavedInTheDialogSurviveReopenAndRestart()
        {
            using (var sys = new SysFileCopy())
            {
                MainForm form = sys.StartWithProject();
                ArrayList arrEdit = new ArrayList();
                arrEdit.Add(new Cls_ParaInfo { Sort = "TerminalDivide", ID = "CTGroup_PointLimit", Value = "8" });
                Assert.Equal("OK", form.SaveProPara_Fun(arrEdit));
                // Reopening reads the value back from disk, so the check proves the save and not
                // just the in-memory value.
                form.OpenProject_Fun(Cls_ProjectPara.UserInfo_Name);
                Assert.Equal("8", Cls_ProjectPara.TerminalDivide_CTGroup_PointLimit);

                arrEdit[0] = new Cls_ParaInfo { Sort = "UserInfo", ID = "Author", Value = "张三" };
                Assert.Equal("OK", form.SaveSysPara_Fun(arrEdit));
                // Starting again reloads the system parameters, so the new author must come from
                // the saved file.
                sys.Start();
                Assert.Equal("张三", new Cls_SysPara().GetParaValue_Fun("UserInfo", "Author"));
            }
        }

        [Fact]
        public void DeleteRemovesTheProjectAndRefusesAnUnknownID()
        {
            using (var sys = new SysFileCopy())
            {
                MainForm form = sys.Start();
                form.NewProject_Fun();
                Cls_ProjectIndex pro = (Cls_ProjectIndex)Cls_Public.arrProjectList[0];
                // An unknown ID returns the not-found message and leaves the list unchanged.
                Assert.Equal("没找到对应的项目！", form.DeleteProject_Fun("0"));
                Assert.Single(Cls_Public.arrProjectList);
                Assert.Equal("OK", form.DeleteProject_Fun(pro.ID));
                Assert.Empty(Cls_Public.arrProjectList);
                // Deleting removes both the list entry and the project folder.
                Assert.False(Directory.Exists(pro.Path));
            }
        }
    }
}
