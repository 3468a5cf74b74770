/*
 * Main window that runs a project through a series of design steps. Each step returns "OK" or an
 * error text, which ShowLog_Fun writes to the log and passes back. Projects are listed by name in
 * the same order as Cls_Public.arrProjectList, so a list box index selects the matching entry. The
 * steps work on static state in classes such as Cls_Public and Cls_ProjectPara, which
 * OpenProject_Fun loads, and DesignStep skips a step until a project path is set. RunSteps_Fun
 * chains steps and stops at the first error; OneKey_Fun chains the whole menu sequence the same
 * way.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace oneKeyOK
{
    /// <summary>
    /// 主窗体：菜单调用各步骤（_Fun方法，返回"OK"或错误信息），左侧为工程列表，下方日志显示每步结果。
    /// </summary>
    public class MainForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menuProject;
        private System.Windows.Forms.ToolStripMenuItem menuPoint;
        private System.Windows.Forms.ToolStripMenuItem menuDesign;
        private System.Windows.Forms.ToolStripMenuItem menuOutput;
        private System.Windows.Forms.ListBox lstProject;
        private System.Windows.Forms.TextBox txtLog;
        private System.Windows.Forms.SplitContainer splitContainer1;

        public MainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 日志：记录步骤名称及其返回值
        /// </summary>
        public string ShowLog_Fun(string strStep, string strResult)
        {
            // Each entry is one line: time as HH:mm:ss, two spaces, the step name, a full-width
            // colon and the result, e.g. "09:05:30  删除工程：OK".
            txtLog.AppendText(DateTime.Now.ToString("HH:mm:ss") + "  " + strStep + "：" + strResult + Environment.NewLine);
            Cls_Public2.stepMessage_Fun(strStep + "：" + strResult);
            // Returning the result unchanged lets a caller log and return a result in one
            // expression, which every _Fun method here does.
            return strResult;
        }

        /// <summary>
        /// 启动：读系统文件（工作目录即系统目录），读工程列表并显示
        /// </summary>
        public string Start_Fun()
        {
            // If system initialisation throws, start-up stops before the project list is read, and
            // the exception text is logged and returned instead.
            try
            {
                Cls_Public2.SysInit_Fun();
            }
            catch (Exception ex)
            {
                return ShowLog_Fun("读系统文件", Cls_Public2.ExceptionHandle_Fun(ex));
            }
            return ShowLog_Fun("读工程列表", RefreshProjectList_Fun());
        }

        /// <summary>
        /// 重新读工程列表，按名称显示
        /// </summary>
        public string RefreshProjectList_Fun()
        {
            // The list is read first and the list box is then rebuilt from arrProjectList in its
            // own order. The list box is rebuilt whatever the read returned, and that return value
            // is what this method passes back.
            string strR = new Cls_Project().GetProjectList_Fun();
            lstProject.Items.Clear();
            foreach (Cls_ProjectIndex pro in Cls_Public.arrProjectList)
            {
                lstProject.Items.Add(pro.Name);
            }
            return strR;
        }

        /// <summary>
        /// 新建工程：工程目录在ProjectListDir下，参数取自系统参数
        /// </summary>
        public string NewProject_Fun()
        {
            string strR;
            try
            {
                Cls_SysPara sysPara1 = new Cls_SysPara();
                Cls_ProjectIndex proIndex = new Cls_ProjectIndex();
                // The index takes a generated ID and name; the description is set equal to the
                // name, and the date is formatted as yyyy-MM-dd.
                proIndex.ID = Cls_Public2.ProduceID_Fun();
                proIndex.Name = Cls_Public2.ProduceProName_Fun();
                proIndex.Desc = proIndex.Name;
                proIndex.Time = DateTime.Now.ToString("yyyy-MM-dd");
                // The name is appended directly to ProjectListDirPathFinal; no separator is
                // inserted here.
                proIndex.Path = Cls_Path.ProjectListDirPathFinal + proIndex.Name;
                proIndex.PathShow = sysPara1.GetParaValue_Fun("UserInfo", "PathShow");
                proIndex.Author = sysPara1.GetParaValue_Fun("UserInfo", "Author");
                proIndex.Company = sysPara1.GetParaValue_Fun("UserInfo", "Company");
                proIndex.Tel = sysPara1.GetParaValue_Fun("UserInfo", "Tel");

                Cls_Project project1 = new Cls_Project();
                strR = project1.CreateNewProject_Fun(proIndex);
                // Parameters are seeded only when the project was created. The current parameter
                // list is cleared and refilled from the system parameters, then each UserInfo
                // value is set, and ProInfo.xml is created last under the new project path.
                if (strR == "OK")
                {
                    Cls_Public.arrCurrentProParaList.Clear();
                    new Cls_ProjectInfoFromSysPara().Run();
                    project1.SetParaValue_Fun("UserInfo", "ID", proIndex.ID);
                    project1.SetParaValue_Fun("UserInfo", "Name", proIndex.Name);
                    project1.SetParaValue_Fun("UserInfo", "Desc", proIndex.Desc);
                    project1.SetParaValue_Fun("UserInfo", "Time", proIndex.Time);
                    project1.SetParaValue_Fun("UserInfo", "Author", proIndex.Author);
                    project1.SetParaValue_Fun("UserInfo", "Company", proIndex.Company);
                    project1.SetParaValue_Fun("UserInfo", "Tel", proIndex.Tel);
                    project1.SetParaValue_Fun("UserInfo", "Path", proIndex.Path);
                    project1.SetParaValue_Fun("UserInfo", "PathShow", proIndex.PathShow);
                    strR = project1.CreateProjectInfo_Fun(proIndex.Path + "\\ProInfo.xml");
                }
                // Runs whether or not creation succeeded. Its return value is dropped, so strR
                // keeps the result of creation.
                RefreshProjectList_Fun();
            }
            catch (Exception ex)
            {
                strR = Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return ShowLog_Fun("新建工程", strR);
        }

        /// <summary>
        /// 打开工程（按名称）：读参数、组合路径、建输出目录、解析设备路径、清旧工程内存、读工程数据
        /// </summary>
        public string OpenProject_Fun(string strName)
        {
            string strR;
            try
            {
                // Cleared before the project is selected, so a failed open also leaves the
                // previous project's parameters cleared.
                Cls_Public.arrCurrentProParaList.Clear();
                strR = new Cls_Project().SelectCurrentProject_Fun(strName);
                if (strR == "OK")
                {
                    // After a successful select, the following order holds: combine paths, create
                    // the output directories, resolve device paths, clear the old project's data
                    // and memory, then re-initialise the project. strR comes from path resolution,
                    // but the later calls run regardless of it.
                    Cls_Path.CombineProFilePath_Fun();
                    Cls_Public4.CreateProFileDir_Fun();
                    strR = new Cls_ProjectPathHandle().GetProFilePath_Fun();
                    Cls_Public2.ClearOldProInfo1_Fun();
                    Cls_Public4.ClearProMemory_Fun();
                    Cls_Public2.ProInit_Fun();
                    Text = "oneKeyOK - " + Cls_ProjectPara.UserInfo_Name;
                }
            }
            catch (Exception ex)
            {
                strR = Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return ShowLog_Fun("打开工程 " + strName, strR);
        }

        /// <summary>
        /// 删除工程（按ID）：删除工程列表项及工程目录
        /// </summary>
        public string DeleteProject_Fun(string strID)
        {
            // The list is refreshed even when deletion fails.
            string strR = new Cls_Project().DeleteProject_Fun(strID);
            RefreshProjectList_Fun();
            return ShowLog_Fun("删除工程", strR);
        }

        /// <summary>
        /// 保存工程参数：逐项设置，按组写入ProInfo.xml，再重新解析设备路径并读工程数据
        /// </summary>
        public string SaveProPara_Fun(System.Collections.ArrayList arrParaP)
        {
            string strR;
            try
            {
                Cls_Project project1 = new Cls_Project();
                foreach (Cls_ParaInfo para in arrParaP)
                {
                    // Each edited entry is applied by its group (Sort) and ID before any group is
                    // written.
                    project1.SetParaValue_Fun(para.Sort, para.ID, para.Value);
                }
                string strFile = Cls_ProjectPara.UserInfo_Path + "\\ProInfo.xml";
                // All groups are written to the same ProInfo.xml in a fixed order, and the chain
                // stops at the first result that is not "OK". ProInit_Fun still runs after a
                // failed write.
                strR = project1.Write_UserInfo_Fun(strFile);
                if (strR == "OK") strR = project1.Write_Equip_Fun(strFile);
                if (strR == "OK") strR = project1.Write_LabelDef_Fun(strFile);
                if (strR == "OK") strR = project1.Write_TerminalDivide_Fun(strFile);
                if (strR == "OK") strR = project1.Write_Modbus_Fun(strFile);
                if (strR == "OK") strR = project1.Write_Power_Fun(strFile);
                if (strR == "OK") strR = project1.Write_PosXY_Fun(strFile);
                if (strR == "OK") strR = project1.Write_ScheduledDevice_Fun(strFile);
                if (strR == "OK") strR = project1.Write_Other_Fun(strFile);
                if (strR == "OK") strR = project1.Write_Output_Fun(strFile);
                if (strR == "OK") strR = new Cls_ProjectPathHandle().GetProFilePath_Fun();
                Cls_Public2.ProInit_Fun();
            }
            catch (Exception ex)
            {
                strR = Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return ShowLog_Fun("保存工程参数", strR);
        }

        /// <summary>
        /// 保存系统参数（新建工程的默认值）
        /// </summary>
        public string SaveSysPara_Fun(System.Collections.ArrayList arrParaP)
        {
            // No exception handling here, unlike project saving; whatever Write_Fun returns is
            // logged.
            Cls_SysPara sysPara1 = new Cls_SysPara();
            foreach (Cls_ParaInfo para in arrParaP)
            {
                sysPara1.SetParaValue_Fun(para.Sort, para.ID, para.Value);
            }
            return ShowLog_Fun("保存系统参数", sysPara1.Write_Fun());
        }

        /// <summary>
        /// 添加一个点：按信号类型和描述找信号，初始、最终信号均为该信号
        /// </summary>
        public string AddPoint_Fun(string strID, string strName, string strSort, string strSigDesc)
        {
            // An empty ID on the returned signal means no signal matched this sort and
            // description.
            Cls_SignalInfo signal1 = Cls_Signal.GetSignalInfoByDesc_Fun(strSort, strSigDesc);
            string strR;
            if (signal1.ID == "")
            {
                strR = "信号不存在：" + strSort + "," + strSigDesc;
            }
            else
            {
                Cls_PointInfo point1 = new Cls_PointInfo();
                point1.ID = strID;
                point1.Name = strName;
                point1.SignalInfo = signal1;
                // A new point starts with the same signal as its initial and last signal, and is
                // always given type "Point:SX".
                point1.InitSigID = signal1.ID;
                point1.LastSigID = signal1.ID;
                point1.Type = "Point:SX";
                strR = Cls_Point.CreateNewPoint_Fun(point1);
            }
            // The shared point list is reloaded even on failure, because FrmPoint rebuilds its
            // grid from it.
            Cls_Point.GetProPointList_Fun();
            return ShowLog_Fun("添加点 " + strID, strR);
        }

        /// <summary>
        /// 从CSV导入点表（列：ID,Name,Sort,SigDesc，首行表头可有可无）
        /// </summary>
        public string ImportPoint_Fun(string strFile)
        {
            // An empty path returns "OK" without reading anything or writing a log line.
            if (strFile == "") return "OK";
            string strR = "OK";
            try
            {
                foreach (string strLine in System.IO.File.ReadAllLines(strFile))
                {
                    string[] arrCol = strLine.Split(',');
                    // Lines are split on bare commas. Lines with fewer than four fields, or whose
                    // first field is exactly "ID", are skipped: "ID,Name,Sort,SigDesc" and
                    // "P1,Pump,AI" are both ignored, and fields after the fourth are dropped.
                    if (arrCol.Length < 4 || arrCol[0] == "ID") continue;
                    string strR1 = AddPoint_Fun(arrCol[0].Trim(), arrCol[1].Trim(), arrCol[2].Trim(), arrCol[3].Trim());
                    // A failed row does not stop the import. AddPoint_Fun logs each row, and one
                    // or more failures change the overall result.
                    if (strR1 != "OK") strR = "部分点未导入";
                }
            }
            catch (Exception ex)
            {
                strR = Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return ShowLog_Fun("导入点表", strR);
        }

        /// <summary>
        /// 修改点：最终信号、类型及各通道
        /// </summary>
        public string ModPoint_Fun(Cls_PointInfo pointP)
        {
            // Only the last signal, type and channels are sent, so the point's name and initial
            // signal stay as they were.
            string strR = Cls_Point.ModPoint_Fun(pointP.ID, pointP.LastSigID, pointP.Type, pointP.Safe_Ch, pointP.Relay_Ch, pointP.Plc_Ch, pointP.SX_Ch, pointP.SX);
            Cls_Point.GetProPointList_Fun();
            return ShowLog_Fun("修改点 " + pointP.ID, strR);
        }

        public string DeletePoint_Fun(string strID)
        {
            string strR = Cls_Point.DeletePoint_Fun(strID);
            Cls_Point.GetProPointList_Fun();
            return ShowLog_Fun("删除点 " + strID, strR);
        }

        /// <summary>
        /// 导出点表清单.csv
        /// </summary>
        public string ExportPoint_Fun()
        {
            return ShowLog_Fun("导出点表", new Cls_OutputPoint().Run());
        }

        /// <summary>
        /// IO统计：每种信号的点数，及PLC库是否支持全部点
        /// </summary>
        public string StatPoint_Fun()
        {
            // Statistics are computed first. One count line is logged for each item even when strR
            // is not "OK".
            string strR = Cls_Public2.StatsForPointForLast_Fun();
            foreach (Cls_StatsItemForPoint item in Cls_Public.arrStatsForPoint)
            {
                ShowLog_Fun("IO统计 " + item.Signal.ID + " " + item.Signal.Sort + "/" + item.Signal.Desc, item.Count.ToString());
            }
            // The library check runs only after successful statistics; any result from Check_Fun
            // other than "1" replaces "OK".
            if (strR == "OK" && new Cls_StatSupportedSigList().Check_Fun() != "1")
            {
                strR = "PLC库不支持全部点";
            }
            return ShowLog_Fun("IO统计", strR);
        }

        /// <summary>
        /// 清除已生成的结果：删除工程清单文件及输出目录，重建目录，清空工程内存
        /// </summary>
        public string ClearResult_Fun()
        {
            // The output directories are deleted and recreated before memory is cleared. Only the
            // result of clearing memory is logged.
            Cls_Public4.DeleteProFileDir_Fun();
            Cls_Public4.CreateProFileDir_Fun();
            return ShowLog_Fun("清除结果", Cls_Public4.ClearProMemory_Fun());
        }

        /// <summary>
        /// 安全栅选型并分配到点
        /// </summary>
        public string SafeSelect_Fun()
        {
            // Selection runs first; assignment runs only if selection returns "OK" or "".
            return ShowLog_Fun("安全栅选型", RunSteps_Fun(
                new Cls_SafeForSelect().Run,
                new Cls_SafePPL().SafeIntoPPL_Fun));
        }

        public string SafeOut_Fun()
        {
            return ShowLog_Fun("安全栅取消分配", new Cls_SafePPL().SafeOutPPL_Fun());
        }

        /// <summary>
        /// 继电器选型并分配到点
        /// </summary>
        public string RelaySelect_Fun()
        {
            return ShowLog_Fun("继电器选型", RunSteps_Fun(
                new Cls_RelayForSelect().Run,
                new Cls_RelayPPL().RelayIntoPPL_Fun));
        }

        public string RelayOut_Fun()
        {
            return ShowLog_Fun("继电器取消分配", new Cls_RelayPPL().RelayOutPPL_Fun());
        }

        /// <summary>
        /// PLC选型、上架并分配通道，再把机架号写入安全栅、继电器清单
        /// </summary>
        public string PlcSelect_Fun()
        {
            return ShowLog_Fun("PLC选型", RunSteps_Fun(
                new Cls_PlcPPL().PlcIntoPPL_Fun,
                new Cls_RackIDToProSafeList().Run,
                new Cls_RackIDToProRelayList().Run));
        }

        public string PlcOut_Fun()
        {
            return ShowLog_Fun("PLC取消分配", new Cls_PlcPPL().PlcOutPPL_Fun());
        }

        /// <summary>
        /// 检查预约模块（ScheduledDevice/ScheduledPlc）是否都在PLC型谱中
        /// </summary>
        public string ScheduledPlcCheck_Fun()
        {
            string strR = new Cls_PlcForSchedule().PlcTypeVerification_Fun();
            // "1" becomes "OK", "0" becomes a not-in-catalogue message, and any other text passes
            // through unchanged.
            return ShowLog_Fun("检查预约模块", strR == "1" ? "OK" : strR == "0" ? "预约模块不在PLC型谱中" : strR);
        }

        public string ScheduledPlcClear_Fun()
        {
            return ShowLog_Fun("清空预约模块", new Cls_PlcForSchedule().ProScheduledPlcClear_Fun());
        }

        /// <summary>
        /// 依次执行各步，遇到第一个错误信息即停止并返回它（设备布置图各步成功时返回""）
        /// </summary>
        static string RunSteps_Fun(params Func<string>[] stepsP)
        {
            // Both "OK" and "" count as success. For steps returning "OK", "", "err" and "OK", the
            // result is "err" and the fourth step never runs; an empty array returns "OK".
            foreach (Func<string> step in stepsP)
            {
                string strR = step();
                if (strR != "OK" && strR != "") return strR;
            }
            return "OK";
        }

        /// <summary>
        /// 功耗统计（工程及每个机柜），再选直流电源、交流电源、断路器和插座
        /// </summary>
        public string PowerSelect_Fun()
        {
            // Every step object in the argument list is constructed when the array is built,
            // before the first step runs. Only the calls themselves are deferred and can stop
            // early.
            return ShowLog_Fun("电源选型", RunSteps_Fun(
                new Cls_PowerConsumption().PCSForAll1_Fun,
                new Cls_PowerConsumption().PCSForAll2_Fun,
                new Cls_PSDCForSelect().Run,
                new Cls_PSACForSelect().Run,
                new Cls_QFForSelect().Run,
                new Cls_SocketForSelect().Run));
        }

        /// <summary>
        /// 生成工程模块文件，再删去未用的通道
        /// </summary>
        public string ModuleFile_Fun()
        {
            // All module files are created first, and the clear steps then remove unused channels
            // from them.
            return ShowLog_Fun("生成模块文件", RunSteps_Fun(
                new Cls_Plc().CreateAllProjectPlc_Fun,
                new Cls_Safe().CreateAllPorjectSafe_Fun,
                new Cls_Relay().CreateAllPorjectRelay_Fun,
                new Cls_PSDC().CreateAllPorjectPSDC_Fun,
                new Cls_PSAC().CreateAllPorjectPSAC_Fun,
                new Cls_QF().CreateAllPorjectQF_Fun,
                new Cls_Socket().CreateAllPorjectSocket_Fun,
                new Cls_PlcClear().Run,
                new Cls_FreeChannelHandle().Run,
                new Cls_SafeClear().Run,
                new Cls_RelayClear().Run,
                new Cls_PSDCClear().Run,
                new Cls_PSACClear().Run));
        }

        /// <summary>
        /// 信号规则，再生成信号端子排并分配端子
        /// </summary>
        public string SXCreate_Fun()
        {
            // Two separate Cls_SXPPL instances are used: one assigns sorts before the terminal
            // blocks are created, and the other assigns channels after.
            return ShowLog_Fun("生成信号端子排", RunSteps_Fun(
                new Cls_SigRule().CreateProSigRuleList2_Fun,
                new Cls_SXPPL().SXSortIntoPPL_Fun,
                new Cls_SXForCreateAll().Run2,
                new Cls_SXPPL().SXChIntoPPL_Fun));
        }

        /// <summary>
        /// 生成电源端子排
        /// </summary>
        public string PXCreate_Fun()
        {
            return ShowLog_Fun("生成电源端子排", RunSteps_Fun(
                new Cls_PXForCreateAll().Run,
                new Cls_PXClear().Run));
        }

        /// <summary>
        /// 更新各模块、端子排的标签（位号、信号描述、通道、电源、接地），再输出端子标签清单
        /// </summary>
        public string Label_Fun()
        {
            //安全栅、直流电源的标签读取不重读工程清单，先读入
            new Cls_Safe().GetProSafeList_Fun();
            new Cls_PSDC().GetProPSDCList_Fun();
            // The label list is output only after every update step before it has succeeded.
            return ShowLog_Fun("更新标签", RunSteps_Fun(
                new Cls_LabelUpdateForPosID().Run,
                new Cls_LabelUpdateForSigDesc().Run,
                new Cls_LabelUpdateForCh().Run,
                new Cls_LabelUpdateForPower().Run,
                new Cls_LabelUpdateForPSDC().Run,
                new Cls_LabelUpdateForPSAC().Run,
                new Cls_LabelUpdateForQF().Run,
                new Cls_LabelUpdateForSocket().Run,
                new Cls_LabelUpdateForGround().Run,
                new Cls_OutputLabel().Run));
        }

        /// <summary>
        /// 点表：单元格清单、单元格图纸及其内容，再生成点表行图纸和行清单
        /// </summary>
        public string PointTable_Fun()
        {
            // One Cls_PointTable instance serves all of its own steps, so fields set in an earlier
            // step are visible to later ones.
            Cls_PointTable pointTable1 = new Cls_PointTable();
            return ShowLog_Fun("生成点表", RunSteps_Fun(
                pointTable1.CountTableCellLength_Fun,
                pointTable1.CreateProPointTableCellList_Fun,
                pointTable1.ProPointTableCellListToFile_Fun,
                pointTable1.CreateAllPorjectPointTableCell_Fun,
                new Cls_LabelUpdateForPointTable().Run,
                pointTable1.CreateAllPorjectPointTableRow_Fun,
                pointTable1.ProPointTableRowListToFile_Fun));
        }

        /// <summary>
        /// 生成各类设备的布置图及布置清单
        /// </summary>
        public string DeviceArrange_Fun()
        {
            return ShowLog_Fun("生成设备布置图", RunSteps_Fun(
                new Cls_DeviceArrangeForPlc().Run,
                new Cls_DeviceArrangeForSafe().Run,
                new Cls_DeviceArrangeForRelay().Run,
                new Cls_DeviceArrangeForSX().Run,
                new Cls_DeviceArrangeForPX().Run,
                new Cls_DeviceArrangeForPSDC().Run,
                new Cls_DeviceArrangeForPSAC().Run,
                new Cls_DeviceArrangeForQF().Run,
                new Cls_DeviceArrangeForSocket().Run,
                new Cls_DeviceArrange().ProDeviceArrangeListToFile_Fun));
        }

        /// <summary>
        /// 布局：封皮，再把各设备、端子排、点表行、布置图放入图框，排列图框并填写图框信息
        /// </summary>
        public string Layout_Fun()
        {
            Cls_PosXYForRelay posXYForRelay = new Cls_PosXYForRelay();
            // posXYForRelay is shared so AdditionalHandle_Fun runs on the same object as Run. The
            // anonymous delegate reads PosXY_ColumnNumForFrame when that step runs, not when the
            // array is built.
            return ShowLog_Fun("布局", RunSteps_Fun(
                new Cls_Cover().Run,
                new Cls_PosXYForPlc().Run,
                new Cls_PosXYForSafe().Run,
                posXYForRelay.Run,
                posXYForRelay.AdditionalHandle_Fun,
                new Cls_PosXYForSX().Run,
                new Cls_PosXYForPX().Run2,
                new Cls_PosXYForPointTable().Run,
                new Cls_PosXYForDeviceArrange().Run,
                delegate { return new Cls_PosXYForFrame().Run(Cls_ProjectPara.PosXY_ColumnNumForFrame); },
                Cls_Public5.ModifySpecialSymbolForFrame_Fun));
        }

        /// <summary>
        /// 输出DXF图纸
        /// </summary>
        public string Dxf_Fun()
        {
            return ShowLog_Fun("输出DXF", new Cls_ToDxfFrame().FrameOutput_Fun());
        }

        /// <summary>
        /// 输出JPG图纸（每个图框一张）
        /// </summary>
        public string Jpg_Fun()
        {
            return ShowLog_Fun("输出JPG", new Cls_ToJPGFrame().FrameOutput_Fun());
        }

        /// <summary>
        /// 输出系统设备清单、点表清单，并把输出目录复制到PathShow
        /// </summary>
        public string OutputList_Fun()
        {
            // The project copy to PathShow comes last, after both lists have been written.
            return ShowLog_Fun("输出清单", RunSteps_Fun(
                new Cls_OutputDevice().Run,
                new Cls_OutputPoint().Run,
                new Cls_Project().CreateProjectShow_Fun));
        }

        /// <summary>
        /// 一键完成：从清除结果到输出清单依次执行，遇错即停
        /// </summary>
        public string OneKey_Fun()
        {
            // Each stage logs its own result through ShowLog_Fun and returns it, so RunSteps_Fun
            // sees that text and stops at the first failing stage. The overall result is then
            // logged once more.
            return ShowLog_Fun("一键完成", RunSteps_Fun(ClearResult_Fun, SafeSelect_Fun, RelaySelect_Fun, PlcSelect_Fun,
                PowerSelect_Fun, ModuleFile_Fun, SXCreate_Fun, PXCreate_Fun, Label_Fun, PointTable_Fun,
                DeviceArrange_Fun, Layout_Fun, Dxf_Fun, Jpg_Fun, OutputList_Fun));
        }

        /// <summary>
        /// 工程列表中选中的工程，未选中时为null
        /// </summary>
        Cls_ProjectIndex SelectedProject()
        {
            // -1 means nothing is selected. Otherwise the list box index maps to arrProjectList
            // because RefreshProjectList_Fun adds names in that order.
            if (lstProject.SelectedIndex < 0) return null;
            return (Cls_ProjectIndex)Cls_Public.arrProjectList[lstProject.SelectedIndex];
        }

        /// <summary>
        /// 当前是否已打开工程；未打开时记录日志
        /// </summary>
        bool ProOpened()
        {
            // A project counts as open only when UserInfo_Path is non-empty.
            if (Cls_ProjectPara.UserInfo_Path != "") return true;
            ShowLog_Fun("提示", "请先打开工程");
            return false;
        }

        void MenuNewClick(object sender, EventArgs e)
        {
            NewProject_Fun();
        }

        void MenuOpenClick(object sender, EventArgs e)
        {
            // Also handles double-clicks on the project list; with nothing selected it does
            // nothing.
            if (SelectedProject() != null) OpenProject_Fun(SelectedProject().Name);
        }

        void MenuDeleteClick(object sender, EventArgs e)
        {
            // The name is shown in the confirmation, but deletion goes by ID.
            if (SelectedProject() != null
                && MessageBox.Show("删除工程 " + SelectedProject().Name + "？", "提示信息", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                DeleteProject_Fun(SelectedProject().ID);
            }
        }

        void MenuProParaClick(object sender, EventArgs e)
        {
            if (!ProOpened()) return;
            // The dialog only reads the current list. Edits come back as new objects in
            // frm.arrPara and are saved only on OK.
            Frm.FrmPara frm = new Frm.FrmPara(Cls_Public.arrCurrentProParaList, "工程参数");
            if (frm.ShowDialog(this) == DialogResult.OK) SaveProPara_Fun(frm.arrPara);
        }

        void MenuSysParaClick(object sender, EventArgs e)
        {
            // System parameters need no open project, so there is no ProOpened check here.
            Frm.FrmPara frm = new Frm.FrmPara(Cls_Public.arrSysParaList, "系统参数");
            if (frm.ShowDialog(this) == DialogResult.OK) SaveSysPara_Fun(frm.arrPara);
        }

        void MenuPointClick(object sender, EventArgs e)
        {
            // Opened modally, so the point dialog must be closed before any other menu step runs.
            if (ProOpened()) new Frm.FrmPoint(this).ShowDialog(this);
        }

        void MenuStatClick(object sender, EventArgs e)
        {
            if (ProOpened()) StatPoint_Fun();
        }

        /// <summary>
        /// 设计菜单：工程已打开时执行对应步骤
        /// </summary>
        EventHandler DesignStep(Func<string> stepP)
        {
            // The open-project check runs on every click, not when the menu is built. The step's
            // return value is dropped because each step already logs its result.
            return delegate { if (ProOpened()) stepP(); };
        }

        void MenuPreviewClick(object sender, EventArgs e)
        {
            new Frm.AssistFrmDeviceShow2().Show(this);
        }

        void MainFormLoad(object sender, EventArgs e)
        {
            Start_Fun();
        }

        void MenuExitClick(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 菜单项："-"为分隔线
        /// </summary>
        static void AddMenuItem(ToolStripMenuItem menuP, string strText, EventHandler clickP)
        {
            // A "-" entry adds a separator and ignores the handler, which is why separators are
            // registered with null.
            if (strText == "-")
            {
                menuP.DropDownItems.Add(new ToolStripSeparator());
                return;
            }
            ToolStripMenuItem item = new ToolStripMenuItem(strText);
            item.Click += clickP;
            menuP.DropDownItems.Add(item);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menuProject = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPoint = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDesign = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOutput = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.lstProject = new System.Windows.Forms.ListBox();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.menuStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.menuProject, this.menuPoint, this.menuDesign, this.menuOutput });
            this.menuStrip1.Name = "menuStrip1";
            // 
            // menuProject
            // 
            this.menuProject.Name = "menuProject";
            this.menuProject.Text = "工程(&P)";
            AddMenuItem(this.menuProject, "新建工程", this.MenuNewClick);
            AddMenuItem(this.menuProject, "打开工程", this.MenuOpenClick);
            AddMenuItem(this.menuProject, "删除工程", this.MenuDeleteClick);
            AddMenuItem(this.menuProject, "-", null);
            AddMenuItem(this.menuProject, "工程参数", this.MenuProParaClick);
            AddMenuItem(this.menuProject, "系统参数", this.MenuSysParaClick);
            AddMenuItem(this.menuProject, "-", null);
            AddMenuItem(this.menuProject, "退出(&X)", this.MenuExitClick);
            this.menuPoint.Text = "点表(&T)";
            AddMenuItem(this.menuPoint, "点表", this.MenuPointClick);
            AddMenuItem(this.menuPoint, "IO统计", this.MenuStatClick);
            this.menuDesign.Text = "设计(&D)";
            AddMenuItem(this.menuDesign, "清除结果", DesignStep(ClearResult_Fun));
            AddMenuItem(this.menuDesign, "安全栅选型", DesignStep(SafeSelect_Fun));
            AddMenuItem(this.menuDesign, "安全栅取消分配", DesignStep(SafeOut_Fun));
            AddMenuItem(this.menuDesign, "继电器选型", DesignStep(RelaySelect_Fun));
            AddMenuItem(this.menuDesign, "继电器取消分配", DesignStep(RelayOut_Fun));
            AddMenuItem(this.menuDesign, "PLC选型", DesignStep(PlcSelect_Fun));
            AddMenuItem(this.menuDesign, "PLC取消分配", DesignStep(PlcOut_Fun));
            AddMenuItem(this.menuDesign, "检查预约模块", DesignStep(ScheduledPlcCheck_Fun));
            AddMenuItem(this.menuDesign, "清空预约模块", DesignStep(ScheduledPlcClear_Fun));
            AddMenuItem(this.menuDesign, "电源选型", DesignStep(PowerSelect_Fun));
            AddMenuItem(this.menuDesign, "生成模块文件", DesignStep(ModuleFile_Fun));
            AddMenuItem(this.menuDesign, "生成信号端子排", DesignStep(SXCreate_Fun));
            AddMenuItem(this.menuDesign, "生成电源端子排", DesignStep(PXCreate_Fun));
            AddMenuItem(this.menuDesign, "更新标签", DesignStep(Label_Fun));
            AddMenuItem(this.menuDesign, "生成点表", DesignStep(PointTable_Fun));
            AddMenuItem(this.menuDesign, "生成设备布置图", DesignStep(DeviceArrange_Fun));
            AddMenuItem(this.menuDesign, "布局", DesignStep(Layout_Fun));
            AddMenuItem(this.menuDesign, "-", null);
            AddMenuItem(this.menuDesign, "一键完成", DesignStep(OneKey_Fun));
            this.menuOutput.Text = "输出(&O)";
            AddMenuItem(this.menuOutput, "DXF图纸", DesignStep(Dxf_Fun));
            AddMenuItem(this.menuOutput, "JPG图纸", DesignStep(Jpg_Fun));
            AddMenuItem(this.menuOutput, "设备清单", DesignStep(OutputList_Fun));
            AddMenuItem(this.menuOutput, "图纸预览", this.MenuPreviewClick);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.lstProject);
            this.splitContainer1.Panel2.Controls.Add(this.txtLog);
            this.splitContainer1.SplitterDistance = 300;
            // 
            // lstProject
            // 
            this.lstProject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstProject.Name = "lstProject";
            this.lstProject.DoubleClick += new System.EventHandler(this.MenuOpenClick);
            // 
            // txtLog
            // 
            this.txtLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 600);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "oneKeyOK";
            this.Load += new System.EventHandler(this.MainFormLoad);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
