/*
 * Builds the PLC rack part of the device arrangement block by block through the inherited
 * CreateDeviceArrangeFile_Fun. ProPLCToRackSys_Fun fills empty rack places with project PLC
 * modules that match a Sort or Appoint constraint, setting Module_SN and Module_POSID. Run walks
 * the racks of Cls_Public.ProBestPLCRackSysInfo and, for each non-virtual rack, writes a title, a
 * picture row, a table and a total length, all under the rack's ID. All four steps pick places by
 * the same filter: no CBP or SBP constraint, no Virtual attribute, and a non-empty Module_SN.
 * Block numbers are one past the count of Cls_Public.arrProDeviceArrangeList, and exceptions
 * become messages returned by Cls_Public2.ExceptionHandle_Fun.
 */
using System;
using System.Collections;

namespace oneKeyOK
{
    public class Cls_DeviceArrangeForPlc : Cls_DeviceArrange
    {
        public Cls_DeviceArrangeForPlc()
        {

        }
        /// <summary>
        /// Performs the same lookup as the PSAC version, over arrPlcModuleList: it keeps the third
        /// comma field of Info.Size, the last match wins, and "" is returned when the SN is not
        /// found.
        /// </summary>
        public string GetSize_Fun(string strSN)
        {
            string strSize = "";

            try
            {
                string[] strTemps;
                foreach (Cls_PlcInfo Item in Cls_Public.arrPlcModuleList)
                {
                    if (Item.SN == strSN)
                    {
                        strTemps = Item.Info.Size.Split(',');
                        strSize = strTemps[2];
                    }
                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return strSize;
        }
        /// <summary>
        /// Assigns each project PLC module to at most one empty place, scanning racks and their
        /// places in list order, so earlier modules take earlier places. A module with no matching
        /// place is left out without an error, and the method still returns "OK".
        /// </summary>
        public string ProPLCToRackSys_Fun(Cls_RackSysInfo ClsRSInfo)
        {
            string result = "OK";

            try
            {
                string bMeet = "";
                string strKind;
                string[] strKinds;
                string strTemp;

                Cls_LabelUpdate ClsLUpdate;

                string[] Sorts;
                string[] Appoints;

                foreach (Cls_ProPlcIndex Item1 in Cls_Public.arrProPlcModuleList)
                {
                    bMeet = "No";
                    strKind = Item1.Kind;

                    // Only the part of Kind before the first '/' is matched; for example, "DI/16"
                    // gives "DI".
                    strKinds = strKind.Split('/');
                    strTemp = strKinds[0];

                    foreach (Cls_RackInfo Item2 in ClsRSInfo.arrRackList)
                    {
                        foreach (Cls_PlaceInfo Item3 in Item2.arrPlaceList)
                        {
                            // A place that already holds a module is skipped, which keeps one
                            // module per place, including places filled by earlier modules in this
                            // same loop.
                            if (Item3.Module_SN != "")
                            {
                                continue;
                            }

                            if (Item3.Constraint.Contains("Sort"))
                            {
                                Sorts = Item3.Constraint.Split(':');
                                // This is a substring test on the text after the first ':', so
                                // "Sort:DI,DO" accepts kind "DI", and so would any kind whose text
                                // occurs inside that list.
                                if (Sorts[1].Contains(strTemp))
                                {
                                    bMeet = "Yes";
                                }
                            }

                            if (Item3.Constraint.Contains("Appoint"))
                            {
                                Appoints = Item3.Constraint.Split(':');
                                // Appoint needs the text after the ':' to equal the module's SN
                                // exactly.
                                if (Appoints[1] == Item1.SN)
                                {
                                    bMeet = "Yes";
                                }
                            }


                            if (bMeet == "Yes")
                            {
                                // The first matching place wins; this break and the one below end
                                // both loops, so the module is not placed twice.
                                Item3.Module_SN = Item1.SN;

                                ClsLUpdate = new Cls_LabelUpdate();
                                Item3.Module_POSID = ClsLUpdate.strRelace_Fun(Item1.PosID);

                                break;
                            }
                        }
                        if (bMeet == "Yes")
                        {
                            break;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return result;
        }
        /// <summary>
        /// Writes the rack's title block, named by the rack ID, only when at least one place passes
        /// the filter. Otherwise it returns "OK" with nothing written and discards the Text6 item
        /// built before the check.
        /// </summary>
        public string PlcTitleShow_Fun(string strArrange, Cls_RackInfo Cls1)
        {
            string result = "OK";
            string strArrangeNo = "";
            string nID = "";
            int nCount = 0;
            ArrayList arrTemp1 = new ArrayList();

            try
            {
                arrTemp1.Clear();

                //Title.
                nCount = 0;
                foreach (Cls_PlaceInfo Item in Cls1.arrPlaceList)
                {
                    if (Item.Constraint.Contains("CBP"))
                    {
                        continue;
                    }
                    if (Item.Constraint.Contains("SBP"))
                    {
                        continue;
                    }
                    if (Item.Attribute.Contains("Virtual"))
                    {
                        continue;
                    }
                    if (Item.Module_SN == "")
                    {
                        continue;
                    }

                    nCount = nCount + 1;
                }
                arrTemp1.Add("<Text6>0.0,2.0, 支架：" + Cls1.ID + "</Text6>");

                if (nCount == 0)
                {
                    return result;
                }

                strArrangeNo = Cls1.ID;
                nID = (Cls_Public.arrProDeviceArrangeList.Count + 1).ToString();

                CreateDeviceArrangeFile_Fun(nID, Cls1.ID, strArrange, arrTemp1);
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return result;
        }
        /// <summary>
        /// Draws each filtered place as a box scaled by 1/4 from its module's size, left to right
        /// from x 0, labelled with Module_POSID at the box's left x and y 2.0. Unlike the PSAC
        /// picture, every box gets its label. When the next right edge would reach the frame length
        /// minus twice the inner X spacing, the items so far become a block and the row restarts at
        /// 0.
        /// </summary>
        public string PlcPicShow_Fun(string strArrange, Cls_RackInfo Cls1)
        {
            string result = "OK";
            string nID = "";
            string strSize = "";
            int nCount = 0;

            float fWidth = 0.0f;
            float fHeight = 0.0f;
            float fWidthForPlace = 0.0f;

            float fX = 0.0f;

            string strPos1X = "0.0";
            string strPos2X = "0.0";
            string strPos1Y = "0.0";
            string strPos2Y = "0.0";

            string strInfo1X = "0.0";

            string strPOSID = "";

            ArrayList arrTemp1 = new ArrayList();

            try
            {
                arrTemp1.Clear();

                nCount = 0;
                foreach (Cls_PlaceInfo Item in Cls1.arrPlaceList)
                {
                    if (Item.Constraint.Contains("CBP"))
                    {
                        continue;
                    }
                    if (Item.Constraint.Contains("SBP"))
                    {
                        continue;
                    }
                    if (Item.Attribute.Contains("Virtual"))
                    {
                        continue;
                    }
                    if (Item.Module_SN == "")
                    {
                        continue;
                    }

                    nCount = nCount + 1;

                    strSize = GetSize_Fun(Item.Module_SN);
                    string[] Sizes = strSize.Split('*');
                    // Example: size "400*1200" gives a 100 by 300 box, and a box starting at x 150
                    // then spans 150 to 250.
                    fWidth = Convert.ToSingle(Sizes[0]) / 4.0f;
                    fHeight = Convert.ToSingle(Sizes[1]) / 4.0f;

                    strPos2X = (Convert.ToSingle(strPos1X) + fWidth).ToString();
                    strPos2Y = (Convert.ToSingle(strPos1Y) + fHeight).ToString();


                    if ((Convert.ToSingle(strPos1X) + fWidth) >= (Cls_Public.FrameSelected.FrameDrawingSize_Length - 2.0f * Cls_ProjectPara.PosXY_SpaceXForFrameIn))
                    {
                        nID = (Cls_Public.arrProDeviceArrangeList.Count + 1).ToString();
                        // The flushed block leaves out the current place, whose box is then
                        // rebuilt from x 0.
                        CreateDeviceArrangeFile_Fun(nID, Cls1.ID, strArrange, arrTemp1);

                        arrTemp1.Clear();

                        strPos1X = "0.0";
                        strPos2X = "0.0";
                        strPos1Y = "0.0";
                        strPos2Y = "0.0";

                        strInfo1X = "0.0";

                        fWidth = Convert.ToSingle(Sizes[0]) / 4.0f;
                        fHeight = Convert.ToSingle(Sizes[1]) / 4.0f;

                        strPos2X = (Convert.ToSingle(strPos1X) + fWidth).ToString();
                        strPos2Y = (Convert.ToSingle(strPos1Y) + fHeight).ToString();
                    }

                    strPOSID = Item.Module_POSID;

                    arrTemp1.Add("<Line>" + strPos1X + "," + strPos1Y + "," + strPos1X + "," + strPos2Y + "</Line>");
                    arrTemp1.Add("<Line>" + strPos1X + "," + strPos1Y + "," + strPos2X + "," + strPos1Y + "</Line>");
                    arrTemp1.Add("<Line>" + strPos1X + "," + strPos2Y + "," + strPos2X + "," + strPos2Y + "</Line>");
                    arrTemp1.Add("<Line>" + strPos2X + "," + strPos1Y + "," + strPos2X + "," + strPos2Y + "</Line>");
                    arrTemp1.Add("<TextForPointTable>" + strInfo1X + ",2.0, " + strPOSID + "</TextForPointTable>");


                    strPos1X = strPos2X;

                    strInfo1X = strPos1X;
                }

                // With no filtered places nothing is written; no wrap can have happened either,
                // since the loop body never ran.
                if (nCount == 0)
                {
                    return result;
                }

                nID = (Cls_Public.arrProDeviceArrangeList.Count + 1).ToString();

                // The last row is written after the loop, so a rack with filtered places always
                // ends with one picture block holding at least one box.
                CreateDeviceArrangeFile_Fun(nID, Cls1.ID, strArrange, arrTemp1);
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return result;
        }
        /// <summary>
        /// Writes a one-line block for every rack before any filtering, so it appears even for a
        /// rack whose places are all filtered out. Each filtered place then gets its own row block
        /// with seven texts at x 0, 20, 50, 80, 130, 170 and 260: POSID, manufacturer, sort, SN,
        /// name, description and size.
        /// </summary>
        public string PlcInfoShow_Fun(string strArrange, Cls_RackInfo Cls1)
        {
            string result = "OK";
            string nID = "";
            int nCount = 0;
            float fWidth = 0.0f;

            float fX = 0.0f;

            string strPOSID = "";

            ArrayList arrTemp1 = new ArrayList();

            try
            {
                arrTemp1.Clear();
                arrTemp1.Add("<Line>0.0,0.0,0.0,1.0</Line>");
                nID = (Cls_Public.arrProDeviceArrangeList.Count + 1).ToString();

                CreateDeviceArrangeFile_Fun(nID, Cls1.ID, strArrange, arrTemp1);

                float fLength = 0.0f;

                foreach (Cls_PlaceInfo Item in Cls1.arrPlaceList)
                {
                    if (Item.Constraint.Contains("CBP"))
                    {
                        continue;
                    }
                    if (Item.Constraint.Contains("SBP"))
                    {
                        continue;
                    }
                    if (Item.Attribute.Contains("Virtual"))
                    {
                        continue;
                    }
                    if (Item.Module_SN == "")
                    {
                        continue;
                    }

                    Cls_Plc Cls2 = new Cls_Plc();
                    Cls_PlcInfo Cls3 = new Cls_PlcInfo();
                    // The module data comes from Cls_Plc.GetPlcInfoOnSN_Fun using the place's
                    // Module_SN; the row's SN column shows the SN held on that returned object.
                    Cls3 = Cls2.GetPlcInfoOnSN_Fun(Item.Module_SN);

                    arrTemp1.Clear();

                    fWidth = 0.0f;

                    strPOSID = Item.Module_POSID;

                    arrTemp1.Add("<TextForPointTable>" + fWidth + ",2.0, " + strPOSID + "</TextForPointTable>");

                    fWidth = fWidth + 20.0f;

                    strPOSID = Cls_ProjectPara.Equip_PlcMFR;

                    arrTemp1.Add("<TextForPointTable>" + fWidth + ",2.0, " + strPOSID + "</TextForPointTable>");

                    fWidth = fWidth + 30.0f;

                    strPOSID = Cls_ProjectPara.Equip_PlcSort;

                    arrTemp1.Add("<TextForPointTable>" + fWidth + ",2.0, " + strPOSID + "</TextForPointTable>");

                    fWidth = fWidth + 30.0f;

                    strPOSID = Cls3.SN;

                    arrTemp1.Add("<TextForPointTable>" + fWidth + ",2.0, " + strPOSID + "</TextForPointTable>");

                    fWidth = fWidth + 50.0f;

                    strPOSID = Cls3.Name;

                    arrTemp1.Add("<TextForPointTable>" + fWidth + ",2.0, " + strPOSID + "</TextForPointTable>");

                    fWidth = fWidth + 40.0f;

                    strPOSID = Cls3.Desc;

                    arrTemp1.Add("<TextForPointTable>" + fWidth + ",2.0, " + strPOSID + "</TextForPointTable>");

                    fWidth = fWidth + 90.0f;

                    // The size text is shown whole at x 260, the same column the total-length text
                    // uses; splitting it needs a '*', or the step ends in the catch.
                    strPOSID = GetSize_Fun(Cls3.SN);
                    string[] Sizes = strPOSID.Split('*');
                    string str01 = Sizes[0];
                    string str02 = Sizes[1];
                    fLength = fLength + Convert.ToSingle(str01);

                    arrTemp1.Add("<TextForPointTable>" + fWidth + ",2.0, " + strPOSID + "</TextForPointTable>");


                    nID = (Cls_Public.arrProDeviceArrangeList.Count + 1).ToString();

                    CreateDeviceArrangeFile_Fun(nID, Cls1.ID, strArrange, arrTemp1);
                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return result;
        }
        /// <summary>
        /// Sums the unscaled first size field of every filtered place and writes the sum as one
        /// text at x 260. Example: modules sized 400*1200 and 300*1200 give "总长：700mm".
        /// </summary>
        public string PlcTotalInfoShow_Fun(string strArrange, Cls_RackInfo Cls1)
        {
            string result = "";
            string nID = "";

            float fLength = 0.0f;

            float fX = 0.0f;

            int nCount = 0;
            string strSize = "";

            string strPOSID = "";

            ArrayList arrTemp1 = new ArrayList();

            try
            {
                foreach (Cls_PlaceInfo Item in Cls1.arrPlaceList)
                {
                    if (Item.Constraint.Contains("CBP"))
                    {
                        continue;
                    }
                    if (Item.Constraint.Contains("SBP"))
                    {
                        continue;
                    }
                    if (Item.Attribute.Contains("Virtual"))
                    {
                        continue;
                    }
                    if (Item.Module_SN == "")
                    {
                        continue;
                    }

                    nCount = nCount + 1;

                    Cls_Plc Cls2 = new Cls_Plc();
                    Cls_PlcInfo Cls3 = new Cls_PlcInfo();
                    Cls3 = Cls2.GetPlcInfoOnSN_Fun(Item.Module_SN);

                    strSize = GetSize_Fun(Cls3.SN);
                    string[] Sizes = strSize.Split('*');
                    string str01 = Sizes[0];
                    string str02 = Sizes[1];

                    fLength = fLength + Convert.ToSingle(str01);
                }

                // Returns "" with nothing written when no place passes the filter.
                if (nCount == 0)
                {
                    return result;
                }

                arrTemp1.Clear();

                fX = 260.0f;

                arrTemp1.Add("<TextForPointTable>" + fX + ",2.0, 总长：" + fLength.ToString() + "mm</TextForPointTable>");

                // The passed strArrange is replaced by "Old:" plus the number of filtered places,
                // e.g. "Old:2" for the example above.
                strArrange = "Old:" + nCount.ToString();
                nID = (Cls_Public.arrProDeviceArrangeList.Count + 1).ToString();

                CreateDeviceArrangeFile_Fun(nID, Cls1.ID, strArrange, arrTemp1);
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return result;
        }
        /// <summary>
        /// Runs the four rack steps for each rack of ProBestPLCRackSysInfo.arrRackList, skipping
        /// racks whose Sort contains "Virtual". Returns "" on success and when the project PLC list
        /// is empty; the return values of the steps are ignored, so one step's failure does not
        /// stop the next.
        /// </summary>
        public string Run()
        {
            string result = "";

            try
            {
                if (Cls_Public.arrProPlcModuleList.Count == 0)
                {
                    return result;
                }

                //new.
                ArrayList dt1 = new ArrayList();
                ArrayList dt2 = new ArrayList();
                ArrayList dt3 = new ArrayList();

                string strArrange = "";
                string strRackID_Old = "";

                foreach (Cls_RackInfo Item1 in Cls_Public.ProBestPLCRackSysInfo.arrRackList)
                {
                    if (Item1.Sort.Contains("Virtual"))
                    {
                        continue;
                    }

                    // Only the title gets the mode chosen here by comparing the rack ID with
                    // strRackID_Old; the picture, table and total steps are always passed "Old",
                    // and the total step replaces even that.
                    if (strRackID_Old != Item1.ID)
                    {
                        strArrange = "New";
                    }
                    else
                    {
                        strArrange = "Old";
                    }

                    //支架编号.
                    PlcTitleShow_Fun(strArrange, Item1);

                    //支架样图.
                    strArrange = "Old";
                    PlcPicShow_Fun(strArrange, Item1);

                    //支架图表.
                    strArrange = "Old";
                    PlcInfoShow_Fun(strArrange, Item1);

                    //Length.
                    strArrange = "Old";
                    PlcTotalInfoShow_Fun(strArrange, Item1);

                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return result;
        }
    }
}
