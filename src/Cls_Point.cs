/*
 * Keeps the project point list in step between the XML point file at
 * Cls_Path.ProPointListPathFinal and the shared in-memory list Cls_Public.arrProPointList.
 * GetProPointList_Fun fills the list from the file and resolves each point's signal through
 * Cls_Signal, so the signal library has to be loaded first. GetOnePoint_Fun and
 * ClearArrProPointList_Fun work only on that list. The create, delete, modify and type-assigning
 * methods edit the file directly and leave the list untouched, so callers must reload it to see
 * their changes. The file-touching methods return "OK" on success, and otherwise a message string
 * or the text from Cls_Public2.ExceptionHandle_Fun.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections;
using System.Security;

namespace oneKeyOK
{
    public static class Cls_Point
    {
        /// <summary>
        /// 用xml读取方法读取点datagridview
        /// </summary>
        /// <returns></returns>
        public static string GetProPointList_Fun()
        {
            // Reads every PointList/Point element into a fresh Cls_PointInfo. An attribute missing
            // from an element comes back from GetAttribute as an empty string, not null, so old
            // files lacking a newer attribute still load.
            try
            {
                string strPath = Cls_Path.ProPointListPathFinal;
                // A missing file counts as success and leaves arrProPointList as it was, so
                // entries from an earlier load are not cleared here.
                if (File.Exists(strPath) == false) { return "OK"; }

                // The list is cleared before the file is parsed. If Load throws, the list ends up
                // empty; if the loop throws, it holds only the points read before the failure.
                Cls_Public.arrProPointList.Clear();
                XmlDocument doc = new XmlDocument();
                doc.Load(strPath);
                XmlNodeList nodeList = doc.SelectNodes("PointList/Point");
                Cls_PointInfo ClsPara;
                string strSort, strSigDesc;
                foreach (XmlElement element in nodeList)
                {
                    ClsPara = new Cls_PointInfo();
                    ClsPara.ID = element.GetAttribute("ID");
                    ClsPara.InitSigID = element.GetAttribute("InitSigID");
                    ClsPara.LastSigID = element.GetAttribute("LastSigID");
                    ClsPara.Type = element.GetAttribute("Type");
                    ClsPara.SX = element.GetAttribute("SX");
                    ClsPara.Name = element.GetAttribute("Name");
                    ClsPara.SX_Ch = element.GetAttribute("SX_Ch");
                    ClsPara.Safe_Ch = element.GetAttribute("Safe_Ch");
                    ClsPara.Relay_Ch = element.GetAttribute("Relay_Ch");
                    ClsPara.Plc_Ch = element.GetAttribute("Plc_Ch");
                    ClsPara.RackID = element.GetAttribute("RackID");

                    // The file stores a point's signal as a Sort plus description pair rather than
                    // an ID. The pair is looked up in Cls_Public.arrSignalList, which
                    // Cls_Signal.GetSignalList_Fun must already have filled. Otherwise every point
                    // gets an empty default Cls_SignalInfo.
                    strSort = element.GetAttribute("Sort");
                    strSigDesc = element.GetAttribute("SigDesc");
                    ClsPara.SignalInfo = Cls_Signal.GetSignalInfoByDesc_Fun(strSort, strSigDesc);
                    Cls_Public.arrProPointList.Add(ClsPara);
                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }


        /// <summary>
        /// 获取一个点
        /// </summary>
        /// <param name="pointID"></param>
        /// <returns></returns>
        public static Cls_PointInfo GetOnePoint_Fun(string pointID)
        {
            // When no entry matches, this returns a new, empty Cls_PointInfo, so callers never get
            // null here. With duplicate IDs, the break makes the first entry in list order win.
            Cls_PointInfo ClsPara = new Cls_PointInfo();
            foreach (Cls_PointInfo ClsPara2 in Cls_Public.arrProPointList)
            {
                if (ClsPara2.ID == pointID)
                {
                    ClsPara = ClsPara2;
                    break;
                }
            }
            return ClsPara;
        }


        /// <summary>
        /// 单个创建点
        /// </summary>
        /// <param name="ClsPara"></param>
        /// <returns></returns>
        public static string CreateNewPoint_Fun(Cls_PointInfo ClsPara)
        {
            try
            {
                // The project folder comes from the UserInfo/Path project parameter and is created
                // when missing, before the point file is touched.
                Cls_Project ClsProject = new Cls_Project();
                string strPath2 = ClsProject.GetParaValue_Fun("UserInfo", "Path");
                if (!Directory.Exists(strPath2))//工程文件夹
                {
                    Directory.CreateDirectory(strPath2);
                }

                // A missing point file is first created with an empty PointList root, so the load
                // below has a root element to append to.
                string strPath = Cls_Path.ProPointListPathFinal;
                if (!File.Exists(strPath))//ProPointList
                {
                    Cls_XML.CreateXML_Fun(strPath, "PointList");
                }

                XmlDocument doc = new XmlDocument();
                doc.Load(strPath);
                // IDs must be unique in the file. An existing Point with the same ID stops the
                // call with a message string, and nothing is written.
                XmlNode node = doc.SelectSingleNode("//Point[@ID='" + ClsPara.ID + "']");
                if (node != null)
                {
                    return "点ID重复，请修改！";
                }
                else
                {
                    XmlElement root = doc.DocumentElement;
                    // Sort and SigDesc are taken from the point's SignalInfo, the same pair
                    // GetProPointList_Fun uses to resolve the signal when reading back.
                    XmlElement node2 = doc.CreateElement("element", "Point", "");
                    //往节点里写数据
                    node2.SetAttribute("Sort", ClsPara.SignalInfo.Sort);
                    node2.SetAttribute("SigDesc", ClsPara.SignalInfo.Desc);
                    node2.SetAttribute("ID", ClsPara.ID);
                    node2.SetAttribute("InitSigID", ClsPara.InitSigID);
                    node2.SetAttribute("LastSigID", ClsPara.LastSigID);
                    node2.SetAttribute("Type", ClsPara.Type);
                    node2.SetAttribute("SX", ClsPara.SX);
                    node2.SetAttribute("Name", ClsPara.Name);
                    node2.SetAttribute("SX_Ch", ClsPara.SX_Ch);
                    node2.SetAttribute("Safe_Ch", ClsPara.Safe_Ch);
                    node2.SetAttribute("Relay_Ch", ClsPara.Relay_Ch);
                    node2.SetAttribute("Plc_Ch", ClsPara.Plc_Ch);
                    node2.SetAttribute("RackID", ClsPara.RackID);

                    root.AppendChild(node2);
                    // The new point reaches the file only; arrProPointList does not contain it
                    // until GetProPointList_Fun is run again.
                    doc.Save(strPath);
                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }


        /// <summary>
        /// 批量生成点
        /// </summary>
        /// <param name="arrPara"></param>
        /// <returns></returns>
        public static string CreateMassPoint_Fun(ArrayList arrPara)
        {
            // Rewrites the whole point file from arrPara as hand-built XML lines, with an opening
            // Point tag and a separate closing tag for each point, instead of editing the existing
            // document. Unlike CreateNewPoint_Fun, no check is made for repeated IDs, so
            // duplicates in arrPara are written as they are.
            ArrayList arr = new ArrayList();
            string str = "";
            try
            {

                Cls_Project ClsProject = new Cls_Project();
                string strPath2 = ClsProject.GetParaValue_Fun("UserInfo", "Path");
                if (!Directory.Exists(strPath2))//工程文件夹
                {
                    Directory.CreateDirectory(strPath2);
                }
                string strPath = Cls_Path.ProPointListPathFinal;

                //打开新文件，写入一行
                arr.Add("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
                // Attributes are written in the same order CreateNewPoint_Fun uses, so
                // GetProPointList_Fun reads either kind of file the same way.
                arr.Add("<PointList>");

                //写入字段内容
                foreach (Cls_PointInfo ClsPara in arrPara)
                {
                    // Values are XML-escaped before being joined in, so a quote, < or & inside
                    // any field is kept as data.
                    str = "<Point Sort=\"" + SecurityElement.Escape(ClsPara.SignalInfo.Sort);
                    str = str + "\" SigDesc=\"" + SecurityElement.Escape(ClsPara.SignalInfo.Desc);
                    str = str + "\" ID=\"" + SecurityElement.Escape(ClsPara.ID);
                    str = str + "\" InitSigID=\"" + SecurityElement.Escape(ClsPara.InitSigID);
                    str = str + "\" LastSigID=\"" + SecurityElement.Escape(ClsPara.LastSigID);
                    str = str + "\" Type=\"" + SecurityElement.Escape(ClsPara.Type);
                    str = str + "\" SX=\"" + SecurityElement.Escape(ClsPara.SX);
                    str = str + "\" Name=\"" + SecurityElement.Escape(ClsPara.Name);
                    str = str + "\" SX_Ch=\"" + SecurityElement.Escape(ClsPara.SX_Ch);
                    str = str + "\" Safe_Ch=\"" + SecurityElement.Escape(ClsPara.Safe_Ch);
                    str = str + "\" Relay_Ch=\"" + SecurityElement.Escape(ClsPara.Relay_Ch);
                    str = str + "\" Plc_Ch=\"" + SecurityElement.Escape(ClsPara.Plc_Ch);
                    str = str + "\" RackID=\"" + SecurityElement.Escape(ClsPara.RackID) + "\">";
                    arr.Add(str);

                    str = "</Point>";
                    arr.Add(str);
                }

                // With an empty arrPara the file holds only the declaration, an opening
                // <PointList> line and this closing line.
                arr.Add("</PointList>");


                //生成文件
                Cls_Public2.FileDelete_Fun(strPath);
                // FileDelete_Fun is called on the path before Write4_Fun writes the collected
                // lines to it, so the file content comes only from this call's list.
                Cls_ToCSV.Write4_Fun(strPath, arr);
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }

        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="pointID"></param>
        /// <returns></returns>
        public static string DeletePoint_Fun(string pointID)
        {
            // Only the first Point with the given ID is removed. An ID with no match leaves the
            // file untouched and still returns OK, so OK does not prove that something was
            // deleted.
            try
            {
                string strPath = Cls_Path.ProPointListPathFinal;
                if (!File.Exists(strPath))
                {
                    return "ProPointList.xml不存在！";
                }
                XmlDocument doc = new XmlDocument();
                doc.Load(strPath);
                XmlElement root = doc.DocumentElement;
                XmlNode node = doc.SelectSingleNode("//Point[@ID='" + pointID + "']");
                if (node != null)
                {
                    // RemoveChild on the root works only when the match is a direct child of
                    // PointList, which is where both create methods place points; any other
                    // position throws into the catch.
                    root.RemoveChild(node);
                    doc.Save(strPath);
                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }


        /// <summary>
        /// 修改点
        /// </summary>
        /// <param name="pointID"></param>
        /// <param name="strLastSigID"></param>
        /// <param name="strType"></param>
        /// <param name="strSafe_Ch"></param>
        /// <param name="strRelay_Ch"></param>
        /// <param name="strPlc_Ch"></param>
        /// <param name="strSX_Ch"></param>
        /// <param name="strSX"></param>
        /// <returns></returns>
        public static string ModPoint_Fun(string pointID, string strLastSigID, string strType, string strSafe_Ch, string strRelay_Ch, string strPlc_Ch, string strSX_Ch, string strSX)
        {
            try
            {
                string strPath = Cls_Path.ProPointListPathFinal;
                if (!File.Exists(strPath))
                {
                    return "ProPointList.xml不存在！";
                }
                XmlDocument doc = new XmlDocument();
                doc.Load(strPath);
                XmlElement root = doc.DocumentElement;
                XmlNode node = doc.SelectSingleNode("//Point[@ID='" + pointID + "']");
                // Only these seven attributes change; ID, InitSigID, Name, RackID, Sort and
                // SigDesc keep their stored values. An unknown ID changes nothing and returns OK.
                // Each attribute must already exist, because a missing one makes the indexer
                // return null and the assignment throw.
                if (node != null)
                {
                    node.Attributes["LastSigID"].Value = strLastSigID;
                    node.Attributes["Type"].Value = strType;
                    node.Attributes["Safe_Ch"].Value = strSafe_Ch;
                    node.Attributes["Relay_Ch"].Value = strRelay_Ch;
                    node.Attributes["Plc_Ch"].Value = strPlc_Ch;
                    node.Attributes["SX_Ch"].Value = strSX_Ch;
                    node.Attributes["SX"].Value = strSX;
                    doc.Save(strPath);
                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }
        //服务于设备汇总
        public static string ModPoint2_Fun(ArrayList arrPara)
        {
            try
            {
                string strPath = Cls_Path.ProPointListPathFinal;
                if (!File.Exists(strPath))
                {
                    return "ProPointList.xml不存在！";
                }
                XmlDocument doc = new XmlDocument();
                doc.Load(strPath);
                XmlElement root = doc.DocumentElement;

                XmlNode node;
                // Does the same edit as ModPoint_Fun for a whole batch and also sets RackID.
                // Points whose ID is not in the file are skipped without notice.
                foreach (Cls_PointInfo ClsPara in arrPara)
                {
                    node = doc.SelectSingleNode("//Point[@ID='" + ClsPara.ID + "']");
                    if (node != null)
                    {
                        node.Attributes["LastSigID"].Value = ClsPara.LastSigID;
                        node.Attributes["Type"].Value = ClsPara.Type;
                        node.Attributes["Safe_Ch"].Value = ClsPara.Safe_Ch;
                        node.Attributes["Relay_Ch"].Value = ClsPara.Relay_Ch;
                        node.Attributes["Plc_Ch"].Value = ClsPara.Plc_Ch;
                        node.Attributes["SX_Ch"].Value = ClsPara.SX_Ch;
                        node.Attributes["SX"].Value = ClsPara.SX;
                        node.Attributes["RackID"].Value = ClsPara.RackID;
                        // The file is saved after each matched point, so if a later point throws,
                        // the earlier changes are already on disk.
                        doc.Save(strPath);
                    }
                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }
        //自动分配点分类型
        public static string SetPointType_Fun()
        {
            try
            {
                string strPath = Cls_Path.ProPointListPathFinal;
                if (!File.Exists(strPath))
                {
                    return "ProPointList.xml不存在！";
                }
                XmlDocument doc = new XmlDocument();
                doc.Load(strPath);
                XmlElement root = doc.DocumentElement;

                // Works on the file, not on arrProPointList, so the in-memory types stay stale
                // until the list is reloaded.
                XmlNodeList nodeList = doc.SelectNodes("PointList/Point");
                string strType;
                string strSX_Ch, strSafe_Ch, strRelay_Ch, strPlc_Ch;
                foreach (XmlElement element in nodeList)
                {
                    // Type starts at Point:SX and gains :Safe, :Relay and :Plc, in that fixed
                    // order, for each non-empty channel. For example, Safe_Ch "2", Relay_Ch "" and
                    // Plc_Ch "7" give Point:SX:Safe:Plc. A point with no channels stays Point:SX.
                    strType = "Point:SX";

                    strSX_Ch = element.GetAttribute("SX_Ch");
                    strSafe_Ch = element.GetAttribute("Safe_Ch");
                    strRelay_Ch = element.GetAttribute("Relay_Ch");
                    strPlc_Ch = element.GetAttribute("Plc_Ch");
                    if (strSafe_Ch != "")
                    {
                        strType = strType + ":Safe";
                    }
                    if (strRelay_Ch != "")
                    {
                        strType = strType + ":Relay";
                    }
                    if (strPlc_Ch != "")
                    {
                        strType = strType + ":Plc";
                    }
                    element.Attributes["Type"].Value = strType;
                    // Saving inside the loop writes the file once per point, so types already set
                    // remain saved if a later element throws, for example one without a Type
                    // attribute.
                    doc.Save(strPath);
                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }

        public static string ClearArrProPointList_Fun()
        {
            try
            {
                //清空arrProPointList
                foreach (Cls_PointInfo ClsPointInfo in Cls_Public.arrProPointList)
                {
                    // Resets each in-memory point to the bare Point:SX type, the same base
                    // SetPointType_Fun starts from, and clears its channels, rack and flags. ID,
                    // Name, signal IDs, SX and SignalInfo are kept, and the point file is not
                    // changed.
                    ClsPointInfo.Type = "Point:SX";
                    ClsPointInfo.SX_Ch = "";
                    ClsPointInfo.Safe_Ch = "";
                    ClsPointInfo.Relay_Ch = "";
                    ClsPointInfo.Plc_Ch = "";
                    ClsPointInfo.RackID = "";
                    ClsPointInfo.Flag1 = "0";
                    ClsPointInfo.Flag2 = "0";
                    ClsPointInfo.Flag3 = "Single";
                    ClsPointInfo.PLCSupported = "0";
                }
            }
            catch (Exception)
            {
                // Exceptions are swallowed here, so the method always returns OK, even if only
                // part of the list was reset.
                ;
            }
            return "OK";
        }

    }
}
