using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace oneKeyOK
{
    /// <summary>
    /// Shared state for the whole program: every list here is a static ArrayList that lives for the
    /// life of the process, so any form or class can read and change it. Each list holds untyped
    /// objects, so a reader must cast to the class the writer stored, and a wrong cast fails only
    /// at run time. Clearing or refilling one list is seen at once by every other user of it. The
    /// update flags below are the strings "No" or "Yes" rather than booleans, so a comparison has
    /// to use exactly those spellings.
    /// </summary>
    public static class Cls_Public
    {
        #region dataArrayList
        /// <summary>
        /// 配电柜公共数据（点表上部标尺说明。）
        /// </summary>
        public static ArrayList arrLabelList = new ArrayList();


        /// <summary>
        /// 编号库(2014-07-17新增)
        /// </summary>
        public static ArrayList arrSignalList = new ArrayList();

        /// <summary>
        /// PLC分类型点表库类
        /// </summary>
        public static ArrayList arrPlcSortList = new ArrayList();

        /// <summary>
        /// 继电器分类型点表类
        /// </summary>
        public static ArrayList arrRelaySortList = new ArrayList();

        /// <summary>
        /// 安全栅分类型点表类
        /// </summary>
        public static ArrayList arrSafeSortList = new ArrayList();

        /// <summary>
        /// 有线直流分类型点表类
        /// </summary>
        public static ArrayList arrPSDCSortList = new ArrayList();

        /// <summary>
        /// 有线交流分类型点表类
        /// </summary>
        public static ArrayList arrPSACSortList = new ArrayList();

        /// <summary>
        /// 插座分类型点表类
        /// </summary>
        public static ArrayList arrSocketSortList = new ArrayList();

        /// <summary>
        /// 断路器分类型点表类
        /// </summary>
        public static ArrayList arrQFSortList = new ArrayList();

        /// <summary>
        /// 现场端箱分类型点表类
        /// </summary>
        public static ArrayList arrCabinetSortList = new ArrayList();

        /// <summary>
        /// 汇电流分类型点表类（KTR/KTS/KTD）(2014-07-17新增)
        /// </summary>
        public static ArrayList arrCTSortList = new ArrayList();

        /// <summary>
        /// 机架系统分类型库
        /// </summary>
        public static ArrayList arrRackSysIndexList = new ArrayList();

        /// <summary>
        /// 最优PLC机架配置方案库
        /// </summary>
        public static ArrayList arrRackSysInfoList = new ArrayList();

        /// <summary>
        /// IO统计库
        /// </summary>
        public static ArrayList arrStatsForPoint = new ArrayList();

        /// <summary>
        /// 全局参数库
        /// </summary>
        public static ArrayList arrSysParaList = new ArrayList();

        /// <summary>
        /// 工程库
        /// </summary>
        public static ArrayList arrProjectList = new ArrayList();

        /// <summary>
        /// 当前工程参数
        /// </summary>
        /// <remarks>工程名、工程参数的顺序，要与工程列表文件(ProjectList.xml)中的记录的顺序一致！</remarks>
        public static ArrayList arrCurrentProParaList = new ArrayList();

        /// <summary>
        /// 工程点表库
        /// </summary>
        public static ArrayList arrProPointList = new ArrayList();

        /// <summary>
        /// PLC模块库
        /// </summary>
        public static ArrayList arrPlcModuleList = new ArrayList();

        /// <summary>
        /// PLC工程模块库
        /// </summary>
        public static ArrayList arrProPlcModuleList = new ArrayList();

        /// <summary>
        /// PLC预约模块库
        /// </summary>
        public static ArrayList arrProScheduledPlcModuleList = new ArrayList();

        /// <summary>
        /// Relay模块库
        /// </summary>
        public static ArrayList arrRelayModuleList = new ArrayList();

        /// <summary>
        /// Relay工程模块库
        /// </summary>
        public static ArrayList arrProRelayModuleList = new ArrayList();

        /// <summary>
        /// Safe模块库
        /// </summary>
        public static ArrayList arrSafeModuleList = new ArrayList();

        /// <summary>
        /// Safe工程模块库
        /// </summary>
        public static ArrayList arrProSafeModuleList = new ArrayList();

        /// <summary>
        /// 有线直流模块库
        /// </summary>
        public static ArrayList arrPSDCModuleList = new ArrayList();

        /// <summary>
        /// 有线直流工程模块库
        /// </summary>
        public static ArrayList arrProPSDCModuleList = new ArrayList();

        /// <summary>
        /// 有线交流模块库
        /// </summary>
        public static ArrayList arrPSACModuleList = new ArrayList();

        /// <summary>
        /// 有线交流工程模块库
        /// </summary>
        public static ArrayList arrProPSACModuleList = new ArrayList();

        /// <summary>
        /// 断路器模块库
        /// </summary>
        public static ArrayList arrQFModuleList = new ArrayList();

        /// <summary>
        /// 断路器工程模块库
        /// </summary>
        public static ArrayList arrProQFModuleList = new ArrayList();

        /// <summary>
        /// Socket模块库
        /// </summary>
        public static ArrayList arrSocketModuleList = new ArrayList();

        /// <summary>
        /// Socket工程模块库
        /// </summary>
        public static ArrayList arrProSocketModuleList = new ArrayList();

        /// <summary>
        /// 现场端箱模块库
        /// </summary>
        public static ArrayList arrCabinetModuleList = new ArrayList();

        /// <summary>
        /// 汇电流模块库（KTR/KTS/KTD）
        /// </summary>
        public static ArrayList arrCTModuleList = new ArrayList();

        /// <summary>
        /// 工程实体线缆库
        /// </summary>
        public static ArrayList arrProSXList = new ArrayList();

        /// <summary>
        /// 工程端子排库
        /// </summary>
        public static ArrayList arrProPXList = new ArrayList();

        /// <summary>
        /// 已完成布线的工程点表单元库
        /// </summary>
        public static ArrayList arrProPointTableCellList = new ArrayList();

        /// <summary>
        /// 工程设备点表行库
        /// </summary>
        public static ArrayList arrProPointTableRowList = new ArrayList();

        /// <summary>
        /// 工程设备布置库
        /// </summary>
        public static ArrayList arrProDeviceArrangeList = new ArrayList();

        /// <summary>
        /// 当前工程的机架系统分组名（用于报表模块）
        /// </summary>
        public static string strProBestPLCGroup1 = "";

        /// <summary>
        /// 当前工程的机架系统名（用于报表模块）
        /// </summary>
        public static string strProBestPLCRackSys1 = "";

        /// <summary>
        /// 当前工程的机架系统信息（用于报表模块）
        /// </summary>
        public static Cls_RackSysInfo ProBestPLCRackSysInfo1 = new Cls_RackSysInfo();

        /// <summary>
        /// 当前工程的机架系统分组名
        /// </summary>
        public static string strProBestPLCGroup = "";

        /// <summary>
        /// 当前工程的机架系统名
        /// </summary>
        public static string strProBestPLCRackSys = "";

        /// <summary>
        /// 当前工程的机架系统信息
        /// </summary>
        public static Cls_RackSysInfo ProBestPLCRackSysInfo = new Cls_RackSysInfo();

        /// <summary>
        /// 工程接线盒库
        /// </summary>
        public static ArrayList arrProBoxList = new ArrayList();

        /// <summary>
        /// 设备库
        /// </summary>
        public static ArrayList arrFrameList = new ArrayList();

        /// <summary>
        /// 工程设备库
        /// </summary>
        public static ArrayList arrProFrameList = new ArrayList();

        /// <summary>
        /// 设备类，记录已选择的设备
        /// </summary>
        public static Cls_FrameInfo FrameSelected = new Cls_FrameInfo();

        /// <summary>
        /// 封口库
        /// </summary>
        public static ArrayList arrCoverList = new ArrayList();

        /// <summary>
        /// 工程封口库
        /// </summary>
        public static ArrayList arrProCoverList = new ArrayList();

        /// <summary>
        /// 封口类，记录已选择的封口
        /// </summary>
        public static Cls_CoverInfo CoverSelected = new Cls_CoverInfo();

        /// <summary>
        /// 设备产地库
        /// </summary>
        public static ArrayList arrFactoryList = new ArrayList();

        /// <summary>
        /// 设备标识文件库
        /// </summary>
        public static ArrayList arrSRFileList = new ArrayList();

        /// <summary>
        /// 设备标识内容库
        /// </summary>
        public static ArrayList arrSRInfoList = new ArrayList();

        /// <summary>
        /// 工程设备标识内容库
        /// </summary>
        public static ArrayList arrProSRInfoList = new ArrayList();

        /// <summary>
        /// dxf格式库
        /// </summary>
        public static ArrayList arrDxfFormatList = new ArrayList();

        /// <summary>
        /// 复杂壁柜标签格式库
        /// </summary>
        public static ArrayList arrComplexLabelFormatList = new ArrayList();

        /// <summary>
        /// 工程PLC柜标签库（生成工程布局图中，在PLC柜上放置的标签）
        /// </summary>
        public static ArrayList arrProLabeList = new ArrayList();

        /// <summary>
        /// 工程从PLC生成的标签库（生成布局设计表中的每一个标签）
        /// </summary>
        public static ArrayList arrProLabelFromPlcList = new ArrayList();

        /// <summary>
        /// 工程从安全栅生成的标签库（生成布局设计表中的每一个标签）
        /// </summary>
        public static ArrayList arrProLabelFromSafeList = new ArrayList();

        /// <summary>
        /// 工程从继电器生成的标签库（生成布局设计表中的每一个标签）
        /// </summary>
        public static ArrayList arrProLabelFromRelayList = new ArrayList();

        /// <summary>
        /// 工程从实体线缆生成的标签库（生成布局设计表中的每一个标签）
        /// </summary>
        public static ArrayList arrProLabelFromSXList = new ArrayList();

        /// <summary>
        /// 工程从接线端子排生成的标签库（生成布局设计表中的每一个标签）
        /// </summary>
        public static ArrayList arrProLabelFromPXList = new ArrayList();

        /// <summary>
        /// 工程从有线直流模块生成的标签库（生成布局设计表中的每一个标签）
        /// </summary>
        public static ArrayList arrProLabelFromPSDCList = new ArrayList();

        /// <summary>
        /// 工程从有线交流模块生成的标签库（生成布局设计表中的每一个标签）
        /// </summary>
        public static ArrayList arrProLabelFromPSACList = new ArrayList();

        /// <summary>
        /// 工程从断路器模块生成的标签库（生成布局设计表中的每一个标签）
        /// </summary>
        public static ArrayList arrProLabelFromQFList = new ArrayList();

        /// <summary>
        /// 工程从socket模块生成的标签库（生成布局设计表中的每一个标签）
        /// </summary>
        public static ArrayList arrProLabelFromSocketList = new ArrayList();

        /// <summary>
        /// 工程PLC柜供电标签库（生成工程布局图中，在PLC柜上放置的电源标签）
        /// </summary>
        public static ArrayList arrProPowerLabelFromPlcList = new ArrayList();

        /// <summary>
        /// 工程安全栅柜供电标签库（生成工程布局图中，在安全栅柜上放置的电源标签）
        /// </summary>
        public static ArrayList arrProPowerLabelFromSafeList = new ArrayList();

        /// <summary>
        /// 工程功耗表统计类（统计所有点，总的功耗表）
        /// </summary>
        public static Cls_PowerConsumptionStat PCS_All = new Cls_PowerConsumptionStat();

        /// <summary>
        /// 设备功耗库（从ProPSACModulelist, ProPSDCModulelist, ProSocketModulelist, 和ProSXlist 收集而来，记录工程设备的用电设备的功耗量）
        /// </summary>
        public static ArrayList arrPowerList = new ArrayList();

        #endregion

        #region publicVariable
        /// <summary>
        /// 主窗体treeview局部更新标记
        /// </summary>
        public static string strMainFrmTreeUpdateFlag = "No";//打开工程时置Yes

        /// <summary>
        /// 点表窗体dataGrid局部更新标记
        /// </summary>
        public static string strPointListFrmDataGridUpdateFlag = "No";//打开工程时置Yes

        /// <summary>
        /// 安全栅窗体dataGrid局部更新标记
        /// </summary>
        public static string strSafeListFrmDataGridUpdateFlag = "No";//打开工程时置Yes

        /// <summary>
        /// 继电器窗体dataGrid局部更新标记
        /// </summary>
        public static string strRelayListFrmDataGridUpdateFlag = "No";//打开工程时置Yes

        /// <summary>
        /// PLC窗体dataGrid局部更新标记
        /// </summary>
        public static string strMListFrmDataGridUpdateFlag = "No";//打开工程时置Yes

        /// <summary>
        /// PLC预约窗体dataGrid局部更新标记
        /// </summary>
        public static string strScheduledMListFrmDataGridUpdateFlag = "No";//打开工程时置Yes

        /// <summary>
        /// 纪录【输出布局平面布置图||机柜柜体布置图] 从哪里调用输出文件窗体fmOutputFileList。No表示不是从这两个按钮调用的，否则是
        /// </summary>
        public static string strOutputFrmFlag = "No";

        /// <summary>
        /// 函数执行成功的返回值
        /// </summary>
        public static string strOK = "OK";

        /// <summary>
        /// 布局检查结果：不通过（CheckAll2返回"Yes"/"No"）
        /// </summary>
        public static string strPosXY_Check_No = "No";

        /// <summary>
        /// 布局检查类型：实体线缆
        /// </summary>
        public static string PosXY_Check_SX = "SX";

        /// <summary>
        /// 设备类型名（与Cls_ToPublic.GetDevicePath一致）
        /// </summary>
        public static string Type_Plc = "Plc", Type_Safe = "Safe", Type_Relay = "Relay", Type_PX = "PX", Type_QF = "QF", Type_PSDC = "PSDC", Type_PSAC = "PSAC", Type_Socket = "Socket";

        /// <summary>
        /// 框架预留设备类型
        /// </summary>
        public static string Type_FrameReserved = "FrameReserved";

        /// <summary>
        /// 设备文件节点名：Module/Additional/Line
        /// </summary>
        public static string StrModule = "Module", StrAdditional = "Additional", StrLine = "Line";
        #endregion

        #region LeftMsg

        #region message
        /// <summary>
        /// 记录windows的所有消息
        /// </summary>
        public static ArrayList arrMessage = new ArrayList();
        #endregion
        #region 记录操作步骤
        /// <summary>
        /// 记录步骤内容(主要用于操作日志)
        /// </summary>
        public static Queue<string> qLog = new Queue<string>(300);
        #endregion
        #endregion
        #region LeftMsgOld
        /// <summary>
        /// 左下角消息框中前三行消息
        /// </summary> 
        public static string strMsg1 = "";
        /// <summary>
        /// 左下角消息框中最后一行消息：成功
        /// </summary>
        public static string strMsg2 = "";
        /// <summary>
        /// 左下角消息框中最后一行消息：失败
        /// </summary>
        public static string strMsg3 = "";
        #endregion
    }
}
