/*
 * Loads rack-system definitions from XML files under the PLC path into shared lists and answers
 * lookups over a filled rack system. GetRackSysInfoList_Fun first fills
 * Cls_Public.arrRackSysIndexList from RackSysList.xml. It then reads one file per listed SN
 * through the two per-file readers and keeps the finished systems in Cls_Public.arrRackSysInfoList
 * for later calls. GetRackSysInfo_Fun hands out a copy of one entry by SN, and the other methods
 * read place assignments together with module data from Cls_Public.arrPlcModuleList. On an
 * exception the methods return the text from Cls_Public2.ExceptionHandle_Fun instead of "OK" or a
 * value.
 */
using System;
using System.Xml;
using System.IO;
using System.Windows.Forms;

namespace oneKeyOK
{
    /// <summary>
    /// 机架选型类
    /// </summary>
    public class Cls_RackSys
    {
        #region   构造函数、析构函数 

        /// <summary>
        /// 构造函数
        /// </summary>
        public Cls_RackSys()
        {
        }

        #endregion


        #region  读取xml配置文件

        /// <summary>
        /// GetRackSysIndexList_Fun
        /// </summary>
        ///  <returns>
        /// OK 表示正常，否则为错误信息
        /// </returns>
        public string GetRackSysIndexList_Fun()
        {
            // The shared index list is cleared before the file is loaded, so a failed load leaves
            // it empty or holding only the SNs read so far. Each RackSys element's inner text
            // becomes one SN, in document order, and duplicates are kept.
            string strXmlFile;
            Cls_RackSysIndex ClsRackSysIndex;
            try
            {
                Cls_Project ClsProject = new Cls_Project();
                string strPlcPath = ClsProject.GetParaValue_Fun("Equip", "PlcPath");
                // No separator is inserted between the parts, so SysBasicPath and PlcPath must
                // each end with one for the file to be found.
                strXmlFile = Cls_Path.SysBasicPath + strPlcPath +"RackSysList.xml";
                Cls_Public.arrRackSysIndexList.Clear();
                XmlDocument xmlTest = new XmlDocument();
                xmlTest.Load(strXmlFile);
                XmlNodeList list1 = xmlTest.SelectNodes("RackSysList/RackSys");
                foreach (XmlElement xe1 in list1)
                {
                    ClsRackSysIndex = new Cls_RackSysIndex();

                    ClsRackSysIndex.SN = xe1.InnerText;

                    Cls_Public.arrRackSysIndexList.Add(ClsRackSysIndex);
                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }


        /// <summary>
        /// GetRackListFromRackSysFile_Fun
        /// </summary>
        ///  <returns>
        /// OK 表示正常，否则为错误信息
        /// </returns>
        public string GetRackListFromRackSysFile_Fun(string strPath, Cls_RackSysInfo ClsRackSysInfo)
        {
            // The racks are appended to ClsRackSysInfo.arrRackList without clearing it, so a
            // second call on the same object lists every rack twice. A Rack without an ID or Sort
            // attribute throws, and the catch returns the handler text while the racks read so far
            // stay in the list.
            try
            {
                string strFile = strPath;

                if (strFile == "")
                {
                    return strFile + "路径为空！";
                }

                XmlDocument xmlTest = new XmlDocument();
                if (!File.Exists(strFile))
                {
                    return strFile + "路径错误！";
                }

                xmlTest.Load(strFile);

                XmlNodeList list1 = xmlTest.SelectNodes("RackSys/RackList/Rack");
                foreach (XmlNode xe1 in list1)
                {
                    Cls_RackInfo ClsRackInfo = new Cls_RackInfo();
                    ClsRackInfo.ID = xe1.Attributes["ID"].Value;
                    ClsRackInfo.Sort = xe1.Attributes["Sort"].Value;

                    XmlNodeList list2 = xe1.SelectNodes("Place");
                    foreach (XmlElement xe2 in list2)
                    {
                        Cls_PlaceInfo ClsPlaceInfo = new Cls_PlaceInfo();
                        // GetAttribute returns an empty string for a missing attribute, so these
                        // fields become "" instead of throwing. Necessary then loses its default
                        // "0", and such a place is never treated as required.
                        ClsPlaceInfo.Pos = xe2.GetAttribute("Pos");
                        ClsPlaceInfo.Constraint = xe2.GetAttribute("Constraint");
                        ClsPlaceInfo.Necessary = xe2.GetAttribute("Necessary");
                        if (xe2.GetAttribute("Attribute") != null)
                        {
                            ClsPlaceInfo.Attribute = xe2.GetAttribute("Attribute");
                        }
                        ClsRackInfo.arrPlaceList.Add(ClsPlaceInfo);
                    }

                    string[] strIDGroup = ClsRackInfo.ID.Split(',');
                    for (int i = 0; i < strIDGroup.Length; i++)
                    {
                        // Every copy comes from the one ClsRackInfo built above, which already
                        // holds all the places, and only ID differs. For example, ID "1,2" with
                        // three Place elements gives racks "1" and "2", each with three places.
                        Cls_RackInfo ClsRackInfoPara = (Cls_RackInfo)Cls_Public2.Clone_Fun(ClsRackInfo);
                        ClsRackInfoPara.ID = strIDGroup[i];
                        ClsRackSysInfo.arrRackList.Add(ClsRackInfoPara);
                    }
                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return "OK";
        }

        /// <summary>
        /// GetConstraintListFromRackSysFile_Fun
        /// </summary>
        ///  <returns>
        /// OK 表示正常，否则为错误信息
        /// </returns>
        public string GetConstraintListFromRackSysFile_Fun(string strPath, Cls_RackSysInfo ClsRackSysInfo)
        {
            // Adds one Cls_ConstraintInfo per Item under RackSys/ConstraintList, in document
            // order, without clearing the target list. An Item without Sort or Para throws, and
            // the handler text is returned.
            try
            {
                string strFile = strPath;

                if (strFile == "")
                {
                    return strFile + "路径为空！";
                }

                XmlDocument xmlTest = new XmlDocument();
                if (!File.Exists(strFile))
                {
                    return strFile + "路径错误！";
                }

                xmlTest.Load(strFile);

                XmlNodeList list1 = xmlTest.SelectNodes("RackSys/ConstraintList/Item");
                foreach (XmlNode xe1 in list1)
                {
                    Cls_ConstraintInfo ClsConstraintInfo = new Cls_ConstraintInfo();
                    ClsConstraintInfo.Sort = xe1.Attributes["Sort"].Value;
                    ClsConstraintInfo.Para = xe1.Attributes["Para"].Value;

                    ClsRackSysInfo.arrConstraintList.Add(ClsConstraintInfo);
                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return "OK";
        }



        /// <summary>
        /// GetRackSysInfoList_Fun
        /// </summary>
        ///  <returns>
        /// OK 表示正常，否则为错误信息
        /// </returns>
        public string GetRackSysInfoList_Fun()
        {
            // The index is reloaded on every call, but once the shared info list has entries it is
            // returned as it stands. Edits to the XML files are therefore not seen while that list
            // stays filled.
            try
            {
                Cls_Project ClsProject = new Cls_Project();
                string strPlcPath = ClsProject.GetParaValue_Fun("Equip", "PlcPath");

                // Its return text is not checked, so the loop below works only with whatever SNs
                // the index list holds after the call.
                GetRackSysIndexList_Fun();

                if (Cls_Public.arrRackSysInfoList.Count > 0)
                {
                    return "OK";
                }

                foreach (Cls_RackSysIndex item in Cls_Public.arrRackSysIndexList)
                {
                    Cls_RackSysInfo ClsRackSysInfo = new Cls_RackSysInfo();
                    // Each system is read from a file named after its SN in the same folder as
                    // RackSysList.xml; for example, SN "R1" gives "R1.xml".
                    string strFile = Cls_Path.SysBasicPath + strPlcPath + item.SN + ".xml";

                    // The path always has ".xml" on the end here, so this test never fires. A
                    // missing file stops the whole loop and empties the shared list.
                    if (strFile == "")
                    {
                        return strFile + "路径为空！";
                    }

                    XmlDocument xmlTest = new XmlDocument();
                    if (!File.Exists(strFile))
                    {
                        Cls_Public.arrRackSysInfoList.Clear();
                        return strFile + "路径错误！";
                    }

                    xmlTest.Load(strFile);

                    ClsRackSysInfo.SN = item.SN;

                    //加载机架号、位置号
                    string strResult = GetRackListFromRackSysFile_Fun(strFile, ClsRackSysInfo);

                    //加载约束
                    if (strResult == "OK")
                    {
                        strResult = GetConstraintListFromRackSysFile_Fun(strFile, ClsRackSysInfo);
                    }
                    // A failure reported by either reader empties the shared list before its text
                    // is returned, so no half-built set is kept as the cached result. The
                    // constraint reader runs only when the racks loaded.
                    if (strResult != "OK")
                    {
                        Cls_Public.arrRackSysInfoList.Clear();
                        return strResult;
                    }

                    Cls_Public.arrRackSysInfoList.Add(ClsRackSysInfo);
                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return "OK";
        }


        #endregion


        #region  基本操作

        /// <summary>
        /// GetPlcSort_Fun
        /// </summary>
        ///  <returns>
        /// 返回值
        /// </returns>
        public string GetPlcSort_Fun(string strPlcSN,string strType)
        {
            // Returns one '/'-separated part of the Kind of the module with this SN: "0", "1" or
            // "2" selects the first, second or third part, so Kind "A/B/C" with "1" gives "B". An
            // unknown SN or any other strType gives "". A later module with the same SN overrides
            // an earlier one. A Kind with too few parts throws, and the handler text is returned
            // instead of a part.
            string result = "";

            try
            {
                string[] arr1T;

                foreach (Cls_PlcInfo item in Cls_Public.arrPlcModuleList)
                {
                    if (item.SN == strPlcSN)
                    {
                        string strKind = item.Kind;
                        arr1T = strKind.Split('/');
                        if (strType == "0")
                        {
                            result = arr1T[0];
                        }
                        if (strType == "1")
                        {
                            result = arr1T[1];
                        }
                        if (strType == "2")
                        {
                            result = arr1T[2];
                        }                      
                    }             
                }           
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return result;
        }
        #endregion


        #region  机架系统基本操作

        /// <summary>
        /// GetRackSysInfo_Fun
        /// </summary>
        /// <returns>
        /// 返回值
        /// </returns>
        public Cls_RackSysInfo GetRackSysInfo_Fun(string strRackSysInfoSN)
        {
            // The entry with the given SN is passed through Cls_Public2.Clone_Fun, and the last
            // match wins if several share that SN. With no match, or after a swallowed exception,
            // the result is a new object whose SN is "", which the constraint, perfect and place
            // classes all reject.
            Cls_RackSysInfo ClsRackSysInfo = new Cls_RackSysInfo();

            try
            {
                GetRackSysInfoList_Fun();

                foreach (Cls_RackSysInfo item in Cls_Public.arrRackSysInfoList)
                {
                    if (item.SN == strRackSysInfoSN)
                    {
                        ClsRackSysInfo = (Cls_RackSysInfo)Cls_Public2.Clone_Fun(item);
                    }
                }
            }
            catch (Exception)
            {
            
            }

            return ClsRackSysInfo;
        }

        /// <summary>
        /// GetValueFromPlace_Fun
        /// </summary>
        /// <returns>
        /// 返回值
        /// </returns>
        public string GetValueFromPlace_Fun(Cls_RackSysInfo RackSysInfoPara,string strPos,string strSort)
        {
            // strPos has the form "rackID.PosN": the text before the first '.' must equal a rack's
            // ID, and the text after it must equal "Pos" plus the place's Pos. For example,
            // "2.Pos3" matches Pos "3" on rack "2". The placed module's DataList entry whose Sort
            // equals strSort supplies the value. The result stays "0" whenever a step finds no
            // match, so missing data counts as zero in sums.
            string result="0";
            string strSN="";
            string strPlaceID="";
            string strPlacePos="";
            try
            {
                string[] arr1T = strPos.Split('.');
                strPlaceID = arr1T[0];
                strPlacePos = arr1T[1];

                foreach (Cls_RackInfo item in RackSysInfoPara.arrRackList)
                {
                    foreach (Cls_PlaceInfo item2 in item.arrPlaceList)
                    {
                        if (item.ID == strPlaceID && "Pos"+item2.Pos == strPlacePos)
                        {
                            strSN = item2.Module_SN;
                        }
                    }
                }

                foreach (Cls_PlcInfo item in Cls_Public.arrPlcModuleList)
                {
                    if (item.SN == strSN)
                    {
                        foreach (Cls_Data item2 in item.DataList)
                        {
                            if (item2.Sort == strSort)
                            {
                                result = item2.Value.ToString();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return result;
        }

        /// <summary>
        /// GetPlaceSumFromRackSys_Fun
        /// </summary>
        /// <returns>
        /// 返回值
        /// </returns>
        public string GetPlaceSumFromRackSys_Fun(string strRackSysInfoSN)
        {
            // Counts places, filled or empty, on every rack except those whose Sort is "Virtual".
            // For example, racks with 4 and 8 places plus a Virtual rack with 2 give "12", and an
            // unknown SN gives "0".
            string result = "";
            int intSum = 0;
            try
            {
                Cls_RackSysInfo ClsRackSysInfo = new Cls_RackSysInfo();
                ClsRackSysInfo = GetRackSysInfo_Fun(strRackSysInfoSN);

                foreach (Cls_RackInfo item in ClsRackSysInfo.arrRackList)
                {
                    if (item.Sort == "Virtual")
                    {
                        continue; 
                    }
                    foreach (Cls_PlaceInfo item2 in item.arrPlaceList)
                    {
                        intSum = intSum + 1;
                    }
                }
                result = intSum.ToString();
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return result;
        }

        /// <summary>
        /// OutputSNGroupFromRackSys_Fun
        /// </summary>
        /// <returns>
        /// 返回值
        /// </returns>
        public string OutputSNGroupFromRackSys_Fun(Cls_RackSysInfo RackSysInfoPara)
        {
            // Joins the SNs of all filled places with commas, Virtual racks included, in rack and
            // place order, for example "M1,M2". The result is "" when no place is filled. This is
            // the comma form that the place and reorder Run methods split.
            string result = "";

            try
            {
                foreach (Cls_RackInfo item in RackSysInfoPara.arrRackList)
                {
                    foreach (Cls_PlaceInfo item2 in item.arrPlaceList)
                    {
                        if (item2.Module_SN != "")
                        {
                            if (result == "")
                            {
                                result = item2.Module_SN;
                            }
                            else
                            {
                                result = result + "," + item2.Module_SN;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return result;
        }

        #endregion
    }
}
