/*
 * Builds the AC power supply section of the device arrangement as a series of blocks, each written
 * through the inherited CreateDeviceArrangeFile_Fun. Run calls four steps in order: a title block,
 * a picture row with one rectangle per project module, a table with one row per distinct SN, and a
 * total-length line. The steps read the shared lists Cls_Public.arrProPSACModuleList and
 * arrPSACModuleList. Each new block gets a number one past the current count of
 * Cls_Public.arrProDeviceArrangeList. Sizes come from GetSize_Fun as width*height text, and every
 * step turns an exception into the message returned by Cls_Public2.ExceptionHandle_Fun instead of
 * throwing.
 */
using System;
using System.Collections;

namespace oneKeyOK
{
    public class Cls_DeviceArrangeForPSAC : Cls_DeviceArrange
    {
        public Cls_DeviceArrangeForPSAC()
        {

        }
        /// <summary>
        /// Looks up the size text for an SN in arrPSACModuleList by splitting Info.Size on commas
        /// and keeping the third field, e.g. "a,b,600*2200" gives "600*2200". The loop does not
        /// stop at a match, so with duplicate SNs the last one wins. With no match the initial "OK"
        /// is returned.
        /// </summary>
        public string GetSize_Fun(string strSN)
        {
            string result = "OK";

            try
            {
                string[] strTemps;
                foreach (Cls_PSACInfo Item in Cls_Public.arrPSACModuleList)
                {
                    if (Item.SN == strSN)
                    {
                        strTemps = Item.Info.Size.Split(',');
                        // Index 2 needs at least three comma fields; with fewer the access throws
                        // and the handler's text becomes the return value.
                        result = strTemps[2];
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
        /// Builds a comma-separated list of SNs, each listed once at its first appearance.
        /// Example: A, A, B, A gives "A,B".
        /// </summary>
        public string GetPSACSort_Fun()
        {
            string strPSTypeID = "";

            try
            {
                foreach (Cls_ProPSACIndex Item in Cls_Public.arrProPSACModuleList)
                {
                    // Membership is checked by splitting the accumulated string again on every
                    // pass; splitting "" yields one empty entry, so the first SN is added unless
                    // it is itself empty.
                    if (Array.IndexOf(strPSTypeID.Split(','), Item.SN) < 0)
                    {
                        if (strPSTypeID == "")
                        {
                            strPSTypeID = Item.SN;
                        }
                        else
                        {
                            strPSTypeID = strPSTypeID + "," + Item.SN;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return strPSTypeID;
        }
        /// <summary>
        /// Emits the single title block, one Text6 item at 0.0,2.0; it is the only PSAC block
        /// passed mode "New", since every later step passes "Old".
        /// </summary>
        public string PSACTitleShow_Fun()
        {
            string result = "OK";

            try
            {                
                string strArrange = "";
                string nID = "";

                ArrayList arrTemp1 = new ArrayList();

                arrTemp1.Clear();
                arrTemp1.Add("<Text6>0.0,2.0, 交流电源</Text6>");

                strArrange = "New";
                nID = (Cls_Public.arrProDeviceArrangeList.Count + 1).ToString();

                CreateDeviceArrangeFile_Fun(nID, "PSAC", strArrange, arrTemp1);
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return result;
        }
        /// <summary>
        /// Draws every project module as a rectangle, placed left to right along a row that starts
        /// at 0,0. Width and height are the size fields divided by 4, so "600*2200" gives a 150 by
        /// 550 box from x 0 to 150, and the next box starts at 150. When the next right edge would
        /// reach the frame's drawing length minus twice the inner X spacing, the collected items
        /// are written as one block and the row restarts at x 0.
        /// </summary>
        public string PSACPicShow_Fun()
        {
            string result = "OK";

            try
            {
                string strArrange = "";
                string nID = "";

                ArrayList arrTemp1 = new ArrayList();
                float fWidth = 0.0f;
                float fHeight = 0.0f;
                int nCount = 0;

                string strPos1X = "0.0";
                string strPos2X = "0.0";
                string strPos1Y = "0.0";
                string strPos2Y = "0.0";

                string strInfo1X = "0.0";

                string strInfo1 = "";

                string strSize;

                arrTemp1.Clear();

                foreach (Cls_ProPSACIndex Item in Cls_Public.arrProPSACModuleList)
                {
                    // The size must have the form "W*H"; a value without '*' makes Sizes[1] throw
                    // and the whole step ends in the catch, so items not yet written are lost.
                    strSize = GetSize_Fun(Item.SN);              
                    string[] Sizes = strSize.Split('*');
                    fWidth = Convert.ToSingle(Sizes[0]) / 4.0f;//正常应为0.5，为了更清晰便于观察现在是0.25；
                    fHeight = Convert.ToSingle(Sizes[1]) / 4.0f;

                    strPos2X = (Convert.ToSingle(strPos1X) + fWidth).ToString();
                    strPos2Y = (Convert.ToSingle(strPos1Y) + fHeight).ToString();


                    // The test uses the right edge of the box about to be drawn, so a box that
                    // would touch or cross the limit starts the new block rather than ending the
                    // old one.
                    if ((Convert.ToSingle(strPos1X) + fWidth) >= (Cls_Public.FrameSelected.FrameDrawingSize_Length - 2.0f * Cls_ProjectPara.PosXY_SpaceXForFrameIn))
                    {
                        //图片换行.
                        strArrange = "Old";
                        nID = (Cls_Public.arrProDeviceArrangeList.Count + 1).ToString();
                        // The items gathered so far become a block without the current module,
                        // whose box is then recomputed from x 0.
                        CreateDeviceArrangeFile_Fun(nID, "PSAC", strArrange, arrTemp1);

                        arrTemp1.Clear();

                        strPos1X = "0.0";
                        strPos2X = "0.0";
                        strPos1Y = "0.0";
                        strPos2Y = "0.0";

                        strInfo1X = "0.0";
                        
                        fWidth = Convert.ToSingle(Sizes[0]) / 4.0f;//正常应为0.5，为了更清晰便于观察现在是0.25；
                        fHeight = Convert.ToSingle(Sizes[1]) / 4.0f;

                        strPos2X = (Convert.ToSingle(strPos1X) + fWidth).ToString();
                        strPos2Y = (Convert.ToSingle(strPos1Y) + fHeight).ToString();
                    }


                    // nCount is not reset when the row wraps, so the count carries across blocks;
                    // with five modules the first four get empty labels and the fifth gets its
                    // PosID, then counting starts again.
                    nCount = nCount + 1;

                    if (nCount >= 5)//每5个重复的机柜，只显示一次图片和信息。
                    {
                        Cls_LabelUpdate ClsLUpdate = new Cls_LabelUpdate();
                        strInfo1 = ClsLUpdate.strRelace_Fun(Item.PosID);//机柜名称.

                        nCount = 0;
                    }
                    else
                    {
                        strInfo1 = "";//机柜名称.
                    }

                    // The four edges go in the order left, top, bottom, right, each as
                    // x1,y1,x2,y2; the label sits at the box's left x and at y 2.0.
                    arrTemp1.Add("<Line>" + strPos1X + "," + strPos1Y + "," + strPos1X + "," + strPos2Y + "</Line>");
                    arrTemp1.Add("<Line>" + strPos1X + "," + strPos1Y + "," + strPos2X + "," + strPos1Y + "</Line>");
                    arrTemp1.Add("<Line>" + strPos1X + "," + strPos2Y + "," + strPos2X + "," + strPos2Y + "</Line>");
                    arrTemp1.Add("<Line>" + strPos2X + "," + strPos1Y + "," + strPos2X + "," + strPos2Y + "</Line>");
                    arrTemp1.Add("<TextForPointTable>" + strInfo1X + ",2.0, " + strInfo1 + "</TextForPointTable>");


                    // Y never changes, so only the X cursor advances, and the label position
                    // follows the new left edge.
                    strPos1X = strPos2X;

                    strInfo1X = strPos1X;

                }

                strArrange = "Old";
                nID = (Cls_Public.arrProDeviceArrangeList.Count + 1).ToString();

                // The last block is written after the loop whether or not a wrap happened; Run
                // gets here only with a non-empty list, so the block holds at least one box.
                CreateDeviceArrangeFile_Fun(nID, "PSAC", strArrange, arrTemp1);
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return result;
        }

        /// <summary>
        /// Writes a one-line block first, then one table row per distinct SN in the order given by
        /// GetPSACSort_Fun. Each row is its own block with six texts at x 0, 30, 60, 110, 160 and
        /// 220: manufacturer, sort, SN, the third field of Info.Name, the third field of Info.Size,
        /// and the quantity.
        /// </summary>
        public string PSACInfoShow_Fun()
        {
            string result = "OK";


            try
            {
                string nID = "";
                string strArrange = "";
                int nCount = 0;//判断设备个数

                float fWidth = 0.0f;

                ArrayList arrTemp1 = new ArrayList();

                arrTemp1.Clear();

                arrTemp1.Add("<Line>0.0,0.0,0.0,1.0</Line>");
                nID = (Cls_Public.arrProDeviceArrangeList.Count + 1).ToString();

                strArrange = "Old";

                CreateDeviceArrangeFile_Fun(nID, "PSAC", strArrange, arrTemp1);

                string All = GetPSACSort_Fun();
                string[] Alls = All.Split(',');
                string strPOSID = "";
                string[] strInfos;

                for (int N = 0; N <= Alls.Length - 1; N++)
                {
                    nCount = 0;
                    // Counts the project modules that carry this SN; for example, SNs A, A, B give
                    // 2 for A and 1 for B.
                    foreach (Cls_ProPSACIndex Item in Cls_Public.arrProPSACModuleList)
                    {
                        if (Item.SN==Alls[N])
                        {
                            nCount = nCount + 1;
                        }
                    }

                    Cls_PSAC Cls2 = new Cls_PSAC();
                    Cls_PSACInfo Cls3 = new Cls_PSACInfo();
                    // The info comes from Cls_PSAC.GetPSACInfoOnSN_Fun; its Name and Size each
                    // need at least three comma fields, or the step stops in the catch.
                    Cls3 = Cls2.GetPSACInfoOnSN_Fun(Alls[N]);

                    arrTemp1.Clear();

                    fWidth = 0.0f;
                    strPOSID = Cls_ProjectPara.Equip_PSACMFR;

                    arrTemp1.Add("<TextForPointTable>" + fWidth + ",2.0, " + strPOSID + "</TextForPointTable>");

                    fWidth = fWidth + 30.0f;
                    strPOSID = Cls_ProjectPara.Equip_PSACSort;

                    arrTemp1.Add("<TextForPointTable>" + fWidth + ",2.0, " + strPOSID + "</TextForPointTable>");

                    fWidth = fWidth + 30.0f;
                    strPOSID = Alls[N];

                    arrTemp1.Add("<TextForPointTable>" + fWidth + ",2.0, " + strPOSID + "</TextForPointTable>");

                    fWidth = fWidth + 50.0f;

                    string strInfo1 = Cls3.Info.Name;
                    strInfos = strInfo1.Split(',');
                    strPOSID = strInfos[2];

                    arrTemp1.Add("<TextForPointTable>" + fWidth + ",2.0, " + strPOSID + "</TextForPointTable>");

                    fWidth = fWidth + 50.0f;

                    string strInfo2 = Cls3.Info.Size;
                    strInfos = strInfo2.Split(',');
                    strPOSID = strInfos[2];

                    arrTemp1.Add("<TextForPointTable>" + fWidth + ",2.0, " + strPOSID + "</TextForPointTable>");

                    fWidth = fWidth + 60.0f;

                    strPOSID = "数量：" + nCount.ToString();

                    arrTemp1.Add("<TextForPointTable>" + fWidth + ",2.0, " + strPOSID + "</TextForPointTable>");
                                        
                    strArrange = "Old";
                    nID = (Cls_Public.arrProDeviceArrangeList.Count + 1).ToString();

                    CreateDeviceArrangeFile_Fun(nID, "PSAC", strArrange, arrTemp1);
                }

            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return result;
        }
        /// <summary>
        /// Adds up the first size field of every project module without the 1/4 scaling and writes
        /// the sum as one text at x 220, the quantity column of the table. Example: sizes 600*2200
        /// and 800*2200 give "总长：1400mm".
        /// </summary>
        public string PSACTotalInfoShow_Fun()
        {
            string result = "OK";

            try
            {
                float fLength = 0.0f;

                string strArrange;
                string strSize;
                string nID;
                float fX = 0.0f;

                ArrayList arrTemp1 = new ArrayList();

                arrTemp1.Clear();

                foreach (Cls_ProPSACIndex Item in Cls_Public.arrProPSACModuleList)
                {
                    strSize = GetSize_Fun(Item.SN);
                    string[] Sizes = strSize.Split('*');
                    string str01 = Sizes[0];
                    string str02 = Sizes[1];

                    fLength = fLength + Convert.ToSingle(str01);
                }


                fX = 220.0f;

                arrTemp1.Add("<TextForPointTable>" + fX + ",2.0, 总长：" + fLength.ToString() + "mm</TextForPointTable>");

                strArrange = "Old";
                nID = (Cls_Public.arrProDeviceArrangeList.Count + 1).ToString();

                CreateDeviceArrangeFile_Fun(nID, "PSAC", strArrange, arrTemp1);
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return result;
        }

        /// <summary>
        /// Returns "" both on success and when there are no project modules. The return values of
        /// the four steps are ignored, so a failure in one step is reported by its own handler and
        /// the next step still runs.
        /// </summary>
        public string Run()
        {
            string result = "";

            try
            {
                // An empty module list writes nothing, not even the title.
                if (Cls_Public.arrProPSACModuleList.Count == 0)
                {
                    return result;
                }

                //交流电源编号.
                PSACTitleShow_Fun();

                //交流电源样图.
                PSACPicShow_Fun();

                //交流电源图表.
                PSACInfoShow_Fun();

                //Length.
                PSACTotalInfoShow_Fun();
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return result;
        }
    }
}
