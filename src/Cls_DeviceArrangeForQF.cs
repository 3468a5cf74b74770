/*
 * Builds the circuit-breaker section of a device-arrangement drawing as batches of markup strings
 * handed to the inherited CreateDeviceArrangeFile_Fun under the type "QF". Run drives it in this
 * order: a title batch opened with mode "New", then quarter-scale rectangles for every project
 * breaker in arrProQFModuleList, then one parameter row per distinct breaker SN, then a
 * total-length line, each sent with mode "Old". Sizes come from the catalogue arrQFModuleList
 * matched by SN, and each batch number is recomputed as arrProDeviceArrangeList.Count + 1 when it
 * is sent. Each step catches its own exceptions and returns the string from
 * Cls_Public2.ExceptionHandle_Fun instead of throwing.
 */
using System;
using System.Collections;
using System.Drawing;

namespace oneKeyOK
{
    /// <summary>
    /// Keeps no fields of its own; all input is read from static lists on Cls_Public and settings
    /// on Cls_ProjectPara.
    /// </summary>
    public class Cls_DeviceArrangeForQF : Cls_DeviceArrange
    {

        public Cls_DeviceArrangeForQF()
        {
        }

        //根据设备SN查系统中设备尺寸string
        public string GetSize_Fun(string strSN)
        {
            // Scans the whole catalogue without stopping, so when several entries share the SN the
            // last one's size wins, and when none matches the result stays "OK". Only the third
            // comma-separated part of Size is returned, in the "L*H*D" form shown at the callers;
            // a Size with fewer than three parts throws, and the catch returns the
            // ExceptionHandle_Fun result instead.
            string strRet = "OK";

            try
            {
                foreach (Cls_QFInfo curQFInfo in Cls_Public.arrQFModuleList)
                {
                    if (curQFInfo.SN == strSN)
                    {
                        string[] arrRet = curQFInfo.Info.Size.Split(',');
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
        public string GetQFSort_Fun()
        {
            // Returns the distinct SNs of the project breaker list joined by commas, or "" when
            // the list is empty; QFInfoShow_Fun splits this back on ',' to get one row per type.
            string strRet = "";

            try
            {
                // A type is added only when its SN is not already in the result, so the result is
                // a list of distinct types wherever entries of the same SN sit. For the order
                // A,A,B,A the result is "A,B", and A gets one table row.
                foreach (Cls_ProQFIndex curRelayIndex in Cls_Public.arrProQFModuleList)
                {
                    // The result is split again on each pass, so the test matches whole SNs only:
                    // "A1" is still added after "A12", because no part equals "A1".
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

        //产生“断路器”标题
        public string QFTitleShow_Fun()
        {
            // Sends the heading batch, the only call in this class that uses mode "New"; the batch
            // number is the current arrangement count plus one, so with three entries it is "4".
            string strRet = "OK";

            try
            {
                string strCreateMode = "";
                string strFileNum = "";
                ArrayList arrInfo = new ArrayList();

                arrInfo.Clear();
                arrInfo.Add("<Text6>0.0,2.0, 断路器</Text6>");
                strCreateMode = "New";
                strFileNum = (Cls_Public.arrProDeviceArrangeList.Count + 1).ToString();
                CreateDeviceArrangeFile_Fun(strFileNum, "QF", strCreateMode, arrInfo);                
            }
            catch (Exception e)
            {
                return Cls_Public2.ExceptionHandle_Fun(e);
            }

            return strRet;
        }

        //断路器设备示意图显示
        public string QFPicShow_Fun()
        {
            // Lays the breakers left to right as touching outline boxes at a quarter of their
            // catalogue length and height, and sends the collected items as a batch whenever the
            // next box would pass the usable frame width, then sends the remainder after the loop.
            string strRet = "OK";

            try
            {
                ArrayList arrPicInfo = new ArrayList();
                float fltWidth = 0.0F;
                float fltHeight = 0.0F;
                int faceNumInRow = 0;
                // Coordinates are held as strings and pasted straight into the markup, then parsed
                // back with Convert.ToSingle whenever arithmetic is needed; LineY1 is only ever
                // "0.0", so every box starts at the same y.
                string LineX1 = "0.0";
                string LineY1 = "0.0";
                string LineX2 = "0.0";
                string LineY2 = "0.0";
                // TextY holds the x of the current box's left edge, which is where that box's text
                // item is placed.
                string TextY = "0.0";
                string strText = "";
                string strCreateMode = "";
                string strFileNum = "";
                arrPicInfo.Clear();

                foreach (Cls_ProQFIndex curIndex in Cls_Public.arrProQFModuleList)
                {
                    string strSize = GetSize_Fun(curIndex.SN); //1063.7*50.8*473.1 的双节点尺寸
                    // The '*'-separated size gives length first and height second; with
                    // 1063.7*50.8 a box is 265.925 wide and 12.7 tall.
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
                        // Reached when the box's right edge would meet or pass the frame drawing
                        // length minus the inner X spacing on both sides. With a limit of 500 and
                        // 265.925-wide boxes, the second box would end at 531.85, so the first box
                        // is sent alone and the second restarts at x 0.
                        strCreateMode = "Old";
                        strFileNum = (Cls_Public.arrProDeviceArrangeList.Count + 1).ToString();
                        CreateDeviceArrangeFile_Fun(strFileNum, "QF", strCreateMode, arrPicInfo);
                        // Clearing after the send keeps batches apart; the width test is not
                        // repeated after the reset, so a box wider than the limit is still drawn
                        // on its own from x 0.
                        arrPicInfo.Clear();

                        LineX1 = "0.0";
                        LineY1 = "0.0";
                        TextY = "0.0";
                        LineX2 = "0.0";
                        LineY2 = "0.0";

                        // Recomputes the same width and height so the box can be redrawn from the
                        // reset origin within this iteration.
                        fltWidth = Convert.ToSingle(strL) / 4; //按4分之一比例显示
                        fltHeight = Convert.ToSingle(strH) / 4;
                        LineX2 = (Convert.ToSingle(LineX1) + fltWidth).ToString();
                        LineY2 = (Convert.ToSingle(LineY1) + fltHeight).ToString();
                    }

                    // The counter is not reset when a batch wraps, so every fifth box counted
                    // across all batches gets a label; with seven breakers only the fifth is
                    // labelled, and boxes six and seven get empty text.
                    faceNumInRow++;
                    if (faceNumInRow >= 5) //允许添加标签
                    {
                        Cls_LabelUpdate LblUpdate = new Cls_LabelUpdate();
                        strText = LblUpdate.strRelace_Fun(curIndex.PosID);

                        faceNumInRow = 0; //清除
                    }
                    else
                    {
                        strText = "";
                    }

                    // Each box emits its two vertical and two horizontal edges, followed by one
                    // text item that may be empty.
                    arrPicInfo.Add("<Line>" + LineX1 + "," + LineY1 + "," + LineX1 + "," + LineY2 + "</Line>");
                    arrPicInfo.Add("<Line>" + LineX1 + "," + LineY1 + "," + LineX2 + "," + LineY1 + "</Line>");
                    arrPicInfo.Add("<Line>" + LineX1 + "," + LineY2 + "," + LineX2 + "," + LineY2 + "</Line>");
                    arrPicInfo.Add("<Line>" + LineX2 + "," + LineY1 + "," + LineX2 + "," + LineY2 + "</Line>");
                    arrPicInfo.Add("<TextForPointTable>" + TextY + ",2.0, " + strText + "</TextForPointTable>");

                    // The right edge becomes the next left edge, so boxes abut with no gap, and
                    // TextY follows to the new left edge.
                    LineX1 = LineX2;
                    TextY = LineX1;
                }


                // Sends the boxes left after the last wrap, or every box when no wrap happened.
                strCreateMode = "Old";
                strFileNum = (Cls_Public.arrProDeviceArrangeList.Count + 1).ToString();
                CreateDeviceArrangeFile_Fun(strFileNum, "QF", strCreateMode, arrPicInfo);
            }
            catch (Exception e)
            {
                return Cls_Public2.ExceptionHandle_Fun(e);
            }

            return strRet;
        }

        //断路器设备参数显示
        public string QFInfoShow_Fun()
        {
            // Sends a separator batch, then one six-cell text row per distinct SN from
            // GetQFSort_Fun, each row as its own "Old" batch.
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
                // A single line from (0,0) to (0,1) is sent on its own, ahead of the rows.
                arrInfo.Add("<Line>0.0,0.0,0.0,1.0</Line>");
                strFileNum = (Cls_Public.arrProDeviceArrangeList.Count + 1).ToString();
                strCreateMode = "Old";
                CreateDeviceArrangeFile_Fun(strFileNum, "QF", strCreateMode, arrInfo);


                string strQFSort = GetQFSort_Fun();
                string[] arrQFSort = strQFSort.Split(',');

                for (int i = 0; i <= arrQFSort.Length- 1;i++ )
                {
                    // Counts every project entry with this SN, so a type listed three times prints
                    // "数量：3".
                    numIn = 0;
                    foreach (Cls_ProQFIndex curIndex in Cls_Public.arrProQFModuleList)
                    {
                        if (curIndex.SN == arrQFSort[i])
                        {
                            numIn++;
                        }
                    }


                    Cls_QF curQF = new Cls_QF();
                    Cls_QFInfo curQFInfo = new Cls_QFInfo();
                    curQFInfo = curQF.GetQFInfoOnSN_Fun(arrQFSort[i]);



                    arrInfo.Clear();
                    // Cells sit at x 0, 30, 60, 110, 160 and 220: manufacturer and sort from
                    // project settings, then SN, catalogue name, catalogue size and quantity.
                    // QFTotalInfoShow_Fun places its total at the same x as the quantity column.
                    TextX = 0.0F;
                    SumMFR = Cls_ProjectPara.Equip_QFMFR;
                    arrInfo.Add("<TextForPointTable>" + TextX.ToString() + ",2.0, " + SumMFR + "</TextForPointTable>");

                    TextX += 30;
                    SumMFR = Cls_ProjectPara.Equip_QFSort;
                    arrInfo.Add("<TextForPointTable>" + TextX.ToString() + ",2.0, " + SumMFR + "</TextForPointTable>");

                    TextX += 30;
                    SumMFR = arrQFSort[i];
                    arrInfo.Add("<TextForPointTable>" + TextX.ToString() + ",2.0, " + SumMFR + "</TextForPointTable>");

                    TextX += 50;
                    // Name and Size are split on ',' and only their third parts are shown; if
                    // either has fewer than three parts, the exception leaves the loop through the
                    // catch and no later rows are sent.
                    string strNameInfo = curQFInfo.Info.Name;
                    string[] arrName = strNameInfo.Split(',');
                    SumMFR = arrName[2];
                    arrInfo.Add("<TextForPointTable>" + TextX.ToString() + ",2.0, " + SumMFR + "</TextForPointTable>");

                    TextX += 50;
                    string strSizeInfo = curQFInfo.Info.Size;
                    string[] arrSize = strSizeInfo.Split(',');
                    SumMFR = arrSize[2];
                    arrInfo.Add("<TextForPointTable>" + TextX.ToString() + ",2.0, " + SumMFR + "</TextForPointTable>");

                    TextX += 60;
                    SumMFR = "数量：" + numIn.ToString();
                    arrInfo.Add("<TextForPointTable>" + TextX.ToString() + ",2.0, " + SumMFR + "</TextForPointTable>");

                    strCreateMode = "Old";
                    strFileNum = (Cls_Public.arrProDeviceArrangeList.Count + 1).ToString();
                    CreateDeviceArrangeFile_Fun(strFileNum, "QF", strCreateMode, arrInfo);


                }

                

            }
            catch (Exception e)
            {
                return Cls_Public2.ExceptionHandle_Fun(e);
            }

            return strRet;
        }

        //断路器设备参数 总长显示
        public string QFTotalInfoShow_Fun()
        {
            // Adds up the catalogue length of every project entry, duplicates included, and sends
            // the sum as one text item at x 220; two entries of length 1063.7 print "总长：2127.4mm".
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


                foreach (Cls_ProQFIndex curIndex in Cls_Public.arrProQFModuleList)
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
                CreateDeviceArrangeFile_Fun(strFileNum, "QF", strCreateMode, arrInfo);

            }
            catch (Exception e)
            {
                return Cls_Public2.ExceptionHandle_Fun(e);
            }

            return strRet;
        }

        //生产断路器设备布置详图
        public string Run()
        {
            // Returns "" at once when the project has no breakers, so nothing is written.
            // Otherwise it runs the four steps in a fixed order, with the title, the only "New"
            // batch, first. Their return strings are ignored, and since each step catches its own
            // errors, a failure in one does not stop the next; success also returns "".
            string strRet = "";

            try
            {
                if (Cls_Public.arrProQFModuleList.Count == 0)
                {
                    return strRet;
                }
                
                QFTitleShow_Fun();
                QFPicShow_Fun();
                QFInfoShow_Fun();
                QFTotalInfoShow_Fun();


              

            }
            catch (Exception e)
            {
                return Cls_Public2.ExceptionHandle_Fun(e);
            }

            return strRet;
        }





    }
}
