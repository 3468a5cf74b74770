/*
 * Produces the relay part of the device-arrangement drawing, sending markup batches of type
 * "Relay" through the inherited CreateDeviceArrangeFile_Fun. When arrProRelayModuleList has
 * entries, Run sends a heading batch with mode "New", then quarter-scale outline boxes for every
 * listed relay, then a detail row per distinct SN, then a total-length text. Box sizes are looked
 * up by SN in the catalogue arrRelayModuleList, and each batch number is taken as
 * arrProDeviceArrangeList.Count + 1 at the moment of sending. Each method catches its errors and
 * returns the result of Cls_Public2.ExceptionHandle_Fun rather than throwing.
 */
using System;
using System.Collections;
using System.Drawing;

namespace oneKeyOK
{
    /// <summary>
    /// Has no fields; reads the static Cls_Public lists and the Cls_ProjectPara settings directly.
    /// </summary>
    public class Cls_DeviceArrangeForRelay : Cls_DeviceArrange
    {
        public Cls_DeviceArrangeForRelay()
        {
        }

        //根据设备SN查系统中设备尺寸string
        public string GetSize_Fun(string strSN)
        {
            // Loops over the entire catalogue, so a duplicated SN yields the size of its last
            // entry, and an unknown SN leaves "OK" as the result. Only the third comma-separated
            // part of Size is returned, and a Size with fewer parts throws into the catch.
            string strRet = "OK";

            try
            {
                foreach (Cls_RelayInfo curRelayInfo in Cls_Public.arrRelayModuleList)
                {
                    if (curRelayInfo.SN == strSN)
                    {
                        string[] arrRet = curRelayInfo.Info.Size.Split(',');
                        strRet = arrRet[2];  
                    }
                }
            }
            catch (Exception e)
            {
                return Cls_Public2.ExceptionHandle_Fun(e);
            }

            return strRet;
        }

        //获取设备的种类
        public string GetRelaySort_Fun()
        {
            // Builds a comma-joined list of distinct relay SNs in the order they first occur; an
            // empty project list gives "". RelayInfoShow_Fun splits this back on ','.
            string strRet = "";

            try
            {
                // Each SN is listed once, at its first appearance, so each type gets one table row.
                foreach (Cls_ProRelayIndex curRelayIndex in Cls_Public.arrProRelayModuleList)
                {
                    // Splitting the result again each time makes this an exact SN match, so "R1"
                    // is still added after "R10".
                    if (Array.IndexOf(strRet.Split(','), curRelayIndex.SN) < 0)
                    {
                        if (strRet == "")
                        {
                            strRet = curRelayIndex.SN;
                        }
                        else
                        {
                            strRet += "," + curRelayIndex.SN;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                return Cls_Public2.ExceptionHandle_Fun(e);
            }

            return strRet;
        }

        //产生“继电器”标题
        public string RelayTitleShow_Fun()
        {
            // Sends the heading batch, the single "New" call in this class; its number is the
            // arrangement count plus one, so with no entries yet it is "1".
            string strRet = "OK";

            try
            {
                string strCreateMode = "";
                string strFileNum = "";
                ArrayList arrInfo = new ArrayList();

                arrInfo.Clear();
                arrInfo.Add("<Text6>0.0,2.0, 继电器</Text6>");
                strCreateMode = "New";
                strFileNum = (Cls_Public.arrProDeviceArrangeList.Count + 1).ToString();
                CreateDeviceArrangeFile_Fun(strFileNum, "Relay", strCreateMode, arrInfo);                
            }
            catch (Exception e)
            {
                return Cls_Public2.ExceptionHandle_Fun(e);
            }

            return strRet;
        }

        //继电器设备示意图显示
        public string RelayPicShow_Fun()
        {
            // Draws the relays as adjacent boxes a quarter of their catalogue length wide and a
            // quarter of their height tall, starting at x 0 and y 0. The collected lines are sent
            // as a batch whenever the next box would cross the usable frame width, and the rest
            // are sent after the loop.
            string strRet = "OK";

            try
            {
                ArrayList arrPicInfo = new ArrayList();
                float fltWidth = 0.0F;
                float fltHeight = 0.0F;
                // faceNumInTitle sets the label spacing and is reset after each label; numIn
                // counts every box so the last one can be recognised.
                int faceNumInTitle = 0;
                int numIn = 0;
                // Positions are stored as text for direct use in the markup and parsed back with
                // Convert.ToSingle for each addition; LineY1 only ever holds "0.0".
                string LineX1 = "0.0";
                string LineY1 = "0.0";
                string LineX2 = "0.0";
                string LineY2 = "0.0";
                // TextY carries the x of the current box's left edge, where its text item is
                // placed.
                string TextY = "0.0";
                string strText = "";
                string strCreateMode = "";
                string strFileNum = "";
                arrPicInfo.Clear();


                
                foreach (Cls_ProRelayIndex curIndex in Cls_Public.arrProRelayModuleList)
                {
                    string strSize = GetSize_Fun(curIndex.SN); //1063.7*50.8*473.1 的双节点尺寸
                    // The '*'-separated size gives length first and height second; with
                    // 1063.7*50.8 a box is 265.925 by 12.7.
                    string[] arrSize = strSize.Split('*');
                    string strL = arrSize[0];
                    string strH = arrSize[1];

                    fltWidth = Convert.ToSingle(strL) / 4; //按4分之一比例显示
                    fltHeight = Convert.ToSingle(strH) / 4;

                    LineX2 = (Convert.ToSingle(LineX1) + fltWidth).ToString();
                    LineY2 = (Convert.ToSingle(LineY1) + fltHeight).ToString();

                    //当 下个框架的横坐标超出当前框架时，终止当前显示
                    if (Convert.ToSingle(LineX1) + fltWidth >= Cls_Public.FrameSelected.FrameDrawingSize_Length - 2 * Cls_ProjectPara.PosXY_SpaceXForFrameIn)
                    {
                        // Entered when the box's right edge would reach the frame drawing length
                        // less twice PosXY_SpaceXForFrameIn. If that limit were 600, boxes would
                        // fit at x 0 and 265.925, and the third would end at 797.775, so two boxes
                        // are sent and the third starts a new batch at x 0.
                        strCreateMode = "Old";
                        strFileNum = (Cls_Public.arrProDeviceArrangeList.Count + 1).ToString();
                        CreateDeviceArrangeFile_Fun(strFileNum, "Relay", strCreateMode, arrPicInfo);
                        // Clearing keeps batches apart; the check is not repeated after the reset,
                        // so a box wider than the limit is still drawn alone from x 0.
                        arrPicInfo.Clear();
                        
                        LineX1 = "0.0";
                        LineY1 = "0.0";
                        TextY = "0.0";
                        LineX2 = "0.0";
                        LineY2 = "0.0";

                        // The same width and height again, now measured from the reset origin.
                        fltWidth = Convert.ToSingle(strL) / 4; //按4分之一比例显示
                        fltHeight = Convert.ToSingle(strH) / 4;
                        LineX2 = (Convert.ToSingle(LineX1) + fltWidth).ToString();
                        LineY2 = (Convert.ToSingle(LineY1) + fltHeight).ToString();
                    }

                    // With 23 relays, labels fall on boxes 10, 20 and 23: the counter resets at
                    // 10, and numIn reaches the list count on the last box. The label counter is
                    // not reset when a batch wraps.
                    faceNumInTitle++;
                    numIn++;
					//最后一个label不能漏
                    if (faceNumInTitle >= 10 || numIn == Cls_Public.arrProRelayModuleList.Count) //每行允许添加标签
                    {
                        Cls_LabelUpdate LblUpdate = new Cls_LabelUpdate();
                        strText = LblUpdate.strRelace_Fun(curIndex.PosID);

                        faceNumInTitle = 0; //清除
                    }
                    else
                    {
                        strText = "";
                    }
                    


                    // Each box emits four edge lines and one text item, whose text is empty unless
                    // this box was picked for a label.
                    arrPicInfo.Add("<Line>" + LineX1 + "," + LineY1 + "," + LineX1 + "," + LineY2 + "</Line>");
                    arrPicInfo.Add("<Line>" + LineX1 + "," + LineY1 + "," + LineX2 + "," + LineY1 + "</Line>");
                    arrPicInfo.Add("<Line>" + LineX1 + "," + LineY2 + "," + LineX2 + "," + LineY2 + "</Line>");
                    arrPicInfo.Add("<Line>" + LineX2 + "," + LineY1 + "," + LineX2 + "," + LineY2 + "</Line>");
                    arrPicInfo.Add("<TextForPointTable>" + TextY + ",2.0, " + strText + "</TextForPointTable>");

                    // The right edge becomes the next left edge, so boxes abut, and TextY moves to
                    // that new left edge.
                    LineX1 = LineX2;
                    TextY = LineX1;
                }


                // Sends the boxes left after the final wrap; when no wrap ever happened, this
                // single batch holds every box.
                strCreateMode = "Old";
                strFileNum = (Cls_Public.arrProDeviceArrangeList.Count + 1).ToString();
                CreateDeviceArrangeFile_Fun(strFileNum, "Relay", strCreateMode, arrPicInfo);
            }
            catch (Exception e)
            {
                return Cls_Public2.ExceptionHandle_Fun(e);
            }

            return strRet;
        }


        //继电器设备参数显示
        public string RelayInfoShow_Fun()
        {
            // Sends a separator line batch, then one text row per distinct relay SN, each row a
            // separate batch sent with mode "Old".
            string strRet = "OK";

            try
            {
                int numIn = 0;
                float TextX = 0.0F;
                string SumMFR = "";
                string strCreateMode = "";
                string strFileNum = "";

                ArrayList arrInfo = new ArrayList();
                arrInfo.Clear();
                // A single line from (0,0) to (0,1) is sent alone, ahead of the rows.
                arrInfo.Add("<Line>0.0,0.0,0.0,1.0</Line>");
                strFileNum = (Cls_Public.arrProDeviceArrangeList.Count + 1).ToString();
                CreateDeviceArrangeFile_Fun(strFileNum, "Relay", strCreateMode, arrInfo);


                string strRelaySort = GetRelaySort_Fun();
                string[] arrRelaySort = strRelaySort.Split(',');

                for (int i = 0; i <= arrRelaySort.Length- 1;i++ )
                {
                    // numIn recounts the whole project list for this SN, so a type listed four
                    // times shows "数量：4".
                    numIn = 0;
                    foreach (Cls_ProRelayIndex curIndex in Cls_Public.arrProRelayModuleList)
                    {
                        if (curIndex.SN == arrRelaySort[i])
                        {
                            numIn++;
                        }
                    }


                    Cls_Relay curRelay = new Cls_Relay();
                    Cls_RelayInfo curRelayInfo = new Cls_RelayInfo();
                    curRelayInfo = curRelay.GetRelayInfoOnSN_Fun(arrRelaySort[i]);

                

                    arrInfo.Clear();
                    // Six cells sit at x 0, 30, 60, 110, 160 and 220: relay manufacturer and sort
                    // from Cls_ProjectPara, then SN, catalogue name, catalogue size and quantity.
                    TextX = 0.0F;
                    SumMFR = Cls_ProjectPara.Equip_RelayMFR;
                    arrInfo.Add("<TextForPointTable>" + TextX.ToString() + ",2.0, " + SumMFR + "</TextForPointTable>");

                    TextX += 30;
                    SumMFR = Cls_ProjectPara.Equip_RelaySort;
                    arrInfo.Add("<TextForPointTable>" + TextX.ToString() + ",2.0, " + SumMFR + "</TextForPointTable>");

                    TextX += 30;
                    SumMFR = arrRelaySort[i];
                    arrInfo.Add("<TextForPointTable>" + TextX.ToString() + ",2.0, " + SumMFR + "</TextForPointTable>");

                    TextX += 50;
                    // Name and Size are split on ',' and their third parts shown; if either has
                    // fewer than three parts, the exception leaves the loop and no later rows are
                    // sent.
                    string strNameInfo = curRelayInfo.Info.Name;
                    string[] arrName = strNameInfo.Split(',');
                    SumMFR = arrName[2];
                    arrInfo.Add("<TextForPointTable>" + TextX.ToString() + ",2.0, " + SumMFR + "</TextForPointTable>");

                    TextX += 50;
                    string strSizeInfo = curRelayInfo.Info.Size;
                    string[] arrSize = strSizeInfo.Split(',');
                    SumMFR = arrSize[2];
                    arrInfo.Add("<TextForPointTable>" + TextX.ToString() + ",2.0, " + SumMFR + "</TextForPointTable>");

                    TextX += 60;
                    SumMFR = "数量：" + numIn.ToString();
                    arrInfo.Add("<TextForPointTable>" + TextX.ToString() + ",2.0, " + SumMFR + "</TextForPointTable>");

                    strCreateMode = "Old";
                    strFileNum = (Cls_Public.arrProDeviceArrangeList.Count + 1).ToString();
                    CreateDeviceArrangeFile_Fun(strFileNum, "Relay", strCreateMode, arrInfo);


                }

                

            }
            catch (Exception e)
            {
                return Cls_Public2.ExceptionHandle_Fun(e);
            }

            return strRet;
        }

        //继电器设备参数 总长显示
        public string RelayTotalInfoShow_Fun()
        {
            // Totals the catalogue length over every project relay, repeats included, and prints
            // it at x 220, the quantity column's x; lengths 500, 500 and 250 print "总长：1250mm".
            string strRet = "OK";

            try
            {
                float TextX = 0.0F;
                float SumLength = 0.0F;
                string SumMFR = "";
                string strCreateMode = "";
                string strFileNum = "";
                string strSize = "";
                ArrayList arrInfo = new ArrayList();
                arrInfo.Clear();

              

                foreach (Cls_ProRelayIndex curIndex in Cls_Public.arrProRelayModuleList)
                {
                    strSize = GetSize_Fun(curIndex.SN); //1063.7*50.8*473.1 的双节点尺寸
                    string[] arrSize = strSize.Split('*');
                    string strL = arrSize[0];
                    string strH = arrSize[1];
                    SumLength += Convert.ToSingle(strL);
                }

                TextX = 220.0F;
                SumMFR = "总长：" + SumLength.ToString() + "mm";
                arrInfo.Add("<TextForPointTable>" + TextX.ToString() + ",2.0, " + SumMFR + "</TextForPointTable>");

                strCreateMode = "Old";
                strFileNum = (Cls_Public.arrProDeviceArrangeList.Count + 1).ToString();
                CreateDeviceArrangeFile_Fun(strFileNum, "Relay", strCreateMode, arrInfo);

            }
            catch (Exception e)
            {
                return Cls_Public2.ExceptionHandle_Fun(e);
            }

            return strRet;
        }

        //生产继电器设备布置详图
        public string Run()
        {
            // Returns "" without sending anything when there are no project relays. Otherwise it
            // calls the title, boxes, rows and total steps in order and ignores their results;
            // each has its own catch, so a failure in one does not skip the others, and success
            // also returns "".
            string strRet = "";

            try
            {
                if (Cls_Public.arrProRelayModuleList.Count == 0)
                {
                    return strRet;
                }

                RelayTitleShow_Fun();
                RelayPicShow_Fun();
                RelayInfoShow_Fun();
                RelayTotalInfoShow_Fun();
                
            }
            catch (Exception e)
            {
                return Cls_Public2.ExceptionHandle_Fun(e);
            }

            return strRet;
        }

    }
}
