/*
 * Rebuilds the PX list from scratch. It deletes the list file, then for each box in
 * Cls_Public.arrProBoxList gathers that rack's power channels with the inherited stat methods and
 * sorts them by Signal into one list per voltage. For every non-empty list it records a new PX
 * entry and has Cls_SXForS123_PX.Run2 write its file. Numbering continues across racks, so each ID
 * generated in one run is distinct.
 */
using System.Collections;
using System.IO;
using System;
using System.Windows.Forms;

namespace oneKeyOK
{
    public class Cls_PXForCreateAll : Cls_PX
    {
        /// <summary>
        /// Per-voltage buckets, refilled from arrPowerList for each box in Run.
        /// </summary>
        public ArrayList arrAC220VList = new ArrayList();
        public ArrayList arrAC24VList = new ArrayList();
        public ArrayList arrAC380VList = new ArrayList();
        public ArrayList arrDC5VList = new ArrayList();
        public ArrayList arrDC9VList = new ArrayList();
        public ArrayList arrDC12VList = new ArrayList();
        public ArrayList arrDC24VList = new ArrayList();

        public Cls_PXForCreateAll()
        {
            
 
        }

        public string Run()
        {
            try
            {
                //删除原子排表

                if (File.Exists(Cls_Path.ProPXListPathFinal) == true)
                {
                    // Deleting the file lets CreateProPXList_Fun restart its file Order at 1.
                    // arrProPXList itself is not cleared here.
                    File.Delete(Cls_Path.ProPXListPathFinal);
                }

                // Shared by all boxes. With AC220V and DC24V channels in the first rack and only
                // DC24V in the second, the IDs are $PX$1, $PX$2 and then $PX$3.
                int intOrder = 0;

                foreach (Cls_BoxInfo item in Cls_Public.arrProBoxList)
                {
                    // Clearing is needed per box because the stat methods only append and
                    // deduplicate against what is already there. Without it, one rack's channels
                    // would carry into the next.
                    Cls_Public.arrPowerList.Clear();
                    arrAC220VList.Clear();
                    arrAC24VList.Clear();
                    arrDC24VList.Clear();
                    arrDC5VList.Clear();
                    arrDC9VList.Clear();
                    arrDC12VList.Clear();
                    
                    
 
                    // Return values are ignored, so a failing collector only drops its own
                    // remaining channels. The call order fixes the order of entries within each
                    // bucket, and so the order handed to Run2.
                    PlcPowerStat_Fun(item.RackID); // 收集PLC模块
                    SafePowerStat_Fun(item.RackID); // 收集继电器模块
                    PointPowerStat_Fun(item.RackID); // 收集测点电源信息
                    PSDCPowerStat_Fun(item.RackID); // 收集PSDC模块
                    PSACPowerStat_Fun(item.RackID); // 收集PSAC模块
                    SocketPowerStat_Fun(item.RackID); // 收集插座模块
                    PowerBakStat_Fun(item.RackID); // 备用电源指示灯

                    // Only these six signals are sorted into buckets. Others, such as "DC10V" from
                    // PointPowerStat_Fun or an empty Signal, are collected but not used here.
                    foreach (Cls_PowerCH item2 in Cls_Public.arrPowerList)
                    {
                        if (item2.Signal == "AC220V")
                        {
                            arrAC220VList.Add(item2);
                        }

                        if (item2.Signal == "AC24V")
                        {
                            arrAC24VList.Add(item2);
                        }

                        // Only DC24V is filtered by Sort. "PowerPlcIn", "PowerPSDCIn",
                        // "PowerSigIn" and "PowerDC24VBakIn0" pass, while "PowerPlcOut",
                        // "PowerPSDCOut" and empty Sorts do not. The other signals take every
                        // Sort, outputs included.
                        if (item2.Signal == "DC24V" && item2.Sort.Contains("In"))
                        {
                            arrDC24VList.Add(item2);
                        }

                        if (item2.Signal == "DC5V")
                        {
                            arrDC5VList.Add(item2);
                        }

                        if (item2.Signal == "DC9V")
                        {
                            arrDC9VList.Add(item2);
                        }

                        if (item2.Signal == "DC12V")
                        {
                            arrDC12VList.Add(item2);
                        }

                    }


                    //自动生成柜内AC220V端子排

                    Cls_Project oPro = new Cls_Project();

                    String strPath = oPro.GetParaValue_Fun("UserInfo", "Path");
                    // The output folder is the user's Path parameter with Cls_Path.ProOutputPXPath
                    // appended as plain text.
                    String strFilePath2 = strPath + Cls_Path.ProOutputPXPath;

                    if (arrAC220VList.Count > 0)
                    {
                        intOrder = intOrder + 1;

                        // Num is the number of power channels in this bucket. The same ID, "$PX$"
                        // plus the running number, becomes the entry's PosID and the file name.
                        int PX_NUM = arrAC220VList.Count;

                        CreateProPXList_Fun("Power", "AC220V", PX_NUM.ToString(), "$PX$" + intOrder, item.RackID);

                        string ID = "$PX$" + intOrder;
                        string xmlPath = strFilePath2 + "$PX$" + intOrder + ".xml";

                        Cls_SXForS123_PX oTest = new Cls_SXForS123_PX();

                        // The last three arguments are the strings Run2 gets for this voltage:
                        // "AC220VL", "AC220VN" and "GND" here, with "+" and "-" variants in the DC
                        // blocks.
                        oTest.Run2(xmlPath, ID, arrAC220VList, "AC220V", "AC220VL", "AC220VN", "GND");
                    }

                    //自动生成柜内AC24V端子排

                    if (arrAC24VList.Count > 0)
                    {
                        intOrder = intOrder + 1;

                        int PX_NUM = arrAC24VList.Count;

                        CreateProPXList_Fun("Power", "AC24V", PX_NUM.ToString(), "$PX$" + intOrder, item.RackID);

                        string ID = "$PX$" + intOrder;
                        string xmlPath = strFilePath2 + "$PX$" + intOrder + ".xml";

                        Cls_SXForS123_PX oTest = new Cls_SXForS123_PX();

                        oTest.Run2(xmlPath, ID, arrAC24VList, "AC24V", "AC24VL", "AC24VN", "GND");
                    }

                    //自动生成柜内DC24V端子排

                    if (arrDC24VList.Count > 0)
                    {
                        intOrder = intOrder + 1;

                        int PX_NUM = arrDC24VList.Count;

                        CreateProPXList_Fun("Power", "DC24V", PX_NUM.ToString(), "$PX$" + intOrder, item.RackID);

                        string ID = "$PX$" + intOrder;
                        string xmlPath = strFilePath2 + "$PX$" + intOrder + ".xml";

                        Cls_SXForS123_PX oTest = new Cls_SXForS123_PX();

                        oTest.Run2(xmlPath, ID, arrDC24VList, "DC24V", "DC24V+", "DC24V-", "GND");
                    }

                    //自动生成柜内DC5V端子排

                    if (arrDC5VList.Count > 0)
                    {
                        intOrder = intOrder + 1;

                        int PX_NUM = arrDC5VList.Count;

                        CreateProPXList_Fun("Power", "DC5V", PX_NUM.ToString(), "$PX$" + intOrder, item.RackID);

                        string ID = "$PX$" + intOrder;
                        string xmlPath = strFilePath2 + "$PX$" + intOrder + ".xml";

                        Cls_SXForS123_PX oTest = new Cls_SXForS123_PX();

                        oTest.Run2(xmlPath, ID, arrDC5VList, "DC5V", "DC5V+", "DC5V-", "GND");
                    }

                    //自动生成柜内DC9V端子排

                    if (arrDC9VList.Count > 0)
                    {
                        intOrder = intOrder + 1;

                        int PX_NUM = arrDC9VList.Count;

                        CreateProPXList_Fun("Power", "DC9V", PX_NUM.ToString(), "$PX$" + intOrder, item.RackID);

                        string ID = "$PX$" + intOrder;
                        string xmlPath = strFilePath2 + "$PX$" + intOrder + ".xml";

                        Cls_SXForS123_PX oTest = new Cls_SXForS123_PX();

                        oTest.Run2(xmlPath, ID, arrDC9VList, "DC9V", "DC9V+", "DC9V-", "GND");
                    }

                    //自动生成柜内DC12V端子排

                    if (arrDC12VList.Count > 0)
                    {
                        intOrder = intOrder + 1;

                        int PX_NUM = arrDC12VList.Count;

                        CreateProPXList_Fun("Power", "DC12V", PX_NUM.ToString(), "$PX$" + intOrder, item.RackID);

                        string ID = "$PX$" + intOrder;
                        string xmlPath = strFilePath2 + "$PX$" + intOrder + ".xml";

                        Cls_SXForS123_PX oTest = new Cls_SXForS123_PX();

                        oTest.Run2(xmlPath, ID, arrDC12VList, "DC12V", "DC12V+", "DC12V-", "GND");
                    }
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
