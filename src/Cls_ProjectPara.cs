/*
 * Holds the current project's parameters in static fields and manages the XML project list and
 * each project's parameter file. Parameters live as Sort/ID/Value entries in
 * Cls_Public.arrCurrentProParaList: Read_Fun fills that list from a project's ProInfo.xml,
 * GetParaValue_Fun and SetParaValue_Fun find entries by Sort and ID, and
 * Cls_ProjectPara.GetValue_Fun copies them into typed static fields. Read_Fun and SetParaValue_Fun
 * both end by calling GetValue_Fun, so the fields follow the list after each load or edit. The
 * Write_*_Fun methods push one Sort's values from the list back into an existing file, while the
 * project management methods read, append to and prune the project list file. Failures are caught
 * and returned as the string from Cls_Public2.ExceptionHandle_Fun instead of being thrown.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.IO;

namespace oneKeyOK
{
    /// <summary>
    /// The static fields are process-wide copies of the current project's parameters, so callers
    /// can read them without searching the parameter list; they change only when GetValue_Fun runs.
    /// </summary>
    [Serializable]
    public static class Cls_ProjectPara//保存系统全局参数，读取、复制参数
    {
        /// <summary>
        /// String fields start empty and are overwritten by GetValue_Fun; an ID missing from the
        /// list also gives an empty string, so empty means either not loaded yet or not set in the
        /// project.
        /// </summary>
        public static string UserInfo_ID = "", UserInfo_Name = "", UserInfo_Desc = "", UserInfo_Time = "", UserInfo_Author = "", UserInfo_Company = "", UserInfo_Tel = "", UserInfo_Path = "";//工程信息
        public static string Equip_SafeMS = "", Equip_SafeMFR = "", Equip_SafeSort = "", Equip_SafePath = "";//设备信息
        public static string Equip_RelayMS = "", Equip_RelayMFR = "", Equip_RelaySort = "", Equip_RelayPath = "";//设备信息
        public static string Equip_PlcMS = "", Equip_PlcMFR = "", Equip_PlcSort = "", Equip_PlcPath = "", Equip_PlcSelectWay = ""; //设备信息
        public static string Equip_CTMS = "", Equip_CTMFR = "", Equip_CTSort = "", Equip_CTSN = "", Equip_CTPath = "";//设备信息
        public static string Equip_CTHatMS = "", Equip_CTHatPath = "";//设备信息
        public static string Equip_CTPosIDMS = "", Equip_CTPosIDPath = "";//设备信息
        public static string Equip_CTShapeMS = "", Equip_CTShapePath = "";//设备信息
        public static string Equip_PSDCMS = "", Equip_PSDCMFR = "", Equip_PSDCSort = "", Equip_PSDCPath = "";//设备信息
        public static string Equip_PSACMS = "", Equip_PSACMFR = "", Equip_PSACSort = "", Equip_PSACPath = "";//设备信息
        public static string Equip_QFMS = "", Equip_QFMFR = "", Equip_QFSort = "", Equip_QFPath = "";//设备信息
        public static string Equip_SocketMS = "", Equip_SocketMFR = "", Equip_SocketSort = "", Equip_SocketSN = "", Equip_SocketPath = "";//设备信息
        public static string Equip_CabinetMS = "", Equip_CabinetMFR = "", Equip_CabinetSort = "", Equip_CabinetSN = "", Equip_CabinetPath = "";//设备信息
        public static string Equip_FrameMS = "";//设备信息框架
        public static string LabelDef_SafeID = "", LabelDef_RelayID = "", LabelDef_PlcID = "", LabelDef_SXID = "", LabelDef_PXID = "", LabelDef_PSDCID = "", LabelDef_PSACID = "", LabelDef_QFID = "";//设备接口标签
        /// <summary>
        /// These three have non-empty initial values, but GetValue_Fun replaces them with whatever
        /// the list holds, so after it runs an absent entry leaves them empty rather than at
        /// "Point" and "50".
        /// </summary>
        public static string TerminalDivide_CTGroup_Sort = "Point", TerminalDivide_CTGroup_PointLimit = "50", TerminalDivide_CTGroup_CTLimit = "50";
        /// <summary>
        /// The four PosXY_Pos* fields are never read from the list; GetValue_Fun sets them back to
        /// 0 on every call.
        /// </summary>
        public static float PosXY_PosXForFrame=0, PosXY_PosYForFrame=0, PosXY_PosXForDevice=0, PosXY_PosYForDevice=0;
        public static float PosXY_StartX =0, PosXY_StartY=0, PosXY_SpaceXForFrameOut=0, PosXY_SpaceYForFrameOut=0, PosXY_SpaceXForFrameIn=0;
        public static float PosXY_SpaceYForFrameIn=0, PosXY_SpaceXForDevice = 0, PosXY_SpaceYForDevice = 0, PosXY_SpaceXForRelay=0, PosXY_SpaceYForRelay=0;
        public static float PosXY_SpaceXForSafe = 0, PosXY_SpaceYForSafe = 0, PosXY_SpaceXForSX = 0;
        public static float PosXY_SpaceYForSX = 0, PosXY_SpaceYForSXCh = 0;
        /// <summary>
        /// Filled through Convert.ToInt16, so it can only hold values from -32768 to 32767.
        /// </summary>
        public static int PosXY_ColumnNumForFrame = 0;
        public static string ProgramControl_ListFileOutputFlag = "";//正式输出清册表标志

        /// <summary>
        /// Assigns the fields in declaration order with one lookup each, all inside one try block.
        /// A failure partway leaves the earlier fields updated and the later ones at their previous
        /// values, and the method then returns the handler's string instead of "OK".
        /// </summary>
        public static string GetValue_Fun()//获取工程参数
        {
            try
            {
                // A new Cls_Project instance is enough because GetParaValue_Fun keeps no state of
                // its own and only reads the shared list.
                Cls_Project ClsProPara = new Cls_Project();
                UserInfo_ID = ClsProPara.GetParaValue_Fun("UserInfo", "ID");
                UserInfo_Name = ClsProPara.GetParaValue_Fun("UserInfo", "Name");
                UserInfo_Desc = ClsProPara.GetParaValue_Fun("UserInfo", "Desc");
                UserInfo_Time = ClsProPara.GetParaValue_Fun("UserInfo", "Time");
                UserInfo_Author = ClsProPara.GetParaValue_Fun("UserInfo", "Author");
                UserInfo_Company = ClsProPara.GetParaValue_Fun("UserInfo", "Company");
                UserInfo_Tel = ClsProPara.GetParaValue_Fun("UserInfo", "Tel");
                UserInfo_Path = ClsProPara.GetParaValue_Fun("UserInfo", "Path");
                Equip_SafeMS = ClsProPara.GetParaValue_Fun("Equip", "SafeMS");
                Equip_SafeMFR = ClsProPara.GetParaValue_Fun("Equip", "SafeMFR");
                Equip_SafeSort = ClsProPara.GetParaValue_Fun("Equip", "SafeSort");
                Equip_SafePath = ClsProPara.GetParaValue_Fun("Equip", "SafePath");
                Equip_RelayMS = ClsProPara.GetParaValue_Fun("Equip", "RelayMS");
                Equip_RelayMFR = ClsProPara.GetParaValue_Fun("Equip", "RelayMFR");
                Equip_RelaySort = ClsProPara.GetParaValue_Fun("Equip", "RelaySort");
                Equip_RelayPath = ClsProPara.GetParaValue_Fun("Equip", "RelayPath");
                Equip_PlcMS = ClsProPara.GetParaValue_Fun("Equip", "PlcMS");
                Equip_PlcMFR = ClsProPara.GetParaValue_Fun("Equip", "PlcMFR");
                Equip_PlcSort = ClsProPara.GetParaValue_Fun("Equip", "PlcSort");
                Equip_PlcPath = ClsProPara.GetParaValue_Fun("Equip", "PlcPath");
                Equip_PlcSelectWay = ClsProPara.GetParaValue_Fun("Equip", "PlcSelectWay");
                Equip_CTMS = ClsProPara.GetParaValue_Fun("Equip", "CTMS");
                Equip_CTMFR = ClsProPara.GetParaValue_Fun("Equip", "CTMFR");
                Equip_CTSort = ClsProPara.GetParaValue_Fun("Equip", "CTSort");
                Equip_CTSN = ClsProPara.GetParaValue_Fun("Equip", "CTSN");
                Equip_CTPath = ClsProPara.GetParaValue_Fun("Equip", "CTPath");
                Equip_CTHatMS = ClsProPara.GetParaValue_Fun("Equip", "CTHatMS");
                Equip_CTHatPath = ClsProPara.GetParaValue_Fun("Equip", "CTHatPath");
                Equip_CTPosIDMS = ClsProPara.GetParaValue_Fun("Equip", "CTPosIDMS");
                Equip_CTPosIDPath = ClsProPara.GetParaValue_Fun("Equip", "CTPosIDPath");
                Equip_CTShapeMS = ClsProPara.GetParaValue_Fun("Equip", "CTShapeMS");
                Equip_CTShapePath = ClsProPara.GetParaValue_Fun("Equip", "CTShapePath");
                Equip_PSDCMS = ClsProPara.GetParaValue_Fun("Equip", "PSDCMS");
                Equip_PSDCMFR = ClsProPara.GetParaValue_Fun("Equip", "PSDCMFR");
                Equip_PSDCSort = ClsProPara.GetParaValue_Fun("Equip", "PSDCSort");
                Equip_PSDCPath = ClsProPara.GetParaValue_Fun("Equip", "PSDCPath");
                Equip_PSACMS = ClsProPara.GetParaValue_Fun("Equip", "PSACMS");
                Equip_PSACMFR = ClsProPara.GetParaValue_Fun("Equip", "PSACMFR");
                Equip_PSACSort = ClsProPara.GetParaValue_Fun("Equip", "PSACSort");
                Equip_PSACPath = ClsProPara.GetParaValue_Fun("Equip", "PSACPath");
                Equip_QFMS = ClsProPara.GetParaValue_Fun("Equip", "QFMS");
                Equip_QFMFR = ClsProPara.GetParaValue_Fun("Equip", "QFMFR");
                Equip_QFSort = ClsProPara.GetParaValue_Fun("Equip", "QFSort");
                Equip_QFPath = ClsProPara.GetParaValue_Fun("Equip", "QFPath");
                Equip_SocketMS = ClsProPara.GetParaValue_Fun("Equip", "SocketMS");
                Equip_SocketMFR = ClsProPara.GetParaValue_Fun("Equip", "SocketMFR");
                Equip_SocketSort = ClsProPara.GetParaValue_Fun("Equip", "SocketSort");
                Equip_SocketSN = ClsProPara.GetParaValue_Fun("Equip", "SocketSN");
                Equip_SocketPath = ClsProPara.GetParaValue_Fun("Equip", "SocketPath");
                Equip_CabinetMS = ClsProPara.GetParaValue_Fun("Equip", "CabinetMS");
                Equip_CabinetMFR = ClsProPara.GetParaValue_Fun("Equip", "CabinetMFR");
                Equip_CabinetSort = ClsProPara.GetParaValue_Fun("Equip", "CabinetSort");
                Equip_CabinetSN = ClsProPara.GetParaValue_Fun("Equip", "CabinetSN");
                Equip_CabinetPath = ClsProPara.GetParaValue_Fun("Equip", "CabinetPath");
                Equip_FrameMS = ClsProPara.GetParaValue_Fun("Equip", "FrameMS");
                LabelDef_SafeID = ClsProPara.GetParaValue_Fun("LabelDef", "SafeID");
                LabelDef_RelayID = ClsProPara.GetParaValue_Fun("LabelDef", "RelayID");
                LabelDef_PlcID = ClsProPara.GetParaValue_Fun("LabelDef", "PlcID");
                LabelDef_SXID = ClsProPara.GetParaValue_Fun("LabelDef", "SXID");
                LabelDef_PXID = ClsProPara.GetParaValue_Fun("LabelDef", "PXID");
                LabelDef_PSDCID = ClsProPara.GetParaValue_Fun("LabelDef", "PSDCID");
                LabelDef_PSACID = ClsProPara.GetParaValue_Fun("LabelDef", "PSACID");
                LabelDef_QFID = ClsProPara.GetParaValue_Fun("LabelDef", "QFID");
                // If the project's parameters lack these IDs, they become empty strings and
                // overwrite the initial "Point" and "50".
                TerminalDivide_CTGroup_Sort = ClsProPara.GetParaValue_Fun("TerminalDivide", "CTGroup_Sort");
                TerminalDivide_CTGroup_PointLimit = ClsProPara.GetParaValue_Fun("TerminalDivide", "CTGroup_PointLimit");
                TerminalDivide_CTGroup_CTLimit = ClsProPara.GetParaValue_Fun("TerminalDivide", "CTGroup_CTLimit");
                // Reset rather than loaded: no lookup exists for these four, so each refresh
                // returns them to 0.
                PosXY_PosXForFrame = 0;
                PosXY_PosYForFrame = 0;
                PosXY_PosXForDevice = 0;
                PosXY_PosYForDevice = 0;
                // Convert.ToSingle parses with the current culture; an empty or non-numeric value
                // throws FormatException. Example: StartX "12.5" gives 12.5f, but StartX "" stops
                // the method here, so StartY, the other PosXY values and the ProgramControl flag
                // keep their old values.
                PosXY_StartX = Convert.ToSingle(ClsProPara.GetParaValue_Fun("PosXY", "StartX"));
                PosXY_StartY = Convert.ToSingle(ClsProPara.GetParaValue_Fun("PosXY", "StartY"));
                PosXY_SpaceXForFrameOut = Convert.ToSingle(ClsProPara.GetParaValue_Fun("PosXY", "SpaceXForFrameOut"));
                PosXY_SpaceYForFrameOut = Convert.ToSingle(ClsProPara.GetParaValue_Fun("PosXY", "SpaceYForFrameOut"));
                PosXY_SpaceXForFrameIn = Convert.ToSingle(ClsProPara.GetParaValue_Fun("PosXY", "SpaceXForFrameIn"));
                PosXY_SpaceYForFrameIn = Convert.ToSingle(ClsProPara.GetParaValue_Fun("PosXY", "SpaceYForFrameIn"));
                PosXY_SpaceXForDevice = Convert.ToSingle(ClsProPara.GetParaValue_Fun("PosXY", "SpaceXForDevice"));
                PosXY_SpaceYForDevice = Convert.ToSingle(ClsProPara.GetParaValue_Fun("PosXY", "SpaceYForDevice"));
                PosXY_SpaceXForRelay = Convert.ToSingle(ClsProPara.GetParaValue_Fun("PosXY", "SpaceXForRelay"));
                PosXY_SpaceYForRelay = Convert.ToSingle(ClsProPara.GetParaValue_Fun("PosXY", "SpaceYForRelay"));
                PosXY_SpaceXForSafe = Convert.ToSingle(ClsProPara.GetParaValue_Fun("PosXY", "SpaceXForSafe"));
                PosXY_SpaceYForSafe = Convert.ToSingle(ClsProPara.GetParaValue_Fun("PosXY", "SpaceYForSafe"));
                PosXY_SpaceXForSX = Convert.ToSingle(ClsProPara.GetParaValue_Fun("PosXY", "SpaceXForSX"));
                PosXY_SpaceYForSX = Convert.ToSingle(ClsProPara.GetParaValue_Fun("PosXY", "SpaceYForSX"));
                PosXY_SpaceYForSXCh = Convert.ToSingle(ClsProPara.GetParaValue_Fun("PosXY", "SpaceYForSXCh"));
                // A value such as "3.5" or "40000" makes Convert.ToInt16 throw, which also skips
                // the ProgramControl flag on the next line.
                PosXY_ColumnNumForFrame = Convert.ToInt16(ClsProPara.GetParaValue_Fun("PosXY", "ColumnNumForFrame"));
                ProgramControl_ListFileOutputFlag = ClsProPara.GetParaValue_Fun("ProgramControl", "ListFileOutputFlag");
            }
            catch (Exception ex)
            {
                // Read_Fun and SetParaValue_Fun call this method and ignore its result, so their
                // own result does not show this failure.
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }
    }//end:Cls_ProjectPara


    /// <summary>
    /// Holds no fields; every method works on the shared lists in Cls_Public or on XML files on
    /// disk, so any instance behaves the same.
    /// </summary>
    public class Cls_Project//读取、复制工程参数
    {
        ////////工程参数//////////
        public string GetParaValue_Fun(string strSort, string strID)//获取工程参数信息
        {
            // Starts empty so an unmatched Sort/ID pair returns "" rather than null.
            string getValue = "";
            try
            {
                foreach (Cls_ParaInfo para in Cls_Public.arrCurrentProParaList)
                {
                    // There is no break, so the scan always runs to the end and the last matching
                    // entry wins. Because Read_Fun appends without clearing, values read later
                    // shadow earlier ones with the same Sort and ID.
                    if (para.Sort == strSort && para.ID == strID)
                    {
                        getValue = para.Value;
                    }
                }
            }
            catch (Exception ex)
            {
                // The handler's string comes back in place of a parameter value, so a caller
                // receives it as if it were the stored value.
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return getValue;
        }
        /// <summary>
        /// Changes every matching entry and never adds one, so an unknown Sort/ID pair is ignored
        /// and the method still returns "OK". The change stays in memory until the Write_*_Fun
        /// method for that Sort saves it to a file.
        /// </summary>
        public string SetParaValue_Fun(string strSort, string strID, string strValue)//设置工程参数信息
        {
            try
            {
                foreach (Cls_ParaInfo para in Cls_Public.arrCurrentProParaList)
                {
                    if (para.Sort == strSort && para.ID == strID)
                    {
                        para.Value = strValue;
                    }
                }
                // Refreshes the static fields so they match the edit; the result is ignored, so a
                // parse failure inside GetValue_Fun still lets this method return "OK".
                Cls_ProjectPara.GetValue_Fun();//获取工程参数
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }
        ////////工程管理//////////
        public string GetProjectList_Fun()//获取工程列表
        {
            // Rebuilds Cls_Public.arrProjectList from the project list XML, with one
            // Cls_ProjectIndex for each ProjectList/Project element.
            try
            {
                string pathP = Cls_Path.ProjectListPathFinal;
                // The list is cleared before the load, so if the file can't be read the list stays
                // empty, and if a later entry fails, the entries added before it remain.
                Cls_Public.arrProjectList.Clear();

                XmlDocument doc = new XmlDocument();
                doc.Load(pathP);
                XmlNodeList xnLst = doc.SelectNodes("ProjectList/Project");
                foreach (XmlNode xn in xnLst)
                {
                    Cls_ProjectIndex projectIndex = new Cls_ProjectIndex();
                    // SelectSingleNode returns null for a missing child, so a Project without any
                    // of these nine elements throws NullReferenceException and ends the loop at
                    // that entry.
                    projectIndex.ID = xn.SelectSingleNode("ID").InnerText;
                    projectIndex.Name = xn.SelectSingleNode("Name").InnerText;
                    projectIndex.Desc = xn.SelectSingleNode("Desc").InnerText;
                    projectIndex.Time = xn.SelectSingleNode("Time").InnerText;
                    projectIndex.Path = xn.SelectSingleNode("Path").InnerText;
                    projectIndex.PathShow = xn.SelectSingleNode("PathShow").InnerText;
                    projectIndex.Author = xn.SelectSingleNode("Author").InnerText;
                    projectIndex.Company = xn.SelectSingleNode("Company").InnerText;
                    projectIndex.Tel = xn.SelectSingleNode("Tel").InnerText;
                    Cls_Public.arrProjectList.Add(projectIndex);
                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }
        /// <summary>
        /// Appends a Project element built from ClsPara to the project list, then creates the
        /// project folder. No existing ID or Name is checked, so repeated calls add duplicate
        /// entries.
        /// </summary>
        public string CreateNewProject_Fun(Cls_ProjectIndex ClsPara)//新建工程
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                // The list file must already exist with a root element; Load throws otherwise and
                // nothing is written.
                doc.Load(Cls_Path.ProjectListPathFinal);
                XmlElement root = doc.DocumentElement;

                // The children are written in a different order from the one GetProjectList_Fun
                // reads them in, which doesn't matter because readers select children by name.
                XmlNode nodeProject = doc.CreateNode(XmlNodeType.Element, "Project", "");
                XmlNode nodeID = doc.CreateNode(XmlNodeType.Element, "ID", "");
                nodeID.InnerText = ClsPara.ID;
                nodeProject.AppendChild(nodeID);
                XmlNode nodeName = doc.CreateNode(XmlNodeType.Element, "Name", "");
                nodeName.InnerText = ClsPara.Name;
                nodeProject.AppendChild(nodeName);
                XmlNode nodePath = doc.CreateNode(XmlNodeType.Element, "Path", "");
                nodePath.InnerText = ClsPara.Path;
                nodeProject.AppendChild(nodePath);
                XmlNode nodePathShow = doc.CreateNode(XmlNodeType.Element, "PathShow", "");
                nodePathShow.InnerText = ClsPara.PathShow;
                nodeProject.AppendChild(nodePathShow);
                XmlNode nodeDesc = doc.CreateNode(XmlNodeType.Element, "Desc", "");
                nodeDesc.InnerText = ClsPara.Desc;
                nodeProject.AppendChild(nodeDesc);
                XmlNode nodeTime = doc.CreateNode(XmlNodeType.Element, "Time", "");
                nodeTime.InnerText = ClsPara.Time;
                nodeProject.AppendChild(nodeTime);
                XmlNode nodeAuthor = doc.CreateNode(XmlNodeType.Element, "Author", "");
                nodeAuthor.InnerText = ClsPara.Author;
                nodeProject.AppendChild(nodeAuthor);
                XmlNode nodeCompany = doc.CreateNode(XmlNodeType.Element, "Company", "");
                nodeCompany.InnerText = ClsPara.Company;
                nodeProject.AppendChild(nodeCompany);
                XmlNode nodeTel = doc.CreateNode(XmlNodeType.Element, "Tel", "");
                nodeTel.InnerText = ClsPara.Tel;
                nodeProject.AppendChild(nodeTel);


                root.AppendChild(nodeProject);
                // The list is saved before the folder is created, so if CreateDirectory fails the
                // new entry is already on disk without its folder.
                doc.Save(Cls_Path.SysBasicPath+Cls_Path.ProjectListPath);

                //新建工程文件夹
                if (!Directory.Exists(ClsPara.Path))//目标文件夹不存在
                {
                    // CreateDirectory also creates any missing parent folders of ClsPara.Path.
                    Directory.CreateDirectory(ClsPara.Path);
                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }
        /// <summary>
        /// Replaces the folder named by the UserInfo PathShow parameter with a copy of the
        /// project's ProOutputFile folder: delete it, recreate it empty, then copy.
        /// </summary>
        public string CreateProjectShow_Fun()//新建用于快速输出的参数文件
        {
            try
            {
                Cls_Project ClsUserP = new Cls_Project();
                // PathShow has no static field in Cls_ProjectPara, so it is read from the list
                // directly; if the entry is absent the path is "", Directory.Exists returns false,
                // and the CreateDirectory call below throws.
                string pathForShow = ClsUserP.GetParaValue_Fun("UserInfo", "PathShow");
                // Example: Path "C:\P\A" gives "C:\P\A/ProOutputFile"; Windows accepts the mixed
                // separators.
                string pathFrom = ClsUserP.GetParaValue_Fun("UserInfo", "Path") + "/" + "ProOutputFile";
                //删除文件夹里面的所有文件
                if (Directory.Exists(pathForShow))
                {
                    // Deleting first keeps files from an earlier copy out of the new one.
                    Cls_Public2.DirDelete_Fun(pathForShow);
                }
                //生成空白文件夹
                if (!Directory.Exists(pathForShow))
                {
                    // The folder is recreated empty in either case; the string that CopyShowFile
                    // returns into strTemp is not checked, so a copy that reports failure that way
                    // still ends with "OK".
                    Directory.CreateDirectory(pathForShow);
                }
                //复制当前文件到显示文件夹
                String strTemp = Cls_Public2.CopyShowFile(pathFrom, pathForShow);
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }
        /// <summary>
        /// Writes every in-memory parameter into the file as a Para element with Sort, ID and Value
        /// attributes, creating the file with a ProInfo root first if needed. Elements are
        /// appended, not merged, so running it on a file that already has Para elements gives each
        /// Sort/ID a duplicate.
        /// </summary>
        public string CreateProjectInfo_Fun(String filePathP)//生成配置文件
        {
            try
            {
                //如果指定的文件不存在，构建新文件
                if (!File.Exists(filePathP))
                {
                    // The root name ProInfo matches the ProInfo/Para path that Read_Fun and the
                    // Write_*_Fun methods select.
                    Cls_XML.CreateXML_Fun(filePathP, "ProInfo");
                }
                //打开文件，将和构件有关的参数写入文件
                XmlDocument doc = new XmlDocument();
                doc.Load(filePathP);
                XmlElement root = doc.DocumentElement;
                // With an empty list the file is still saved, holding only its root.
                foreach (Cls_ParaInfo p in Cls_Public.arrCurrentProParaList)
                {
                    XmlElement nodePara = doc.CreateElement("element", "Para", "");
                    nodePara.SetAttribute("Sort", p.Sort);
                    nodePara.SetAttribute("ID", p.ID);
                    nodePara.SetAttribute("Value", p.Value);
                    root.AppendChild(nodePara);
                }
                doc.Save(filePathP);
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }
        /// <summary>
        /// Finds the first Project whose ID equals proID, deletes its folder with all contents,
        /// then removes the entry and saves the list.
        /// </summary>
        public string DeleteProject_Fun(string proID)//删除工程
        {
            try
            {
                //删除工程列表中的工程项
                XmlDocument doc = new XmlDocument();
                doc.Load(Cls_Path.ProjectListPathFinal);
                XmlElement root = doc.DocumentElement;
                XmlNode nodeU = null;
                foreach (XmlNode xn in doc.SelectNodes("ProjectList/Project"))
                {
                    XmlNode nodeID = xn.SelectSingleNode("ID");
                    // Entries without an ID child are skipped instead of raising an error.
                    if (nodeID != null && nodeID.InnerText == proID)
                    {
                        nodeU = xn;
                        break;
                    }
                }
                if (nodeU == null)
                {
                    // When nothing matches, this message is returned instead of "OK" and nothing
                    // is deleted.
                    return "没找到对应的项目！";
                }
                //删除工程文件夹
                XmlNode nodeProPath = nodeU.SelectSingleNode("Path");
                // A missing Path child or a folder that no longer exists only skips the folder
                // step; the entry is still removed.
                if (nodeProPath != null)
                {
                    if (Directory.Exists(nodeProPath.InnerText))
                    {
                        // If the recursive delete throws, for example on a file in use, the method
                        // returns before the entry is removed, so the list still names a partly
                        // deleted folder.
                        Directory.Delete(nodeProPath.InnerText, true);
                    }
                }
                //删除结点
                root.RemoveChild(nodeU);
                doc.Save(Cls_Path.SysBasicPath + Cls_Path.ProjectListPath);
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }//end:DeleteProject_Fun
        /// <summary>
        /// 读取工程
        /// </summary>
        /// <param name="path1"></param>
        /// <returns></returns>
        public string Read_Fun(String path1)
        {
            // 打开文件
            try
            {
                // Adds every ProInfo/Para element of the file to Cls_Public.arrCurrentProParaList,
                // then refreshes the static fields from the list.
                XmlDocument doc = new XmlDocument();
                doc.Load(path1);
                XmlNodeList xnLst = doc.SelectNodes("ProInfo/Para");
                foreach (XmlElement xn in xnLst)
                {
                    Cls_ParaInfo paraP = new Cls_ParaInfo();
                    // GetAttribute returns "" for an absent attribute, so a Para without Value is
                    // stored as an empty value.
                    paraP.Sort = xn.GetAttribute("Sort");
                    paraP.ID = xn.GetAttribute("ID");
                    paraP.Value = xn.GetAttribute("Value");
                    // The list is not cleared here, so entries from a project loaded earlier
                    // remain: new values shadow old ones with the same Sort and ID, while IDs that
                    // only the old project had stay visible.
                    Cls_Public.arrCurrentProParaList.Add(paraP);
                }
                // Runs only after the whole file is in the list, because every field is read again
                // from it.
                Cls_ProjectPara.GetValue_Fun();//获取工程参数
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }//end:function

        /// <summary>
        /// 选择工程
        /// </summary>
        /// <param name="proID"></param>
        /// <returns></returns>
        public string SelectCurrentProject_Fun(string proID)//设置当前工程
        {
            try
            {
                // proID is compared with each Project's Name element; the first match's folder
                // supplies the ProInfo.xml to load.
                XmlDocument docP = new XmlDocument();
                docP.Load(Cls_Path.ProjectListPathFinal);
                XmlNode nodeP = null;
                foreach (XmlNode xn in docP.SelectNodes("ProjectList/Project"))
                {
                    XmlNode nodeName = xn.SelectSingleNode("Name");
                    if (nodeName != null && nodeName.InnerText == proID)
                    {
                        nodeP = xn;
                        break;
                    }
                }
                // If no project matches, the current parameters stay as they are and the method
                // still returns "OK".
                if (nodeP != null)
                {
                    // Read_Fun's result is ignored, so a missing or malformed ProInfo.xml still
                    // ends with "OK"; a Project without a Path child throws here and is caught
                    // below. Example: Path "C:\P\A" reads "C:\P\A\ProInfo.xml".
                    Read_Fun(nodeP.SelectSingleNode("Path").InnerText + "\\ProInfo.xml");
                    // Cls_Path.GetPathList_Fun is called only after the parameters have been read.
                    Cls_Path.GetPathList_Fun();
                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }//end:function

        //////////更新工程配置//////////
        public string Write_UserInfo_Fun(String path1)
        {
            //打开文件，将和构件有关的参数写入文件
            try
            {
                // Loads an existing parameter file and overwrites the Value attribute of each Para
                // whose Sort is UserInfo with the in-memory value; the Write_*_Fun methods below
                // repeat this for their own Sort.
                XmlDocument doc = new XmlDocument();
                doc.Load(path1);
                XmlNodeList xnLst = doc.SelectNodes("ProInfo/Para");
                foreach (XmlElement xn in xnLst)
                {
                    string sort = xn.GetAttribute("Sort");
                    string id = xn.GetAttribute("ID");
                    // Para elements of other Sorts are saved exactly as they were loaded.
                    if (sort != "UserInfo")
                        continue;
                    // An ID missing from the list gets "" written. IDs present only in memory are
                    // never added to the file; of the methods here, only CreateProjectInfo_Fun
                    // adds Para elements.
                    xn.SetAttribute("Value", GetParaValue_Fun(sort, id));
                }
                // Saved back to the same path; if Load fails, nothing is written.
                doc.Save(path1);
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }
        /// <summary>
        /// Same update as Write_UserInfo_Fun, limited to the Equip Sort.
        /// </summary>
        public string Write_Equip_Fun(String path1)
        {
            //打开文件，将和构件有关的参数写入文件
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(path1);
                XmlNodeList xnLst = doc.SelectNodes("ProInfo/Para");
                foreach (XmlElement xn in xnLst)
                {
                    string sort = xn.GetAttribute("Sort");
                    string id = xn.GetAttribute("ID");
                    if (sort != "Equip")
                        continue;
                    xn.SetAttribute("Value", GetParaValue_Fun(sort, id));
                }
                doc.Save(path1);
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }
        /// <summary>
        /// Same update, limited to the LabelDef Sort.
        /// </summary>
        public string Write_LabelDef_Fun(String path1)
        {
            //打开文件，将和构件有关的参数写入文件
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(path1);
                XmlNodeList xnLst = doc.SelectNodes("ProInfo/Para");
                foreach (XmlElement xn in xnLst)
                {
                    string sort = xn.GetAttribute("Sort");
                    string id = xn.GetAttribute("ID");
                    if (sort != "LabelDef")
                        continue;
                    xn.SetAttribute("Value", GetParaValue_Fun(sort, id));
                }
                doc.Save(path1);
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }
        /// <summary>
        /// Same update, limited to the TerminalDivide Sort.
        /// </summary>
        public string Write_TerminalDivide_Fun(String path1)
        {
            //打开文件，将和构件有关的参数写入文件
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(path1);
                XmlNodeList xnLst = doc.SelectNodes("ProInfo/Para");
                foreach (XmlElement xn in xnLst)
                {
                    string sort = xn.GetAttribute("Sort");
                    string id = xn.GetAttribute("ID");
                    if (sort != "TerminalDivide")
                        continue;
                    xn.SetAttribute("Value", GetParaValue_Fun(sort, id));
                }
                doc.Save(path1);
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }
        /// <summary>
        /// Same update for the Modbus Sort; Cls_ProjectPara has no fields for Modbus, so these
        /// values live only in the list and the file.
        /// </summary>
        public string Write_Modbus_Fun(String path1)
        {
            //打开文件，将和构件有关的参数写入文件
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(path1);
                XmlNodeList xnLst = doc.SelectNodes("ProInfo/Para");
                foreach (XmlElement xn in xnLst)
                {
                    string sort = xn.GetAttribute("Sort");
                    string id = xn.GetAttribute("ID");
                    if (sort != "Modbus")
                        continue;
                    xn.SetAttribute("Value", GetParaValue_Fun(sort, id));
                }
                doc.Save(path1);
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }
        /// <summary>
        /// Same update for the Power Sort, which also has no static fields.
        /// </summary>
        public string Write_Power_Fun(String path1)
        {
            //打开文件，将和构件有关的参数写入文件
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(path1);
                XmlNodeList xnLst = doc.SelectNodes("ProInfo/Para");
                foreach (XmlElement xn in xnLst)
                {
                    string sort = xn.GetAttribute("Sort");
                    string id = xn.GetAttribute("ID");
                    if (sort != "Power")
                        continue;
                    xn.SetAttribute("Value", GetParaValue_Fun(sort, id));
                }
                doc.Save(path1);
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }
        /// <summary>
        /// Values are copied from the list as strings; the float fields in Cls_ProjectPara are not
        /// read here.
        /// </summary>
        public string Write_PosXY_Fun(String path1)
        {
            //打开文件，将和构件有关的参数写入文件
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(path1);
                XmlNodeList xnLst = doc.SelectNodes("ProInfo/Para");
                foreach (XmlElement xn in xnLst)
                {
                    string sort = xn.GetAttribute("Sort");
                    string id = xn.GetAttribute("ID");
                    if (sort != "PosXY")
                        continue;
                    xn.SetAttribute("Value", GetParaValue_Fun(sort, id));
                }
                doc.Save(path1);
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }
        /// <summary>
        /// Same update for the ScheduledDevice Sort.
        /// </summary>
        public string Write_ScheduledDevice_Fun(String path1)
        {
            //打开文件，将和构件有关的参数写入文件
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(path1);
                XmlNodeList xnLst = doc.SelectNodes("ProInfo/Para");
                foreach (XmlElement xn in xnLst)
                {
                    string sort = xn.GetAttribute("Sort");
                    string id = xn.GetAttribute("ID");
                    if (sort != "ScheduledDevice")
                        continue;
                    xn.SetAttribute("Value", GetParaValue_Fun(sort, id));
                }
                doc.Save(path1);
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }
        /// <summary>
        /// Same update for the Other Sort.
        /// </summary>
        public string Write_Other_Fun(String path1)
        {
            //打开文件，将和构件有关的参数写入文件
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(path1);
                XmlNodeList xnLst = doc.SelectNodes("ProInfo/Para");
                foreach (XmlElement xn in xnLst)
                {
                    string sort = xn.GetAttribute("Sort");
                    string id = xn.GetAttribute("ID");
                    if (sort != "Other")
                        continue;
                    xn.SetAttribute("Value", GetParaValue_Fun(sort, id));
                }
                doc.Save(path1);
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }
        /// <summary>
        /// Same update for the Output Sort.
        /// </summary>
        public string Write_Output_Fun(String path1)
        {
            //打开文件，将和构件有关的参数写入文件
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(path1);
                XmlNodeList xnLst = doc.SelectNodes("ProInfo/Para");
                foreach (XmlElement xn in xnLst)
                {
                    string sort = xn.GetAttribute("Sort");
                    string id = xn.GetAttribute("ID");
                    if (sort != "Output")
                        continue;
                    xn.SetAttribute("Value", GetParaValue_Fun(sort, id));
                }
                doc.Save(path1);
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }
    }//end:Cls_Project
}
