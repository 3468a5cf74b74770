/*
 * Reads relay module catalogs from XML into shared lists on Cls_Public, keeps the project relay
 * index file in step with arrProRelayModuleList, and binds relays to measuring points. On the site
 * side, RelayList.xml feeds GetRelayInfoList_Fun, which fills arrRelayModuleList, and each
 * module's own file adds Data and Info. On the project side, a comma-separated SN group goes
 * through RGroupToProRelayListFile_Fun and becomes arrProRelayModuleList entries with $Relay$n
 * positions. CreateAllPorjectRelay_Fun copies module files to the output folder under those
 * positions, and Cls_RelayClear reads those copies back, so the copies must exist first.
 * String-returning methods catch their own exceptions and return "OK" or a message, mostly from
 * Cls_Public2.ExceptionHandle_Fun.
 */
using System;
using System.IO;
using System.Collections;
using System.Xml;


namespace oneKeyOK
{
    //Level 0: 数据结构录入
    //Level 1: 获取对象清单
    //Level 2: 功能聚集地

    //Level :0 数据结构录入

    [Serializable]
    public class Cls_RelaySortIndex
    {
        /// <summary>
        /// Filled by GetRelaySortList_Fun: ID, MFR and Dir come from the RelaySort attributes, and
        /// Name comes from the element text.
        /// </summary>
        public string ID = "";
        public string MFR = "";
        public string Dir = "";
        public string Name = "";
    }

    /// <summary>
    /// One project relay index entry: PosID becomes the output file name in
    /// CreateAllPorjectRelay_Fun, SN ties back to a site catalog entry, and File names the module
    /// file under Path.
    /// </summary>
    [Serializable]
    public class Cls_ProRelayIndex 
    {
        public string Kind = "";
        public string MFR = "";
        public string Sort = "";
        public string Path = "";
        public string SN = "";
        public string File = "";
        public string PosID = "";
        /// <summary>
        /// RackID is written only by CreateProRelayIndex2_Fun; GetProRelayList_Fun does not read it
        /// back, so it stays empty after a reload.
        /// </summary>
        public string RackID = "";

    }

    /// <summary>
    /// One site catalog entry: the scalar fields come from a RelayList.xml Relay node, DataList
    /// collects Cls_Data items from the module's own file, and Info collects that file's named
    /// fields.
    /// </summary>
    [Serializable]
    public class Cls_RelayInfo
    {
        public string Kind = "";
        public string Sort = "";
        public string SN = "";
        public string File = "";
        /// <summary>
        /// Matched with String.Contains against point signal IDs in RelayIntoPPL_Fun, so one string
        /// can cover several IDs.
        /// </summary>
        public string Sig = "";
        public string Power = "";
        public int ChNum = 0;
        public string SigRule = "";

        public ArrayList DataList = new ArrayList();
        public Cls_DeviceInfo Info = new Cls_DeviceInfo();

    }

    //Level :1 获取对象清单

    public class Cls_Relay
    {
        public Cls_Relay()
        {

        }

        /// <summary>
        /// Loads the relay sort list only once: while arrRelaySortList holds any entry the file is
        /// not read again, so a change on disk shows only after the list is emptied.
        /// </summary>
        public string GetRelaySortList_Fun()
        {
            if (Cls_Public.arrRelaySortList.Count > 0) { return "OK"; }
            else
            {
                try
                {
                    string strFile = Cls_Path.RelaySortListPathFinal;

                    Cls_Public.arrRelaySortList.Clear();

                    XmlDocument myXmlDoc = new XmlDocument();
                    // A null XmlResolver keeps Load from fetching external DTDs or entities; every
                    // loader in this class does the same.
                    myXmlDoc.XmlResolver = null;
                    myXmlDoc.Load(strFile);

                    XmlNodeList myChannelNodeList = myXmlDoc.SelectNodes("RelaySortList/RelaySort");
                    foreach (XmlElement myXmlElement in myChannelNodeList)
                    {
                        Cls_RelaySortIndex myObj = new Cls_RelaySortIndex();
                        myObj.ID = myXmlElement.GetAttribute("ID");
                        myObj.MFR = myXmlElement.GetAttribute("MFR");
                        myObj.Dir = myXmlElement.GetAttribute("Dir");
                        myObj.Name = myXmlElement.InnerText;
                        Cls_Public.arrRelaySortList.Add(myObj);
                    }
                }
                catch (Exception err)
                {
                    // If loading fails midway, the entries already added stay, and the count check
                    // above then makes later calls return "OK" with that partial list.
                    return Cls_Public2.ExceptionHandle_Fun(err);
                }

                return "OK";
            }

        }

        /// <summary>
        /// Reads the Data entries of one module file, named by File, and appends them to DataList.
        /// Calling it twice on the same object doubles the list.
        /// </summary>
        public string GetDataForRelay_Fun(Cls_RelayInfo RelayPara)
        {
            try
            {
                Cls_Project ProPara = new Cls_Project();
                string strEquipPath = ProPara.GetParaValue_Fun("Equip", "RelayPath");

                // The pieces are joined with no separator, so RelayPath must end with one: base
                // "D:\Sys\", RelayPath "Relay\" and File "R01" give "D:\Sys\Relay\R01.xml".
                string strFile = Cls_Path.SysBasicPath + strEquipPath + RelayPara.File + ".xml";


                XmlDocument myXmlDoc = new XmlDocument();
                myXmlDoc.XmlResolver = null;
                myXmlDoc.Load(strFile);

                XmlNodeList myChannelNodeList = myXmlDoc.SelectNodes("Module/DataList/Data");
                foreach (XmlElement myXmlElement in myChannelNodeList)
                {
                    Cls_Data myObj = new Cls_Data();
                    myObj.Sort = myXmlElement.GetAttribute("Sort");
                    myObj.Unit = myXmlElement.GetAttribute("Unit");
                    myObj.Info = myXmlElement.GetAttribute("Info");
                    myObj.Value = myXmlElement.InnerText;
                    RelayPara.DataList.Add(myObj);

                }

            }
            catch (Exception err)
            {
                return Cls_Public2.ExceptionHandle_Fun(err);
            }

            return "OK";
        }

        /// <summary>
        /// Fills RelayPara.Info from the children of Module/Info in the same module file that
        /// GetDataForRelay_Fun reads.
        /// </summary>
        public string GetInfoForRelay_Fun(Cls_RelayInfo RelayPara)
        {
            try
            {
                Cls_Project ProPara = new Cls_Project();
                string strEquipPath = ProPara.GetParaValue_Fun("Equip","RelayPath");

                string strFile = Cls_Path.SysBasicPath + strEquipPath + RelayPara.File + ".xml";


                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(strFile);

                XmlNodeList InfoList = xmlDoc.SelectNodes("/Module/Info/*");

                // Only PosID, SN, Name_N, Size_N and DrawingSize are copied and other children are
                // ignored; a repeated child overwrites the earlier value.
                foreach (XmlNode xmlNode in InfoList)
                {
                    if (xmlNode.Name == "PosID") { RelayPara.Info.PosID = xmlNode.InnerText; }
                    if (xmlNode.Name == "SN") { RelayPara.Info.SN = xmlNode.InnerText; }
                    if (xmlNode.Name == "Name_N") { RelayPara.Info.Name = xmlNode.InnerText; }
                    if (xmlNode.Name == "Size_N") { RelayPara.Info.Size = xmlNode.InnerText; }
                    if (xmlNode.Name == "DrawingSize") { RelayPara.Info.DrawingSize = xmlNode.InnerText; }
                }


            }
            catch (Exception err)
            {
                return Cls_Public2.ExceptionHandle_Fun(err);
            }
            return "OK";
        }

        /// <summary>
        /// Rebuilds arrRelayModuleList from the site RelayList.xml and fills in each entry from its
        /// module file.
        /// </summary>
        public string GetRelayInfoList_Fun()
        {
            try
            {
                Cls_Project ProPara = new Cls_Project();
                string strEquipPath = ProPara.GetParaValue_Fun("Equip","RelayPath");

                string strFile = Cls_Path.SysBasicPath+strEquipPath + "RelayList.xml";

                if (strFile == "") { return "RelayList.xml路径为空！"; }

                // The list is cleared before the existence check, so a missing file both returns
                // the message and leaves the list empty.
                Cls_Public.arrRelayModuleList.Clear();

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                if (File.Exists(strFile) == false) { return "RelayList.xml路径错误！"; }
                xmlDoc.Load(strFile);

                Cls_Public.strMsg3 = "";

                XmlNodeList RelayList = xmlDoc.SelectNodes("RelayList/Relay");
                foreach (XmlNode xmlNode in RelayList)
                {
                    Cls_RelayInfo myObj = new Cls_RelayInfo();
                    // Every one of these attributes must be present: a missing one throws and ends
                    // the load, leaving the entries read so far in the list.
                    myObj.Kind = xmlNode.Attributes["Kind"].Value;
                    myObj.Sort = xmlNode.Attributes["Sort"].Value;
                    myObj.SN = xmlNode.Attributes["SN"].Value;
                    myObj.File = xmlNode.Attributes["File"].Value;
                    myObj.Sig = xmlNode.Attributes["Sig"].Value;
                    myObj.Power = xmlNode.Attributes["Power"].Value;
                    // ChNum must parse as a 16-bit integer; text such as "abc" or "40000" throws
                    // and stops the load in the same way.
                    myObj.ChNum = Convert.ToInt16(xmlNode.Attributes["ChNum"].Value);
                    myObj.SigRule = xmlNode.Attributes["SigRule"].Value;

                    // The result strings of both calls are discarded, so a missing or broken
                    // module file still adds the entry, with an empty DataList or Info.
                    GetDataForRelay_Fun(myObj);

                    GetInfoForRelay_Fun(myObj);
                    Cls_Public.arrRelayModuleList.Add(myObj);

                }

            }
            catch (Exception err)
            {
                return Cls_Public2.ExceptionHandle_Fun(err);
            }
            return "OK";
        }

        /// <summary>
        /// Appends one Relay entry to the project index file, first creating the file with a
        /// RelayList root if it is absent; duplicate PosIDs are not checked and RackID is not
        /// written.
        /// </summary>
        public string CreateProRelayIndex_Fun(Cls_ProRelayIndex ClsPara)
        {
            string strFile =Cls_Path.ProRelayListPathFinal;

            try
            {
                if (File.Exists(strFile) == false)
                { Cls_XML.CreateXML_Fun(strFile, "RelayList"); }

                XmlDocument myXmlDoc = new XmlDocument();
                myXmlDoc.XmlResolver = null;
                myXmlDoc.Load(strFile);

                XmlElement xmlRoot = myXmlDoc.DocumentElement;
                XmlElement myItem = myXmlDoc.CreateElement("element", "Relay", "");

                myItem.SetAttribute("Kind", ClsPara.Kind);
                myItem.SetAttribute("MFR", ClsPara.MFR);
                myItem.SetAttribute("Sort", ClsPara.Sort);
                myItem.SetAttribute("Path", ClsPara.Path);
                myItem.SetAttribute("PosID", ClsPara.PosID);
                myItem.SetAttribute("SN", ClsPara.SN);
                myItem.InnerText = ClsPara.File;

                xmlRoot.AppendChild(myItem);

                myXmlDoc.Save(strFile);

            }
            catch (Exception err)
            {
                return Cls_Public2.ExceptionHandle_Fun(err);
            }

            return "OK";
        }

        /// <summary>
        /// Batch form of CreateProRelayIndex_Fun: every entry of arr1P is appended with its RackID
        /// and the file is saved once. An empty list still creates or rewrites the file, and an
        /// element of another type throws before saving.
        /// </summary>
        public string CreateProRelayIndex2_Fun(ArrayList arr1P)
        {
           
            string strFile = Cls_Path.ProRelayListPathFinal;

            try
            {
                if (File.Exists(strFile) == false)
                { Cls_XML.CreateXML_Fun(strFile, "RelayList"); }

                XmlDocument myXmlDoc = new XmlDocument();
                myXmlDoc.XmlResolver = null;
                myXmlDoc.Load(strFile);

                XmlElement xmlRoot = myXmlDoc.DocumentElement;

                foreach (Cls_ProRelayIndex ClsPara in arr1P)
                {
                    XmlElement myItem = myXmlDoc.CreateElement("element", "Relay", "");

                    myItem.SetAttribute("Kind", ClsPara.Kind);
                    myItem.SetAttribute("MFR", ClsPara.MFR);
                    myItem.SetAttribute("Sort", ClsPara.Sort);
                    myItem.SetAttribute("Path", ClsPara.Path);
                    myItem.SetAttribute("PosID", ClsPara.PosID);
                    myItem.SetAttribute("SN", ClsPara.SN);
                    myItem.SetAttribute("RackID", ClsPara.RackID);
                    myItem.InnerText = ClsPara.File;

                    xmlRoot.AppendChild(myItem);
                }

                myXmlDoc.Save(strFile);

            }

            catch (Exception err)
            {
                return Cls_Public2.ExceptionHandle_Fun(err);
            }

            return "OK";
        }

        /// <summary>
        /// Reloads arrProRelayModuleList from the project index file, first creating an empty file
        /// if none exists.
        /// </summary>
        public string GetProRelayList_Fun()
        {
            try
            {
                // With the list-output flag "0", nothing is read and the in-memory list stays
                // exactly as it was.
                if (Cls_ProjectPara.ProgramControl_ListFileOutputFlag == "0" ) { return "OK"; }


                string strFile = Cls_Path.ProRelayListPathFinal;

                Cls_Public.arrProRelayModuleList.Clear();

                XmlDocument myXmlDoc = new XmlDocument();
                myXmlDoc.XmlResolver = null;
                if (File.Exists(strFile) == false)
                {
                    Cls_XML.CreateXML_Fun( strFile, "RelayList");
                }
                myXmlDoc.Load(strFile);

                XmlNodeList myChannelNodeList = myXmlDoc.SelectNodes("RelayList/Relay");

                foreach (XmlElement myXmlElement in myChannelNodeList)
                {
                    Cls_ProRelayIndex myObj = new Cls_ProRelayIndex();
                    myObj.Kind = myXmlElement.GetAttribute("Kind");
                    myObj.MFR = myXmlElement.GetAttribute("MFR");
                    myObj.Sort = myXmlElement.GetAttribute("Sort");
                    myObj.Path = myXmlElement.GetAttribute("Path");
                    myObj.PosID = myXmlElement.GetAttribute("PosID");
                    myObj.SN = myXmlElement.GetAttribute("SN");
                    // The module file name is read from the element text, matching how the create
                    // methods write it.
                    myObj.File = myXmlElement.InnerText;
                    Cls_Public.arrProRelayModuleList.Add(myObj);
                }
            }

            catch (Exception err)
            {
                return Cls_Public2.ExceptionHandle_Fun(err);
            }

            return "OK";
        }

        public string DeleteRelayIndex_Fun(string posID)
        {
            try
            {
                string strFile = Cls_Path.ProRelayListPathFinal;
                if (File.Exists(strFile) == false) { return "ProRelayList.xml不存在！"; }

                XmlDocument myXmlDoc = new XmlDocument();
                myXmlDoc.XmlResolver = null;
                myXmlDoc.Load(strFile);
                XmlElement XmlRoot = myXmlDoc.DocumentElement;
                // Only the first Relay in document order with that PosID is removed; if none
                // matches, the file is left untouched and "OK" is still returned.
                XmlNode myNodeItem = myXmlDoc.SelectSingleNode("//Relay[@PosID='" + posID + "']");

                if (myNodeItem != null)
                {
                    XmlRoot.RemoveChild(myNodeItem);
                    myXmlDoc.Save(strFile);
                }
            }

            catch (Exception err)
            {
                return Cls_Public2.ExceptionHandle_Fun(err);
            }

            return "OK";
        }

        /// <summary>
        /// Copies the scalar fields of the site catalog entry whose SN equals ClsPara1.SN into
        /// ClsPara2, reading RelayList.xml under ClsPara1.Path; DataList and Info are not filled.
        /// </summary>
        public string GetRelayInfo_Fun(Cls_ProRelayIndex ClsPara1, Cls_RelayInfo ClsPara2) 
        {
            
            try
            {
                string strFile = Cls_Path.SysBasicPath + ClsPara1.Path + @"RelayList.xml";

                XmlDocument myXmlDoc = new XmlDocument();
                myXmlDoc.XmlResolver = null;
                myXmlDoc.Load(strFile);
                XmlNode myNodeItem = myXmlDoc.SelectSingleNode("RelayList/Relay[@SN='" + ClsPara1.SN + "']");

                // With no matching SN myNodeItem is null, so this line throws and the caught
                // message is returned with ClsPara2 unchanged.
                ClsPara2.Kind = myNodeItem.Attributes["Kind"].Value;
                ClsPara2.Sort = myNodeItem.Attributes["Sort"].Value;
                ClsPara2.SN = myNodeItem.Attributes["SN"].Value;
                ClsPara2.File = myNodeItem.Attributes["File"].Value;
                ClsPara2.Sig = myNodeItem.Attributes["Sig"].Value;
                ClsPara2.Power = myNodeItem.Attributes["Power"].Value;
                ClsPara2.ChNum = Convert.ToInt16(myNodeItem.Attributes["ChNum"].Value);
                ClsPara2.SigRule = myNodeItem.Attributes["SigRule"].Value;
            }

            catch (Exception err)
            {
                return Cls_Public2.ExceptionHandle_Fun(err);
            }

            return "OK";
        }

        /// <summary>
        /// Looks up arrRelayModuleList by SN and returns what Cls_Public2.Clone_Fun gives for the
        /// match, or a fresh empty Cls_RelayInfo when nothing matches.
        /// </summary>
        public Cls_RelayInfo GetRelayInfoOnSN_Fun(string strSN)
        {
            Cls_RelayInfo myObj = new Cls_RelayInfo();

            if (Cls_Public.arrRelayModuleList.Count > 0)
            {
                foreach (Cls_RelayInfo ClsPara in Cls_Public.arrRelayModuleList)
                {
                    // The loop does not stop at a match, so with duplicate SNs the last one is
                    // returned.
                    if (ClsPara.SN == strSN)
                    {
                        myObj = (Cls_RelayInfo)Cls_Public2.Clone_Fun(ClsPara);
                    }
                }
            }

            return myObj;
        }

        /// <summary>
        /// Turns a comma-separated SN group into arrProRelayModuleList entries numbered $Relay$1,
        /// $Relay$2 and so on; only the in-memory list is filled.
        /// </summary>
        public string RGroupToProRelayListFile_Fun(string strGroup)
        {
            Cls_Public.arrProRelayModuleList.Clear();

            try
            {
                Cls_Project PP1 = new Cls_Project();

                string strMFR = PP1.GetParaValue_Fun("Equip", "RelayMFR");
                string strSort = PP1.GetParaValue_Fun("Equip", "RelaySort");
                string strRelayPath = PP1.GetParaValue_Fun("Equip", "RelayPath");

                string[] lstG1 = strGroup.Split(',');

                string strSortedGroup = "";

                // Reorders the group into catalog order while keeping duplicates: catalog [A,B]
                // and group "B,A,B," give "A,B,B,". SNs missing from the catalog are dropped.
                foreach (Cls_RelayInfo myObj in Cls_Public.arrRelayModuleList)
                {
                    for (int i = 0; i <= (lstG1.Length - 1); i++)
                    {
                        if (myObj.SN == lstG1[i])
                        {
                            strSortedGroup = strSortedGroup + lstG1[i] + ",";
                        }
                    }
                }

                int n = 0;
                string[] lstG2 = strSortedGroup.Split(',');
                // Each SN then yields one entry per catalog item with that SN, numbered in
                // sequence: "A,B,B," gives A=$Relay$1, B=$Relay$2 and B=$Relay$3.
                for (int i = 0; i <= (lstG2.Length - 1); i++)
                {
                    foreach (Cls_RelayInfo myObj in Cls_Public.arrRelayModuleList)
                    {
                        if (lstG2[i] == myObj.SN)
                        {
                            Cls_ProRelayIndex ProRelay1P = new Cls_ProRelayIndex();

                            ProRelay1P.Kind = myObj.Kind;
                            // MFR, Sort and Path come from the project Equip settings rather than
                            // the catalog entry, so all entries share them.
                            ProRelay1P.MFR = strMFR;
                            ProRelay1P.Sort = strSort;
                            ProRelay1P.Path = strRelayPath;
                            n = n + 1;
                            ProRelay1P.PosID = "$Relay$" + n.ToString();
                            ProRelay1P.SN = myObj.SN;
                            ProRelay1P.File = myObj.File;

                            Cls_Public.arrProRelayModuleList.Add(ProRelay1P);
                        }
                    }
                }
            }

            catch (Exception err)
            {
                return Cls_Public2.ExceptionHandle_Fun(err);
            }
            return "OK";
        }

        /// <summary>
        /// Rebuilds the project relay list from the index file in catalog order and renumbers
        /// PosIDs from $Relay$1.
        /// </summary>
        public string ProRelayListReorder_Fun()
        {
            try
            {
                GetProRelayList_Fun();

                string strGroup = "";
                // The outer loop over the catalog fixes the order; a project SN absent from the
                // catalog is dropped from the new list.
                foreach (Cls_RelayInfo myRelay in Cls_Public.arrRelayModuleList)
                {
                    foreach (Cls_ProRelayIndex myProRelay in Cls_Public.arrProRelayModuleList)
                    {
                        if (myRelay.SN == myProRelay.SN)
                        { strGroup = strGroup + myProRelay.SN + ","; }
                    }
                }

                // The index file is deleted and the list refilled only in memory, so the file
                // stays absent until a create method writes it again.
                Cls_Public2.FileDelete_Fun(Cls_Path.ProRelayListPathFinal);

                RGroupToProRelayListFile_Fun(strGroup);
            }
            catch (Exception err)
            {
                return Cls_Public2.ExceptionHandle_Fun(err);
            }

            return "OK";

        }
        /// <summary>
        /// Copies each indexed module file, found from Path under SysBasicPath, to the relay output
        /// folder as PosID.xml and overwrites any existing copy; the first failed copy stops the
        /// rest.
        /// </summary>
        public string CreateAllPorjectRelay_Fun()
        {
            try
            {
                string strFileSource;
                string strFileTarget;

                bool x;

                foreach (Cls_ProRelayIndex myProRelayIndex in Cls_Public.arrProRelayModuleList)
                {
                    // A "\" is inserted between Path and File here, whereas the loaders above join
                    // the pieces directly.
                    strFileSource = Cls_Path.SysBasicPath + myProRelayIndex.Path + @"\" + myProRelayIndex.File + @".xml";//Source
                    strFileTarget = Cls_Path.ProOutputRelayPathFinal + myProRelayIndex.PosID + @".xml";//Target
                    x = true;

                    System.IO.File.Copy(strFileSource, strFileTarget, x);
                }

            }

            catch (Exception err)
            {
                return Cls_Public2.ExceptionHandle_Fun(err);
            }

            return "OK";
        }

        
    }

    //Level :2 功能聚集地

    public class Cls_RelayClear:Cls_Relay
    {
        public Cls_RelayClear()
        {

        }

        /// <summary>
        /// Prunes each output relay file so that a channel bound to a point keeps only the signal
        /// children that name that point's signal.
        /// </summary>
        public string Run()
        {
            try
            {
                // Both lists are reloaded from the project files before pruning. Each PosID.xml
                // must already exist in the output folder, because a missing one throws and stops
                // the run.
                Cls_Point.GetProPointList_Fun();
                GetProRelayList_Fun();

                string strFile;

                XmlDocument xmlDoc;
                XmlElement XmlRoot;

                string strChannelSort;
                string strChNO;

                string strLastSig;

                string strFlag;

                string strValue;

                foreach (Cls_ProRelayIndex myRelayIndex in Cls_Public.arrProRelayModuleList)
                {
                    strFile = Cls_Path.ProOutputRelayPathFinal + myRelayIndex.PosID+".xml";
                    xmlDoc = new XmlDocument();
                    xmlDoc.XmlResolver = null;
                    xmlDoc.Load(strFile);
                    XmlRoot = xmlDoc.DocumentElement;

                    XmlNodeList myChN = xmlDoc.SelectNodes("Module/ChannelList/Channel");
                    foreach (XmlElement xmlChN in myChN)
                    {
                        strChNO = xmlChN.GetAttribute("Order");
                        strChannelSort = xmlChN.GetAttribute("Sort");
                        // The key has the same form RelayIntoPPL_Fun writes into Relay_Ch: PosID
                        // "$Relay$2" and Order "1" give "$Relay$2.Ch1".
                        strLastSig = myRelayIndex.PosID + ".Ch" + strChNO;
                        strFlag = "";
                        strValue = "";

                        foreach (Cls_PointInfo myPoint in Cls_Public.arrProPointList)
                        {
                            // There is no break here, so when several points share the channel the
                            // last one's LastSigID is used.
                            if (myPoint.Relay_Ch == strLastSig)
                            {
                                strValue = myPoint.LastSigID;
                                strFlag = "OK";
                            }
                        }

                        // Channels with no bound point keep all their children.
                        if (strFlag == "OK")
                        {
                            // Walking from the end lets children be removed without skipping the
                            // next one.
                            for (int i = xmlChN.ChildNodes.Count - 1; i >= 0; i--)
                            {
                                XmlNode xmlNode = xmlChN.ChildNodes[i];
                                string str1=xmlNode.Attributes["Signal"].Value;
                                // A child is kept when its Signal attribute contains the point's
                                // LastSigID as a substring, so an empty LastSigID keeps
                                // everything. A child without Signal throws and ends the run, with
                                // earlier saves already on disk.
                                if (str1.Contains(strValue) == false)
                                {
                                    xmlNode.ParentNode.RemoveChild(xmlNode);
                                    // The file is saved after every single removal, so an
                                    // exception leaves the removals made so far written.
                                    xmlDoc.Save(strFile);
                                }
                            }
                        }
                    }
                }

            }

            catch (Exception err)
            {
                return Cls_Public2.ExceptionHandle_Fun(err);
            }

            return "OK";
        }
    }

    /// <summary>
    /// Chooses relay modules for the point statistics and stores the result as the project relay
    /// list.
    /// </summary>
    public class Cls_RelayForSelect : Cls_Relay
    {
        /// <summary>
        /// strCurrentGroup accumulates across calls to Run, because Run never resets it.
        /// </summary>
        public string strPresetGroup = "";
        public string strCurrentGroup = "";

        public string strBestRelay = "";

        public ArrayList arrRelayListTemp = new ArrayList();
        public ArrayList arrGroupList = new ArrayList();

        /// <summary>
        /// Loads the signal and point lists and builds arrStatsForPoint, whose Count and MatchCount
        /// Run consumes.
        /// </summary>
        public Cls_RelayForSelect()
        {
            Cls_Signal.GetSignalList_Fun();

            Cls_Point.GetProPointList_Fun();
            Cls_Public2.StatsForPointForInit_Fun();
        }

        public string Run()
        {
            // strMsg3 is set to the catalog size, for example "12" for twelve modules.
            Cls_Public.strMsg3 = Cls_Public.arrRelayModuleList.Count.ToString();

            try
            {
                foreach (Cls_StatsItemForPoint myStatusItem in Cls_Public.arrStatsForPoint)
                {
                    // Only statistics for signals of kind "Relay" are served.
                    if (myStatusItem.Signal.Signal != "Relay") { continue; }

                    strBestRelay = "";

                    // The first catalog module with an equal Power wins, so catalog order decides
                    // among modules with the same Power.
                    foreach (Cls_RelayInfo myRelayItem in Cls_Public.arrRelayModuleList)
                    {
                        if (myRelayItem.Power == myStatusItem.Signal.Power) 
                        {
                            // strBestRelay is reset per item, so an item with no match is
                            // skipped.
                            strBestRelay = myRelayItem.SN;
                            break;
                        }
                    }

                    if (strBestRelay == "") { continue; }

                    // One SN is appended per unmatched point, each relay counting for a single
                    // point. Count 3, MatchCount 0 and SN "R1" append "R1,R1,R1," and leave
                    // MatchCount at 3, so a second Run adds nothing for that item.
                    while (myStatusItem.Count > myStatusItem.MatchCount)
                    {
                        strCurrentGroup = strCurrentGroup + strBestRelay + ",";
                        myStatusItem.MatchCount++;
                    }



                }

                // The group is reordered into catalog order and numbered by
                // RGroupToProRelayListFile_Fun.
                RGroupToProRelayListFile_Fun(strCurrentGroup);
            }
            catch (Exception err)
            {
                return Cls_Public2.ExceptionHandle_Fun(err);
            }


            return "OK";
        }

    }

    /// <summary>
    /// Binds and unbinds relay channels on the project point list and writes the list back.
    /// </summary>
    public class Cls_RelayPPL : Cls_Relay
    {
        public Cls_RelayPPL()
        {
        }

        /// <summary>
        /// Clears every relay binding, then gives each project relay one point: the first unbound
        /// point whose LastSigID is contained in the module's Sig.
        /// </summary>
        public string RelayIntoPPL_Fun()
        {
            try
            {

                RelayOutPPL_Fun();

                if (Cls_Public.arrProRelayModuleList.Count > 0)
                {
                    foreach (Cls_ProRelayIndex ClsPara in Cls_Public.arrProRelayModuleList)
                    {
                        Cls_RelayInfo myObj = new Cls_RelayInfo();
                        // If the catalog lookup fails, myObj.Sig stays "", which contains no
                        // non-empty ID, so that relay binds nothing.
                        GetRelayInfo_Fun(ClsPara, myObj);

                        foreach (Cls_PointInfo myPoint in Cls_Public.arrProPointList)
                        {
                            if (myObj.Sig.Contains(myPoint.LastSigID) && myPoint.Relay_Ch == "")
                            {
                                // Only channel 1 is ever assigned, and the break limits each relay
                                // to one point.
                                myPoint.Relay_Ch = ClsPara.PosID + ".Ch1";
                                break;
                            }
                        }
                    }
                    // Points are written back only when at least one project relay exists;
                    // SetPointType_Fun runs either way.
                    Cls_Point.CreateMassPoint_Fun(Cls_Public.arrProPointList);
                }

                Cls_Point.SetPointType_Fun();

            }

            catch (Exception err)
            {
                return Cls_Public2.ExceptionHandle_Fun(err);
            }

            return "OK";
        }



        /// <summary>
        /// Removes all relay and PLC bindings and SX from the in-memory point list, which is not
        /// reloaded first, and then rewrites the point list file.
        /// </summary>
        public string RelayOutPPL_Fun()
        {
            try
            {

                foreach (Cls_PointInfo myPoint in Cls_Public.arrProPointList)
                {
                    myPoint.Relay_Ch = "";
                    myPoint.Plc_Ch = "";
                    myPoint.SX = "";
                    // Type suffixes are removed by plain replacement, so "AI:Relay:Plc" becomes
                    // "AI".
                    myPoint.Type = myPoint.Type.Replace(":Relay", "");
                    myPoint.Type = myPoint.Type.Replace(":Plc", "");
                }

                // The old file is deleted before the list is passed to CreateMassPoint_Fun.
                Cls_Public2.FileDelete_Fun(Cls_Path.ProPointListPathFinal);
                Cls_Point.CreateMassPoint_Fun(Cls_Public.arrProPointList);
            }

            catch (Exception err)
            {
                return Cls_Public2.ExceptionHandle_Fun(err);
            }

            return "OK";
        }
    }





}
