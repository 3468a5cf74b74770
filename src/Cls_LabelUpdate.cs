/*
 * Holds the shared lookup-and-rewrite steps used by the label updaters derived from it. A single
 * PresentLUI object carries the state between calls. SplitPointInfo_Fun and SplitItem_Fun fill its
 * channel and item fields. The Get*LabelInfo_Fun methods search one global label list and copy the
 * match into slot 1 or slot 2, as chosen by strFlag. SplitLabelContent_Fun and strRelace_Fun
 * reshape the text, and ModifyLabelInfo_Fun writes the new content back into the matching list
 * entries. Apart from the constructor, each method catches exceptions and returns
 * Cls_Public2.ExceptionHandle_Fun's result in place of its normal return value.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace oneKeyOK
{
    //更新回路内标签的信息
    //利用新建标签时的内存表.
    public class Cls_LabelUpdate:Cls_Label
    {
        /// <summary>
        /// Working record shared by every method here. Each lookup overwrites only its own slot
        /// fields, so values from an earlier item remain unless the caller resets them.
        /// </summary>
        public LabelUpdateInfo PresentLUI = new LabelUpdateInfo();
        /// <summary>
        /// Loading the project file here means every derived updater reads it on construction,
        /// before any LabelDef parameter is looked up. Read_Fun appends, so the list is emptied
        /// first and does not grow with every updater.
        /// </summary>
        public Cls_LabelUpdate()
        {
            Cls_Project clsPro = new Cls_Project();
            string strPath = clsPro.GetParaValue_Fun("UserInfo", "Path");
            Cls_Public.arrCurrentProParaList.Clear();
            clsPro.Read_Fun(strPath + @"\ProInfo.xml");
        }
        /// <summary>
        /// Looks up the PLC label for the current Plc_PosID, Plc_Ch and SigItem in two passes. The
        /// first pass needs an exact ChannelID match. Only if that finds nothing does the second
        /// pass accept an entry whose comma-separated Scope lists the channel. SigItem is matched
        /// as a substring, so an entry item "DI_X1_A" matches a wanted "X1". Neither pass stops at
        /// a hit, so the last matching entry's values end up in the slot.
        /// </summary>
        public string GetPlcLabelInfo_Fun(string strFlag)
        {
            string strRet = "No";
            try
            {
                foreach (Cls_LabelForPlc ls in Cls_Public.arrProLabelFromPlcList)
                {
                    if (ls.PosID==PresentLUI.Plc_PosID && ls.ChannelID == PresentLUI.Plc_Ch && ls.SigItem.Contains(PresentLUI.SigItem))
                    {
                        if (strFlag == "1")
                        {
                            PresentLUI.LabelID1 = ls.LabelID;
                            PresentLUI.LabelTag1 = ls.Tag;
                            PresentLUI.LabelPosID1 = ls.PosID;
                            PresentLUI.LabelContent1 = ls.LabelContent;
                            PresentLUI.Info1 = "Plc";
                        }
                        if (strFlag == "2")
                        {
                            PresentLUI.LabelID2 = ls.LabelID;
                            PresentLUI.LabelTag2 = ls.Tag;
                            PresentLUI.LabelPosID2 = ls.PosID;
                            PresentLUI.LabelContent2 = ls.LabelContent;
                            PresentLUI.Info2 = "Plc";
                        }
                        strRet = "OK";
                    }
                }
                // Returning here keeps the Scope pass from overwriting an exact-channel match.
                if (strRet == "OK")
                {
                    return strRet;
                }
                foreach (Cls_LabelForPlc ls in Cls_Public.arrProLabelFromPlcList)
                {
                    string strCh = "";
                    // Scope tokens are compared whole: with Scope "3,12", channel "12" matches but
                    // channel "1" does not, since no token equals "1".
                    string[] DArr = ls.Scope.Split(',');
                    if (DArr.Length > 0)
                    {
                        foreach (string strItemCh in DArr)
                        {
                            if (strItemCh == PresentLUI.Plc_Ch)
                            {
                                strCh = "OK";
                            }
                        }
                        if (strCh != "OK")
                        {
                            continue;
                        }
                        if (ls.PosID == PresentLUI.Plc_PosID &&  ls.SigItem.Contains(PresentLUI.SigItem))
                        {
                            if (strFlag == "1")
                            {
                                PresentLUI.LabelID1 = ls.LabelID;
                                PresentLUI.LabelTag1 = ls.Tag;
                                PresentLUI.LabelPosID1 = ls.PosID;
                                PresentLUI.LabelContent1 = ls.LabelContent;
                                PresentLUI.Info1 = "Plc";
                            }
                            if (strFlag == "2")
                            {
                                PresentLUI.LabelID2 = ls.LabelID;
                                PresentLUI.LabelTag2 = ls.Tag;
                                PresentLUI.LabelPosID2 = ls.PosID;
                                PresentLUI.LabelContent2 = ls.LabelContent;
                                PresentLUI.Info2 = "Plc";
                            }
                            strRet = "OK";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return strRet;
        }
        /// <summary>
        /// Slot 1 matches the entry by its ChannelID, while slot 2 matches the entry whose Source
        /// equals Safe_Ch, so the second label is found through the channel it comes from. Both
        /// also need the same PosID, an exactly equal SigItem and the Side set by the caller. All
        /// entries are scanned and the last match wins. A strFlag other than "1" or "2" leaves the
        /// result "No".
        /// </summary>
        public string GetSafeLabelInfo_Fun(string strFlag)
        {
            string strRet = "No";
            try
            {
                foreach (Cls_LabelForSafe ls in Cls_Public.arrProLabelFromSafeList)
                {
                    if (strFlag == "1")
                    {
                        if (ls.PosID == PresentLUI.Safe_PosID &&  ls.ChannelID == PresentLUI.Safe_Ch && 
                            ls.SigItem == PresentLUI.SigItem && ls.Side == PresentLUI.Side)
                        {
                            PresentLUI.LabelID1 = ls.LabelID;
                            PresentLUI.LabelTag1 = ls.Tag;
                            PresentLUI.LabelPosID1 = ls.PosID;
                            PresentLUI.LabelContent1 = ls.LabelContent;
                            PresentLUI.Info1 = "Safe";
                            strRet = "OK";
                        }
                    }
                    if (strFlag == "2")
                    {
                        if (ls.PosID == PresentLUI.Safe_PosID &&  ls.Source == PresentLUI.Safe_Ch &&
                            ls.SigItem == PresentLUI.SigItem && ls.Side == PresentLUI.Side)
                        {
                            PresentLUI.LabelID2 = ls.LabelID;
                            PresentLUI.LabelTag2 = ls.Tag;
                            PresentLUI.LabelPosID2 = ls.PosID;
                            PresentLUI.LabelContent2 = ls.LabelContent;
                            PresentLUI.Info2 = "Safe";
                            strRet = "OK";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);

            }
            return strRet;
        }
        /// <summary>
        /// Unlike the other lookups, this one stops at the first matching entry: strRet is reset
        /// for each entry and the loop breaks once a match is copied. Because of the break, ls and
        /// LR are the same entry when the tag is copied.
        /// </summary>
        public string GetRelayLabelInfo_Fun(string strFlag)
        {
            Cls_LabelForRelay LR = new Cls_LabelForRelay();
            string strRet = "No";
            try
            {
                foreach (Cls_LabelForRelay ls in Cls_Public.arrProLabelFromRelayList)
                {
                    strRet = "No";
                    // Items whose SigItem contains "DC24V" ignore the channel and match on PosID
                    // and SigItem alone, so any channel of that position qualifies.
                    if (PresentLUI.SigItem.Contains("DC24V"))//Power=DC24V 比较特殊
                    {
                        if (ls.PosID == PresentLUI.Relay_PosID && ls.SigItem == PresentLUI.SigItem)
                        {
                            LR = ls;
                            strRet = "OK";
                        }
                    }
                    else
                    {
                        if (ls.PosID == PresentLUI.Relay_PosID && ls.ChannelID == PresentLUI.Relay_Ch && ls.SigItem == PresentLUI.SigItem)
                        {
                            LR = ls;
                            strRet = "OK";
                        }
                    }
                    if (strRet == "OK")
                    {
                        if (strFlag == "1")
                        {
                            PresentLUI.LabelID1 = LR.LabelID;
                            PresentLUI.LabelTag1 = ls.Tag;
                            PresentLUI.LabelPosID1 = LR.PosID;
                            PresentLUI.LabelContent1 = LR.LabelContent;
                            PresentLUI.Info1 = "Relay";
                        }
                        if (strFlag == "2")
                        {
                            PresentLUI.LabelID2 = LR.LabelID;
                            PresentLUI.LabelTag2 = ls.Tag;
                            PresentLUI.LabelPosID2 = LR.PosID;
                            PresentLUI.LabelContent2 = LR.LabelContent;
                            PresentLUI.Info2 = "Relay";

                        }

                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);

            }
            return strRet;
        }
        /// <summary>
        /// Same matching as slot 1 of the Safe lookup, plus an exact RackID match, so two racks
        /// with the same position and channel are kept apart. The caller must set Side first
        /// ("Right" or "Left" in the channel updater). The last match wins.
        /// </summary>
        public string GetSXLabelInfo_Fun(string strFlag, string rackID)
        {
            string strRet = "No";
            try
            {
                foreach (Cls_LabelForSX ls in Cls_Public.arrProLabelFromSXList)
                {
                    if (ls.PosID == PresentLUI.SX_PosID && ls.ChannelID == PresentLUI.SX_Ch && ls.SigItem == PresentLUI.SigItem && ls.Side == PresentLUI.Side && ls.RackID == rackID)
                    {
                        if (strFlag == "1")
                        {
                            PresentLUI.LabelID1 = ls.LabelID;
                            PresentLUI.LabelTag1 = ls.Tag;
                            PresentLUI.LabelPosID1 = ls.PosID;
                            PresentLUI.LabelContent1 = ls.LabelContent;
                            PresentLUI.Info1 = "SX";
                        }
                        if (strFlag == "2")
                        {
                            PresentLUI.LabelID2 = ls.LabelID;
                            PresentLUI.LabelTag2 = ls.Tag;
                            PresentLUI.LabelPosID2 = ls.PosID;
                            PresentLUI.LabelContent2 = ls.LabelContent;
                            PresentLUI.Info2 = "SX";
                        }
                        strRet = "OK";
                       
                    }
                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);

            }
            return strRet;
        }
        /// <summary>
        /// Finds the right-side PX entry from the first and last signal IDs, Type, SigItem and
        /// RackID rather than from a position and channel. On a match it copies the entry's PosID
        /// and ChannelID into PX_PosID and PX_Ch and forces Side to "Right". ModifyLabelInfo_Fun
        /// later finds the PX entry again through PX_PosID. The last match wins.
        /// </summary>
        public string GetPXLabelInfo_Fun(string strFlag, string rackID)
        {
            string strRet = "No";
            try
            {
                foreach (Cls_LabelForPX ls in Cls_Public.arrProLabelFromPXList)
                {
                    if (ls.InitSigID == PresentLUI.InitSigID && ls.LastSigID == PresentLUI.LastSigID && ls.Type == PresentLUI.Type && ls.SigItem == PresentLUI.SigItem && ls.Side == "Right" && ls.RackID == rackID)
                    {
                        PresentLUI.PX_PosID = ls.PosID;
                        PresentLUI.PX_Ch = ls.ChannelID;
                        PresentLUI.Side = "Right";
                        if (strFlag == "1")
                        {
                            PresentLUI.LabelID1 = ls.LabelID;
                            PresentLUI.LabelTag1 = ls.Tag;
                            PresentLUI.LabelPosID1 = ls.PosID;
                            PresentLUI.LabelContent1 = ls.LabelContent;
                            PresentLUI.Info1 = "PX";
                        }
                        if (strFlag == "2")
                        {
                            PresentLUI.LabelID2 = ls.LabelID;
                            PresentLUI.LabelTag2 = ls.Tag;
                            PresentLUI.LabelPosID2 = ls.PosID;
                            PresentLUI.LabelContent2 = ls.LabelContent;
                            PresentLUI.Info2 = "PX";

                        }
                        strRet = "OK";
                    }
                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);

            }
            return strRet;
        }
        /// <summary>
        /// Builds a point end without searching any list: the position comes from PointID and the
        /// tag from SRItem_Sub22, so SplitItem_Fun must have run first. The fixed content "1,2,3"
        /// has the three comma parts that SplitLabelContent_Fun indexes.
        /// </summary>
        public string GetPointLabelInfo_Fun(string strFlag)
        {
            string strRet = "No";
            try
            {
                if (strFlag == "1")
                {
                    PresentLUI.LabelID1 = "770913";
                    PresentLUI.LabelTag1 = PresentLUI.SRItem_Sub22 ; 
                    PresentLUI.LabelPosID1 = PresentLUI.PointID;
                    PresentLUI.LabelContent1 = "1,2,3";
                    PresentLUI.Info1 = "Point";
                    strRet = "OK";
                }
                if (strFlag == "2")
                {
                    PresentLUI.LabelID2 = "770913";
                    PresentLUI.LabelTag2 = PresentLUI.SRItem_Sub22;
                    PresentLUI.LabelPosID2 = PresentLUI.PointID;
                    PresentLUI.LabelContent2 = "1,2,3";
                    PresentLUI.Info2 = "Point";
                    strRet = "OK";
                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);

            }
            return strRet;
        }
        /// <summary>
        /// Writes new content into every entry of the list named by strInfo whose PosID (taken from
        /// the matching PresentLUI field) and LabelID both match, so several entries can change. SX
        /// entries must also match the current Side, and PX entries must be on the right. A strInfo
        /// with no branch, such as "Point", changes nothing and still returns "OK".
        /// </summary>
        public string ModifyLabelInfo_Fun( string strInfo, string strLabelID, string strLabelContent)
        {
            try
            {
                if (strInfo == "Plc")
                {
                    foreach (Cls_LabelForPlc ls in Cls_Public.arrProLabelFromPlcList)
                    {
                        if (ls.PosID == PresentLUI.Plc_PosID && ls.LabelID == strLabelID)
                        {
                            ls.LabelContent = strLabelContent;
                        }
                    }
                }
                if (strInfo == "Safe")
                {
                    foreach (Cls_LabelForSafe ls in Cls_Public.arrProLabelFromSafeList)
                    {
                        if (ls.PosID == PresentLUI.Safe_PosID && ls.LabelID == strLabelID)
                        {
                            ls.LabelContent = strLabelContent;
                        }
                    }
                }
                if (strInfo == "Relay")
                {
                    foreach (Cls_LabelForRelay ls in Cls_Public.arrProLabelFromRelayList)
                    {
                        if (ls.PosID == PresentLUI.Relay_PosID && ls.LabelID == strLabelID)
                        {
                            ls.LabelContent = strLabelContent;
                        }
                    }
                }
                if (strInfo == "SX")
                {
                    foreach (Cls_LabelForSX ls in Cls_Public.arrProLabelFromSXList)
                    {
                        if (ls.PosID == PresentLUI.SX_PosID && ls.LabelID == strLabelID && ls.Side == PresentLUI.Side)
                        {
                            ls.LabelContent = strLabelContent;
                        }
                    }
                }
                if (strInfo == "PX")
                {
                    foreach (Cls_LabelForPX ls in Cls_Public.arrProLabelFromPXList)
                    {
                        if (ls.PosID == PresentLUI.PX_PosID && ls.LabelID == strLabelID && ls.Side == "Right")
                        {
                            ls.LabelContent = strLabelContent;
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
        /// Takes the first point whose ID matches and splits its combined PLC, safety, relay and SX
        /// channel values into a position ID and a channel with Cls_Public2.GetPosID and GetCh. If
        /// no point matches, the fields keep the previous point's values and the result is still
        /// "OK".
        /// </summary>
        public string SplitPointInfo_Fun(string strPointID)
        {
                try
                {
                    foreach (Cls_PointInfo ls in Cls_Public.arrProPointList)
                    {
                        if (ls.ID == strPointID)
                        {
                            PresentLUI.Plc_PosID = Cls_Public2.GetPosID(ls.Plc_Ch);
                            PresentLUI.Plc_Ch = Cls_Public2.GetCh(ls.Plc_Ch);
                            PresentLUI.Safe_PosID = Cls_Public2.GetPosID(ls.Safe_Ch);
                            PresentLUI.Safe_Ch = Cls_Public2.GetCh(ls.Safe_Ch);
                            PresentLUI.Relay_PosID = Cls_Public2.GetPosID(ls.Relay_Ch);
                            PresentLUI.Relay_Ch = Cls_Public2.GetCh(ls.Relay_Ch);
                            PresentLUI.SX_PosID = Cls_Public2.GetPosID(ls.SX_Ch);
                            PresentLUI.SX_Ch = Cls_Public2.GetCh(ls.SX_Ch);
                            break;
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
        /// Both contents need at least three comma parts. With fewer, the indexing throws and the
        /// handler's result is returned; if the first content fails, the second is left unsplit.
        /// Parts after the third are ignored, so "A,B,C,D" gives A, B and C.
        /// </summary>
        public string SplitLabelContent_Fun()
        {
            try
            {
                string strContent1 = PresentLUI.LabelContent1;
                string strContent2 = PresentLUI.LabelContent2;
                if (strContent1.Split(',').Length > 0)
                {
                    string[] DArr1 = strContent1.Split(',');
                    PresentLUI.LabelContent1_Sub1 = DArr1[0];
                    PresentLUI.LabelContent1_Sub2 = DArr1[1];
                    PresentLUI.LabelContent1_Sub3 = DArr1[2];
                }
                if (strContent2.Split(',').Length > 0)
                {
                    string[] DArr2 = strContent2.Split(',');
                    PresentLUI.LabelContent2_Sub1 = DArr2[0];
                    PresentLUI.LabelContent2_Sub2 = DArr2[1];
                    PresentLUI.LabelContent2_Sub3 = DArr2[2];
                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);

            }
            return "OK";
        }
        /// <summary>
        /// Splits on both '.' and ',' into four parts. For example, "Plc.X1,Relay.Y2" gives Sub11
        /// "Plc", Sub12 "X1", Sub21 "Relay" and Sub22 "Y2". With fewer than four parts the indexing
        /// throws after some fields are set, so the rest keep the previous item's values. Extra
        /// parts are dropped.
        /// </summary>
        public string SplitItem_Fun( string strItem)
        {
            try
            {
                    if (strItem.Split('.', ',').Length > 0)
                    {
                        string[] DArr1 = strItem.Split('.', ',');
                        PresentLUI.SRItem_Sub11 = DArr1[0];
                        PresentLUI.SRItem_Sub12 = DArr1[1];
                        PresentLUI.SRItem_Sub21 = DArr1[2];
                        PresentLUI.SRItem_Sub22 = DArr1[3];
                    }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);

            }
            return "OK";
        }
        /// <summary>
        /// Replaces each placeholder token with the ID read from the LabelDef group of the project
        /// parameters, which the constructor loaded. The replacements are literal and
        /// case-sensitive and run in the order shown. For example, with PlcID set to "A", "$M$K1.3"
        /// becomes "AK1.3". The parameters are read again on each call.
        /// </summary>
        public string strRelace_Fun(string strLabel)
        {
            string strRet = "";
            try
            {
                //替换为标签ID
                Cls_Project CP = new Cls_Project();
                string strSafeID = CP.GetParaValue_Fun("LabelDef", "SafeID");
                string strRelayID = CP.GetParaValue_Fun("LabelDef", "RelayID");
                string strPlcID = CP.GetParaValue_Fun("LabelDef", "PlcID");
                string strSXID = CP.GetParaValue_Fun("LabelDef", "SXID");
                string strPXID = CP.GetParaValue_Fun("LabelDef", "PXID");
                string strPSDCID = CP.GetParaValue_Fun("LabelDef", "PSDCID");
                string strPSACID = CP.GetParaValue_Fun("LabelDef", "PSACID");
                string strQFID = CP.GetParaValue_Fun("LabelDef", "QFID");
                string strSocketID = CP.GetParaValue_Fun("LabelDef", "SocketID");

                strLabel = strLabel.Replace("$Safe$", strSafeID);
                strLabel = strLabel.Replace("$Relay$", strRelayID);
                strLabel = strLabel.Replace("$M$", strPlcID);
                strLabel = strLabel.Replace("$SX$", strSXID);
                strLabel = strLabel.Replace("$PX$", strPXID);
                strLabel = strLabel.Replace("$PSDC$", strPSDCID);
                strLabel = strLabel.Replace("$PSAC$", strPSACID);
                strLabel = strLabel.Replace("$QF$", strQFID);
                strLabel = strLabel.Replace("$Socket$", strSocketID);

                strRet = strLabel;
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);

            }
            return strRet;      
        }
    }
    /// <summary>
    /// Plain field record used as PresentLUI. Every field starts as an empty string rather than
    /// null, so equality tests and Contains calls on unset fields do not throw.
    /// </summary>
    [Serializable]
    public class LabelUpdateInfo
    {
        public string PointID = "";
        public string InitSigID = "";
        public string LastSigID = "";
        public string SRItem = "";
        /// <summary>
        /// Four parts of SRItem produced by SplitItem_Fun: the type and signal of end 1, then the
        /// type and signal of end 2.
        /// </summary>
        public string SRItem_Sub11 = "";
        public string SRItem_Sub12 = "";
        public string SRItem_Sub21 = "";
        public string SRItem_Sub22 = "";
        public string Type = "";
        /// <summary>
        /// Position and channel pairs for the current point, filled by SplitPointInfo_Fun. PX_PosID
        /// and PX_Ch are filled by GetPXLabelInfo_Fun instead.
        /// </summary>
        public string Plc_PosID = "";
        public string Plc_Ch = "";
        public string Safe_PosID = "";
        public string Safe_Ch = "";
        public string Relay_PosID = "";
        public string Relay_Ch = "";
        public string SX_PosID = "";
        public string SX_Ch = "";
        public string PX_PosID = "";
        public string PX_Ch = "";
        public string SigItem = "";
        public string Side = "";
        public string Source = "";
        /// <summary>
        /// Fields ending in 1 describe the first end of an item and those ending in 2 the second. A
        /// lookup called with strFlag "1" or "2" fills the matching set.
        /// </summary>
        public string LabelID1 = "";
        public string LabelTag1 = "";
        public string LabelPosID1 = "";
        public string LabelContent1 = "";
        public string LabelContent1_Sub1 = "";
        public string LabelContent1_Sub2 = "";
        public string LabelContent1_Sub3 = "";
        public string LabelID2 = "";
        public string LabelTag2 = "";
        public string LabelPosID2 = "";
        public string LabelContent2 = "";
        public string LabelContent2_Sub1 = "";
        public string LabelContent2_Sub2 = "";
        public string LabelContent2_Sub3 = "";
        /// <summary>
        /// Name of the list each end was found in ("Plc", "Safe", "Relay", "SX", "PX" or "Point").
        /// An empty value means that end was not found. ModifyLabelInfo_Fun uses this value to
        /// choose the list to update.
        /// </summary>
        public string Info1 = "";
        public string Info2 = "";
        
    }

}
