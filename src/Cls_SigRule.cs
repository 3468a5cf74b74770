/*
 * Builds the project's signal rules by matching project points against rule templates, and keeps
 * them in shared collections on Cls_Public. GetSRFileList_Fun reads the index of rule files from
 * Cls_Path.SigRuleFileListPathFinal, and GetSRInfoList_Fun then loads each listed file into
 * arrSRInfoList, so they must run in that order. CreateProSigRuleList2_Fun walks arrProPointList,
 * finds each point's module sort through GetPlcSort_Fun, GetSafeSort or GetRelaySort_Fun, and
 * copies the first fitting template into a per-point Cls_ProSRInfo. The result goes to
 * arrProSRInfoList and, when the list-file flag is "1", to an XML file that GetProSigRuleList_Fun
 * reads back.
 */
using System;
using System.Xml;
using System.Collections;
using System.IO;
using System.Security;

namespace oneKeyOK
{
    /// <summary>
    /// 信号规则定义操作类
    /// </summary>
    public class Cls_SigRule
    {
        //临时定义Collection对象
        public ArrayList arrProSRInfoListLocal = new ArrayList();

        /// <summary>
        /// Calls the project loaders for Plc, Safe and Relay modules up front; the sort lookups
        /// call the same loaders when their lists are empty. Their result strings are ignored, so a
        /// failure here surfaces only later.
        /// </summary>
        public Cls_SigRule()
        {
            //初始化PLC模块对象集合
            Cls_Plc newPlc = new Cls_Plc();
            newPlc.GetProPlcList_Fun();
            //初始化安全栅模块对象集合
            Cls_Safe newSafe = new Cls_Safe();
            newSafe.GetProSafeList_Fun();
            //初始化继电器模块对象集合
            Cls_Relay newRelay = new Cls_Relay();
            newRelay.GetProRelayList_Fun();
        }

        /// <summary>
        /// 读取信号规则文件列表
        /// </summary>
        /// <returns></returns>
        public string GetSRFileList_Fun()
        {
            //判断规则文件列表是否已经初始化
            if (Cls_Public.arrSRFileList.Count > 0)
            {
                // Any non-empty list counts as loaded, so the index is not reread while
                // arrSRFileList holds entries. Entries added before an exception also count and
                // block a retry.
                return "OK";
            }

            try
            {
                // Requires CombineSysFilePath_Fun to have run; with an empty Final path, Load
                // throws and the handler's text is returned.
                string strSRFileListPath = Cls_Path.SigRuleFileListPathFinal;
                Cls_SRFileIndex newSRFileIndex;

                //清空规则文件集合
                Cls_Public.arrSRFileList.Clear();

                //创建XMLDoc实例
                XmlDocument xXmlDoc = new XmlDocument();
                xXmlDoc.XmlResolver = null;
                xXmlDoc.Load(strSRFileListPath);
                //选择结点
                XmlNodeList xnlFileList = xXmlDoc.SelectNodes("SRFileList/File");
                //循环
                foreach (XmlElement xePoint in xnlFileList)
                {
                    // Each File element becomes one index entry. GetAttribute returns an empty
                    // string for a missing Sort or Path, so such entries are kept with blank
                    // values.
                    newSRFileIndex = new Cls_SRFileIndex();
                    newSRFileIndex.Sort = xePoint.GetAttribute("Sort");
                    newSRFileIndex.Path = xePoint.GetAttribute("Path");

                    //添加规则文件索引到集合arrSRFileList中
                    Cls_Public.arrSRFileList.Add(newSRFileIndex);
                }
            }
            catch (Exception myerr)
            {
                return Cls_Public2.ExceptionHandle_Fun(myerr);
            }
            return "OK";
        }

        /// <summary>
        /// 读取信号规则列表
        /// </summary>
        /// <returns></returns>
        public string GetSRInfoList_Fun()
        {
            try
            {
                //判断规则文件列表是否已经初始化
                if (Cls_Public.arrSRFileList.Count <= 0)
                {
                    // Without a loaded index this returns "OK" having loaded nothing, so
                    // GetSRFileList_Fun must be called first; CreateProSigRuleList2_Fun does not
                    // call it.
                    return "OK";
                }

                //判断信号规则列表是否已经初始化
                if (Cls_Public.arrSRInfoList.Count > 0)
                {
                    // Same once-only rule as the index: a non-empty rule list is never reloaded
                    // here.
                    return "OK";
                }

                //清空信号规则集合
                Cls_Public.arrSRInfoList.Clear();

                string strTemp;

                //创建XMLDoc实例
                XmlDocument xXmlDoc;
                //创建结点列表
                XmlNodeList xnlSRInfoList;
                Cls_SRInfo newSRInfo;
                XmlNodeList xnlSRItemList;


                //循环
                foreach (Cls_SRFileIndex newtemp in Cls_Public.arrSRFileList)
                {
                    // Index paths are joined to SysBasicPath, not to a Final path, so they are
                    // relative to the SysFile base and need a leading separator.
                    strTemp = Cls_Path.SysBasicPath + newtemp.Path;
                    if (File.Exists(strTemp) == false)
                    {
                        // A listed file that does not exist is skipped without any message; its
                        // Sort simply gets no rules.
                        continue;
                    }

                    xXmlDoc = new XmlDocument();
                    xXmlDoc.XmlResolver = null;
                    xXmlDoc.Load(strTemp);
                    //选择结点
                    xnlSRInfoList = xXmlDoc.SelectNodes("RuleList/Rule");

                    //循环
                    foreach (XmlNode xnSRInfos in xnlSRInfoList)
                    {
                        newSRInfo = new Cls_SRInfo();

                        // A rule's Sort comes from the index entry of the file it was read from,
                        // not from the Rule element, so all rules in one file share that file's
                        // Sort.
                        newSRInfo.Sort = newtemp.Sort;
                        // SigID, Type and SX are read through the attribute indexer, so a Rule
                        // missing any of them throws. That ends the whole load but keeps the rules
                        // added so far, and the list then counts as loaded.
                        newSRInfo.SigID = xnSRInfos.Attributes["SigID"].Value;
                        newSRInfo.Type = xnSRInfos.Attributes["Type"].Value;

                        newSRInfo.SX = xnSRInfos.Attributes["SX"].Value;

                        // Item texts are kept in document order, and CreateProSigRuleList2_Fun
                        // copies them in that same order.
                        xnlSRItemList = xnSRInfos.SelectNodes("Item");
                        //循环
                        foreach (XmlElement _ElementItem in xnlSRItemList)
                        {
                            newSRInfo.ItemList.Add(_ElementItem.InnerText);
                        }

                        Cls_Public.arrSRInfoList.Add(newSRInfo);
                    }
                }
            }
            catch (Exception myerr)
            {
                return Cls_Public2.ExceptionHandle_Fun(myerr);
            }
            return "OK";
        }

        //根据PosID查询PLC模块排序
        public string GetPlcSort_Fun(string strPosID)
        {
            // Returns "" when no Plc module has the given PosID, which then matches only rules
            // whose Sort is also empty.
            string strPlcSort = "";
            try
            {
                Cls_Plc newPlc = new Cls_Plc();
                //如果列表未初始化，则进行初始化
                if (Cls_Public.arrProPlcModuleList.Count == 0)
                {
                    // Loads the module list lazily if it is still empty; the constructor has
                    // already called this same loader once.
                    newPlc.GetProPlcList_Fun();
                }

                foreach (Cls_ProPlcIndex mytemp in Cls_Public.arrProPlcModuleList)
                {
                    // There is no break, so if several modules share a PosID, the SigRule of the
                    // last one in the list is returned.
                    if (mytemp.PosID == strPosID)
                    {
                        Cls_PlcInfo PlcInfo = new Cls_PlcInfo();
                        PlcInfo = newPlc.GetPlcInfoOnIndex_Fun(mytemp);
                        strPlcSort = PlcInfo.SigRule;
                    }
                }
            }
            catch (Exception myerr)
            {
                return Cls_Public2.ExceptionHandle_Fun(myerr);
            }
            // The value returned is the module's SigRule, which callers compare with the Sort of
            // rule templates.
            return strPlcSort;
        }

        //根据PosID查询安全栅模块排序
        public string GetSafeSort(string strPosID)
        {
            string strSafeSort = "";
            try
            {
                Cls_Safe newSafe = new Cls_Safe();
                //如果列表未初始化，则进行初始化
                if (Cls_Public.arrProSafeModuleList.Count == 0)
                {
                    newSafe.GetProSafeList_Fun();
                }

                foreach (Cls_ProSafeIndex mytemp in Cls_Public.arrProSafeModuleList)
                {
                    if (mytemp.PosID == strPosID)
                    {
                        Cls_SafeInfo SafeInfo = new Cls_SafeInfo();
                        // Unlike the Plc lookup, the Safe details are filled into the object
                        // passed in rather than returned.
                        newSafe.GetSafeInfo_Fun(mytemp, SafeInfo);
                        strSafeSort = SafeInfo.SigRule;
                    }
                }
            }
            catch (Exception myerr)
            {
                return Cls_Public2.ExceptionHandle_Fun(myerr);
            }
            // Same rules as GetPlcSort_Fun: "" when not found, and the last match wins.
            return strSafeSort;
        }

        //根据PosID查询继电器模块排序
        public string GetRelaySort_Fun(string strPosID)
        {
            string strRelaySort = "";
            try
            {
                Cls_Relay newRelay = new Cls_Relay();
                //如果列表未初始化，则进行初始化
                if (Cls_Public.arrProRelayModuleList.Count == 0)
                {
                    newRelay.GetProRelayList_Fun();
                }

                foreach (Cls_ProRelayIndex mytemp in Cls_Public.arrProRelayModuleList)
                {
                    if (mytemp.PosID == strPosID)
                    {
                        Cls_RelayInfo RelayInfo = new Cls_RelayInfo();
                        // Filled in place like the Safe lookup; the last module with a matching
                        // PosID decides the result.
                        newRelay.GetRelayInfo_Fun(mytemp, RelayInfo);
                        strRelaySort = RelayInfo.SigRule;
                    }
                }
            }
            catch (Exception myerr)
            {
                return Cls_Public2.ExceptionHandle_Fun(myerr);
            }
            return strRelaySort;
        }

        //写入规则信息
        public string ProSigRuleToFile_Fun(string strPointIDPara, string strInitSigIDPara, string strLastSigIDPara, Cls_SRInfo ClsPara)
        {
            try
            {
                // Appends to the existing project rule file rather than replacing it, creating it
                // first with a ProSRList root if needed. Calling it twice for one point writes two
                // Rule elements.
                string strSigRuleListPathLocal = Cls_Path.ProSigRuleListPathFinal;
                //检查目标规则列表文件是否存在，不存在则创建
                if (File.Exists(strSigRuleListPathLocal) == false)
                {
                    Cls_XML.CreateXML_Fun(strSigRuleListPathLocal, "ProSRList");
                }

                XmlDocument newXmlSysPara = new XmlDocument();
                newXmlSysPara.XmlResolver = null;
                newXmlSysPara.Load(strSigRuleListPathLocal);
                //选择根结点
                XmlElement xmlElement = newXmlSysPara.DocumentElement;
                //创建规则结点
                XmlElement newRuleNode = newXmlSysPara.CreateElement("element", "Rule", "");
                // No RackID attribute is written here, so GetProSigRuleList_Fun reads back an
                // empty RackID for rules saved this way.
                newRuleNode.SetAttribute("PointID", strPointIDPara);
                newRuleNode.SetAttribute("Sort", ClsPara.Sort);
                newRuleNode.SetAttribute("Type", ClsPara.Type);
                newRuleNode.SetAttribute("InitSigID", strInitSigIDPara);
                newRuleNode.SetAttribute("LastSigID", strLastSigIDPara);

                XmlElement newItemNode;
                foreach (String newTemp in ClsPara.ItemList)
                {
                    newItemNode = newXmlSysPara.CreateElement("element", "Item", "");
                    newItemNode.InnerText = newTemp;
                    newRuleNode.AppendChild(newItemNode);
                }

                xmlElement.AppendChild(newRuleNode);
                // The whole document is loaded and saved again for each single rule.
                newXmlSysPara.Save(strSigRuleListPathLocal);
            }
            catch (Exception myerr)
            {
                return Cls_Public2.ExceptionHandle_Fun(myerr);
            }
            return "OK";
        }

        //写入规则信息
        public string ProSigRuleToFile2_Fun(ArrayList arrPara)
        {
            try
            {
                string strSigRuleListPathLocal = Cls_Path.ProSigRuleListPathFinal;
                //检查目标规则列表文件是否存在，不存在则创建
                if (File.Exists(strSigRuleListPathLocal) == false)
                {
                    Cls_XML.CreateXML_Fun(strSigRuleListPathLocal, "ProSRList");
                }

                XmlDocument newXmlSysPara = new XmlDocument();
                newXmlSysPara.XmlResolver = null;
                newXmlSysPara.Load(strSigRuleListPathLocal);
                //选择根结点
                XmlElement xmlElement = newXmlSysPara.DocumentElement;

                XmlElement newRuleNode;
                XmlElement newItemNode;
                // Same element layout as ProSigRuleToFile_Fun, also without RackID, appending one
                // Rule per entry. Every element of arrPara must be a Cls_ProSRInfo or the cast
                // throws.
                foreach (Cls_ProSRInfo newTemp in arrPara)
                {
                    //创建规则结点
                    newRuleNode = newXmlSysPara.CreateElement("element", "Rule", "");
                    newRuleNode.SetAttribute("PointID", newTemp.ProPoint_ID);
                    newRuleNode.SetAttribute("Sort", newTemp.Sort);
                    newRuleNode.SetAttribute("Type", newTemp.Type);
                    newRuleNode.SetAttribute("InitSigID", newTemp.ProPoint_InitSigID);
                    newRuleNode.SetAttribute("LastSigID", newTemp.ProPoint_LastSigID);

                    foreach (String newTemp2 in newTemp.ItemList)
                    {
                        newItemNode = newXmlSysPara.CreateElement("element", "Item", "");
                        newItemNode.InnerText = newTemp2;
                        newRuleNode.AppendChild(newItemNode);
                    }

                    xmlElement.AppendChild(newRuleNode);
                    // The file is saved after each rule, so an exception midway leaves the earlier
                    // rules on disk. With an empty arrPara no Save call is made.
                    newXmlSysPara.Save(strSigRuleListPathLocal);
                }
            }
            catch (Exception myerr)
            {
                return Cls_Public2.ExceptionHandle_Fun(myerr);
            }
            return "OK";
        }

        //写入规则信息
        public string ProSigRuleToFile3_Fun(ArrayList arrPara)
        {
            ArrayList arrTemp = new ArrayList();

            string strTemp = "";
            try
            {
                //读取用户路径
                Cls_Project newProject = new Cls_Project();
                // This is the same prefix CombineProFilePath_Fun puts on ProSigRuleListPathFinal.
                // Only that folder is created, not any subfolder named in the configured relative
                // part.
                string strPath = newProject.GetParaValue_Fun("UserInfo", "Path");
                //判断路径是否存在，不存在则新建
                if (Directory.Exists(strPath) == false)
                {
                    Directory.CreateDirectory(strPath);
                }

                string strSigRuleListPathLocal = Cls_Path.ProSigRuleListPathFinal;

                // The XML is assembled as text lines rather than through XmlDocument and includes
                // RackID, so every attribute written here is read back by GetProSigRuleList_Fun.
                arrTemp.Add("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
                arrTemp.Add("<ProSRList>");
                foreach (Cls_ProSRInfo newTemp in arrPara)
                {
                    // Values are escaped before being joined into the markup, so a quote, "<"
                    // or "&" in an ID or item still loads in GetProSigRuleList_Fun.
                    strTemp = "<Rule PointID=\"" + SecurityElement.Escape(newTemp.ProPoint_ID);
                    strTemp = strTemp + "\" RackID=\"" + SecurityElement.Escape(newTemp.RackID);
                    strTemp = strTemp + "\" Sort=\"" + SecurityElement.Escape(newTemp.Sort);
                    strTemp = strTemp + "\" Type=\"" + SecurityElement.Escape(newTemp.Type);
                    strTemp = strTemp + "\" InitSigID=\"" + SecurityElement.Escape(newTemp.ProPoint_InitSigID);
                    strTemp = strTemp + "\" LastSigID=\"" + SecurityElement.Escape(newTemp.ProPoint_LastSigID) + "\">";
                    arrTemp.Add(strTemp);

                    foreach (String newTemp2 in newTemp.ItemList)
                    {
                        arrTemp.Add("<Item>" + SecurityElement.Escape(newTemp2) + "</Item>");
                    }

                    strTemp = "</Rule>";
                    arrTemp.Add(strTemp);

                }

                arrTemp.Add("</ProSRList>");

                // The old file is deleted first so the new list replaces earlier output instead of
                // appending. If the write then fails, no rule file remains.
                Cls_Public2.FileDelete_Fun(strSigRuleListPathLocal);
                // Writing is left to Cls_ToCSV.Write4_Fun, which receives the lines in the order
                // they were added.
                Cls_ToCSV.Write4_Fun(strSigRuleListPathLocal, arrTemp);
            }
            catch (Exception myerr)
            {
                return Cls_Public2.ExceptionHandle_Fun(myerr);
            }
            return "OK";


        }

        //生成项目信号规则列表
        public string CreateProSigRuleList2_Fun()
        {
            //初始化项目信号列表
            Cls_Point.GetProPointList_Fun();
            //初始化信号规则列表
            this.GetSRInfoList_Fun();

            // The two calls above load the point list and rule templates, and their results are
            // ignored. GetSRFileList_Fun is not called, so if neither the index nor arrSRInfoList
            // was loaded earlier, no templates exist and no rules are produced. Clearing the local
            // list keeps repeated calls from accumulating rules.
            arrProSRInfoListLocal.Clear();
            string strSigRuleListPathLocal = Cls_Path.ProSigRuleListPathFinal;

            // The existing rule file is deleted whatever the export flag; it is recreated at the
            // end only when ProgramControl_ListFileOutputFlag is "1".
            try
            {
                //判断文件是否存在，存在则删除
                Cls_Public2.FileDelete_Fun(strSigRuleListPathLocal);

                //循环项目信号点列表
                string strPosID;
                string strSort;
                Cls_ProSRInfo myProSRInfo;
                string strItem;

                // The six Type checks below are independent substring tests. A point whose Type
                // contains several markers gets one rule per marker that finds a template.
                foreach (Cls_PointInfo newTemp in Cls_Public.arrProPointList)
                {
                    // A point typed Safe:Plc looks for templates typed the other way round,
                    // Plc:Safe, for the Plc module its Plc_Ch channel belongs to, and matches on
                    // LastSigID.
                    if (newTemp.Type.Contains("Safe:Plc") == true)
                    {
                        //查询机柜模块排序
                        strPosID = Cls_Public2.GetPosID(newTemp.Plc_Ch);
                        // Example: GetPosID turns Plc_Ch into PosID P, and the Plc module at P has
                        // SigRule "S1", so only templates with Sort "S1" are considered. If no
                        // module matches, strSort is "" and only templates with an empty Sort
                        // qualify.
                        strSort = GetPlcSort_Fun(strPosID);

                        foreach (Cls_SRInfo newTemp2 in Cls_Public.arrSRInfoList)
                        {
                            if (newTemp2.Sort == strSort)
                            {
                                if (newTemp2.Type == "Plc:Safe")
                                {
                                    // SigID is a "/" list of signal IDs, and the point's ID must be
                                    // one of them, e.g. "AI01/AO01" matches AI01 but not AI0.
                                    if (Array.IndexOf(newTemp2.SigID.Split('/'), newTemp.LastSigID) >= 0)
                                    {
                                        //创建新的项目信号规则
                                        myProSRInfo = new Cls_ProSRInfo();
                                        myProSRInfo.ProPoint_ID = newTemp.ID;
                                        myProSRInfo.RackID = newTemp.RackID;
                                        myProSRInfo.ProPoint_InitSigID = newTemp.InitSigID;
                                        myProSRInfo.ProPoint_LastSigID = newTemp.LastSigID;
                                        myProSRInfo.Sort = newTemp2.Sort;
                                        myProSRInfo.Type = newTemp2.Type;
                                        foreach (Object newTemp3 in newTemp2.ItemList)
                                        {
                                            strItem = (string)newTemp3;
                                            myProSRInfo.ItemList.Add(strItem);
                                        }
                                        arrProSRInfoListLocal.Add(myProSRInfo);

                                        // Only the first fitting template is used, in
                                        // arrSRInfoList order: index-file order, then Rule order
                                        // within each file.
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    // Relay:Plc points use the same Plc-side lookup and LastSigID match, against
                    // Plc:Relay templates.
                    if (newTemp.Type.Contains("Relay:Plc") == true)
                    {
                        //查询机柜模块排序
                        strPosID = Cls_Public2.GetPosID(newTemp.Plc_Ch);
                        strSort = GetPlcSort_Fun(strPosID);

                        foreach (Cls_SRInfo newTemp2 in Cls_Public.arrSRInfoList)
                        {
                            if (newTemp2.Sort == strSort)
                            {
                                if (newTemp2.Type == "Plc:Relay")
                                {
                                    if (Array.IndexOf(newTemp2.SigID.Split('/'), newTemp.LastSigID) >= 0)
                                    {
                                        //创建新的项目信号规则
                                        myProSRInfo = new Cls_ProSRInfo();
                                        myProSRInfo.ProPoint_ID = newTemp.ID;
                                        myProSRInfo.RackID = newTemp.RackID;
                                        myProSRInfo.ProPoint_InitSigID = newTemp.InitSigID;
                                        myProSRInfo.ProPoint_LastSigID = newTemp.LastSigID;
                                        myProSRInfo.Sort = newTemp2.Sort;
                                        myProSRInfo.Type = newTemp2.Type;
                                        foreach (Object newTemp3 in newTemp2.ItemList)
                                        {
                                            strItem = (string)newTemp3;
                                            myProSRInfo.ItemList.Add(strItem);
                                        }
                                        arrProSRInfoListLocal.Add(myProSRInfo);

                                        break;
                                    }
                                }
                            }
                        }
                    }

                    // SX:Plc points likewise use the Plc module sort and LastSigID, against Plc:SX
                    // templates.
                    if (newTemp.Type.Contains("SX:Plc") == true)
                    {
                        //查询机柜模块排序
                        strPosID = Cls_Public2.GetPosID(newTemp.Plc_Ch);
                        strSort = GetPlcSort_Fun(strPosID);

                        foreach (Cls_SRInfo newTemp2 in Cls_Public.arrSRInfoList)
                        {
                            if (newTemp2.Sort == strSort)
                            {
                                if (newTemp2.Type == "Plc:SX")
                                {

                                    if (Array.IndexOf(newTemp2.SigID.Split('/'), newTemp.LastSigID) >= 0)
                                    {
                                        //创建新的项目信号规则
                                        myProSRInfo = new Cls_ProSRInfo();
                                        myProSRInfo.ProPoint_ID = newTemp.ID;
                                        myProSRInfo.RackID = newTemp.RackID;
                                        myProSRInfo.ProPoint_InitSigID = newTemp.InitSigID;
                                        myProSRInfo.ProPoint_LastSigID = newTemp.LastSigID;
                                        myProSRInfo.Sort = newTemp2.Sort;
                                        myProSRInfo.Type = newTemp2.Type;
                                        foreach (Object newTemp3 in newTemp2.ItemList)
                                        {
                                            strItem = (string)newTemp3;
                                            myProSRInfo.ItemList.Add(strItem);
                                        }
                                        arrProSRInfoListLocal.Add(myProSRInfo);

                                        break;
                                    }
                                }
                            }
                        }
                    }

                    // Here the direction changes: the module comes from Safe_Ch, its SigRule is
                    // found through GetSafeSort, and the match is against Safe:SX templates.
                    if (newTemp.Type.Contains("SX:Safe") == true)
                    {
                        //查询机柜模块排序
                        strPosID = Cls_Public2.GetPosID(newTemp.Safe_Ch);
                        strSort = GetSafeSort(strPosID);

                        foreach (Cls_SRInfo newTemp2 in Cls_Public.arrSRInfoList)
                        {
                            if (newTemp2.Sort == strSort)
                            {
                                if (newTemp2.Type == "Safe:SX")
                                {
                                    // Matches InitSigID rather than LastSigID: a point with
                                    // InitSigID "DI01" fits a template whose SigID is "DI01/DI02".
                                    if (Array.IndexOf(newTemp2.SigID.Split('/'), newTemp.InitSigID) >= 0)
                                    {
                                        //创建新的项目信号规则
                                        myProSRInfo = new Cls_ProSRInfo();
                                        myProSRInfo.ProPoint_ID = newTemp.ID;
                                        myProSRInfo.RackID = newTemp.RackID;
                                        myProSRInfo.ProPoint_InitSigID = newTemp.InitSigID;
                                        myProSRInfo.ProPoint_LastSigID = newTemp.LastSigID;
                                        myProSRInfo.Sort = newTemp2.Sort;
                                        myProSRInfo.Type = newTemp2.Type;
                                        foreach (Object newTemp3 in newTemp2.ItemList)
                                        {
                                            strItem = (string)newTemp3;
                                            myProSRInfo.ItemList.Add(strItem);
                                        }
                                        arrProSRInfoListLocal.Add(myProSRInfo);

                                        break;
                                    }
                                }
                            }
                        }
                    }

                    // Relay-side variant: the module comes from Relay_Ch through GetRelaySort_Fun,
                    // and InitSigID is matched against Relay:SX templates.
                    if (newTemp.Type.Contains("SX:Relay") == true)
                    {
                        //查询机柜模块排序
                        strPosID = Cls_Public2.GetPosID(newTemp.Relay_Ch);
                        strSort = GetRelaySort_Fun(strPosID);

                        foreach (Cls_SRInfo newTemp2 in Cls_Public.arrSRInfoList)
                        {
                            if (newTemp2.Sort == strSort)
                            {
                                if (newTemp2.Type == "Relay:SX")
                                {
                                    if (Array.IndexOf(newTemp2.SigID.Split('/'), newTemp.InitSigID) >= 0)
                                    {
                                        //创建新的项目信号规则
                                        myProSRInfo = new Cls_ProSRInfo();
                                        myProSRInfo.ProPoint_ID = newTemp.ID;
                                        myProSRInfo.RackID = newTemp.RackID;
                                        myProSRInfo.ProPoint_InitSigID = newTemp.InitSigID;
                                        myProSRInfo.ProPoint_LastSigID = newTemp.LastSigID;
                                        myProSRInfo.Sort = newTemp2.Sort;
                                        myProSRInfo.Type = newTemp2.Type;
                                        foreach (Object newTemp3 in newTemp2.ItemList)
                                        {
                                            strItem = (string)newTemp3;
                                            myProSRInfo.ItemList.Add(strItem);
                                        }
                                        arrProSRInfoListLocal.Add(myProSRInfo);

                                        break;
                                    }
                                }
                            }
                        }
                    }

                    // Point-to-SX rules ignore Sort entirely. The first SX:Point rule whose SigID
                    // lists InitSigID is used, whatever module it belongs to.
                    if (newTemp.Type.Contains("Point:SX") == true)
                    {
                        foreach (Cls_SRInfo newTemp2 in Cls_Public.arrSRInfoList)
                        {
                            // The template type is the point's marker reversed, as in the other
                            // branches.
                            if (newTemp2.Type == "SX:Point")
                            {
                                if (Array.IndexOf(newTemp2.SigID.Split('/'), newTemp.InitSigID) >= 0)
                                {
                                    //创建新的项目信号规则
                                    myProSRInfo = new Cls_ProSRInfo();
                                    myProSRInfo.ProPoint_ID = newTemp.ID;
                                    myProSRInfo.RackID = newTemp.RackID;
                                    myProSRInfo.ProPoint_InitSigID = newTemp.InitSigID;
                                    myProSRInfo.ProPoint_LastSigID = newTemp.LastSigID;
                                    myProSRInfo.Sort = newTemp2.Sort;
                                    myProSRInfo.Type = newTemp2.Type;
                                    foreach (Object newTemp3 in newTemp2.ItemList)
                                    {
                                        strItem = (string)newTemp3;
                                        myProSRInfo.ItemList.Add(strItem);
                                    }

                                    arrProSRInfoListLocal.Add(myProSRInfo);
                                    break;
                                }

                            }
                        }
                    }
                }

                //将规则同时保存到全局集合中
                //清空全局集合
                Cls_Public.arrProSRInfoList.Clear();

                // Copies each rule field by field and item by item into new objects for the shared
                // arrProSRInfoList, which was just cleared, so that list ends up holding exactly
                // this run's rules.
                foreach (Cls_ProSRInfo newProSRInfoTemp in arrProSRInfoListLocal)
                {
                    //创建新的项目信号规则
                    myProSRInfo = new Cls_ProSRInfo();
                    myProSRInfo.ProPoint_ID = newProSRInfoTemp.ProPoint_ID;
                    myProSRInfo.RackID = newProSRInfoTemp.RackID;
                    myProSRInfo.ProPoint_InitSigID = newProSRInfoTemp.ProPoint_InitSigID;
                    myProSRInfo.ProPoint_LastSigID = newProSRInfoTemp.ProPoint_LastSigID;
                    myProSRInfo.Sort = newProSRInfoTemp.Sort;
                    myProSRInfo.Type = newProSRInfoTemp.Type;
                    foreach (Object newTemp3 in newProSRInfoTemp.ItemList)
                    {
                        strItem = (string)newTemp3;
                        myProSRInfo.ItemList.Add(strItem);
                    }

                    Cls_Public.arrProSRInfoList.Add(myProSRInfo);
                }

                //判断是否导出列表文件
                //判断项目按文件导出标志
                if (Cls_ProjectPara.ProgramControl_ListFileOutputFlag == "1")
                {
                    //写入文件
                    this.ProSigRuleToFile3_Fun(arrProSRInfoListLocal);
                }

            }
            catch (Exception myerr)
            {
                return Cls_Public2.ExceptionHandle_Fun(myerr);
            }
            return "OK";
        }

        /// <summary>
        /// 读取项目信号规则列表信息到集合对象
        /// </summary>
        /// <returns></returns>
        public string GetProSigRuleList_Fun()
        {
            try
            {

                //判断项目按文件导出标志
                //如果项目不按文件导出，则直接返回
                if (Cls_ProjectPara.ProgramControl_ListFileOutputFlag == "0")
                {
                    // With the flag "0" the shared list is left as it is, e.g. as
                    // CreateProSigRuleList2_Fun built it. Any other value, not only "1", makes the
                    // method read the file.
                    return "OK";
                }

                //如果项目按文件导出，则将工程的最终文件读入
                string strTemp = Cls_Path.ProSigRuleListPathFinal;
                // A missing file returns a message instead of "OK", and arrProSRInfoList keeps its
                // previous contents because it is cleared only after this check.
                if (File.Exists(strTemp) == false)
                {
                    //提示文件不存在
                    return Cls_Path.ProSigRuleListPathFinal + "目标文件不存在！";
                }
                //清空Collection对象
                Cls_Public.arrProSRInfoList.Clear();

                //为XML创建对象实例
                XmlDocument xXmlDoc = new XmlDocument();
                xXmlDoc.XmlResolver = null;
                //载入指定位置的文件
                xXmlDoc.Load(strTemp);
                //选择结点
                XmlNodeList xnlRuleList = xXmlDoc.SelectNodes("ProSRList/Rule");
                Cls_ProSRInfo newProSRInfo;
                //选择规则条目结点列表
                XmlNodeList xnlItemList;
                //循环
                foreach (XmlElement xe in xnlRuleList)
                {
                    newProSRInfo = new Cls_ProSRInfo();
                    newProSRInfo.ProPoint_ID = xe.GetAttribute("PointID");
                    // GetAttribute gives "" for an absent attribute, so files written by
                    // ProSigRuleToFile_Fun or ProSigRuleToFile2_Fun load with an empty RackID
                    // rather than failing.
                    newProSRInfo.RackID = xe.GetAttribute("RackID");
                    newProSRInfo.ProPoint_InitSigID = xe.GetAttribute("InitSigID");
                    newProSRInfo.ProPoint_LastSigID = xe.GetAttribute("LastSigID");
                    newProSRInfo.Sort = xe.GetAttribute("Sort");
                    newProSRInfo.Type = xe.GetAttribute("Type");

                    xnlItemList = xe.SelectNodes("Item");
                    //循环规则条目结点列表
                    foreach (XmlElement xeItem in xnlItemList)
                    {
                        newProSRInfo.ItemList.Add(xeItem.InnerText);
                    }

                    // Rules are appended in file order; a failure partway leaves the list holding
                    // the rules read so far.
                    Cls_Public.arrProSRInfoList.Add(newProSRInfo);
                }

            }
            catch (Exception myerr)
            {
                return Cls_Public2.ExceptionHandle_Fun(myerr);
            }
            return "OK";
        }
    }
}
