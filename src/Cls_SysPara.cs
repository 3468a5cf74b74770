/*
 * Holds global parameters as Sort, ID and Value triples in the shared Cls_Public.arrSysParaList,
 * backed by the XML file at Cls_Path.SysParaPathFinal. Read_Fun replaces the list with the file's
 * ParaList/Para entries. GetParaValue_Fun and SetParaValue_Fun work only on that list, and
 * Write_Fun copies a fixed set of UserInfo values back into the file. The calls are meant to run
 * in order: read, then get or set, then write. The class has no fields of its own, so every
 * instance works on the same static list.
 */
using System;
using System.IO;
using System.Xml;

namespace oneKeyOK
{
    public class Cls_SysPara
    {
        /// <summary>
        /// 读取全局参数的值
        /// </summary>
        /// <returns></returns>
        public string Read_Fun()
        {
            try
            {
                // The list is cleared before the file is opened, so a missing or unreadable file
                // leaves it empty rather than holding old values.
                Cls_Public.arrSysParaList.Clear();
                string sSysParaPath = Cls_Path.SysParaPathFinal;
                XmlDocument doc = new XmlDocument();
                doc.Load(sSysParaPath);
                XmlNodeList nodeList = doc.SelectNodes("ParaList/Para");
                Cls_ParaInfo ClsPara;
                foreach (XmlElement element in nodeList)
                {
                    ClsPara = new Cls_ParaInfo();
                    ClsPara.Sort = element.GetAttribute("Sort");
                    ClsPara.ID = element.GetAttribute("ID");
                    ClsPara.Value = element.GetAttribute("Value");
                    Cls_Public.arrSysParaList.Add(ClsPara);
                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }

        /// <summary>
        /// 取得参数
        /// </summary>
        /// <param name="strSort"></param>
        /// <param name="strID"></param>
        /// <returns></returns>
        public string GetParaValue_Fun(string strSort, string strID)
        {
            string strValue = "";
            try
            {
                foreach (Cls_ParaInfo ClsSysPara in Cls_Public.arrSysParaList)
                {
                    // There is no break: with duplicate Sort and ID pairs, the last entry's value
                    // is returned. An unknown pair returns an empty string, the same result as a
                    // stored empty value.
                    if (ClsSysPara.Sort == strSort && ClsSysPara.ID == strID)
                    {
                        strValue = ClsSysPara.Value;
                    }
                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return strValue;
        }

        /// <summary>
        /// 设置参数
        /// </summary>
        /// <param name="strSort"></param>
        /// <param name="strID"></param>
        /// <param name="strValue"></param>
        /// <returns></returns>
        public string SetParaValue_Fun(string strSort, string strID, string strValue)
        {
            try
            {
                foreach (Cls_ParaInfo ClsSysPara in Cls_Public.arrSysParaList)
                {
                    // Every matching entry is updated, in memory only. An unknown pair adds
                    // nothing and still returns OK, and nothing reaches the file until Write_Fun
                    // runs.
                    if (ClsSysPara.Sort == strSort && ClsSysPara.ID == strID)
                    {
                        ClsSysPara.Value = strValue;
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
        /// 更新全局参数文件
        /// </summary>
        /// <returns></returns>
        public string Write_Fun()
        {
            try
            {
                string sSysParaPath = Cls_Path.SysParaPathFinal;
                XmlDocument doc = new XmlDocument();
                doc.Load(sSysParaPath);
                // Visits every element in the file but rewrites the Value of just five UserInfo
                // entries: Author, Company, Tel, Path and PathShow. Other parameters changed
                // through SetParaValue_Fun are not saved.
                XmlNodeList nodelist = doc.SelectNodes("//*");//查找所有元素节点
                foreach (XmlElement element in nodelist)//遍历
                {
                    if (element.GetAttribute("Sort") == "UserInfo" && element.GetAttribute("ID") == "Author")
                    {
                        // The value comes from the in-memory list. If Read_Fun never loaded
                        // UserInfo/Author, GetParaValue_Fun returns an empty string and the file's
                        // stored value is overwritten with it.
                        element.SetAttribute("Value", GetParaValue_Fun("UserInfo", "Author"));
                    }
                    if (element.GetAttribute("Sort") == "UserInfo" && element.GetAttribute("ID") == "Company")
                    {
                        element.SetAttribute("Value", GetParaValue_Fun("UserInfo", "Company"));
                    }
                    if (element.GetAttribute("Sort") == "UserInfo" && element.GetAttribute("ID") == "Tel")
                    {
                        element.SetAttribute("Value", GetParaValue_Fun("UserInfo", "Tel"));
                    }
                    if (element.GetAttribute("Sort") == "UserInfo" && element.GetAttribute("ID") == "Path")
                    {
                        element.SetAttribute("Value", GetParaValue_Fun("UserInfo", "Path"));
                    }
                    if (element.GetAttribute("Sort") == "UserInfo" && element.GetAttribute("ID") == "PathShow")
                    {
                        element.SetAttribute("Value", GetParaValue_Fun("UserInfo", "PathShow"));
                    }
                }
                doc.Save(sSysParaPath);
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }
    }
}
