/*
 * Follows the same flow as the relay code but for Safe modules. The site SafeList.xml feeds
 * arrSafeModuleList, and each module's own file adds Data and Info. A comma-separated SN group
 * becomes arrProSafeModuleList entries numbered $Safe$n, and the project index file at
 * ProSafeListPathFinal mirrors that list. CreateAllPorjectSafe_Fun copies module files to the
 * output folder under their PosIDs, and Cls_SafeClear then trims those copies to the signals bound
 * on the project points, which requires the copies to exist. Unlike relays, each Safe module
 * carries two signal sets, FsSig with FsChNum and SsSig with SsChNum, and string-returning methods
 * catch their own exceptions and return "OK" or a message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Drawing;


namespace oneKeyOK
{
    public class Cls_Safe
    {

        public Cls_Safe()
        {
        }



        /// <summary>
        /// get Safe sort List , config for operator
        /// </summary>
        /// <returns></returns>
        public string GetSafeSortList_Fun()
        {
            // Cached like the relay sort list: a non-empty arrSafeSortList is returned as is, and
            // a load that fails midway leaves a partial list that later calls accept.
            if (Cls_Public.arrSafeSortList.Count > 0)
            {
                return "OK";
            }
            else
            {
                try
                {
                    string strXmlFile = Cls_Path.SafeSortListPathFinal;

                    Cls_Public.arrSafeSortList.Clear();
                    XmlDocument xmlDoc = new XmlDocument();
                    // A null XmlResolver keeps Load from fetching external DTDs or entities, as in
                    // every loader here.
                    xmlDoc.XmlResolver = null;
                    xmlDoc.Load(strXmlFile);
                    XmlNodeList elemList = xmlDoc.SelectNodes("SafeSortList/SafeSort");
                    
                    foreach (XmlElement xE in elemList)
                    {
                        Cls_SafeSortIndex ClsIndex = new Cls_SafeSortIndex();
                        ClsIndex.ID = xE.GetAttribute("ID");
                        ClsIndex.MFR = xE.GetAttribute("MFR");
                        ClsIndex.Dir = xE.GetAttribute("Dir");
                        ClsIndex.Name = xE.InnerText;
                        Cls_Public.arrSafeSortList.Add(ClsIndex);
                    }

                }

                catch (Exception e)
                {
                    return Cls_Public2.ExceptionHandle_Fun(e);
                }

                return "OK";
            }

        }

        /// <summary>
        /// get Safe module para,change round stru to square stru.原来的是圆形结构
        /// </summary>
        /// <param name="SafePara"></param>
        /// <returns></returns>
        public string GetDataForSafe_Fun(Cls_SafeInfo  SafePara)
        {
            try
            {
                Cls_Project ClsProject = new Cls_Project();
                string str0 = ClsProject.GetParaValue_Fun("Equip", "SafePath");
                // SafePath is joined with no separator, so it must end with one for the file name
                // to land inside that folder.
                string strXmlFile = Cls_Path.SysBasicPath + str0+ SafePara.File+ ".xml";

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(strXmlFile);
                XmlNodeList elemList = xmlDoc.SelectNodes("Module/DataList/Data");

                foreach (XmlElement xE in elemList)
                {
                    Cls_Data ClsData = new Cls_Data();
                    ClsData.Sort = xE.GetAttribute("Sort");
                    ClsData.Unit = xE.GetAttribute("Unit");
                    ClsData.Info = xE.GetAttribute("Info");
                    ClsData.Value = xE.InnerText;
                    // Entries are appended, so a second call on the same object duplicates
                    // DataList.
                    SafePara.DataList.Add(ClsData);
                }

            }
            catch (Exception e)
            {
                return Cls_Public2.ExceptionHandle_Fun(e);
            }

            return "OK";
        }

        /// <summary>
        /// For the Safe module file
        /// </summary>
        /// <param name="SafePara"></param>
        /// <returns></returns>
        public string GetInfoForSafe_Fun(Cls_SafeInfo SafePara)
        {
            try
            {
                Cls_Project ClsProject = new Cls_Project();
                string str0 = ClsProject.GetParaValue_Fun("Equip", "SafePath");
                string strXmlFile = Cls_Path.SysBasicPath +str0 + SafePara.File+ ".xml";

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(strXmlFile);
                XmlNodeList elemList = xmlDoc.SelectNodes("/Module/Info/*");


                // Only PosID, SN, Name_N, Size_N and DrawingSize are read and unknown children are
                // ignored; a repeated child overwrites the earlier value.
                foreach (XmlNode xN in elemList)
                {
                    // write data
                    if (xN.Name == "PosID") SafePara.Info.PosID = xN.InnerText;
                    if (xN.Name == "SN") SafePara.Info.SN = xN.InnerText;
                    if (xN.Name == "Name_N") SafePara.Info.Name = xN.InnerText;
                    if (xN.Name == "Size_N") SafePara.Info.Size = xN.InnerText;
                    if (xN.Name == "DrawingSize") SafePara.Info.DrawingSize = xN.InnerText;
                }


            }
            catch (Exception e)
            {
                return Cls_Public2.ExceptionHandle_Fun(e);
            }

            return "OK";
        }
        /// <summary>
        /// From site SafeList.xml
        /// </summary>
        /// <returns></returns>
        public string GetSafeInfoList_Fun()
        {

            try
            {
                Cls_Project ClsProject = new Cls_Project();
                string str0 = ClsProject.GetParaValue_Fun("Equip", "SafePath");
                string strPath = Cls_Path.SysBasicPath + str0+"SafeList.xml";                
                if (strPath == "")
                {
                    return "SafeList.xml路径为空！";
                }

                // The list is cleared before the existence check, so a missing file also leaves
                // the list empty.
                Cls_Public.arrSafeModuleList.Clear();

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;

                if (!File.Exists(strPath))
                {
                    return "ProSafeList.xml路径错误！";
                }

                xmlDoc.Load(strPath);
                XmlNodeList elemList = xmlDoc.SelectNodes("SafeList/Safe");

                foreach (XmlNode xN in elemList)
                {
                    Cls_SafeInfo Para = new Cls_SafeInfo();
                    // All nine attributes must exist; a missing one throws and leaves the entries
                    // read so far in the list.
                    Para.Kind = xN.Attributes["Kind"].Value;
                    Para.Sort = xN.Attributes["Sort"].Value;
                    Para.SN = xN.Attributes["SN"].Value;
                    Para.File = xN.Attributes["File"].Value;
                    Para.FsSig = xN.Attributes["FsSig"].Value;
                    // Both channel counts must parse as 16-bit integers. Cls_SafeForSelect keeps
                    // only modules where FsChNum equals SsChNum.
                    Para.FsChNum = Convert.ToInt16(xN.Attributes["FsChNum"].Value);
                    Para.SsSig = xN.Attributes["SsSig"].Value;
                    Para.SsChNum = Convert.ToInt16(xN.Attributes["SsChNum"].Value);
                    Para.SigRule = xN.Attributes["SigRule"].Value;

                    // Both result strings are discarded, so a bad module file still adds the
                    // entry, with an empty DataList or Info.
                    GetDataForSafe_Fun(Para);
                    GetInfoForSafe_Fun(Para); // read Para.File+".xml"                  

                    Cls_Public.arrSafeModuleList.Add(Para);

                }

            }
            catch (Exception e)
            {
                return Cls_Public2.ExceptionHandle_Fun(e);
            }
            return "OK";
        }

        /// <summary>
        /// Create ProSafeList.xml in System 
        /// </summary>
        /// <param name="ClsPara"></param>
        /// <returns></returns>
        public string CreateProSafeIndex_Fun(Cls_ProSafeIndex ClsPara)
        {
            // Appends one Safe entry, including RackID, to the project index, first creating the
            // file with a SafeList root if needed; duplicate PosIDs are not checked.
            string strPath = Cls_Path.ProSafeListPathFinal;
                       
            try
            {
                if (!File.Exists(strPath))
                {
                    Cls_XML.CreateXML_Fun(strPath, "SafeList");
                }

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(strPath);

                XmlElement root = xmlDoc.DocumentElement;

                XmlElement elem1 = xmlDoc.CreateElement("element", "Safe", "");

                elem1.SetAttribute("Kind",ClsPara.Kind);
                elem1.SetAttribute("MFR", ClsPara.MFR);
                elem1.SetAttribute("Sort", ClsPara.Sort);
                elem1.SetAttribute("Path", ClsPara.Path);
                elem1.SetAttribute("PosID", ClsPara.PosID);
                elem1.SetAttribute("RackID", ClsPara.RackID);
                elem1.SetAttribute("SN", ClsPara.SN);
                elem1.InnerText = ClsPara.File;
                root.AppendChild(elem1);

                xmlDoc.Save(strPath);
            }

            catch (Exception e)
            {
                return Cls_Public2.ExceptionHandle_Fun(e);
            }

            return "OK";            
        }

        /// <summary>
        /// Create ProSafeList.xml in System,save arr1P to ProSafeList.xml
        /// </summary>
        /// <param name="arr1P"></param>
        /// <returns></returns>
        public string CreateProSafeIndex2_Fun(ArrayList arr1P)
        {
            // Appends every entry of arr1P and saves once. An empty list still creates or rewrites
            // the file, and an element of another type throws before saving.
            string strPath = Cls_Path.ProSafeListPathFinal;

            try
            {
                if (!File.Exists(strPath))
                {
                    Cls_XML.CreateXML_Fun(strPath, "SafeList");
                }

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(strPath);

                XmlElement root = xmlDoc.DocumentElement;

                foreach (Cls_ProSafeIndex ClsPara in arr1P)
                {
                    XmlElement elem1 = xmlDoc.CreateElement("element", "Safe", "");

                    elem1.SetAttribute("Kind", ClsPara.Kind);
                    elem1.SetAttribute("MFR", ClsPara.MFR);
                    elem1.SetAttribute("Sort", ClsPara.Sort);
                    elem1.SetAttribute("Path", ClsPara.Path);
                    elem1.SetAttribute("PosID", ClsPara.PosID);
                    elem1.SetAttribute("RackID", ClsPara.RackID);
                    elem1.SetAttribute("SN", ClsPara.SN);
                    elem1.InnerText = ClsPara.File;
                    root.AppendChild(elem1);
                }

                xmlDoc.Save(strPath);
                    
            }

            catch (Exception e)
            {
                return Cls_Public2.ExceptionHandle_Fun(e);
            }

            return "OK";
        }

        /// <summary>
        ///read  Cls_Public.arrProSafeModuleList
        /// </summary>
        /// <returns></returns>
        public string GetProSafeList_Fun()
        {
            try
            {
                // With the list-output flag "0", nothing is read and arrProSafeModuleList keeps
                // its current contents.
                if (Cls_ProjectPara.ProgramControl_ListFileOutputFlag == "0")
                {
                    return "OK";  // app will go on
                }

                string strPath = Cls_Path.ProSafeListPathFinal;
             
                Cls_Public.arrProSafeModuleList.Clear();
              
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;

                if (!File.Exists(strPath))
                {
                    Cls_XML.CreateXML_Fun(strPath, "SafeList");
                }

                xmlDoc.Load(strPath);
                XmlNodeList elemList = xmlDoc.SelectNodes("SafeList/Safe");

                foreach (XmlElement xE in elemList)
                {
                    Cls_ProSafeIndex ClsIndex = new Cls_ProSafeIndex();
                    ClsIndex.Kind=xE.GetAttribute("Kind");
                    ClsIndex.MFR = xE.GetAttribute("MFR");
                    ClsIndex.Sort = xE.GetAttribute("Sort");
                    ClsIndex.Path = xE.GetAttribute("Path");
                    ClsIndex.PosID = xE.GetAttribute("PosID");
                    // RackID is read back here, so it survives a reload of the safe index.
                    ClsIndex.RackID = xE.GetAttribute("RackID");
                    ClsIndex.SN = xE.GetAttribute("SN");
                    ClsIndex.File = xE.InnerText;
                    Cls_Public.arrProSafeModuleList.Add(ClsIndex);                   
                }

            }

            catch (Exception e)
            {
                return Cls_Public2.ExceptionHandle_Fun(e);
            }

            return "OK";
        }

        public string DeleteSafeIndex_Fun(string posID)
        {
            try
            {
                string strPath = Cls_Path.ProSafeListPathFinal; 
           
                if (!File.Exists(strPath))
                {
                    return "ProSafeList.xml不存在！";
                }

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(strPath);

                XmlElement root = xmlDoc.DocumentElement;
                // first matching node, delete node data quickly in our case
                XmlNode xN = null;
                // A null posID is compared as "", so it matches entries whose PosID is empty or
                // missing, since GetAttribute returns "" for those; only the first match is taken.
                foreach (XmlElement xE in xmlDoc.SelectNodes("//Safe"))
                {
                    if (xE.GetAttribute("PosID") == (posID ?? ""))
                    {
                        xN = xE;
                        break;
                    }
                }
                if (xN != null)
                {
                    // RemoveChild on the root requires the match to be a direct child of the root;
                    // a deeper Safe element throws and the caught message is returned.
                    root.RemoveChild(xN);
                    xmlDoc.Save(strPath);
                }
            }

            catch (Exception e)
            {
                return Cls_Public2.ExceptionHandle_Fun(e);
            }
                     
            return "OK";
        }

        public string GetSafeInfo_Fun(Cls_ProSafeIndex ClsPara1,Cls_SafeInfo ClsPara2)
        {
            try
            {
               
                // Reads the site SafeList.xml under ClsPara1.Path; only the scalar fields reach
                // ClsPara2.
                string strPath = Cls_Path.SysBasicPath+ClsPara1.Path+"SafeList.xml"; 
                
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;

                //读指定的某一个分支
                xmlDoc.Load(strPath);
                // If no entry's SN matches, n stays null and the first field copy throws, so the
                // caught message is returned with ClsPara2 unchanged.
                XmlNode n = null;
                foreach (XmlElement xE in xmlDoc.SelectNodes("SafeList/Safe"))
                {
                    if (xE.GetAttribute("SN") == (ClsPara1.SN ?? ""))
                    {
                        n = xE;
                        break;
                    }
                }

                //读到ClsPara2中去
                ClsPara2.Kind = n.Attributes["Kind"].Value;
                ClsPara2.Sort = n.Attributes["Sort"].Value;
                ClsPara2.SN = n.Attributes["SN"].Value;
                ClsPara2.File = n.Attributes["File"].Value;
                ClsPara2.FsSig = n.Attributes["FsSig"].Value;
                ClsPara2.FsChNum = Convert.ToInt16(n.Attributes["FsChNum"].Value);
                ClsPara2.SsSig = n.Attributes["SsSig"].Value;
                ClsPara2.SsChNum = Convert.ToInt16(n.Attributes["SsChNum"].Value);
                ClsPara2.SigRule = n.Attributes["SigRule"].Value;

            }

            catch (Exception e)
            {
                return Cls_Public2.ExceptionHandle_Fun(e);
            }

            return "OK";
        }

        /// <summary>
        /// Returns what Cls_Public2.Clone_Fun gives for the last catalog entry with that SN, or a
        /// fresh empty Cls_SafeInfo if none matches.
        /// </summary>
        public Cls_SafeInfo GetSafeInfoOnSN_Fun(string strSN)
        {
            Cls_SafeInfo para = new Cls_SafeInfo();
            if (Cls_Public.arrSafeModuleList.Count > 0)
            {
                foreach (Cls_SafeInfo cls in Cls_Public.arrSafeModuleList)
                {

                    if (cls.SN == strSN)
                    {
                        //cls.PosID 空
                        para = (Cls_SafeInfo)(Cls_Public2.Clone_Fun(cls)); //如何进行类的复制
                    }
                }
            }
            return para;
        }
        

        /// <summary>
        /// Save the SafeInfo to 'Cls_Public.arrProSafeModuleList'， 
        /// 作用是：按原本的顺序来产生，可无规律浮动
        /// in oneProject's Check process, 'Safe' should be keep O.K with rack
        /// </summary>
        /// <param name="strGroup"></param>
        /// <returns></returns>
        public string SGroupToProSafeListFile_Fun(string strGroup)
        {           
            // The list is cleared before the try block, so a failed build leaves it empty or
            // partly filled.
            Cls_Public.arrProSafeModuleList.Clear(); //first clear
            //contral the 'Safe' Module location in the screen.
            try
            {
                Cls_Project ClsProject = new Cls_Project();
                string str0 = ClsProject.GetParaValue_Fun("Equip", "SafeMFR");
                string str1 = ClsProject.GetParaValue_Fun("Equip", "SafeSort");
                // MFR, Sort and Path come from the project Equip settings and are shared by every
                // entry.
                string str2 = ClsProject.GetParaValue_Fun("Equip", "SafePath");

                string str = strGroup;
                string[] s = str.Split(',');
                string strAssignSN = ""; // used assigned Safe SN
                foreach (Cls_SafeInfo cls in Cls_Public.arrSafeModuleList)
                {
                    for (int i = 0; i <= s.Length - 1; i++)
                    {  
                        if (cls.SN == s[i])
                        {
                            strAssignSN = strAssignSN + s[i] + ",";
                        }
                    }
                }

                // 实现：在ProSafeList.xml目录中生成按Site的SafeList.xml目录中
                // 定义的基本顺序来进行  2008-8-7

                int j = 0;
                string[] sResult;
                sResult = strAssignSN.Split(',');

                // Entries follow the order of strGroup itself, not the catalog: catalog [A,B] and
                // group "B,A,B," give B=$Safe$1, A=$Safe$2 and B=$Safe$3. An SN not in the catalog
                // yields nothing, and duplicate catalog SNs make one group item yield several
                // entries.
                for (int i = 0; i <= s.Length - 1; i++)
                {
                    foreach (Cls_SafeInfo cls in Cls_Public.arrSafeModuleList)
                    {
                        if (s[i] == cls.SN)
                        {

                            Cls_ProSafeIndex ClsIndex = new Cls_ProSafeIndex();
                            ClsIndex.Kind = cls.Kind;
                            ClsIndex.MFR = str0;
                            ClsIndex.Sort = str1;
                            ClsIndex.Path = str2;

                            j = j + 1;
                            ClsIndex.PosID = "$Safe$" + j.ToString();
                            ClsIndex.SN = cls.SN;
                            ClsIndex.File = cls.File;
                            Cls_Public.arrProSafeModuleList.Add(ClsIndex);

                        }
                    }

                }



            }

            catch (Exception e)
            {
                return Cls_Public2.ExceptionHandle_Fun(e);
            }

            return "OK";

        }

        //  ProSafeList.xml reoder
        public string ProSafeListReorder_Fun()
        {

            try
            {
                string strSN = "";
                // Works on the in-memory arrProSafeModuleList without reloading the file. The
                // outer loop over the catalog puts the SNs in catalog order, and
                // SGroupToProSafeListFile_Fun keeps that order, so PosIDs are renumbered from
                // $Safe$1 in catalog order.
                foreach (Cls_SafeInfo cls1 in Cls_Public.arrSafeModuleList)
                {   //for chose assigned SafeModule SN
                    foreach (Cls_ProSafeIndex ClsIndex in Cls_Public.arrProSafeModuleList)
                    {
                        if (cls1.SN == ClsIndex.SN)
                        {
                            strSN = strSN + ClsIndex.SN + ",";
                        }
                    }
                }

                // The index file is deleted and only the list in memory is refilled, so the file
                // stays absent until a create method writes it.
                Cls_Public2.FileDelete_Fun(Cls_Path.ProSafeListPathFinal);
                SGroupToProSafeListFile_Fun(strSN);
            }
            catch (Exception e)
            {
               return Cls_Public2.ExceptionHandle_Fun(e);
            }

            return "OK";
        }

        public string CreateAllPorjectSafe_Fun()
        {

            try
            {
                foreach (Cls_ProSafeIndex cls in Cls_Public.arrProSafeModuleList)
                {                    
                    // Each file is copied to the safe output folder as PosID.xml, overwriting any
                    // existing copy; the first failure stops the loop.
                    string strSource = Cls_Path.SysBasicPath + cls.Path + @"\" + cls.File + @".xml";
                    string strDest = Cls_Path.ProOutputSafePathFinal + cls.PosID + @".xml";
                    bool IsCover=true;

                    File.Copy(strSource, strDest,IsCover);
                }


            }
            catch (Exception e)
            {
                return Cls_Public2.ExceptionHandle_Fun(e);
            }


            return "OK";
        }
    }


    public class Cls_SafeClear : Cls_Safe
    {

        public Cls_SafeClear()
        {
        }



        /// <summary>
        /// Prunes each output safe file. Channels marked "SysSide" are kept whole, a field channel
        /// bound to a point keeps only the children naming that point's InitSigID, and an unbound
        /// field channel is removed entirely.
        /// </summary>
        public string Run()
        {

            try
            {
                // Only the points are reloaded; arrProSafeModuleList is used as it stands in
                // memory.
                Cls_Point.GetProPointList_Fun();


                /**************************方法2***************************************/
                //测点信号的集合是： Cls_Public.arrProPointList
                //表达式： checked(点1 或 点2 或 ... 点n)
                //思路：根据安全 其配置的通道  筛其在 Cls_Public.arrPointList 中的信号

                foreach (Cls_ProSafeIndex cls in Cls_Public.arrProSafeModuleList)
                {
                    //注意，生成后再删就没有用了，因为模块还只有一个 XmlNode。故应该先删
                    //小过程：SafeClear 后存盘
                    string strPath = Cls_Path.ProOutputSafePathFinal + cls.PosID + ".xml";
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.Load(strPath);
                    XmlElement root = doc.DocumentElement;

                     XmlNodeList ChannelList = doc.SelectNodes("Module/ChannelList/Channel");

                     // ToList takes a snapshot of the channels, so removing a whole channel below
                     // does not disturb the enumeration.
                     foreach (XmlElement xE in ChannelList.Cast<XmlElement>().ToList())
                     {
                         string s1 = xE.GetAttribute("Order");
                         string s2 = xE.GetAttribute("Sort");
                         string s3 = xE.GetAttribute("Side");

                         string s4 = cls.PosID + ".Ch" + s1;

                         if (s3 == "SysSide")
                         {
                         }
                         else
                         {
                             string strflag = "";
                             string strSigID = "";//2008-10-8 将此句从循环体外移到循环体内。
                             foreach (Cls_PointInfo cls1 in Cls_Public.arrProPointList)
                             {

                                 // The key looks like "$Safe$1.Ch2". There is no break, so with
                                 // several points on one channel the last one's InitSigID is used.
                                 if (cls1.Safe_Ch == s4)
                                 {
                                     // InitSigID is used rather than LastSigID because
                                     // SafeIntoPPL_Fun replaces LastSigID with the first SsSig
                                     // part when it binds a point.
                                     strSigID = cls1.InitSigID;
                                     strflag = "OK";
                                 }
                             }

                             if (strflag == "OK")
                             {
                               
                                 // The backward walk lets children be removed without skipping
                                 // any; a child with no Signal attribute throws and ends the run.
                                 for (int i = xE.ChildNodes.Count - 1; i >= 0 ; i--)
                                 {
                                     XmlNode n = xE.ChildNodes[i];
                                     string s5 = n.Attributes["Signal"].Value;
                                     // This is a substring match, so an empty InitSigID keeps
                                     // every child.
                                     if (!s5.Contains(strSigID))
                                     {
                                         n.ParentNode.RemoveChild(n);
                                         // Saving after each removal means an exception leaves the
                                         // removals made so far written to disk.
                                         doc.Save(strPath);
                                     }
                                 }
                             }

                             if (strflag == "")
                             {
                                 xE.ParentNode.RemoveChild(xE);
                                 doc.Save(strPath);
                             }

                         }


                         
                    }

                }

            }

            catch (Exception e)
            {
                return Cls_Public2.ExceptionHandle_Fun(e);
            }
            return "OK";
        }

    }
   
}
