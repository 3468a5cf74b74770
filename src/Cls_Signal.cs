/*
 * Loads the signal library from the XML file at Cls_Path.SignalListPathFinal into the shared
 * Cls_Public.arrSignalList and answers lookups against it. GetSignalList_Fun fills the list; the
 * three lookups only scan the in-memory list, so they find nothing until it has been loaded. The
 * lookups by sort and description or by ID return a Cls_SignalInfo, or a new empty one when
 * nothing matches. GetIDForSignal_Fun returns just the ID string.
 */
using System;
using System.Xml;

namespace oneKeyOK
{
    /// <summary>
    /// 编号库
    /// </summary>
    public static class Cls_Signal
    {
        /// <summary>
        /// 获取信号列表到静态变量Cls_Public.arrSignalList中
        /// </summary>
        /// <returns>OK</returns>
        public static string GetSignalList_Fun()
        {
            // The list is loaded only once. If it already has entries, this returns OK without
            // reading the file, so a reload needs the list cleared first.
            if (Cls_Public.arrSignalList.Count > 0)
            {
                return "OK";
            }
            try
            {
                //获取信号列表
                string strPath = Cls_Path.SignalListPathFinal;

                //清空数据库
                Cls_Public.arrSignalList.Clear();

                //加载至ArrayList中
                XmlDocument doc = new XmlDocument();
                doc.Load(strPath);
                XmlNodeList nodeList = doc.SelectNodes("SignalList/Signal");
                Cls_SignalInfo ClsPara;
                foreach (XmlElement element in nodeList)
                {
                    ClsPara = new Cls_SignalInfo();
                    ClsPara.Sort = element.GetAttribute("Sort");
                    ClsPara.ID = element.GetAttribute("ID");
                    ClsPara.Type = element.GetAttribute("Type");
                    ClsPara.Signal = element.GetAttribute("Signal");
                    ClsPara.Source = element.GetAttribute("Source");
                    ClsPara.Power = element.GetAttribute("Power");
                    ClsPara.PowerConsumption = element.GetAttribute("PowerConsumption");
                    ClsPara.CableNum = element.GetAttribute("CableNum");
                    ClsPara.AssistInfo = element.GetAttribute("AssistInfo");
                    // Desc is filled from the SigDesc attribute, the same attribute name the point
                    // file uses, which lets GetSignalInfoByDesc_Fun match points to their signals.
                    ClsPara.Desc = element.GetAttribute("SigDesc");
                    Cls_Public.arrSignalList.Add(ClsPara);
                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }
        public static Cls_SignalInfo GetSignalInfoByDesc_Fun(string sortP,string descP)
        {
            Cls_SignalInfo ClsSignalInfo = new Cls_SignalInfo();
            try
            {
                foreach (Cls_SignalInfo ClsSignalInfo2 in Cls_Public.arrSignalList)
                {
                    // There is no break: when several entries share the sort and description, the
                    // last one in list order is returned.
                    if (ClsSignalInfo2.Sort == sortP && ClsSignalInfo2.Desc == descP)
                    {
                        ClsSignalInfo = ClsSignalInfo2;
                    }
                }
            }
            catch (Exception ex)
            {
                Cls_Public2.ExceptionHandle_Fun(ex); 
            }
            return ClsSignalInfo;
        }

        /// <summary>
        /// Uses the same scan as GetSignalInfoByDesc_Fun but matches on ID; the last matching entry
        /// wins, and no match gives a new empty object.
        /// </summary>
        public static Cls_SignalInfo GetSignalInfoByID_Fun(string strID)
        {
            Cls_SignalInfo ClsSignalInfo = new Cls_SignalInfo();
            try
            {
                foreach (Cls_SignalInfo ClsSignalInfo2 in Cls_Public.arrSignalList)
                {
                    if (ClsSignalInfo2.ID == strID)
                    {
                        ClsSignalInfo = ClsSignalInfo2;
                    }
                }
            }
            catch (Exception ex)
            {
                Cls_Public2.ExceptionHandle_Fun(ex); 
            }
            return ClsSignalInfo;
        }

        /// <summary>
        /// 根据点描述获取点编号
        /// </summary>
        /// <param name="strSignal"></param>
        /// <returns></returns>
        public static string GetIDForSignal_Fun(string strSignal)
        {
            string SigID = "";
            try
            {
                //去点表中寻找信号类型相符的
                foreach (Cls_SignalInfo ClsTemp2 in Cls_Public.arrSignalList)
                {
                    // Matches on the description alone and ignores Sort, so a description that
                    // appears under two sorts yields the ID of the later entry. No match gives an
                    // empty string.
                    if (ClsTemp2.Desc == strSignal)
                    {
                        SigID = ClsTemp2.ID;
                    }
                }
            }
            catch (Exception ex)
            {
                // On exception, the text from ExceptionHandle_Fun is returned in place of an ID.
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return SigID;
        }
    }
}
