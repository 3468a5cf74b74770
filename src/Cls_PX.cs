/*
 * Gathers the power channels of one rack into the shared Cls_Public.arrPowerList, and keeps the PX
 * list in Cls_Public.arrProPXList and, when enabled, in an XML file. Each module stat method takes
 * the entries of one shared module list whose RackID matches and clones them. It then loads the
 * module's output XML named after its PosID and adds each Module/Power/Channel unless an equal
 * entry is already present. These methods only append, so callers clear arrPowerList before each
 * rack, as Cls_PXForCreateAll.Run does.
 */
using System.Collections;
using System.Xml;
using System.IO;
using System;
using System.Windows.Forms;
using System.Reflection;

namespace oneKeyOK
{
    public class Cls_PX
    {
        //拉远模式，PLC模块电源指示灯

        public Cls_PX()
        {

        }

        /// <summary>
        /// Collects PLC module power channels. PowerIn and PowerOut become "PowerPlcIn" and
        /// "PowerPlcOut"; a channel with any other Sort keeps an empty Sort.
        /// </summary>
        public string PlcPowerStat_Fun(string RackID) // 获取所有PLC模块情况
        {
            try
            {
                ArrayList arrPlc = new ArrayList();

                // Matching modules are copied through Cls_Public2.Clone_Fun into a local list, and
                // the second loop reads only that list.
                foreach (Cls_ProPlcIndex item in Cls_Public.arrProPlcModuleList)
                {
                    if (item.RackID == RackID)
                    {
                        Cls_ProPlcIndex newItem = new Cls_ProPlcIndex();
                        newItem = (Cls_ProPlcIndex)Cls_Public2.Clone_Fun(item);

                        arrPlc.Add(newItem);
                    }
                }

                foreach (Cls_ProPlcIndex item in arrPlc)
                {
                    string strTemplateFilePath = "";

                    //标准模块 - 无电源

                    strTemplateFilePath = Cls_Path.ProOutputPlcPathFinal + item.PosID + ".xml";

                    // A missing or unreadable module file throws and ends the whole method. Later
                    // modules of the rack are then skipped, while channels already added stay in
                    // arrPowerList.
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.Load(strTemplateFilePath);

                    XmlNodeList xmlNodeList_One = xmlDoc.SelectNodes("Module/Power/Channel");

                    foreach (XmlElement item_One in xmlNodeList_One)
                    {
                        Cls_PowerCH oInfo = new Cls_PowerCH();

                        oInfo.Signal = item_One.GetAttribute("Signal");

                        if (item_One.GetAttribute("Sort") == "PowerIn") // 电源输入类型
                        {
                            oInfo.Sort = "PowerPlcIn";
                        }

                        if (item_One.GetAttribute("Sort") == "PowerOut") // 电源输出类型
                        {
                            oInfo.Sort = "PowerPlcOut";
                        }

                        string strPD0 = "No";

                        // Deduplicates on Sort plus Signal. Two PLC modules in one rack with a
                        // PowerIn "DC24V" channel yield one "PowerPlcIn"/"DC24V" entry. A PSDC
                        // DC24V input is kept separately because its Sort differs.
                        foreach (Cls_PowerCH item2 in Cls_Public.arrPowerList)
                        {
                            if (item2.Sort == oInfo.Sort && item2.Signal == oInfo.Signal)
                            {
                                strPD0 = "Yes";
                                break;
                            }
                        }

                        if (strPD0 == "No")
                        {
                            Cls_Public.arrPowerList.Add(oInfo);
                        }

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
        /// Same collection for arrProSafeModuleList, with files from
        /// Cls_Path.ProOutputSafePathFinal. Only PowerIn is mapped, to "PowerSafeIn". Every other
        /// channel is added with an empty Sort and deduplicated on that empty Sort plus its Signal.
        /// </summary>
        public string SafePowerStat_Fun(string RackID) // 获取所有继电器情况
        {
            try
            {
                ArrayList arrSafe = new ArrayList();

                foreach (Cls_ProSafeIndex item in Cls_Public.arrProSafeModuleList)
                {
                    if (item.RackID == RackID)
                    {
                        Cls_ProSafeIndex newItem = new Cls_ProSafeIndex();
                        newItem = (Cls_ProSafeIndex)Cls_Public2.Clone_Fun(item);

                        arrSafe.Add(newItem);
                    }
                }

                foreach (Cls_ProSafeIndex item in arrSafe)
                {
                    string strTemplateFilePath = "";

                    //标准模块 - 无电源

                    strTemplateFilePath = Cls_Path.ProOutputSafePathFinal + item.PosID + ".xml";

                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.Load(strTemplateFilePath);

                    XmlNodeList xmlNodeList_One = xmlDoc.SelectNodes("Module/Power/Channel");

                    foreach (XmlElement item_One in xmlNodeList_One)
                    {
                        Cls_PowerCH oInfo = new Cls_PowerCH();

                        oInfo.Signal = item_One.GetAttribute("Signal");

                        if (item_One.GetAttribute("Sort") == "PowerIn") // 电源输入类型
                        {
                            oInfo.Sort = "PowerSafeIn";
                        }

                        string strPD0 = "No";

                        foreach (Cls_PowerCH item2 in Cls_Public.arrPowerList)
                        {
                            if (item2.Sort == oInfo.Sort && item2.Signal == oInfo.Signal)
                            {
                                strPD0 = "Yes";
                                break;
                            }
                        }

                        if (strPD0 == "No")
                        {
                            Cls_Public.arrPowerList.Add(oInfo);
                        }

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
        /// Same as SafePowerStat_Fun for arrProSocketModuleList, mapping PowerIn to "PowerSocketIn"
        /// and reading from Cls_Path.ProOutputSocketPathFinal.
        /// </summary>
        public string SocketPowerStat_Fun(string RackID) // 获取所有插座情况
        {
            try
            {
                ArrayList arrSocket = new ArrayList();

                foreach (Cls_ProSocketIndex item in Cls_Public.arrProSocketModuleList)
                {
                    if (item.RackID == RackID)
                    {
                        Cls_ProSocketIndex newItem = new Cls_ProSocketIndex();
                        newItem = (Cls_ProSocketIndex)Cls_Public2.Clone_Fun(item);

                        arrSocket.Add(newItem);
                    }
                }

                foreach (Cls_ProSocketIndex item in arrSocket)
                {
                    string strTemplateFilePath = "";

                    //标准模块 - 无电源

                    strTemplateFilePath = Cls_Path.ProOutputSocketPathFinal + item.PosID + ".xml";

                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.Load(strTemplateFilePath);

                    XmlNodeList xmlNodeList_One = xmlDoc.SelectNodes("Module/Power/Channel");

                    foreach (XmlElement item_One in xmlNodeList_One)
                    {
                        Cls_PowerCH oInfo = new Cls_PowerCH();

                        oInfo.Signal = item_One.GetAttribute("Signal");

                        if (item_One.GetAttribute("Sort") == "PowerIn") // 电源输入类型
                        {
                            oInfo.Sort = "PowerSocketIn";
                        }

                        string strPD0 = "No";

                        foreach (Cls_PowerCH item2 in Cls_Public.arrPowerList)
                        {
                            if (item2.Sort == oInfo.Sort && item2.Signal == oInfo.Signal)
                            {
                                strPD0 = "Yes";
                                break;
                            }
                        }

                        if (strPD0 == "No")
                        {
                            Cls_Public.arrPowerList.Add(oInfo);
                        }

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
        /// Same as PlcPowerStat_Fun for arrProPSDCModuleList, mapping to "PowerPSDCIn" and
        /// "PowerPSDCOut".
        /// </summary>
        public string PSDCPowerStat_Fun(string RackID) // 获取所有PSDC模块情况
        {
            try
            {
                ArrayList arrPSDC = new ArrayList();

                foreach (Cls_ProPSDCIndex item in Cls_Public.arrProPSDCModuleList)
                {
                    if (item.RackID == RackID)
                    {
                        Cls_ProPSDCIndex newItem = new Cls_ProPSDCIndex();
                        newItem = (Cls_ProPSDCIndex)Cls_Public2.Clone_Fun(item);

                        arrPSDC.Add(newItem);
                    }
                }

                foreach (Cls_ProPSDCIndex item in arrPSDC)
                {
                    string strTemplateFilePath = "";

                    //标准模块 - 无电源

                    strTemplateFilePath = Cls_Path.ProOutputPSDCPathFinal + item.PosID + ".xml";

                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.Load(strTemplateFilePath);

                    XmlNodeList xmlNodeList_One = xmlDoc.SelectNodes("Module/Power/Channel");

                    foreach (XmlElement item_One in xmlNodeList_One)
                    {
                        Cls_PowerCH oInfo = new Cls_PowerCH();

                        oInfo.Signal = item_One.GetAttribute("Signal");

                        if (item_One.GetAttribute("Sort") == "PowerIn") // 电源输入类型
                        {
                            oInfo.Sort = "PowerPSDCIn";
                        }

                        if (item_One.GetAttribute("Sort") == "PowerOut") // 电源输出类型
                        {
                            oInfo.Sort = "PowerPSDCOut";
                        }

                        string strPD0 = "No";

                        foreach (Cls_PowerCH item2 in Cls_Public.arrPowerList)
                        {
                            if (item2.Sort == oInfo.Sort && item2.Signal == oInfo.Signal)
                            {
                                strPD0 = "Yes";
                                break;
                            }
                        }

                        if (strPD0 == "No")
                        {
                            Cls_Public.arrPowerList.Add(oInfo);
                        }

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
        /// Same as PlcPowerStat_Fun for arrProPSACModuleList, mapping to "PowerPSACIn" and
        /// "PowerPSACOut".
        /// </summary>
        public string PSACPowerStat_Fun(string RackID) // 获取所有PSAC模块情况
        {
            try
            {
                ArrayList arrPSAC = new ArrayList();

                foreach (Cls_ProPSACIndex item in Cls_Public.arrProPSACModuleList)
                {
                    if (item.RackID == RackID)
                    {
                        Cls_ProPSACIndex newItem = new Cls_ProPSACIndex();
                        newItem = (Cls_ProPSACIndex)Cls_Public2.Clone_Fun(item);

                        arrPSAC.Add(newItem);
                    }
                }

                foreach (Cls_ProPSACIndex item in arrPSAC)
                {
                    string strTemplateFilePath = "";

                    //标准模块 - 无电源

                    strTemplateFilePath = Cls_Path.ProOutputPSACPathFinal + item.PosID + ".xml";

                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.Load(strTemplateFilePath);

                    XmlNodeList xmlNodeList_One = xmlDoc.SelectNodes("Module/Power/Channel");

                    foreach (XmlElement item_One in xmlNodeList_One)
                    {
                        Cls_PowerCH oInfo = new Cls_PowerCH();

                        oInfo.Signal = item_One.GetAttribute("Signal");

                        if (item_One.GetAttribute("Sort") == "PowerIn") // 电源输入类型
                        {
                            oInfo.Sort = "PowerPSACIn";
                        }

                        if (item_One.GetAttribute("Sort") == "PowerOut") // 电源输出类型
                        {
                            oInfo.Sort = "PowerPSACOut";
                        }

                        string strPD0 = "No";

                        foreach (Cls_PowerCH item2 in Cls_Public.arrPowerList)
                        {
                            if (item2.Sort == oInfo.Sort && item2.Signal == oInfo.Signal)
                            {
                                strPD0 = "Yes";
                                break;
                            }
                        }

                        if (strPD0 == "No")
                        {
                            Cls_Public.arrPowerList.Add(oInfo);
                        }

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
        /// Adds one "PowerSigIn" entry per measuring point of the rack whose ItemList mentions
        /// power; no module file is read here.
        /// </summary>
        public string PointPowerStat_Fun(string RackID) // 获取电源测点信息
        {
            try
            {
                ArrayList arrPoint = new ArrayList();

                foreach (Cls_ProSRInfo item in Cls_Public.arrProSRInfoList)
                {
                    if (item.RackID == RackID)
                    {
                        Cls_ProSRInfo newItem = new Cls_ProSRInfo();
                        newItem = (Cls_ProSRInfo)Cls_Public2.Clone_Fun(item);

                        arrPoint.Add(newItem);
                    }
                }

                foreach (Cls_ProSRInfo item in arrPoint)
                {
                    Cls_PowerCH oInfo = new Cls_PowerCH();
                    oInfo.Sort = "PowerSigIn";
                    oInfo.Signal = "";

                    // These three fields, not Sort or Signal, are what the duplicate check below
                    // compares.
                    oInfo.InitSigID = item.ProPoint_InitSigID;
                    oInfo.LastSigID = item.ProPoint_LastSigID;
                    oInfo.Type = item.Type;

                    string strPower = "No";

                    foreach (string strTemp in item.ItemList)
                    {
                        // Any item containing "Power" qualifies the point. If none of the voltage
                        // checks below match, it is added with an empty Signal.
                        if (strTemp.Contains("Power"))
                        {
                            strPower = "Yes";

                            // The checks are not exclusive, and a later match overwrites Signal,
                            // both within one item and across later items. An ItemList of
                            // "Power.AC220V" then "Power.DC24V" ends with Signal "DC24V".
                            if (strTemp.Contains("Power.AC220V"))
                            {
                                oInfo.Signal = "AC220V";
                            }

                            if (strTemp.Contains("Power.AC24V"))
                            {
                                oInfo.Signal = "AC24V";
                            }

                            // DC

                            if (strTemp.Contains("Power.DC24V"))
                            {
                                oInfo.Signal = "DC24V";
                            }

                            if (strTemp.Contains("Power.DC10V"))
                            {
                                oInfo.Signal = "DC10V";
                            }

                            if (strTemp.Contains("Power.DC5V"))
                            {
                                oInfo.Signal = "DC5V";
                            }

                            if (strTemp.Contains("Power.DC9V"))
                            {
                                oInfo.Signal = "DC9V";
                            }

                            if (strTemp.Contains("Power.DC12V"))
                            {
                                oInfo.Signal = "DC12V";
                            }

                            // DC
                        }
                    }

                    if (strPower == "No")
                    {
                        continue; // 获取下一条点
                    }

                    //检查电源信号点

                    string strPD = "No";

                    // A point is a duplicate when an entry with the same InitSigID, LastSigID and
                    // Type is already listed, whatever its Signal.
                    foreach (Cls_PowerCH item2 in Cls_Public.arrPowerList)
                    {
                        if (item2.InitSigID == item.ProPoint_InitSigID && item2.LastSigID == item.ProPoint_LastSigID && item2.Type == item.Type)
                        {
                            strPD = "Yes";
                            break;
                        }
                    }

                    if (strPD == "No")
                    {
                        Cls_Public.arrPowerList.Add(oInfo);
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
        /// Appends backup indicator entries, with counts taken from the Power section of the
        /// project parameters. There is no duplicate check, so each call adds them again.
        /// </summary>
        public string PowerBakStat_Fun(string RackID) // 备用电源指示灯
        {
            //注意备用电源指示灯工作电源为开关电源运行灯信号

            try
            {
                Cls_Project oPro = new Cls_Project();

                string strAC220VBakNum = oPro.GetParaValue_Fun("Power", "AC220VBak");
                string strDC24VBakNum = oPro.GetParaValue_Fun("Power", "DC24VBak");

                // With a count of "2" this adds Sort "PowerAC220VBak0" and "PowerAC220VBak1", both
                // with Signal "AC220V". Text that is not a number from 0 to 65535 makes
                // Convert.ToUInt16 throw, and the handler result is returned after any entries
                // already added.
                for (int i = 0; i < Convert.ToUInt16(strAC220VBakNum); i++)
                {
                    Cls_PowerCH oInfo = new Cls_PowerCH();
                    oInfo.Signal = "AC220V";
                    oInfo.Sort = "PowerAC220VBak" + i;

                    Cls_Public.arrPowerList.Add(oInfo);

                }

                for (int i = 0; i < Convert.ToUInt16(strDC24VBakNum); i++)
                {
                    Cls_PowerCH oInfo = new Cls_PowerCH();
                    oInfo.Signal = "DC24V";
                    // The "In" in this Sort lets these entries pass the DC24V filter in
                    // Cls_PXForCreateAll.Run, which keeps only DC24V entries whose Sort contains
                    // "In".
                    oInfo.Sort = "PowerDC24VBakIn" + i;

                    Cls_Public.arrPowerList.Add(oInfo);
                }

            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return "OK";
        }

        /// <summary>
        /// Records one PX entry, always in arrProPXList, and also as a PX element in the list file
        /// unless ProgramControl_ListFileOutputFlag is "0".
        /// </summary>
        public string CreateProPXList_Fun(string sortP, string signalP, string numP, string innerTextP, string rackIDP)
        {
            try
            {
                //PPC 端子排列表

                Cls_ProPXIndex oPowerInfo = new Cls_ProPXIndex();

                // In-memory Order is the list count plus one, worked out apart from the file Order
                // below. With an empty list and a file already holding PX elements up to Order 3,
                // memory gets "1" and the file gets 4.
                oPowerInfo.Order = (Cls_Public.arrProPXList.Count + 1).ToString();
                oPowerInfo.Sort = sortP;
                oPowerInfo.Signal = signalP;
                oPowerInfo.Num = numP;
                oPowerInfo.PosID = innerTextP;
                oPowerInfo.RackID = rackIDP;

                Cls_Public.arrProPXList.Add(oPowerInfo);

                if (Cls_ProjectPara.ProgramControl_ListFileOutputFlag == "0")
                {
                    return "OK";
                }

                string strFilePath = Cls_Path.ProPXListPathFinal;

                //创建目标文件

                if (!File.Exists(strFilePath))
                {
                    // The file is created with "PXList", the root name the queries below use.
                    Cls_XML.CreateXML_Fun(strFilePath, "PXList");
                }

                int intOrder = 0;

                //加载XML

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(strFilePath);

                // The next file Order is the last PX element's Order plus one, or 1 when there is
                // none. A non-numeric Order attribute makes Convert.ToInt32 throw.
                XmlNode xmlNode_Last = xmlDoc.SelectSingleNode("PXList/PX[last()]");

                if (xmlNode_Last == null)
                {
                    intOrder = 1;
                }
                else
                {
                    intOrder = Convert.ToInt32(xmlNode_Last.Attributes["Order"].Value) + 1;
                }

                XmlElement xmlRoot = xmlDoc.DocumentElement; // 获取根节点

                XmlElement xmlNode;
                xmlNode = xmlDoc.CreateElement("element", "PX", "");
                xmlNode.SetAttribute("Order", intOrder.ToString());
                xmlNode.SetAttribute("Sort", sortP);
                xmlNode.SetAttribute("Signal", signalP);
                xmlNode.SetAttribute("Num", numP);
                xmlNode.SetAttribute("RackID", rackIDP);
                // The inner text holds the PX ID passed in, which GetProPXList_Fun reads back as
                // PosID.
                xmlNode.InnerText = innerTextP;

                xmlRoot.AppendChild(xmlNode);

                //保存

                xmlDoc.Save(strFilePath);

            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return "OK";
        }

        /// <summary>
        /// Replaces arrProPXList with the PX elements of the list file. When
        /// ProgramControl_ListFileOutputFlag is "0", it returns before clearing, leaving the list
        /// CreateProPXList_Fun built in memory untouched.
        /// </summary>
        public string GetProPXList_Fun()
        {
            try
            {
                if (Cls_ProjectPara.ProgramControl_ListFileOutputFlag == "0")
                {
                    return "OK";
                }

                string strFilePath = Cls_Path.ProPXListPathFinal;

                // Clearing comes before loading, so a missing or broken file leaves the list
                // empty.
                Cls_Public.arrProPXList.Clear();

                //加载XML文件路径

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(strFilePath);

                XmlNodeList xmlNodeList = xmlDoc.SelectNodes("PXList/PX");

                foreach (XmlElement item in xmlNodeList)
                {
                    Cls_ProPXIndex oInfo = new Cls_ProPXIndex();

                    oInfo.Order = item.GetAttribute("Order");
                    oInfo.Sort = item.GetAttribute("Sort");
                    oInfo.Signal = item.GetAttribute("Signal");
                    oInfo.Num = item.GetAttribute("Num");
                    oInfo.RackID = item.GetAttribute("RackID");

                    oInfo.PosID = item.InnerText;

                    Cls_Public.arrProPXList.Add(oInfo);
                }

            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return "OK";
        }

    }
}
