/*
 * Fills the SX and SX_Ch columns of the project point list. SXSortIntoPPL_Fun sets each point's SX
 * from the signal rule table arrSRInfoList, using one of three lookups chosen by the tag in the
 * point's Type. Each lookup finds the point's module by the part of its channel before the first
 * dot, takes that module's SigRule and matches a rule row. SXChIntoPPL_Fun hands out the channels
 * of the project SX modules to points whose InitSigID equals the module's signal ID, and
 * SXOutPPL_Fun clears both columns. Each method reloads the point list first and writes it back
 * with Cls_Point.CreateMassPoint_Fun.
 */
using System;
using System.Windows.Forms;

namespace oneKeyOK
{
    /// <summary>
    /// One SX module in the project. SXChIntoPPL_Fun reads Num as an integer channel count, and
    /// SignalInfo.ID selects the points the module serves.
    /// </summary>
    [Serializable]
    public class Cls_ProSXIndex
    {
        //SX通道常数

        /// <summary>
        /// 通道行号
        /// </summary>
        public string Order = "";

        /// <summary>
        /// 通道数量
        /// </summary>
        public string Num = "";

        /// <summary>
        /// 模块位置号
        /// </summary>
        public string PosID = "";

        /// <summary>
        /// 关连信号的描述
        /// </summary>
        public string SigDesc = "";

        /// <summary>
        /// 机柜编号
        /// </summary>
        public string RackID = "";

        /// <summary>
        /// 信号数据
        /// </summary>
        public Cls_SignalInfo SignalInfo = new Cls_SignalInfo();
    }
    public class Cls_SXPPL : Cls_SX
    {
        public Cls_SXPPL()
        {

        }

        /// <summary>
        /// Returns the SX value of the matching rule row, "" when no row matches, or a message when
        /// Type lacks "SX:Plc" or an error occurs. SXSortIntoPPL_Fun stores whichever of these
        /// comes back as the point's SX.
        /// </summary>
        public string GetPlcSX_Fun(Cls_PointInfo Cls1)
        {
            string strSort = "";
            string strKeyID = "";
            string type = "";
            string strSX = "";


            try
            {
                string L1 = Cls1.Type;
                if (!L1.Contains("SX:Plc"))
                {
                    return Cls1.Type + "不符合要求！";
                }

                string L2 = Cls1.Plc_Ch;
                // For Plc_Ch "A1.Ch3" the module PosID is "A1". A channel without a dot gives
                // IndexOf -1, Substring then throws, and the handler's message is returned.
                string L3 = L2.Substring(0, L2.IndexOf('.'));

                foreach (Cls_ProPlcIndex L4 in Cls_Public.arrProPlcModuleList)
                {
                    if (L4.PosID == L3)
                    {
                        Cls_Plc C1 = new Cls_Plc();
                        Cls_PlcInfo PlcParas = new Cls_PlcInfo();

                        // Cls_Plc returns a filled Cls_PlcInfo, whereas the Safe and Relay lookups
                        // fill an object that is passed in.
                        PlcParas = C1.GetPlcInfoOnIndex_Fun(L4);
                        strSort = PlcParas.SigRule;
                        type = "Plc:SX";
                        strKeyID = Cls1.InitSigID;
                        break;
                    }
                }

                // If no module matched, strSort and strKeyID stay "", so only a rule row whose Sort
                // and Type are "" could be taken. When no row matches, an empty string is returned.
                foreach (Cls_SRInfo L4 in Cls_Public.arrSRInfoList)
                {
                    // The first row whose "/" list of SigIDs holds the key wins.
                    if ((L4.Sort == strSort) && (L4.Type == type) && Array.IndexOf(L4.SigID.Split('/'), strKeyID) >= 0)
                    {
                        strSX = L4.SX;
                        break;
                    }
                }
            }
            catch (Exception L4)
            {
                return Cls_Public2.ExceptionHandle_Fun(L4);
            }

            return strSX;

        }

        /// <summary>
        /// Performs the same lookup as GetPlcSX_Fun, but with Safe_Ch, arrProSafeModuleList and the
        /// rule Type "Safe:SX".
        /// </summary>
        public string GetSafeSX_Fun(Cls_PointInfo Cls1)
        {
            string strSort = "";
            string strKeyID = "";
            string type = "";
            string strSX = "";


            try
            {
                string L1 = Cls1.Type;
                if (!L1.Contains("SX:Safe"))
                {
                    return Cls1.Type + "不符合要求！";
                }

                string L2 = Cls1.Safe_Ch;
                string L3 = L2.Substring(0, L2.IndexOf('.'));

                foreach (Cls_ProSafeIndex L4 in Cls_Public.arrProSafeModuleList)
                {
                    if (L4.PosID == L3)
                    {
                        Cls_Safe C1 = new Cls_Safe();
                        Cls_SafeInfo SafeParas = new Cls_SafeInfo();

                        C1.GetSafeInfo_Fun(L4, SafeParas);
                        strSort = SafeParas.SigRule;
                        type = "Safe:SX";
                        strKeyID = Cls1.InitSigID;
                        break;
                    }
                }

                foreach (Cls_SRInfo L4 in Cls_Public.arrSRInfoList)
                {
                    // A row matches when its SigID list, split on "/", contains InitSigID as a
                    // whole item: "S1/S2" matches "S2" but not "S".
                    if ((L4.Sort == strSort) && (L4.Type == type) && Array.IndexOf(L4.SigID.Split('/'), strKeyID) >= 0)
                    {
                        strSX = L4.SX;
                        break;
                    }
                }
            }
            catch (Exception L4)
            {
                return Cls_Public2.ExceptionHandle_Fun(L4);
            }

            return strSX;
        }

        /// <summary>
        /// Performs the same lookup again for relays, with Relay_Ch, arrProRelayModuleList and the
        /// rule Type "Relay:SX".
        /// </summary>
        public string GetRelaySX_Fun(Cls_PointInfo Cls1)
        {
            string strSort = "";
            string strKeyID = "";
            string type = "";
            string strSX = "";


            try
            {
                string L1 = Cls1.Type;
                if (!L1.Contains("SX:Relay"))
                {
                    return Cls1.Type + "不符合要求！";
                }

                string L2 = Cls1.Relay_Ch;
                string L3 = L2.Substring(0, L2.IndexOf('.'));

                foreach (Cls_ProRelayIndex L4 in Cls_Public.arrProRelayModuleList)
                {
                    if (L4.PosID == L3)
                    {
                        Cls_Relay C1 = new Cls_Relay();
                        Cls_RelayInfo TempParas = new Cls_RelayInfo();

                        C1.GetRelayInfo_Fun(L4, TempParas);
                        strSort = TempParas.SigRule;
                        type = "Relay:SX";
                        strKeyID = Cls1.InitSigID;
                        break;
                    }
                }

                foreach (Cls_SRInfo L4 in Cls_Public.arrSRInfoList)
                {
                    if ((L4.Sort == strSort) && (L4.Type == type) && Array.IndexOf(L4.SigID.Split('/'), strKeyID) >= 0)
                    {
                        strSX = L4.SX;
                        break;
                    }
                }
            }
            catch (Exception L4)
            {
                return Cls_Public2.ExceptionHandle_Fun(L4);
            }

            return strSX;
        }


        public string SXSortIntoPPL_Fun()
        {
            try
            {
                Cls_Point.GetProPointList_Fun();

                // The rule lists are loaded only when empty, so rules already in memory are
                // reused.
                if (! (Cls_Public.arrSRInfoList.Count > 0))
                {
                    Cls_SigRule C1 = new Cls_SigRule();
                    C1.GetSRFileList_Fun();
                    C1.GetSRInfoList_Fun();
                }


                foreach (Cls_PointInfo C1 in Cls_Public.arrProPointList)
                {
                    string L1 = C1.Type;

                    //根据点表“类型”列的信息，以及关联信号的编号，来确定对应的“分类规则列表”中的“类型“，”分类规则“，”信号编号“三项，从而从中获得具备该三项特征的同一行的”驱动形式“值，将此值填入
                    //同一信号的SX列。
                    if (L1.Contains("SX:Plc"))
                    {
                        // The three checks are not exclusive. A Type containing several tags keeps
                        // the value from the last one applied, so Relay wins over Safe and Safe
                        // wins over Plc. A Type with none of the tags leaves SX as loaded.
                        C1.SX = GetPlcSX_Fun(C1);
                    }
                    if (L1.Contains("SX:Safe"))
                    {
                        C1.SX = GetSafeSX_Fun(C1);
                    }
                    if (L1.Contains("SX:Relay"))
                    {
                        C1.SX = GetRelaySX_Fun(C1);
                    }
                }


                // The list is saved only after all points are set, so an exception earlier skips
                // the save and returns the message.
                Cls_Point.CreateMassPoint_Fun(Cls_Public.arrProPointList);

            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return "OK";
        }

        public string SXChIntoPPL_Fun()
        {

            try
            {
                // The old channel assignments must be cleared first, because only points with an
                // empty SX_Ch receive a channel below. SX, the type set by SXSortIntoPPL_Fun, is kept.
                Cls_Point.GetProPointList_Fun();
                foreach (Cls_PointInfo C2 in Cls_Public.arrProPointList)
                {
                    C2.SX_Ch = "";
                }
                GetProSXList_Fun();

                foreach (Cls_ProSXIndex C1 in Cls_Public.arrProSXList)
                {
                    // Channels are numbered from 1. For each channel, the first point in list
                    // order that has the module's signal ID and no channel yet gets "PosID.Ch<i>".
                    // So Num "2" with three matching points gives "M1.Ch1" and "M1.Ch2" and leaves
                    // the third point empty. A non-numeric Num throws, and then nothing is saved.
                    for (int i = 1; i <= Convert.ToInt32(C1.Num); i++)
                    {
                        foreach (Cls_PointInfo C2 in Cls_Public.arrProPointList)
                        {
                            if ((C1.SignalInfo.ID == C2.InitSigID) && (C2.SX_Ch == ""))
                            {
                                C2.SX_Ch = C1.PosID + ".Ch" + i;
                                break;
                            }
                        }
                    }
                }

                Cls_Point.CreateMassPoint_Fun(Cls_Public.arrProPointList);





            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return "OK";
        }


        public string SXOutPPL_Fun()
        {
            try
            {
                Cls_Point.GetProPointList_Fun();
                // Both columns are emptied for every point, undoing what SXSortIntoPPL_Fun and
                // SXChIntoPPL_Fun wrote.
                foreach (Cls_PointInfo C1 in Cls_Public.arrProPointList)
                {
                    C1.SX_Ch = "";
                    C1.SX = "";
                }
                Cls_Point.CreateMassPoint_Fun(Cls_Public.arrProPointList);
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return "OK";
        }



    }
}
