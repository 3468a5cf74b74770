/*
 * Reads PLC catalog data from XML into shared lists on Cls_Public and writes the project's PLC
 * index file and per-module files. The type list (arrPlcSortList) and the module catalog
 * (arrPlcModuleList) are loaded once and then reused. For each catalog entry, the module's own XML
 * file supplies its Data, Channel and Info parts. Project indexes (arrProPlcModuleList) are built
 * by matching module SNs against the catalog, so the catalog must be loaded first. They are then
 * appended to the project PlcList file and used to copy each module's XML file under its PosID.
 * Every string-returning method returns "OK" on success, otherwise a message or the result of
 * Cls_Public2.ExceptionHandle_Fun.
 */
using System;
using System.Windows.Forms;   //使用界面所带标签


namespace oneKeyOK
{
    /// <summary>
    /// Holds no state of its own that the shown methods use; every method reads or replaces lists
    /// on Cls_Public, so results are shared by all instances.
    /// </summary>
    public class Cls_Plc
    {
        public System.Collections.ArrayList arrProPlcIndexList = new System.Collections.ArrayList();
        public Cls_Plc()
            : base()
        {            
        }

        /********************************************************************/
        /*功能：读取PlcSortList.xml文件至集合arrPlcSortList                 */
        /********************************************************************/
        public string GetPlcSortList_Fun()
        {
            // Acts as a load-once cache: if any type is already in the list, the file is not read
            // again, so edits to the file need the list cleared first to take effect.
            if (Cls_Public.arrPlcSortList.Count > 0)
            {
                return "OK";
            }
            try
            {
                string strPlcSortXmlFile = Cls_Path.PlcSortListPathFinal;
                //获取所有Plc型谱
                Cls_Public.arrPlcSortList.Clear();
                // A failed Load or a malformed file goes to the catch, and the types added before
                // the failure stay in arrPlcSortList.
                System.Xml.XmlDocument xmlDocPlcSort = new System.Xml.XmlDocument();          
                xmlDocPlcSort.Load(strPlcSortXmlFile);
                // Only PlcSort elements directly under a PlcSortList root are read; missing
                // attributes come back from GetAttribute as empty strings, not null.
                System.Xml.XmlNodeList PlcSortNodeList = xmlDocPlcSort.SelectNodes("PlcSortList/PlcSort");
                foreach (System.Xml.XmlElement xmlElPlcSort in PlcSortNodeList)
                {
                    Cls_PlcSortIndex clssortPara = new Cls_PlcSortIndex();
                    clssortPara.ID = xmlElPlcSort.GetAttribute("ID");
                    clssortPara.MFR = xmlElPlcSort.GetAttribute("MFR");
                    clssortPara.Dir = xmlElPlcSort.GetAttribute("Dir");//PlcList放在哪个路径下
                    clssortPara.PlcSelectWay = xmlElPlcSort.GetAttribute("PlcSelectWay");
                    // The element's text, not an attribute, becomes the type's display name.
                    clssortPara.Name = xmlElPlcSort.InnerText;
                    Cls_Public.arrPlcSortList.Add(clssortPara);
                }
            }
            catch (System.Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }              

            return "OK";
        }


        /********************************************************************/
        /*功能：读取Plc每个模块的通道信息至PlcPara.ChannelList              */
        /********************************************************************/
        public string GetChannelForPlc_Fun(Cls_PlcInfo PlcPara)
        {
            try
            {
                Cls_Project ClsProject = new Cls_Project();
                    // Module files are looked up under the project's Equip/PlcPath setting unless
                    // the module's File value carries the $Direct$ marker.
                    string strModuleNameSpace = ClsProject.GetParaValue_Fun("Equip", "PlcPath");
                    string strModuleXmlFile = "";

                    //模块xml文件路径
                    if (PlcPara.File.Contains("$Direct$"))
                    {
                        string strDirect = PlcPara.File;
                        string strModuleNameSpace1 = strDirect.Replace("$Direct$", "");
                        strModuleXmlFile = Cls_Path.SysBasicPath + strModuleNameSpace1 + ".xml";
                    }
                    else
                    {
                        strModuleXmlFile = Cls_Path.SysBasicPath + strModuleNameSpace + PlcPara.File + ".xml";
                    }                  

                    System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                    xmlDoc.Load(strModuleXmlFile);

                    //获取ChannelList中的所有Channel
                    System.Xml.XmlNodeList xmlNodeList_Channel = xmlDoc.SelectNodes("Module/ChannelList/Channel");
                    // Channels are appended to PlcPara.ChannelList in document order, and nothing
                    // is cleared first, so calling this twice for the same PlcPara lists each
                    // channel twice.
                    foreach (System.Xml.XmlElement xmlEle_Channel in xmlNodeList_Channel)
                    {
                        Cls_Channel ClsChannel = new Cls_Channel();

                        //获取channel的属性
                        ClsChannel.Order = xmlEle_Channel.GetAttribute("Order");
                        ClsChannel.Sort = xmlEle_Channel.GetAttribute("Sort");
                        // GetAttribute returns an empty string when Relation is absent, so
                        // Relation is then set to "". The Public/Item pass below can still replace
                        // it.
                        if (xmlEle_Channel.GetAttribute("Relation") != null)
                        {
                            ClsChannel.Relation = xmlEle_Channel.GetAttribute("Relation");
                        }

                        //获取其option的所有Signal属性，存至SigID中
                        string strSigID = "";
                        System.Xml.XmlNodeList xmlNodeList_Option = xmlEle_Channel.SelectNodes("Option");
                        // Each Option's Signal is followed by "/", so Signals "A" and "B" give
                        // SigID "A/B/"; a channel with no Option gets "".
                        foreach (System.Xml.XmlElement xmlEle_Option in xmlNodeList_Option)
                        {
                            strSigID = strSigID + xmlEle_Option.GetAttribute("Signal") + "/";
                        }
                        ClsChannel.SigID = strSigID;

                        PlcPara.ChannelList.Add(ClsChannel);
                    }

                    //获取Public中的Item节点，并识别其Scope包含的channel及其Relation，通过Order关联到channel
                    System.Xml.XmlNodeList xmlNodeList_Item = xmlDoc.SelectNodes("Module/ChannelList/Public/Item");
                    // This pass must run after all channels are added, because it finds them in
                    // PlcPara.ChannelList by Order.
                    foreach (System.Xml.XmlElement xmlEle_Item in xmlNodeList_Item)
                    {
                        string strScope = xmlEle_Item.GetAttribute("Scope");
                        // Scope "1,3" updates the channels whose Order is "1" or "3", and both get
                        // Relation "1,3". No spaces are trimmed, so " 3" would not match Order
                        // "3". If several Items name the same channel, the last Item wins.
                        string[] strarrScope = strScope.Split(',');
                        for (int k = 0; k < strarrScope.Length; k++)
                        {
                            foreach (Cls_Channel ClsChannel_Sel in PlcPara.ChannelList)
                            {
                                // Every channel with this Order is updated, not only the first
                                // one.
                                if (ClsChannel_Sel.Order == strarrScope[k])
                                {
                                    ClsChannel_Sel.Relation = strScope; //channel中的Relation优先采用共有关系
                                }
                            }
                        }
                    }

            }
            catch (System.Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return "OK";
        }

        /********************************************************************/
        /*功能：读取Plc每个模块的Data信息至PlcPara.DataList                 */
        /********************************************************************/
        public string GetDataForPlc_Fun(Cls_PlcInfo PlcPara)
        {
            try
            {
                Cls_Project ClsProject = new Cls_Project();
                    // Builds the module file path with the same $Direct$ rule as
                    // GetChannelForPlc_Fun.
                    string strModuleNameSpace = ClsProject.GetParaValue_Fun("Equip", "PlcPath");
                    string strModuleXmlFile = "";

                    //模块xml文件路径
                    if (PlcPara.File.Contains("$Direct$"))
                    {
                        string strDirect = PlcPara.File;
                        string strModuleNameSpace1 = strDirect.Replace("$Direct$", "");
                        strModuleXmlFile = Cls_Path.SysBasicPath + strModuleNameSpace1 + ".xml";
                    }
                    else
                    {
                        strModuleXmlFile = Cls_Path.SysBasicPath + strModuleNameSpace + PlcPara.File + ".xml";
                    }                  

                    System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                    xmlDoc.Load(strModuleXmlFile);

                    System.Xml.XmlNodeList xmlNodeList = xmlDoc.SelectNodes("Module/DataList/Data");
                    // Each Data element becomes one Cls_Data appended to PlcPara.DataList. Its
                    // text is the Value, and missing Sort, Unit or Info attributes become empty
                    // strings.
                    foreach (System.Xml.XmlElement xmlEle in xmlNodeList)
                    {
                        Cls_Data clsNewitem = new Cls_Data();
                        clsNewitem.Sort = xmlEle.GetAttribute("Sort");
                        clsNewitem.Unit = xmlEle.GetAttribute("Unit");
                        clsNewitem.Info = xmlEle.GetAttribute("Info");
                        clsNewitem.Value = xmlEle.InnerText;

                        PlcPara.DataList.Add(clsNewitem);
                    }

            }
            catch (System.Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return "OK";
        }


        /********************************************************************/
        /*功能：读取Plc模块的基本信息，存于PlcPara.Info中                   */
        /********************************************************************/
        public string GetInfoForPlc_Fun(Cls_PlcInfo PlcPara)
        {
            try
            {
                Cls_Project ClsProject = new Cls_Project();
                   // Builds the module file path with the same $Direct$ rule as
                   // GetChannelForPlc_Fun.
                   string strModuleNameSpace = ClsProject.GetParaValue_Fun("Equip", "PlcPath");
                    string strModuleXmlFile = "";

                    //模块xml文件路径
                    if (PlcPara.File.Contains("$Direct$"))
                    {
                        string strDirect = PlcPara.File;
                        string strModuleNameSpace1 = strDirect.Replace("$Direct$", "");
                        strModuleXmlFile = Cls_Path.SysBasicPath + strModuleNameSpace1 + ".xml";
                    }
                    else
                    {
                        strModuleXmlFile = Cls_Path.SysBasicPath + strModuleNameSpace + PlcPara.File + ".xml";
                    }                  

                    System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                    xmlDoc.Load(strModuleXmlFile);

                    // The absolute path takes every child element of Info. Only PosID, SN, Name,
                    // Size and DrawingSize are kept, and unknown names are ignored. If a name
                    // repeats, the last one wins, and fields with no element keep their previous
                    // values.
                    System.Xml.XmlNodeList xmlNodeList = xmlDoc.SelectNodes("/Module/Info/*");
                    foreach (System.Xml.XmlNode xmlEle in xmlNodeList)
                    {
                        if (xmlEle.Name == "PosID")
                        {
                            PlcPara.Info.PosID = xmlEle.InnerText;
                        }

                        if (xmlEle.Name == "SN")
                        {
                            PlcPara.Info.SN = xmlEle.InnerText;
                        }

                        if (xmlEle.Name == "Name")
                        {
                            PlcPara.Info.Name = xmlEle.InnerText;
                        }

                        if (xmlEle.Name == "Size")
                        {
                            PlcPara.Info.Size = xmlEle.InnerText;
                        }

                        if (xmlEle.Name == "DrawingSize")
                        {
                            PlcPara.Info.DrawingSize = xmlEle.InnerText;
                        }
                    }

            }
            catch (System.Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return "OK";
        }


        /********************************************************************/
        /*功能：读取PlcList.xml文件，存至集合arrPlcModuleList               */
        /********************************************************************/
        public string GetPlcInfoList_Fun()
        {
            try
            {
                // Acts as a load-once cache: a non-empty catalog is returned as is, without
                // re-reading PlcList.xml or any module file.
                if (Cls_Public.arrPlcModuleList.Count > 0)
                {
                    return "OK";
                }

                Cls_Project ClsProject = new Cls_Project();
                string strModuleNameSpace = ClsProject.GetParaValue_Fun("Equip", "PlcPath");

                //PlcList.xml的路径
                string strPlcListXmlFile = Cls_Path.SysBasicPath + strModuleNameSpace + "PlcList.xml";
                if (strPlcListXmlFile == "")
                {
                    return "PlcList.xml路径为空！";
                }

                Cls_Public.arrPlcModuleList.Clear();
                System.Xml.XmlDocument xmlDocPlcList = new System.Xml.XmlDocument();

                // A missing file returns a message without throwing. The list has already been
                // cleared at this point, so the catalog is left empty.
                if (System.IO.File.Exists(strPlcListXmlFile) == false)
                {
                    return "PlcList.xml路径错误！";
                }

                xmlDocPlcList.Load(strPlcListXmlFile);

                System.Xml.XmlNodeList xmlNodeList = xmlDocPlcList.SelectNodes("PlcList/Plc");
                foreach (System.Xml.XmlNode xmlNd in xmlNodeList)
                {
                    Cls_PlcInfo PlcPara = new Cls_PlcInfo();
                    
                    // Kind is required: a Plc without it throws here, which ends the whole load,
                    // while Rack and SigRule are optional.
                    PlcPara.Kind = xmlNd.Attributes["Kind"].Value;
                    if (xmlNd.Attributes["Rack"] != null)
                    {
                        PlcPara.Rack = xmlNd.Attributes["Rack"].Value;
                    }
                    if (xmlNd.Attributes["SigRule"] != null)
                    {
                        PlcPara.SigRule = xmlNd.Attributes["SigRule"].Value;
                    }

                    System.Xml.XmlNodeList xmlNodeList1 = xmlNd.SelectNodes("*");
                    // Child elements are matched by name, and a repeated name overwrites the
                    // earlier value. A Channel's Sort picks which of the AI, AO, DI or DO fields
                    // it fills.
                    foreach (System.Xml.XmlNode xmlND1 in xmlNodeList1)
                    {
                        if (xmlND1.Name == "SN")
                        {
                            PlcPara.SN = xmlND1.InnerText;  //获取子节点的编码值
                        }
                        if (xmlND1.Name == "File")
                        {
                            PlcPara.File = xmlND1.InnerText;  //获取子节点的文件名
                        }
                        if (xmlND1.Name == "Name")
                        {
                            PlcPara.Name = xmlND1.InnerText;  //获取子节点的名称
                        }
                        if (xmlND1.Name == "Desc")
                        {
                            PlcPara.Desc = xmlND1.InnerText;  //获取子节点的描述
                        }
                        if (xmlND1.Name == "Channel")
                        {
                            string strSort = xmlND1.Attributes["Sort"].Value;  //获取子节点的通道类型
                            string strSigType = xmlND1.Attributes["Signal"].Value;  //获取子节点的信号类型
                            string strAccuracy = "";
                            // Only analog channels read Accuracy, so an AI or AO Channel without
                            // that attribute throws.
                            if (strSort == "AI" || strSort == "AO")
                            {
                                strAccuracy = xmlND1.Attributes["Accuracy"].Value;
                            }
                            if (strSort == "AI")
                            {
                                PlcPara.SignalForAI = strSigType;
                                // Convert.ToInt16 throws on non-numeric text or on values above
                                // 32767. Any such Channel aborts the whole catalog load through
                                // the catch.
                                PlcPara.AccuracyForAI = System.Convert.ToInt16(strAccuracy);
                                PlcPara.AI = System.Convert.ToInt16(xmlND1.InnerText);
                            }
                            if (strSort == "AO")
                            {
                                PlcPara.SignalForAO = strSigType;
                                PlcPara.AccuracyForAO = System.Convert.ToInt16(strAccuracy);
                                PlcPara.AO = System.Convert.ToInt16(xmlND1.InnerText);
                            }
                            if (strSort == "DI")
                            {
                                PlcPara.SignalForDI = strSigType;
                                PlcPara.DI = System.Convert.ToInt16(xmlND1.InnerText);
                            }
                            if (strSort == "DO")
                            {
                                PlcPara.SignalForDO = strSigType;
                                PlcPara.DO = System.Convert.ToInt16(xmlND1.InnerText);
                            }
                        }
                    }//读取PlcList子节点

                    // The module's own XML is read only after SN and File are set from
                    // PlcList.xml, since File decides which file is loaded. The strings these
                    // three calls return are not checked, and the module is added whatever they
                    // report.
                    GetDataForPlc_Fun(PlcPara);  //从模块XML文件中截取Data属性内容
                    GetChannelForPlc_Fun(PlcPara);  //从模块XML文件中截取Channel属性内容
                    GetInfoForPlc_Fun(PlcPara);  //从模块XML文件中截取Info属性内容
                    Cls_Public.arrPlcModuleList.Add(PlcPara);
                }//读取PlcList.xml


            }
            catch (System.Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return "OK";
        }

        /********************************************************************/
        /*功能：读取项目ProPlcList.xml文件至集合arrProPlcModuleList         */
        /********************************************************************/
        public string GetProPlcList_Fun()
        {
            try
            {
                // When the flag is "0", the method returns before clearing, so arrProPlcModuleList
                // keeps whatever it held.
                if (Cls_ProjectPara.ProgramControl_ListFileOutputFlag == "0")//采用外部PlcList出表方式
                {
                    return "OK";
                }

                    string strPlcListXmlFile = Cls_Path.ProPlcListPathFinal;
                    //获取项目所有Plc组件
                    Cls_Public.arrProPlcModuleList.Clear();
                    System.Xml.XmlDocument xmlDocPlcList = new System.Xml.XmlDocument();
                    // A missing project file is first created with an empty PlcList root, so the
                    // load below then yields an empty list rather than an error.
                    if (System.IO.File.Exists(strPlcListXmlFile) == false)
                    {
                        Cls_XML.CreateXML_Fun(strPlcListXmlFile, "PlcList");     //若文件不存在，调用CreateXML_Fun函数，在该路径下创建PlcList.xml
                    }
                    xmlDocPlcList.Load(strPlcListXmlFile);
                    System.Xml.XmlNodeList PlcListNodeList = xmlDocPlcList.SelectNodes("PlcList/Plc");
                    foreach (System.Xml.XmlElement xmlElPlc in PlcListNodeList)
                    {
                        Cls_ProPlcIndex clsPlcPara = new Cls_ProPlcIndex();
                        clsPlcPara.Kind = xmlElPlc.GetAttribute("Kind");
                        clsPlcPara.MFR = xmlElPlc.GetAttribute("MFR");
                        clsPlcPara.Sort = xmlElPlc.GetAttribute("Sort");
                        clsPlcPara.Path = xmlElPlc.GetAttribute("Path");
                        clsPlcPara.PosID = xmlElPlc.GetAttribute("PosID");
                        clsPlcPara.RackID = xmlElPlc.GetAttribute("RackID");//用以于柜子一一匹配的关系
                        clsPlcPara.SN = xmlElPlc.GetAttribute("SN");
                        // The element text holds the module's file name. Attributes that are
                        // absent, such as RackID in entries written by CreateProPlcIndex_Fun, come
                        // back as empty strings.
                        clsPlcPara.File = xmlElPlc.InnerText;
                        Cls_Public.arrProPlcModuleList.Add(clsPlcPara);
                    }

            }
            catch (System.Exception ex)
            {

                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return "OK";
        }

        /********************************************************************/
        /*功能：在ProPlcList.xml创建ClsPara的索引                           */
        /********************************************************************/
        public string CreateProPlcIndex_Fun(Cls_ProPlcIndex ClsPara)
        {
            try
            {
                Cls_Project ClsProject = new Cls_Project();
                string strPath = ClsProject.GetParaValue_Fun("UserInfo", "Path");
                //PlcList.xml的路径
                string strPlcListXmlFile = Cls_Path.ProPlcListPathFinal;
                // The file is created with a PlcList root if missing, because new entries are
                // appended under DocumentElement.
                if (System.IO.File.Exists(strPlcListXmlFile) == false)
                {
                    Cls_XML.CreateXML_Fun(strPlcListXmlFile, "PlcList");     //若文件不存在，调用CreateXML_Fun函数，在该路径下创建PlcList.xml
                }

                System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                xmlDoc.Load(strPlcListXmlFile);

                //创建一个Plc节点添到xmlElRoot下面      
                System.Xml.XmlElement xmlElRoot, xmlElPlc;
                xmlElRoot = xmlDoc.DocumentElement;   //获取根节点
                // The new Plc element is appended after any existing ones, with no check for an
                // entry with the same PosID or SN. RackID is not written here, unlike in
                // MassCreateProPlcListFile_Fun.
                xmlElPlc = xmlDoc.CreateElement("element", "Plc", "");
                //为Plc节点创建若干个属性
                xmlElPlc.SetAttribute("Kind", ClsPara.Kind);
                xmlElPlc.SetAttribute("MFR", ClsPara.MFR);
                xmlElPlc.SetAttribute("Sort", ClsPara.Sort);
                xmlElPlc.SetAttribute("Path", ClsPara.Path);
                xmlElPlc.SetAttribute("PosID", ClsPara.PosID);
                xmlElPlc.SetAttribute("SN", ClsPara.SN);
                xmlElPlc.InnerText = ClsPara.File;
                //将Plc节点追加到根节点的下面  
                xmlElRoot.AppendChild(xmlElPlc);

                // Saving rewrites the whole file with the one added element.
                xmlDoc.Save(strPlcListXmlFile);  //保存模块xml文件

            }
            catch (System.Exception ex)
            {

                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return "OK";
        }


        /********************************************************************/
        /*功能：将group转化为arrProPlcModuleList                            */
        /********************************************************************/
        public string MGroupToProPlcModuleList_Fun(string strGroup)
        {
            try
            {
                // The project list is replaced, not merged. MFR, Sort and Path come from the
                // project's Equip settings rather than from the catalog entry.
                Cls_Public.arrProPlcModuleList.Clear();
                Cls_Project ClsProject = new Cls_Project();
                string strPlcModuleMFR = ClsProject.GetParaValue_Fun("Equip", "PlcMFR");
                string strPlcModuleSort= ClsProject.GetParaValue_Fun("Equip", "PlcSort");
                string strPlcModulePath = ClsProject.GetParaValue_Fun("Equip", "PlcPath");

                int intPLCCount = 0;//记录每个PLC修改的值
                // Group "A,B" creates entries in group order for every catalog module whose SN is
                // "A" and then "B". The counter is shared across the whole group, so if only "B"
                // matches it gets PosID "$M$1". An SN listed twice yields two entries.
                string[] strArr = strGroup.Split(',');
                for (int i = 0; i <= strArr.Length - 1; i++)
                {
                    foreach (Cls_PlcInfo mod in Cls_Public.arrPlcModuleList)
                    {
                        if (strArr[i] == mod.SN)
                        {
                            Cls_ProPlcIndex clsModuleIndex = new Cls_ProPlcIndex();
                            clsModuleIndex.Kind = mod.Kind;
                            clsModuleIndex.MFR = strPlcModuleMFR;
                            clsModuleIndex.Sort = strPlcModuleSort;
                            clsModuleIndex.Path = strPlcModulePath;
                            intPLCCount++;
                            // The counter is raised before use, so PosIDs start at "$M$1". They
                            // are not reset per SN, so numbers stay unique within one call.
                            clsModuleIndex.PosID = "$M$" + intPLCCount.ToString();
                            clsModuleIndex.SN = mod.SN;
                            clsModuleIndex.File = mod.File;
                            Cls_Public.arrProPlcModuleList.Add(clsModuleIndex);
                        }

                    }
                }

            }
            catch (System.Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }

        /********************************************************************/
        /*功能：将arrPlcModuleList中所填点的PLC部分 转化到 arrProPlcModuleList       */
        /********************************************************************/
        public string MGroupToProPlcModuleList2_Fun()
        {
            try
            {
                // Builds the project list from the placed modules of the rack layout in
                // ProBestPLCRackSysInfo. Racks and places are walked in list order, so PosIDs
                // follow that order.
                Cls_Public.arrProPlcModuleList.Clear();
                Cls_Project ClsProject = new Cls_Project();
                string strPlcModuleMFR = ClsProject.GetParaValue_Fun("Equip", "PlcMFR");
                string strPlcModuleSort = ClsProject.GetParaValue_Fun("Equip", "PlcSort");
                string strPlcModulePath = ClsProject.GetParaValue_Fun("Equip", "PlcPath");

                int intPLCCount = 0;//记录每个PLC修改的值

                foreach (Cls_RackInfo ClsProBestPLCRack in Cls_Public.ProBestPLCRackSysInfo.arrRackList)
                {
                    foreach (Cls_PlaceInfo ClsProBestPLCPlace in ClsProBestPLCRack.arrPlaceList)
                    {
                        // Places marked "Virtual" are skipped and get no PosID.
                        if (ClsProBestPLCPlace.Attribute == "Virtual")
                        {
                            continue;
                        }

                        foreach (Cls_PlcInfo ClsPlcInfo in Cls_Public.arrPlcModuleList)
                        {
                            // A place is matched to catalog modules by SN. A place whose SN
                            // matches no catalog entry gets no project entry, and its Module_POSID
                            // is left unchanged.
                            if (ClsProBestPLCPlace.Module_SN == ClsPlcInfo.SN)
                            {
                                Cls_ProPlcIndex clsModuleIndex = new Cls_ProPlcIndex();
                                clsModuleIndex.Kind = ClsPlcInfo.Kind;
                                clsModuleIndex.MFR = strPlcModuleMFR;
                                clsModuleIndex.Sort = strPlcModuleSort;
                                clsModuleIndex.Path = strPlcModulePath;
                                intPLCCount++;
                                clsModuleIndex.PosID = "$M$" + intPLCCount.ToString();
                                
                                Cls_LabelUpdate ClsLabelUpdate = new Cls_LabelUpdate();
                                // The place in the shared rack layout is updated with the
                                // transformed PosID, so after this call the layout and
                                // arrProPlcModuleList agree on numbering. Running it again
                                // renumbers both.
                                ClsProBestPLCPlace.Module_POSID = ClsLabelUpdate.strRelace_Fun(clsModuleIndex.PosID); 

                                clsModuleIndex.SN = ClsPlcInfo.SN;
                                clsModuleIndex.File = ClsPlcInfo.File;
                                // RackID links the project entry back to its rack.
                                // MassCreateProPlcListFile_Fun writes it out, and
                                // GetProPlcList_Fun reads it back.
                                clsModuleIndex.RackID = ClsProBestPLCRack.ID;
                                Cls_Public.arrProPlcModuleList.Add(clsModuleIndex);
                            }
                        }
                    }
                }

            }
            catch (System.Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }


        /********************************************************************/
        /*功能：Plc生成的过程中，存储项目PLC中的RackID标记，目前的运用之一是在输出柜子及输入柜子时避免上下位柜子关系的重合填充     */
        /********************************************************************/
        public string RackIDIntoProBoxList_Fun()
        {
            try
            {
                    int intCount = 0;
                    // arrProBoxList is rebuilt from scratch, with one box per qualifying rack, and
                    // only RackID is filled in.
                    Cls_Public.arrProBoxList.Clear();

                    foreach (Cls_RackInfo ClsProBestPLCRack in Cls_Public.ProBestPLCRackSysInfo.arrRackList)
                    {
                        // The count is reset for each rack, so every rack is judged only on its
                        // own places.
                        intCount = 0;

                        // Unlike MGroupToProPlcModuleList2_Fun, whole racks are skipped here, by
                        // the rack's Sort rather than a place's Attribute.
                        if (ClsProBestPLCRack.Sort == "Virtual")
                        {
                            continue;
                        }

                        foreach (Cls_PlaceInfo ClsProBestPLCPlace in ClsProBestPLCRack.arrPlaceList)
                        {

                            // A place counts only when its Constraint contains "Sort:" and it
                            // holds a module SN. A rack with constrained but empty places
                            // therefore gets no box.
                            if (ClsProBestPLCPlace.Constraint.Contains("Sort:"))
                            {
                                if (ClsProBestPLCPlace.Module_SN != "")
                                {
                                    intCount++;
                                }

                            }
                        }
                        if (intCount == 0)
                        {
                            continue;
                        }

                        Cls_BoxInfo clsBoxPara1 = new Cls_BoxInfo();

                        clsBoxPara1.RackID = ClsProBestPLCRack.ID;

                        Cls_Public.arrProBoxList.Add(clsBoxPara1);
                    }

            }
            catch (System.Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }


        /********************************************************************/
        /*功能：一键生成所有PlcList组件的索引至项目PlcList.xml文件          */
        /********************************************************************/
        public string MassCreateProPlcListFile_Fun()
        {
            try
            {
                // With the flag "0", nothing is written and the project file is left as it is.
                if (Cls_ProjectPara.ProgramControl_ListFileOutputFlag == "0")//采用外部PlcList出表方式
                {
                    return "OK";
                }

                Cls_Project ClsProject = new Cls_Project();
                string strPath = ClsProject.GetParaValue_Fun("UserInfo", "Path");
                //PlcList.xml的路径
                string strPlcListXmlFile = Cls_Path.ProPlcListPathFinal;
                // The file is created with a PlcList root if missing, so DocumentElement exists
                // for the appends below.
                if (System.IO.File.Exists(strPlcListXmlFile) == false)
                {
                    Cls_XML.CreateXML_Fun(strPlcListXmlFile, "PlcList");     //若文件不存在，调用CreateXML_Fun函数，在该路径下创建PlcList.xml
                }

                System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                xmlDoc.Load(strPlcListXmlFile);

                //创建一个Plc节点添到xmlElRoot下面      
                System.Xml.XmlElement xmlElRoot, xmlElPlc;
                xmlElRoot = xmlDoc.DocumentElement;   //获取根节点
                // Entries are appended to whatever Plc elements the file already has; none are
                // removed first. Running this twice on the same file therefore stores each entry
                // twice.
                foreach (Cls_ProPlcIndex clsPara in Cls_Public.arrProPlcModuleList)
                {
                    //为Plc节点创建若干个属性
                    xmlElPlc = xmlDoc.CreateElement("element", "Plc", "");
                    xmlElPlc.SetAttribute("Kind", clsPara.Kind);
                    xmlElPlc.SetAttribute("MFR", clsPara.MFR);
                    xmlElPlc.SetAttribute("Sort", clsPara.Sort);
                    xmlElPlc.SetAttribute("Path", clsPara.Path);
                    xmlElPlc.SetAttribute("PosID", clsPara.PosID);
                    xmlElPlc.SetAttribute("SN", clsPara.SN);
                    xmlElPlc.SetAttribute("RackID", clsPara.RackID);
                    xmlElPlc.InnerText = clsPara.File;
                    //将Plc节点追加到根节点的下面  
                    xmlElRoot.AppendChild(xmlElPlc);
                }
                // The file is saved once, after all entries are appended.
                xmlDoc.Save(strPlcListXmlFile);  //保存模块xml文件

            }
            catch (System.Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return "OK";
        }


        /********************************************************************/
        /*功能：从项目ProPlcList.xml中删除指定PosID的PLC索引                */
        /********************************************************************/
        public string DeletePlcIndex_Fun(string posID)
        {
            try
            {
                string strPlcListXmlFile = Cls_Path.ProPlcListPathFinal;
                // A missing file returns a message rather than creating one, since there is
                // nothing to delete.
                if (System.IO.File.Exists(strPlcListXmlFile) == false)
                {
                    return "ProPlcList.xml不存在！";
                }

                System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                xmlDoc.Load(strPlcListXmlFile);
                System.Xml.XmlElement xmlElRoot;
                xmlElRoot = xmlDoc.DocumentElement;
                // Only the first Plc element with this PosID is found and removed. The value is
                // placed inside single quotes, so a PosID containing a quote makes the XPath
                // invalid and goes to the catch.
                System.Xml.XmlNode xmlNdPlc = xmlDoc.SelectSingleNode("//Plc[@PosID='" + posID + "']");
                if (xmlNdPlc != null)
                {
                    // RemoveChild needs the match to be a direct child of the root; a Plc nested
                    // deeper throws and is reported through the catch. The file is saved only when
                    // something was removed.
                    xmlElRoot.RemoveChild(xmlNdPlc);
                    xmlDoc.Save(strPlcListXmlFile);
                }

            }
            catch (System.Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return "OK";
        }



        /********************************************************************/
        /*功能：根据ClsPara1中的Path值，定位出PlcList.xml文件，查询出对应SN的Plc模块的基本信息ClsPara2  */
        /********************************************************************/
        public string GetPlcInfo1_Fun(Cls_ProPlcIndex ClsPara1, Cls_PlcInfo ClsPara2)
        {
            try
            {
                // Unlike GetPlcInfoList_Fun, the catalog folder comes from the index's own Path,
                // not from the current project setting, and the cached arrPlcModuleList is not
                // used.
                string strPlcListXmlFile = Cls_Path.SysBasicPath + ClsPara1.Path + "PlcList.xml";
                System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                xmlDoc.Load(strPlcListXmlFile);
                // Matches on the SN child element, not an attribute. If no Plc has this SN, the
                // node is null and the next line throws into the catch, leaving ClsPara2
                // unchanged.
                System.Xml.XmlNode xmlNdPlc = xmlDoc.SelectSingleNode("PlcList/Plc[SN='" + ClsPara1.SN + "']");
                ClsPara2.Kind = xmlNdPlc.Attributes["Kind"].Value;
                // SigRule is required here; a Plc without it throws, unlike in GetPlcInfoList_Fun,
                // where it is optional.
                ClsPara2.SigRule = xmlNdPlc.Attributes["SigRule"].Value;

                // Every child node is cast to XmlElement, so a comment or text node among the
                // children throws. Fields are filled as children are met, so some may already be
                // set when that happens.
                foreach (System.Xml.XmlElement xmlEl in xmlNdPlc.ChildNodes)
                {
                    if (xmlEl.Name == "SN")
                    {
                        ClsPara2.SN = xmlEl.InnerText;
                    }
                    if (xmlEl.Name == "File")
                    {
                        ClsPara2.File = xmlEl.InnerText;
                    }
                    if (xmlEl.Name == "Name")
                    {
                        ClsPara2.Name = xmlEl.InnerText;
                    }
                    if (xmlEl.Name == "Desc")
                    {
                        ClsPara2.Desc = xmlEl.InnerText;
                    }
                    if (xmlEl.Name == "Channel" && xmlEl.GetAttribute("Sort") == "AI")
                    {
                        ClsPara2.SignalForAI = xmlEl.GetAttribute("Signal");
                        // Convert.ToInt32 of an absent Accuracy (an empty string) throws a
                        // FormatException.
                        ClsPara2.AccuracyForAI = System.Convert.ToInt32(xmlEl.GetAttribute("Accuracy"));
                        ClsPara2.AI = System.Convert.ToInt32(xmlEl.InnerText);
                    }
                    if (xmlEl.Name == "Channel" && xmlEl.GetAttribute("Sort") == "AO")
                    {
                        ClsPara2.SignalForAO = xmlEl.GetAttribute("Signal");
                        ClsPara2.AccuracyForAO = System.Convert.ToInt32(xmlEl.GetAttribute("Accuracy"));
                        ClsPara2.AO = System.Convert.ToInt32(xmlEl.InnerText);
                    }
                    if (xmlEl.Name == "Channel" && xmlEl.GetAttribute("Sort") == "DI")
                    {
                        ClsPara2.SignalForDI = xmlEl.GetAttribute("Signal");
                        ClsPara2.DI = System.Convert.ToInt32(xmlEl.InnerText);
                    }
                    if (xmlEl.Name == "Channel" && xmlEl.GetAttribute("Sort") == "DO")
                    {
                        ClsPara2.SignalForDO = xmlEl.GetAttribute("Signal");
                        ClsPara2.DO = System.Convert.ToInt32(xmlEl.InnerText);
                    }
                }

            }
            catch (System.Exception ex)
            {

                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return "OK";
        }



        /********************************************************************/
        /*功能：根据索引信息ClsPara1的SN值，在arrPlcModuleList中查找并返回对应Plc信息的副本 */
        /********************************************************************/
        public Cls_PlcInfo GetPlcInfoOnIndex_Fun(Cls_ProPlcIndex ClsPara1)
        {
            // With no match, or an empty catalog, a new default Cls_PlcInfo is returned rather
            // than null.
            Cls_PlcInfo ClsPlcInfo = new Cls_PlcInfo();
            if (Cls_Public.arrPlcModuleList.Count>0)
            {
                foreach (Cls_PlcInfo CmPlc in Cls_Public.arrPlcModuleList)
                {
                    // The scan does not stop at a match, so if several catalog entries share the
                    // SN, the last one is returned. The result is what Clone_Fun makes from the
                    // entry, not the list object itself.
                    if (CmPlc.SN==ClsPara1.SN)
                    {
                        ClsPlcInfo = (Cls_PlcInfo)Cls_Public2.Clone_Fun(CmPlc);
                    }
                }
            }

            return ClsPlcInfo;
        }


        /********************************************************************/
        /*功能：根据SN信息,返回arrPlcModuleList中相应元素的副本             */
        /********************************************************************/
        public Cls_PlcInfo GetPlcInfoOnSN_Fun(string strSN)
        {
            // Same lookup as GetPlcInfoOnIndex_Fun, keyed by a plain SN. It returns a new default
            // object when nothing matches, and the last match when several do.
            Cls_PlcInfo ClsPlcInfo = new Cls_PlcInfo();
            if (Cls_Public.arrPlcModuleList.Count > 0)
            {
                foreach (Cls_PlcInfo CmPlc in Cls_Public.arrPlcModuleList)
                {
                    if (CmPlc.SN == strSN)
                    {
                        ClsPlcInfo = (Cls_PlcInfo)Cls_Public2.Clone_Fun(CmPlc); 
                    }
                }
            }

            return ClsPlcInfo;
        }


        /********************************************************************/
        /*功能：生成ProOutputPlcPath内所有ProPlc文件                       */
        /********************************************************************/
        public string CreateAllProjectPlc_Fun()
        {
            try
            {
                foreach (Cls_ProPlcIndex clsIndex in Cls_Public.arrProPlcModuleList)
                {
                    string strSourcePlcXmlFile = "";
                    // The $Direct$ rule matches the reading methods, but otherwise the index's
                    // Path is joined to File with an added "\". For Path "Plc" and File "M1" the
                    // source is SysBasicPath + "Plc\M1.xml".
                    if (clsIndex.File.Contains("$Direct$"))
                    {
                        string strDirectTemp = clsIndex.File;
                        string strFile = strDirectTemp.Replace("$Direct$", "");
                        strSourcePlcXmlFile = Cls_Path.SysBasicPath + strFile + ".xml";
                    }
                    else
                    {
                        strSourcePlcXmlFile = Cls_Path.SysBasicPath + clsIndex.Path + "\\" + clsIndex.File + ".xml";
                    }
                    // The copy is named by PosID, so index "$M$3" becomes "$M$3.xml" in the output
                    // folder. Two indexes with the same PosID leave only the later copy.
                    string strDesPlcXmlFile = Cls_Path.ProOutputPlcPathFinal + clsIndex.PosID + ".xml";
                    bool isrewrite = true;
                    // A missing source file is skipped without any message. An existing
                    // destination is overwritten, so output files from earlier runs are replaced.
                    if (System.IO.File.Exists(strSourcePlcXmlFile)==true)
                    {
                        System.IO.File.Copy(strSourcePlcXmlFile, strDesPlcXmlFile, isrewrite);//源文件存在时复制，覆盖目标文件
                    }
                  

                }


            }
            catch (System.Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }

    }
}
