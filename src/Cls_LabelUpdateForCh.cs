/*
 * Rewrites the cross-reference content of both ends of every item of every SR entry, then saves
 * the five label lists. Run loads the signal rules, the PLC, safety, relay, SX and PX label lists
 * and the point list. For each item it fills PresentLUI through the base-class steps: split the
 * item, look up each end by its type, split both contents, put each end's reference to the other
 * into the third part, replace placeholders and write the result back. The lists are written only
 * after the loop, so an exception anywhere returns the handler's result without any Write_Fun
 * call.
 */
using System;

namespace oneKeyOK
{
    public class Cls_LabelUpdateForCh:Cls_LabelUpdate
    {


        public Cls_LabelUpdateForCh()
        {
        }
        public string Run()
        {
            try
            {
                Cls_SigRule clsSigRule = new Cls_SigRule();
                clsSigRule.GetProSigRuleList_Fun();

                // The same reader objects are kept until the end, because their Write_Fun calls
                // save the lists after every item has been updated.
                Cls_LabelPlc clsPlc = new Cls_LabelPlc();
                clsPlc.Read_Run();

                Cls_LabelSafe clsSafe = new Cls_LabelSafe();
                clsSafe.Read_Fun();

                Cls_LabelRelay clsRelay = new Cls_LabelRelay();
                clsRelay.Read_Fun();

                Cls_LabelSX clsSX = new Cls_LabelSX();
                clsSX.Read_Fun();

                Cls_LabelPX clsPX = new Cls_LabelPX();
                clsPX.Read_Fun();



                Cls_Point.GetProPointList_Fun();
                foreach (Cls_LabelForSafe ls in Cls_Public.arrProLabelFromSafeList)
                {
                }

                // Point channels are resolved once per SR entry. The signal IDs and Type set here
                // are what the PX lookup matches on.
                foreach (Cls_ProSRInfo clsSRInfo in Cls_Public.arrProSRInfoList)
                {
                    SplitPointInfo_Fun(clsSRInfo.ProPoint_ID);
                    PresentLUI.PointID = clsSRInfo.ProPoint_ID;
                    PresentLUI.InitSigID = clsSRInfo.ProPoint_InitSigID;
                    PresentLUI.LastSigID = clsSRInfo.ProPoint_LastSigID;
                    PresentLUI.Type = clsSRInfo.Type;
                    foreach (string str in clsSRInfo.ItemList)
                    {

                        // Clearing contents and Info for each item keeps an earlier item's result
                        // from being reused. An end whose type matches no branch keeps Info empty,
                        // which the check further down uses to skip the item. LabelID, tag and
                        // position fields are not cleared, but they are only read once both Info
                        // values are set.
                        PresentLUI.LabelContent1 = "";
                        PresentLUI.LabelContent1_Sub1 = "";
                        PresentLUI.LabelContent1_Sub2 = "";
                        PresentLUI.LabelContent1_Sub3 = "";
                        PresentLUI.LabelContent2 = "";
                        PresentLUI.LabelContent2_Sub1 = "";
                        PresentLUI.LabelContent2_Sub2 = "";
                        PresentLUI.LabelContent2_Sub3 = "";
                        PresentLUI.Info1 = "";
                        PresentLUI.Info2 = "";
                        PresentLUI.SRItem = str;
                        SplitItem_Fun( str);
                        
                        string strResult;

                        // End 1 is chosen by Sub11: Power searches PX, Plc the PLC list, SafeField
                        // the field-side safety entries, Relay the relay list, and SXR the
                        // right-side SX module. A lookup that returns anything but "OK" skips the
                        // item with continue, before end 2 is looked at.
                        if (PresentLUI.SRItem_Sub11 == "Power")
                        {
                            PresentLUI.SigItem = PresentLUI.SRItem_Sub12;
                            strResult = GetPXLabelInfo_Fun("1", clsSRInfo.RackID);
                            if (strResult != "OK")
                            {
                                continue;
                            }
                        }
                        if (PresentLUI.SRItem_Sub11 == "Plc")
                        {
                            PresentLUI.SigItem = PresentLUI.SRItem_Sub12;
                            strResult = GetPlcLabelInfo_Fun("1");
                            if (strResult != "OK")
                            {
                                continue;
                            }
                        }
                        if (PresentLUI.SRItem_Sub11 == "SafeField")
                        {
                            PresentLUI.SigItem = PresentLUI.SRItem_Sub12;
                            PresentLUI.Side = "FieldSide";
                            strResult = GetSafeLabelInfo_Fun("1");
                            if (strResult != "OK")
                            {
                                continue;
                            }
                        }
                        if (PresentLUI.SRItem_Sub11 == "Relay")
                        {
                            PresentLUI.SigItem = PresentLUI.SRItem_Sub12;
                            strResult = GetRelayLabelInfo_Fun("1");
                            if (strResult != "OK")
                            {
                                continue;
                            }
                        }
                        if (PresentLUI.SRItem_Sub11 == "SXR")
                        {
                            PresentLUI.SigItem = PresentLUI.SRItem_Sub12;
                            PresentLUI.Side = "Right";//测试端模块为右侧
                            strResult = GetSXLabelInfo_Fun("1", clsSRInfo.RackID);
                            if (strResult != "OK")
                            {
                              
                                continue;
                            }
                        }
                        // End 2 is chosen by Sub21 in the same way, with SafeSys for the system
                        // side of the safety module, SXL for the left SX side, and Point for a
                        // point end that no list holds. The Safe and SX branches set Side
                        // themselves, so they do not use the Side set for end 1.
                        if (PresentLUI.SRItem_Sub21 == "Power")
                        {
                            
                            PresentLUI.SigItem = PresentLUI.SRItem_Sub22;
                            strResult = GetPXLabelInfo_Fun("2", clsSRInfo.RackID);
                            if (strResult != "OK")
                            {
                               
                                continue;
                            }
                        }
                        if (PresentLUI.SRItem_Sub21 == "Plc")
                        {
                           
                            PresentLUI.SigItem = PresentLUI.SRItem_Sub22;
                            strResult = GetPlcLabelInfo_Fun("2");
                            if (strResult != "OK")
                            {
                               
                                continue;
                            }
                        }
                        if (PresentLUI.SRItem_Sub21 == "SafeSys")
                        {
                            PresentLUI.SigItem = PresentLUI.SRItem_Sub22;
                            PresentLUI.Side = "SysSide";
                            PresentLUI.Source = PresentLUI.Safe_Ch;
                            strResult = GetSafeLabelInfo_Fun("2");
                            if (strResult != "OK")
                            {
                                
                                continue;
                            }
                        }
                        if (PresentLUI.SRItem_Sub21 == "Relay")
                        {
                           
                            PresentLUI.SigItem = PresentLUI.SRItem_Sub22;
                            strResult = GetRelayLabelInfo_Fun("2");
                            if (strResult != "OK")
                            {
                            
                                continue;
                            }
                        }
                        if (PresentLUI.SRItem_Sub21 == "SXL")
                        {
                            
                            PresentLUI.SigItem = PresentLUI.SRItem_Sub22;
                            PresentLUI.Side = "Left";
                            strResult = GetSXLabelInfo_Fun("2", clsSRInfo.RackID);
                            if (strResult != "OK")
                            {
                                
                                continue;
                            }
                        }
                        // A point end is never written back, since ModifyLabelInfo_Fun has no
                        // branch for "Point"; only end 1 changes.
                        if (PresentLUI.SRItem_Sub21 == "Point")
                        {
                           
                            PresentLUI.SigItem = PresentLUI.SRItem_Sub22;
                            strResult = GetPointLabelInfo_Fun("2");
                            if (strResult != "OK")
                            {
                                
                                continue;
                            }
                        }
                        if (string.IsNullOrEmpty(PresentLUI.Info1) || string.IsNullOrEmpty(PresentLUI.Info2))
                        {
                            continue;
                        }
                        // Both contents must split into at least three parts here. The first two
                        // parts are kept and the third is rebuilt below.
                        SplitLabelContent_Fun();
                        // SX and PX ends get the other end's tag alone, while other ends get
                        // position and tag, for example "K1.13". An item whose end type matched
                        // none of the branches is skipped above.
                        if ((PresentLUI.Info1 == "SX" || PresentLUI.Info1 == "PX") &&
                             (PresentLUI.Info2 == "SX" || PresentLUI.Info2 == "PX"))//SX<-->PX
                        {
                            // Between two SX or PX ends, with Content1 "A,B,C" and LabelTag2 "4",
                            // Content1 becomes "A,B,4".
                            PresentLUI.LabelContent1 = PresentLUI.LabelContent1_Sub1 + "," + PresentLUI.LabelContent1_Sub2 + "," 
                                + PresentLUI.LabelTag2;
                            PresentLUI.LabelContent2 = PresentLUI.LabelContent2_Sub1 + "," + PresentLUI.LabelContent2_Sub2 + ","
                                + PresentLUI.LabelTag1;
                        }
                        // Exactly one of the four blocks runs, since together they cover every
                        // combination of Info1 and Info2 being SX/PX or not.
                        if ((PresentLUI.Info1 == "SX" || PresentLUI.Info1 == "PX") &&
                            (PresentLUI.Info2 != "SX" && PresentLUI.Info2 != "PX"))//SX--->常规
                        {
                            PresentLUI.LabelContent1 = PresentLUI.LabelContent1_Sub1 + "," + PresentLUI.LabelContent1_Sub2 + ","
                                 + PresentLUI.LabelPosID2+"."+PresentLUI.LabelTag2 ;
                            PresentLUI.LabelContent2 = PresentLUI.LabelContent2_Sub1 + "," + PresentLUI.LabelContent2_Sub2 + ","
                                + PresentLUI.LabelTag1 ;
                        }
                        if ((PresentLUI.Info1 != "SX" && PresentLUI.Info1 != "PX") &&
                            (PresentLUI.Info2 == "SX" || PresentLUI.Info2 == "PX"))//常规--->SX
                        {
                            PresentLUI.LabelContent1 = PresentLUI.LabelContent1_Sub1 + "," + PresentLUI.LabelContent1_Sub2 + ","
                                + PresentLUI.LabelTag2 ;
                            PresentLUI.LabelContent2 = PresentLUI.LabelContent2_Sub1 + "," + PresentLUI.LabelContent2_Sub2 + ","
                                + PresentLUI.LabelPosID1+"."+PresentLUI.LabelTag1 ;
                        }

                        if ((PresentLUI.Info1 != "SX" && PresentLUI.Info1 != "PX")&& 
                            (PresentLUI.Info2 != "SX" && PresentLUI.Info2 != "PX"))//常规-->常规
                        {
                            // With Content1 "A,B,C", LabelPosID2 "K2" and LabelTag2 "7", Content1
                            // becomes "A,B,K2.7". End 2 gets end 1's position and tag in the same
                            // way.
                            PresentLUI.LabelContent1 = PresentLUI.LabelContent1_Sub1 + "," + PresentLUI.LabelContent1_Sub2 + ","
                                 + PresentLUI.LabelPosID2 + "." + PresentLUI.LabelTag2;
                            PresentLUI.LabelContent2 = PresentLUI.LabelContent2_Sub1 + "," + PresentLUI.LabelContent2_Sub2 + ","
                                + PresentLUI.LabelPosID1 + "." + PresentLUI.LabelTag1;
                        }
                        // Placeholders are replaced after composing, so tokens carried in the kept
                        // parts or in tags are also turned into IDs.
                        PresentLUI.LabelContent1 = strRelace_Fun(PresentLUI.LabelContent1);
                        PresentLUI.LabelContent2 = strRelace_Fun(PresentLUI.LabelContent2);
                        // Each content is written to the list its end was found in, using the Info
                        // and LabelID chosen above.
                        ModifyLabelInfo_Fun(PresentLUI.Info1, PresentLUI.LabelID1, PresentLUI.LabelContent1);
                        ModifyLabelInfo_Fun(PresentLUI.Info2, PresentLUI.LabelID2, PresentLUI.LabelContent2);
                    }

                }

                clsPlc.Write_Fun();
                clsSafe.Write_Fun();
                clsRelay.Write_Fun();
                clsSX.Write_Fun();
                clsPX.Write_Fun();
                
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";               
        }
        
 

    }


}
