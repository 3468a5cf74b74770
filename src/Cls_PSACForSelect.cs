/*
 * Chooses parent power-supply modules for every rack in Cls_Public.arrProBoxList and records them
 * in Cls_Public.arrProPSACModuleList. Run clears that list once, then for each rack empties
 * PSACItemList and makes two calls. SelectList_Fun groups candidate SNs for the rack's AC24V
 * demand, and SelectBest_Fun picks for each group the module whose AC220V input current limit
 * exceeds the group's load by the least. Run then deletes the old project PSAC list file and, when
 * ListFileOutputFlag is "1", writes a new one. Candidates are read through GetPSACInfo_Fun, so
 * arrPSACModuleList must already be loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;//用来获取文件信息
using System.Xml;//XmlNode
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace oneKeyOK
{
    public class Cls_PSACForSelect:Cls_PSAC
    {
        //价值：提供自动选择父电源接入的方法

        public Cls_PSACForSelect()
        {
        }

        /// <summary>
        /// Adds one demand for signal strDCxV to PSACItemList. The first group that still has a
        /// module whose Out includes strDCxV is replaced by a group with strDCxV appended to its
        /// Signal, keeping only those modules. If no group qualifies, a new group is appended with
        /// Signal strDCxV and every library module that offers it. Run calls this once on an empty
        /// list, so each rack gets a single "AC24V" group.
        /// </summary>
        public string SelectList_Fun(float fSortV, string strDCxV)
        {
            try
            {
                // A demand below 0.3 adds no group, so SelectBest_Fun then places no module for
                // that rack.
                if (fSortV < 0.3f) return "OK";

                string strPD = "0";
                foreach (Cls_PSACSelectItem data in PSACItemList)
                {
                    Cls_PSACSelectItem data2 = new Cls_PSACSelectItem();

                    data2.Signal = data.Signal + "/" + strDCxV;

                    foreach (string SNData in data.PSACList)
                    {
                        Cls_PSACInfo ClsPSACHere = new Cls_PSACInfo();
                        // For an SN missing from the library, ClsPSACHere keeps an empty Out, so
                        // the check below skips it.
                        GetPSACInfo_Fun(SNData, ClsPSACHere);

                        if (ClsPSACHere.Out.Contains(strDCxV))//如果该PSAC包含该电源
                        {
                            data2.PSACList.Add(SNData);
                        }

                    }

                    if (data2.PSACList.Count > 0)//检索到包含了值的项
                    {
                        // The list is changed inside the foreach over it. The break right after
                        // keeps the enumerator from advancing again, which would throw.
                        PSACItemList.Remove(data);
                        PSACItemList.Add(data2);

                        strPD = "1";
                        break;
                    }


                }

                if (strPD == "1")//检索到包含了值的项
                {
                    return "OK";
                }

                //如果该列表中不存在相应服务的资源列表，则将该服务的所有资源插入队列末尾。
                Cls_PSACSelectItem ClsPSACItem = new Cls_PSACSelectItem();
                ClsPSACItem.Signal = strDCxV;

                // A substring match, e.g. a module with Out "DC24V/AC24V" is listed for "AC24V"
                // and one with Out "DC24V" is not.
                foreach (Cls_PSACInfo data in Cls_Public.arrPSACModuleList)
                {
                    if (data.Out.Contains(strDCxV))
                    {
                        ClsPSACItem.PSACList.Add(data.SN);
                    }
                }

                PSACItemList.Add(ClsPSACItem);

            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }

        /// <summary>
        /// For each group, compares every candidate's current limit on input VSort with the summed
        /// current of the group's signals, and keeps the candidate with the smallest non-negative
        /// margin. The winner is appended to the project list with the parameters read below, the
        /// given rackID, and PosID "$PSAC$n", where n is the list count plus one.
        /// </summary>
        public string SelectBest_Fun(string VSort, string rackID)
        {
            //PosID计数
            int i = 0;

            try
            {
                foreach (Cls_PSACSelectItem data in PSACItemList)
                {
                    string strSNR = "";
                    string strOK = "0";
                    // The best margin starts at 1000, so a margin of 1000 or more is never chosen.
                    // Ties keep the earlier candidate because the test below is strict.
                    float fTotalCR = 1000;
                    float fCHere = 0;

                    foreach (string SNData in data.PSACList)
                    {

                        fCHere = 0;
                        strOK = "0";
                        float fVInC = 0;
                        float fVComplainC = 0;
                        Cls_PSACInfo ClsPSACHere = new Cls_PSACInfo();
                        GetPSACInfo_Fun(SNData, ClsPSACHere);
                        //计算输入、输出比值
                        string[] arrPSACVInC = ClsPSACHere.In.Split('/');//获取输入电源种类，如：220V/202.5V/5V
                        string[] arrPSACVLimitC = ClsPSACHere.LimitC.Split('/');//获取输入电流限值

                        // A Signal of "AC24V/AC24V" splits into two parts and counts the
                        // per-signal current twice.
                        string[] arrPSACOutVComplain = data.Signal.Split('/');//获取输出电源种类，如：24V/24V/5V/5V/5V

                        //计算输入功率
                        for (int j = 0; j <= arrPSACVInC.Length - 1; j++)
                        {

                            //如果输入电压种类符合输出电压需求，则计算功率
                            if (arrPSACVInC[j] == VSort)
                            {
                                // If In has more entries than LimitC this index overflows, and Run
                                // returns the exception's text.
                                fVInC = Convert.ToSingle(arrPSACVLimitC[j].Replace("A",""));
                            }
                        }

                        //计算输出功率
                        for (int j = 0; j <= arrPSACOutVComplain.Length - 1; j++)
                        {
                            // Each part goes through GetValueC_Fun. A part other than "AC24V"
                            // yields "", and the resulting FormatException ends the method with
                            // the error text.
                            fVComplainC = fVComplainC + Convert.ToSingle(GetValueC_Fun(arrPSACOutVComplain[j]));
                        }

                        //如果不能满足设备的功率需求，则排除该PSAC
                        if (fVComplainC > fVInC)
                        {

                        }
                        //如果能满足设备的功率需求,则筛选出最合适的PSAC
                        else
                        {
                            //计算差值,采取差值最小的PSAC
                            fCHere = fVInC - fVComplainC;
                            // Example: In "AC220V/DC24V", LimitC "2A/5A" and VSort "AC220V" give
                            // fVInC 2. A load of 0.5 then leaves a margin of 1.5, which wins
                            // unless an earlier candidate had 1.5 or less.
                            if (fCHere < fTotalCR)
                            {
                                fTotalCR = fCHere;
                                strSNR = SNData;
                            }

                        }



                    }

                    //插入该项到项目PSAC列表中去。
                    if (strSNR != "")
                    {
                        //读取PSAC基本信息
                        Cls_Project ClsP = new Cls_Project();
                        // Manufacturer, sort and path for the entry come from project parameters,
                        // not from the chosen module's own data.
                        string strMFRR = ClsP.GetParaValue_Fun("Equip", "PSACMFR");
                        string strSortR = ClsP.GetParaValue_Fun("Equip", "PSACSort");
                        string strPathR = ClsP.GetParaValue_Fun("Equip", "PSACPath");

                        Cls_PSACInfo ClsPSACInfo = new Cls_PSACInfo();

                        GetPSACInfo_Fun(strSNR, ClsPSACInfo);

                        //加入该PSAC到全局变量
                        Cls_ProPSACIndex ClsBox2 = new Cls_ProPSACIndex();
                        ClsBox2.Kind = ClsPSACInfo.Kind;
                        ClsBox2.MFR = strMFRR;
                        ClsBox2.Sort = strSortR;
                        ClsBox2.Path = strPathR;
                        ClsBox2.Signal = data.Signal;

                        // With 2 entries already listed, PosID becomes "$PSAC$3". The list is
                        // cleared only once in Run, so numbering continues across racks.
                        i = Cls_Public.arrProPSACModuleList.Count + 1;
                        ClsBox2.PosID = "$PSAC$" + i.ToString();

                        ClsBox2.RackID = rackID;
                        ClsBox2.SN = ClsPSACInfo.SN;
                        ClsBox2.File = ClsPSACInfo.File;

                        Cls_Public.arrProPSACModuleList.Add(ClsBox2);

                    }

                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }

        //Run

        public string Run()
        {
            try
            {
                // Cleared once before the loop, so entries from all racks accumulate in one list.
                Cls_Public.arrProPSACModuleList.Clear();

                foreach (Cls_BoxInfo data in Cls_Public.arrProBoxList)
                {
                    PSACItemList.Clear();
                    // Demand comes from the rack's PC_AC24V; the per-signal current comes from
                    // C_AC24V in GetValueC_Fun.
                    string strRet = SelectList_Fun(data.PCS_All.PC_AC24V, "AC24V");
                    // The first failing step ends the run. The project list is then left partly
                    // filled and the old list file stays in place.
                    if (strRet != "OK") return strRet;
                    strRet = SelectBest_Fun("AC220V", data.RackID);
                    if (strRet != "OK") return strRet;
                }

                string strFilePath = Cls_Path.ProPSACListPathFinal;
                if (System.IO.File.Exists(strFilePath))
                {
                    // The old file is deleted because CreateProPSACList_Fun appends to an existing
                    // file; without this, earlier selections would remain in it.
                    System.IO.File.Delete(strFilePath);
                }

                // With any other flag value nothing is written, and the deleted file is not
                // recreated.
                if (Cls_ProjectPara.ProgramControl_ListFileOutputFlag == "1")
                {
                    CreateProPSACList_Fun();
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
