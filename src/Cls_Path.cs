/*
 * Holds the program's file and directory locations as static strings and fills them in three
 * steps. GetSysPath_Fun (or GetSysPath2_Fun) sets SysBasicPath from the current directory.
 * GetPathList_Fun then reads conf\PathList.xml under that base and stores each element's text in
 * the matching raw field. CombineSysFilePath_Fun and CombineProFilePath_Fun build each Final field
 * by plain string concatenation: the system ones onto SysBasicPath, the project ones onto the user
 * path held by Cls_Project. Nothing checks that earlier steps ran, so calling them out of order
 * leaves Final fields built from empty or stale parts.
 */
using System;
using System.Xml;
using System.IO;

namespace oneKeyOK
{
    /// <summary>
    /// Static and process-wide: any code reading a Final field sees whatever the most recent
    /// Combine call produced, and nothing in this class resets the fields between projects.
    /// </summary>
    public static class Cls_Path
    {
        //SysFile路径
        public static string SysBasicPath = "";
        //路径配置文件路径
        public static string PathListPath = "";
        //标签列表文件，配置文件中
        public static string LabelListPath = "";
        /// <summary>
        /// Each Final field pairs with the raw field above it. For system files it is SysBasicPath
        /// followed directly by the raw text, e.g. "D:\work\oneKeyOK\SysFile" +
        /// "\conf\LabelList.xml", and it stays empty until CombineSysFilePath_Fun runs.
        /// </summary>
        public static string LabelListPathFinal = "";
        //工程列表文件，配置文件中
        public static string ProjectListPath = "";
        public static string ProjectListPathFinal = "";
        //信号列表文件，配置文件中
        public static string SignalListPath = "";
        public static string SignalListPathFinal = "";
        //系统参数文件路径，配置文件中
        public static string SysParaPath = "";
        public static string SysParaPathFinal = "";
        //图框列表，配置文件中
        public static string FrameListPath = "";
        public static string FrameListPathFinal = "";
        //产品封面列表，配置文件中
        public static string CoverListPath = "";
        public static string CoverListPathFinal = "";
        //厂商列表，配置文件中
        public static string FactoryListPath = "";
        public static string FactoryListPathFinal = "";
        //信号规则列表，配置文件中
        public static string SigRuleFileListPath = "";
        public static string SigRuleFileListPathFinal = "";
        //DXF图纸格式列表
        public static string DxfFormatListPath = "";
        public static string DxfFormatListPathFinal = "";
        //格式目录，配置文件中
        public static string FormatDirPath = "";
        public static string FormatDirPathFinal = "";
        //工程列表目录，配置文件中
        public static string ProjectListDirPath = "";
        /// <summary>
        /// A directory location rather than a file, combined onto SysBasicPath exactly like the
        /// file entries.
        /// </summary>
        public static string ProjectListDirPathFinal = "";
        //复杂标签规则列表文件
        public static string ComplexLabelFormatListPath = "";
        public static string ComplexLabelFormatListPathFinal = "";
        //安全栅模块排序列表
        public static string SafeSortListPath = "";
        public static string SafeSortListPathFinal = "";
        //继电器模块排序列表
        public static string RelaySortListPath = "";
        public static string RelaySortListPathFinal = "";
        //PLC模块排序列表
        public static string PlcSortListPath = "";
        public static string PlcSortListPathFinal = "";
        //PSDC电源模块排序列表
        public static string PSDCSortListPath = "";
        public static string PSDCSortListPathFinal = "";
        //PSAC电源模块排序列表
        public static string PSACSortListPath = "";
        public static string PSACSortListPathFinal = "";
        //Socket模块排序列表
        public static string SocketSortListPath = "";
        public static string SocketSortListPathFinal = "";
        //QF模块排序列表
        public static string QFSortListPath = "";
        public static string QFSortListPathFinal = "";
        //机柜排序列表
        public static string CabinetSortListPath = "";
        public static string CabinetSortListPathFinal = "";
        //端子排排序列表
        public static string CTSortListPath = "";
        public static string CTSortListPathFinal = "";
        //项目设计信息文件
        //项目点文件
        public static string ProPointListPath = "";
        /// <summary>
        /// Project Final fields are prefixed with the user path read in CombineProFilePath_Fun
        /// instead of SysBasicPath. They therefore move whenever that parameter changes and the
        /// combine step is run again.
        /// </summary>
        public static string ProPointListPathFinal = "";
        //项目Plc列表文件
        public static string ProPlcListPath = "";
        public static string ProPlcListPathFinal = "";
        //项目Plc点位分配表输出文件
        public static string ProOutputPlcPath = "";
        /// <summary>
        /// Output entries are built exactly like the input list entries; nothing in this class
        /// distinguishes files to be read from files to be written.
        /// </summary>
        public static string ProOutputPlcPathFinal = "";
        //项目十字节点列表文件
        public static string ProSXListPath = "";
        public static string ProSXListPathFinal = "";
        //项目十字节点分配表输出文件
        public static string ProOutputSXPath = "";
        public static string ProOutputSXPathFinal = "";
        //项目中间继电器列表文件
        public static string ProRelayListPath = "";
        public static string ProRelayListPathFinal = "";
        //项目中间继电器分配表输出文件
        public static string ProOutputRelayPath = "";
        public static string ProOutputRelayPathFinal = "";
        //项目安全栅列表文件
        public static string ProSafeListPath = "";
        public static string ProSafeListPathFinal = "";
        //项目安全栅分配表输出文件
        public static string ProOutputSafePath = "";
        public static string ProOutputSafePathFinal = "";
        //项目端子排列表文件
        public static string ProPXListPath = "";
        public static string ProPXListPathFinal = "";
        //项目端子排分配表输出文件
        public static string ProOutputPXPath = "";
        public static string ProOutputPXPathFinal = "";
        //项目直流电源列表文件
        public static string ProPSDCListPath = "";
        public static string ProPSDCListPathFinal = "";
        //项目直流电源分配表输出文件
        public static string ProOutputPSDCPath = "";
        public static string ProOutputPSDCPathFinal = "";
        //项目交流电源列表文件
        public static string ProPSACListPath = "";
        public static string ProPSACListPathFinal = "";
        //项目交流电源分配表输出文件
        public static string ProOutputPSACPath = "";
        public static string ProOutputPSACPathFinal = "";
        //项目Socket列表文件
        public static string ProSocketListPath = "";
        public static string ProSocketListPathFinal = "";
        //项目Socket分配表输出文件
        public static string ProOutputSocketPath = "";
        public static string ProOutputSocketPathFinal = "";
        //项目断路器列表文件
        public static string ProQFListPath = "";
        public static string ProQFListPathFinal = "";
        //项目断路器分配表输出文件
        public static string ProOutputQFPath = "";
        public static string ProOutputQFPathFinal = "";
        //项目点表单元格列表文件
        public static string ProPointTableCellListPath = "";
        public static string ProPointTableCellListPathFinal = "";
        //项目点表行列表文件
        public static string ProPointTableRowListPath = "";
        public static string ProPointTableRowListPathFinal = "";
        //项目点表输出文件
        public static string ProOutputPointTablePath = "";
        public static string ProOutputPointTablePathFinal = "";
        //项目安装布置表列表文件
        public static string ProDeviceArrangeListPath = "";
        public static string ProDeviceArrangeListPathFinal = "";
        //项目安装布置表输出文件
        public static string ProOutputDeviceArrangePath = "";
        public static string ProOutputDeviceArrangePathFinal = "";
        //项目图框信息列表文件
        public static string ProFrameListPath = "";
        public static string ProFrameListPathFinal = "";
        //项目图框信息输出文件
        public static string ProOutputFramePath = "";
        public static string ProOutputFramePathFinal = "";
        //项目信号规则列表文件
        public static string ProSigRuleListPath = "";
        /// <summary>
        /// Cls_SigRule reads, deletes and rewrites the file at this location, so
        /// CombineProFilePath_Fun must have set it before rule generation.
        /// </summary>
        public static string ProSigRuleListPathFinal = "";
        //项目文件列表输出文件
        public static string ProOutputFilePath = "";
        public static string ProOutputFilePathFinal = "";

        /// <summary>
        /// 获取基本路径
        /// </summary>
        /// <returns></returns>
        public static string GetSysPath_Fun()
        {
            // Depends on the working directory at the time of the call, not on where the
            // executable lives, so launching from another folder changes the result.
            string strCurrPath = Directory.GetCurrentDirectory();
            // This expects the current directory to contain "oneKeyOK". If it does not, index is
            // -1 and an error result is returned. For example, "D:\work\oneKeyOK\bin\Debug" gives
            // "D:\work\oneKeyOK\SysFile", using the last occurrence.
            try
            {
                int index = strCurrPath.LastIndexOf("oneKeyOK");
                // The base has no trailing backslash, so configured relative paths joined to it
                // later must begin with their own separator.
                Cls_Path.SysBasicPath = strCurrPath.Substring(0, index) + "oneKeyOK\\SysFile";
            }
            catch (Exception myerr)
            {
                // On failure SysBasicPath keeps its previous value, and the caller gets the
                // handler's text instead of "OK".
                return Cls_Public2.ExceptionHandle_Fun(myerr);
            }
            // Success is signalled by the literal "OK"; callers compare against that string rather
            // than catching exceptions.
            return "OK";
        }

        /// <summary>
        /// 获取基本路径
        /// </summary>
        /// <returns></returns>
        public static string GetSysPath2_Fun()
        {
            // Uses the current directory itself as the base, with no search for the program folder
            // and no SysFile suffix, so conf\PathList.xml must sit directly under it.
            string strCurrPath = Directory.GetCurrentDirectory();
            Cls_Path.SysBasicPath = strCurrPath;
            // Always returns "OK", since the directory is taken as is without any parsing that
            // could fail.
            return "OK";
        }

        /// <summary>
        /// 读取配置文件，获取各文件或目录的文件
        /// </summary>
        /// <returns></returns>
        public static string GetPathList_Fun()
        {
            try
            {
                //配置文件
                Cls_Path.PathListPath = Cls_Path.SysBasicPath + "\\conf\\PathList.xml";

                // LabelListPath acts as the loaded marker: once it is non-empty, later calls
                // return without rereading, so edits to PathList.xml or a changed SysBasicPath are
                // not picked up. If the file has no LabelList entry, or an empty one, the file is
                // read again on every call.
                if (Cls_Path.LabelListPath != "")
                {
                    return "OK";
                }

                //为XML创建对象实例
                XmlDocument xXmlDoc = new XmlDocument();
                // With no resolver, external DTDs or entities referenced by the file are not
                // fetched.
                xXmlDoc.XmlResolver = null;
                //载入指定位置的文件
                xXmlDoc.Load(Cls_Path.PathListPath);
                //选择结点
                XmlNodeList nodeList = xXmlDoc.SelectNodes("PathList/*");
                //循环         

                foreach (XmlElement xe in nodeList)
                {
                    // Names are compared exactly and case-sensitively, and unknown elements are
                    // ignored. If an element name repeats, the later one wins because each match
                    // overwrites the field.
                    if (xe.Name == "LabelList")
                        Cls_Path.LabelListPath = xe.InnerText;

                    if (xe.Name == "ProjectList")
                        Cls_Path.ProjectListPath = xe.InnerText;

                    if (xe.Name == "SignalList")
                        Cls_Path.SignalListPath = xe.InnerText;

                    if (xe.Name == "SysPara")
                        Cls_Path.SysParaPath = xe.InnerText;

                    if (xe.Name == "FrameList")
                        Cls_Path.FrameListPath = xe.InnerText;

                    if (xe.Name == "CoverList")
                        Cls_Path.CoverListPath = xe.InnerText;

                    if (xe.Name == "FactoryList")
                        Cls_Path.FactoryListPath = xe.InnerText;

                    if (xe.Name == "SigRuleFileList")
                        Cls_Path.SigRuleFileListPath = xe.InnerText;

                    if (xe.Name == "DxfFormatList")
                        Cls_Path.DxfFormatListPath = xe.InnerText;

                    if (xe.Name == "FormatDir")
                        Cls_Path.FormatDirPath = xe.InnerText;

                    if (xe.Name == "ProjectListDir")
                        Cls_Path.ProjectListDirPath = xe.InnerText;

                    if (xe.Name == "ComplexLabelFormatList")
                        Cls_Path.ComplexLabelFormatListPath = xe.InnerText;

                    if(xe.Name=="SafeSortList")
                        Cls_Path.SafeSortListPath = xe.InnerText;

                    if(xe.Name=="RelaySortList")
                        Cls_Path.RelaySortListPath = xe.InnerText;

                    if(xe.Name=="PlcSortList")
                        Cls_Path.PlcSortListPath = xe.InnerText;

                    if(xe.Name=="PSDCSortList")
                        Cls_Path.PSDCSortListPath = xe.InnerText;

                    if(xe.Name=="PSACSortList")
                        Cls_Path.PSACSortListPath = xe.InnerText;

                    if(xe.Name=="SocketSortList")
                        Cls_Path.SocketSortListPath = xe.InnerText;

                    if(xe.Name=="QFSortList")
                        Cls_Path.QFSortListPath = xe.InnerText;

                    if(xe.Name=="CabinetSortList")
                        Cls_Path.CabinetSortListPath = xe.InnerText;

                    if(xe.Name=="CTSortList")
                        Cls_Path.CTSortListPath = xe.InnerText;

                    //项目文件
                    if (xe.Name == "ProPointList")
                        Cls_Path.ProPointListPath = xe.InnerText;

                    // Project entries are stored raw here and only become usable paths after
                    // CombineProFilePath_Fun adds the user path.
                    if(xe.Name=="ProPlcList")
                        Cls_Path.ProPlcListPath = xe.InnerText;

                    if(xe.Name=="ProOutputPlc")
                        Cls_Path.ProOutputPlcPath = xe.InnerText;

                    if(xe.Name=="ProSXList")
                        Cls_Path.ProSXListPath = xe.InnerText;

                    if(xe.Name=="ProOutputSX")
                        Cls_Path.ProOutputSXPath = xe.InnerText;

                    if(xe.Name=="ProRelayList")
                        Cls_Path.ProRelayListPath = xe.InnerText;

                    if(xe.Name=="ProOutputRelay")
                        Cls_Path.ProOutputRelayPath = xe.InnerText;

                    if(xe.Name=="ProSafeList")
                        Cls_Path.ProSafeListPath = xe.InnerText;

                    if(xe.Name=="ProOutputSafe")
                        Cls_Path.ProOutputSafePath = xe.InnerText;

                    if(xe.Name=="ProPXList")
                        Cls_Path.ProPXListPath = xe.InnerText;

                    if(xe.Name=="ProOutputPX")
                        Cls_Path.ProOutputPXPath = xe.InnerText;

                    if(xe.Name=="ProPSDCList")
                        Cls_Path.ProPSDCListPath = xe.InnerText;

                    if(xe.Name=="ProOutputPSDC")
                        Cls_Path.ProOutputPSDCPath = xe.InnerText;

                    if(xe.Name=="ProPSACList")
                        Cls_Path.ProPSACListPath = xe.InnerText;

                    if(xe.Name=="ProOutputPSAC")
                        Cls_Path.ProOutputPSACPath = xe.InnerText;

                    if(xe.Name=="ProSocketList")
                        Cls_Path.ProSocketListPath = xe.InnerText;

                    if(xe.Name=="ProOutputSocket")
                        Cls_Path.ProOutputSocketPath = xe.InnerText;

                    if(xe.Name=="ProQFList")
                        Cls_Path.ProQFListPath = xe.InnerText;

                    if(xe.Name=="ProOutputQF")
                        Cls_Path.ProOutputQFPath = xe.InnerText;

                    if(xe.Name=="ProPointTableCellList")
                        Cls_Path.ProPointTableCellListPath = xe.InnerText;

                    if(xe.Name=="ProPointTableRowList")
                        Cls_Path.ProPointTableRowListPath = xe.InnerText;

                    if(xe.Name=="ProOutputPointTable")
                        Cls_Path.ProOutputPointTablePath = xe.InnerText;

                    if(xe.Name=="ProDeviceArrangeList")
                        Cls_Path.ProDeviceArrangeListPath = xe.InnerText;

                    if(xe.Name=="ProOutputDeviceArrange")
                        Cls_Path.ProOutputDeviceArrangePath = xe.InnerText;

                    if(xe.Name=="ProFrameList")
                        Cls_Path.ProFrameListPath = xe.InnerText;

                    if(xe.Name=="ProOutputFrame")
                        Cls_Path.ProOutputFramePath = xe.InnerText;

                    if(xe.Name=="ProSigRuleList")
                        Cls_Path.ProSigRuleListPath = xe.InnerText;

                    if(xe.Name=="ProOutputFile")
                        Cls_Path.ProOutputFilePath = xe.InnerText;
                }
            }
            catch (Exception myerr)
            {
                // Fields assigned before the failure keep their new values. If LabelListPath was
                // already set, the next call returns early without finishing the read.
                return Cls_Public2.ExceptionHandle_Fun(myerr);
            }
            return "OK";
        }

        /// <summary>
        /// 组合系统文件的最终路径
        /// </summary>
        /// <returns></returns>
        public static string CombineSysFilePath_Fun()
        {
            // Must run after GetSysPath_Fun and GetPathList_Fun; otherwise SysBasicPath or the raw
            // parts are empty and each result is just the other half. No separator is inserted
            // between the two parts.
            Cls_Path.LabelListPathFinal = Cls_Path.SysBasicPath + Cls_Path.LabelListPath;
            Cls_Path.ProjectListPathFinal = Cls_Path.SysBasicPath + Cls_Path.ProjectListPath;
            Cls_Path.SignalListPathFinal = Cls_Path.SysBasicPath + Cls_Path.SignalListPath;
            Cls_Path.SysParaPathFinal = Cls_Path.SysBasicPath + Cls_Path.SysParaPath;

            Cls_Path.FrameListPathFinal = Cls_Path.SysBasicPath + Cls_Path.FrameListPath;
            Cls_Path.CoverListPathFinal = Cls_Path.SysBasicPath + Cls_Path.CoverListPath;
            Cls_Path.FactoryListPathFinal = Cls_Path.SysBasicPath + Cls_Path.FactoryListPath;

            Cls_Path.PlcSortListPathFinal = Cls_Path.SysBasicPath + Cls_Path.PlcSortListPath;
            Cls_Path.RelaySortListPathFinal = Cls_Path.SysBasicPath + Cls_Path.RelaySortListPath;
            Cls_Path.SafeSortListPathFinal = Cls_Path.SysBasicPath + Cls_Path.SafeSortListPath;
            Cls_Path.PSDCSortListPathFinal = Cls_Path.SysBasicPath + Cls_Path.PSDCSortListPath;
            Cls_Path.PSACSortListPathFinal = Cls_Path.SysBasicPath + Cls_Path.PSACSortListPath;
            Cls_Path.SocketSortListPathFinal = Cls_Path.SysBasicPath + Cls_Path.SocketSortListPath;
            Cls_Path.QFSortListPathFinal = Cls_Path.SysBasicPath + Cls_Path.QFSortListPath;
            Cls_Path.CabinetSortListPathFinal = Cls_Path.SysBasicPath + Cls_Path.CabinetSortListPath;
            Cls_Path.CTSortListPathFinal = Cls_Path.SysBasicPath + Cls_Path.CTSortListPath;

            Cls_Path.SigRuleFileListPathFinal = Cls_Path.SysBasicPath + Cls_Path.SigRuleFileListPath;
            Cls_Path.DxfFormatListPathFinal = Cls_Path.SysBasicPath + Cls_Path.DxfFormatListPath;
            // The result has a trailing separator only if the configured text ends with one, so
            // code appending file names to it must add its own.
            Cls_Path.FormatDirPathFinal = Cls_Path.SysBasicPath + Cls_Path.FormatDirPath;
            Cls_Path.ProjectListDirPathFinal = Cls_Path.SysBasicPath + Cls_Path.ProjectListDirPath;

            Cls_Path.ComplexLabelFormatListPathFinal = Cls_Path.SysBasicPath + Cls_Path.ComplexLabelFormatListPath;
            // Always returns "OK"; nothing checks that either part was non-empty.
            return "OK";
        }


        /// <summary>
        /// 组合项目文件的最终路径
        /// </summary>
        /// <returns></returns>
        public static string CombineProFilePath_Fun()
        {
            //读取用户路径
            Cls_Project newProject = new Cls_Project();
            // The project base is the UserInfo/Path parameter rather than SysBasicPath. If that
            // call yields null, C# concatenation treats it as empty and each Final equals its raw
            // part.
            string strPath = newProject.GetParaValue_Fun("UserInfo", "Path");
            
            // Plain concatenation again: a user path "D:\proj" and a raw value "\ProPointList.xml"
            // give "D:\proj\ProPointList.xml". Without a leading separator in the raw value, the
            // two names run together.
            Cls_Path.ProPointListPathFinal = strPath  + Cls_Path.ProPointListPath;
            Cls_Path.ProPlcListPathFinal = strPath  + Cls_Path.ProPlcListPath;
            Cls_Path.ProOutputPlcPathFinal = strPath  + Cls_Path.ProOutputPlcPath;

            Cls_Path.ProSXListPathFinal = strPath  + Cls_Path.ProSXListPath;
            Cls_Path.ProOutputSXPathFinal = strPath  + Cls_Path.ProOutputSXPath;

            Cls_Path.ProRelayListPathFinal = strPath  + Cls_Path.ProRelayListPath;
            Cls_Path.ProOutputRelayPathFinal = strPath  + Cls_Path.ProOutputRelayPath;

            Cls_Path.ProSafeListPathFinal = strPath  + Cls_Path.ProSafeListPath;
            Cls_Path.ProOutputSafePathFinal = strPath  + Cls_Path.ProOutputSafePath;

            Cls_Path.ProPSDCListPathFinal = strPath + Cls_Path.ProPSDCListPath;
            Cls_Path.ProOutputPSDCPathFinal = strPath + Cls_Path.ProOutputPSDCPath;

            Cls_Path.ProPSACListPathFinal = strPath + Cls_Path.ProPSACListPath;
            Cls_Path.ProOutputPSACPathFinal = strPath + Cls_Path.ProOutputPSACPath;

            Cls_Path.ProSocketListPathFinal = strPath + Cls_Path.ProSocketListPath;
            Cls_Path.ProOutputSocketPathFinal = strPath + Cls_Path.ProOutputSocketPath;

            Cls_Path.ProQFListPathFinal = strPath + Cls_Path.ProQFListPath;
            Cls_Path.ProOutputQFPathFinal = strPath + Cls_Path.ProOutputQFPath;

            Cls_Path.ProPointTableCellListPathFinal = strPath + Cls_Path.ProPointTableCellListPath;
            Cls_Path.ProPointTableRowListPathFinal = strPath + Cls_Path.ProPointTableRowListPath;
            Cls_Path.ProOutputPointTablePathFinal = strPath + Cls_Path.ProOutputPointTablePath;
            Cls_Path.ProDeviceArrangeListPathFinal = strPath + Cls_Path.ProDeviceArrangeListPath;
            Cls_Path.ProOutputDeviceArrangePathFinal = strPath + Cls_Path.ProOutputDeviceArrangePath;
            Cls_Path.ProPXListPathFinal = strPath + Cls_Path.ProPXListPath;
            Cls_Path.ProOutputPXPathFinal = strPath + Cls_Path.ProOutputPXPath;

            Cls_Path.ProFrameListPathFinal = strPath + Cls_Path.ProFrameListPath;
            Cls_Path.ProOutputFramePathFinal = strPath + Cls_Path.ProOutputFramePath;

            Cls_Path.ProSigRuleListPathFinal = strPath + Cls_Path.ProSigRuleListPath;
            Cls_Path.ProOutputFilePathFinal = strPath + Cls_Path.ProOutputFilePath;
            return "OK";
        }
    }
}
