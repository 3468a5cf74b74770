/*
 * Chooses PLC modules for the project's points and places them in a rack system. For each signal
 * that has points, it collects the library modules with channels for that signal. It first fills
 * free matching channels on modules already chosen, then adds modules until the point count is
 * covered. Reserved modules are appended, the group is reordered, and every library rack system is
 * tried with it; the one that passes placement and constraint checks with the fewest places wins.
 * The winner becomes the project module list, box list and list file, and points are then bound to
 * channels. The constructor loads the signal list, point list and per-signal statistics that Run
 * reads.
 */
using System;
using System.Collections;

namespace oneKeyOK
{
    /// <summary>
    /// PLC选型与填充：按信号选模块（含预约模块），排序后放入机架系统，取位置最少的可行方案，
    /// 生成工程PLC模块清单和机柜列表，再把点分配到模块通道。
    /// </summary>
    public class Cls_PlcForSelectFill : Cls_Plc
    {
        /// <summary>
        /// Comma-separated SNs of the modules chosen so far, each followed by a comma; its i-th
        /// entry pairs with the i-th item of the channel tally kept in Run.
        /// </summary>
        public string strCurrentGroup = "";
        public string strBestPlc = "";
        /// <summary>
        /// Library modules with at least one channel for the signal being handled, rebuilt for
        /// every statistics item.
        /// </summary>
        public ArrayList arrPlcListTemp = new ArrayList();

        public Cls_PlcForSelectFill()
        {
            Cls_Signal.GetSignalList_Fun();
            Cls_Point.GetProPointList_Fun();
            //安全栅会改变LastSigID，所以按最终信号统计
            Cls_Public2.StatsForPointForLast_Fun();
        }

        public string Run()
        {
            try
            {
                //1.按信号选模块，与安全栅选型相同的取法；arrUsedChSum为各已选模块已计入点的通道数
                ArrayList arrUsedChSum = new ArrayList();
                foreach (Cls_StatsItemForPoint myStatusItem in Cls_Public.arrStatsForPoint)
                {
                    if (myStatusItem.Count == 0) { continue; }
                    arrPlcListTemp.Clear();
                    foreach (Cls_PlcInfo myObj in Cls_Public.arrPlcModuleList)
                    {
                        // MatchChSum lives on the shared library object, so it is reset here and
                        // holds the count for the current signal only.
                        myObj.MatchChSum = 0;
                        foreach (Cls_Channel myCh in myObj.ChannelList)
                        {
                            // A channel's SigID is a '/'-separated list and must contain the
                            // signal ID as a whole entry, so "AI01" does not match "AI011".
                            if (Array.IndexOf(myCh.SigID.Split('/'), myStatusItem.Signal.ID) >= 0) { myObj.MatchChSum++; }
                        }
                        if (myObj.MatchChSum > 0) { arrPlcListTemp.Add(myObj); }
                    }
                    if (arrPlcListTemp.Count == 0) { continue; }
                    //先用已选模块上与此信号相符的空闲通道
                    string[] strarrChosen = strCurrentGroup.Split(',');
                    for (int i = 0; i < arrUsedChSum.Count; i++)
                    {
                        foreach (Cls_PlcInfo myObj in arrPlcListTemp)
                        {
                            // Free channels are capped by the points still unmatched, and a value
                            // of zero or less skips the module. Example: 8 matching channels, 3
                            // used and 10 points left gives 5.
                            int intFree = Math.Min(myObj.MatchChSum - (int)arrUsedChSum[i], myStatusItem.Count - myStatusItem.MatchCount);
                            if (myObj.SN == strarrChosen[i] && intFree > 0)
                            {
                                arrUsedChSum[i] = (int)arrUsedChSum[i] + intFree;
                                myStatusItem.MatchCount = myStatusItem.MatchCount + intFree;
                            }
                        }
                    }
                    int n;
                    int z = int.MaxValue;
                    int x = 0;
                    // Each pass adds one module; MatchCount may overshoot Count, which also ends
                    // the loop.
                    while (myStatusItem.Count > myStatusItem.MatchCount)
                    {
                        strBestPlc = "";
                        foreach (Cls_PlcInfo myObj in arrPlcListTemp)
                        {
                            // n is what is left after this module: positive means too small,
                            // negative means channels to spare, zero means an exact fit.
                            n = myStatusItem.Count - myStatusItem.MatchCount - myObj.MatchChSum;
                            // An exact fit always wins. Otherwise any module with spare channels
                            // beats every too-small one, the least spare among them wins, and
                            // among too-small modules the largest wins. Example with 10 points
                            // left: modules with 8 and 16 channels give n=2 and n=-6, so the
                            // 16-channel module is taken in either order. z and x are set once per
                            // signal, not once per pass.
                            if (n > 0 && z > 0)
                            { if (n < z) { z = n; x = myObj.MatchChSum; strBestPlc = myObj.SN; } }
                            if (n < 0 && z > 0) { z = n; x = myObj.MatchChSum; strBestPlc = myObj.SN; }
                            if (n < 0 && z < 0) { if (n > z) { z = n; x = myObj.MatchChSum; strBestPlc = myObj.SN; } }
                            if (n == 0) { z = n; x = myObj.MatchChSum; strBestPlc = myObj.SN; }
                        }
                        strCurrentGroup = strCurrentGroup + strBestPlc + ",";
                        // Only the channels this signal needs are recorded as used, so the rest
                        // stay open for later signals: 10 points on a 16-channel module record 10.
                        arrUsedChSum.Add(Math.Min(x, myStatusItem.Count - myStatusItem.MatchCount));
                        myStatusItem.MatchCount = myStatusItem.MatchCount + x;
                    }
                }
                //预约模块
                foreach (Cls_ProPlcIndex myIndex in Cls_Public.arrProScheduledPlcModuleList)
                {
                    // Reserved modules join after all signals, so they get no entry in the channel
                    // tally.
                    strCurrentGroup = strCurrentGroup + myIndex.SN + ",";
                }

                //2.排序
                string strGroup = new Cls_RackSysReorder().Run(strCurrentGroup.TrimEnd(','));

                //3.放入机架系统，取位置最少的可行方案
                Cls_RackSys ClsRackSys = new Cls_RackSys();
                int intBestSum = int.MaxValue;
                Cls_Public.strProBestPLCRackSys = "";
                foreach (Cls_RackSysInfo item in Cls_Public.arrRackSysInfoList)
                {
                    Cls_RackSysInfo ClsRackSysInfo = ClsRackSys.GetRackSysInfo_Fun(item.SN);
                    // A rack system stays in the running only when placement and then the
                    // constraint check both return "2"; the result of the perfecting step between
                    // them is not checked.
                    if (new Cls_RackSysPlace().Run(ClsRackSysInfo, strGroup) != "2") { continue; }
                    new Cls_RackSysPerfect().Run(ClsRackSysInfo);
                    if (new Cls_RackSysConstraint().Run(ClsRackSysInfo) != "2") { continue; }
                    int intSum = Convert.ToInt32(ClsRackSys.GetPlaceSumFromRackSys_Fun(item.SN));
                    // The strict comparison keeps the first rack system among those with equal
                    // place counts.
                    if (intSum < intBestSum)
                    {
                        intBestSum = intSum;
                        Cls_Public.ProBestPLCRackSysInfo = ClsRackSysInfo;
                        Cls_Public.strProBestPLCRackSys = item.SN;
                        Cls_Public.strProBestPLCGroup = strGroup;
                    }
                }
                // An empty SN means no rack system passed, and the message lists the sorted group.
                if (Cls_Public.strProBestPLCRackSys == "")
                {
                    return "没有能放下全部PLC模块的机架系统：" + strGroup;
                }

                //4.工程PLC模块清单及机柜列表
                MGroupToProPlcModuleList2_Fun();
                RackIDIntoProBoxList_Fun();
                // The previous list file is deleted before the new one is written.
                Cls_Public2.FileDelete_Fun(Cls_Path.ProPlcListPathFinal);
                MassCreateProPlcListFile_Fun();

                //5.点分配到模块通道
                foreach (Cls_PointInfo myPoint in Cls_Public.arrProPointList)
                {
                    // Clearing every assignment first lets the loop below treat an empty Plc_Ch as
                    // unassigned.
                    myPoint.Plc_Ch = "";
                }
                foreach (Cls_ProPlcIndex myIndex in Cls_Public.arrProPlcModuleList)
                {
                    Cls_PlcInfo myObj = GetPlcInfoOnIndex_Fun(myIndex);
                    foreach (Cls_Channel myCh in myObj.ChannelList)
                    {
                        foreach (Cls_PointInfo myPoint in Cls_Public.arrProPointList)
                        {
                            // Each channel takes the first unassigned point, in point-list order,
                            // whose final signal is listed on that channel, then breaks so that a
                            // channel holds one point. Points left over when the channels run out
                            // keep an empty Plc_Ch.
                            if (myPoint.Plc_Ch == "" && Array.IndexOf(myCh.SigID.Split('/'), myPoint.LastSigID) >= 0)
                            {
                                // Example: channel 1 of the module at $M$1 gives "$M$1.Ch1".
                                myPoint.Plc_Ch = myIndex.PosID + ".Ch" + myCh.Order;
                                myPoint.RackID = myIndex.RackID;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // Exceptions come back as a message string rather than being thrown; success
                // returns "OK".
                return Cls_Public2.ExceptionHandle_Fun(err);
            }
            return "OK";
        }
    }
}
