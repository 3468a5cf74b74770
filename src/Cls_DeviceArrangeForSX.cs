/*
 * Lays out the wiring-terminal section of a device-arrangement drawing. It reads the terminal size
 * of the project's selected CT, then turns each entry of Cls_Public.arrProSXList into lists of
 * tagged draw strings that it hands to the inherited CreateDeviceArrangeFile_Fun. Run drives three
 * passes in a fixed order: a title line, a boxed picture of every terminal in each group with page
 * breaks, and a summary row per group followed by a total length. The constructor fills strLength
 * and strWeight, and both later passes convert those strings to numbers, so they must hold numeric
 * text before Run is called. The draw order of each call is the current count of
 * Cls_Public.arrProDeviceArrangeList plus one, read at the moment of that call.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections;
namespace oneKeyOK
{
    public class Cls_DeviceArrangeForSX:Cls_DeviceArrange
    {
        /// <summary>
        /// 接线端子长度
        /// </summary>
        public string strLength = "";//接线端子长度
        /// <summary>
        /// Filled with strLength from the third comma field of the matched CT's Size, taking the
        /// part after the '*'; it is the source of each drawn box's height and of the second number
        /// in the summary size.
        /// </summary>
        public string strWeight = "";// 接线端子宽度
        public Cls_DeviceArrangeForSX()
        {
            // The returned status is not checked here; if reading the size fails, strLength and
            // strWeight keep their empty defaults.
            GetSize_Fun();
        }
        public string GetSize_Fun()
        {
            // Returns OK on success, otherwise the text from Cls_Public2.ExceptionHandle_Fun.
            string strResult = "OK";
            string strData = "";
            try
            {
                Cls_Project cls_project = new Cls_Project();
                //CT编号
                string strCTSN = cls_project.GetParaValue_Fun("Equip", "CTSN");
                // Scans every CT module; when more than one has the wanted SN, the last match
                // decides the size.
                foreach (Cls_CTInfo Cls1 in Cls_Public.arrCTModuleList)
                {
                    if (Cls1.SN == strCTSN)
                    {
                        string strtest = Cls1.Info.Size;
                        // Size is comma separated and only its third field is kept; for a Size of
                        // "x,y,12*40" strData becomes "12*40". Fewer than three fields throws and
                        // ends in the catch.
                        string[] strSize = strtest.Split(new char[] { ',' });
                        strData = strSize[2];
                    }
                    }
                // For "12*40" this gives strLength "12" and strWeight "40". If no CT matched,
                // strData is still empty, the split yields one element and reading index 1 throws,
                // so strWeight is left unset and the exception text is returned.
                string[] strGroup1 = strData.Split('*');
                strLength = strGroup1[0];
                strWeight = strGroup1[1];
            }
            catch (System.Exception ex)
            {
                strResult = Cls_Public2.ExceptionHandle_Fun(ex);
                return strResult;
            }
            return strResult;
        }
        /// <summary>
        /// 获取每组端子的数量
        /// </summary>
        /// <param name="Cls1"></param>
        /// <returns></returns>
        public string GetSumForSX_Fun(Cls_ProSXIndex Cls1)
        {
            // Starts empty, so the return is either the product as text or the exception text,
            // never OK.
            string strResult = "";
            try
            {   
                // Removing "Line" from CableNum leaves a number; for example, Num "3" and CableNum
                // "Line4" give "12".
                string cablenum = Cls1.SignalInfo.CableNum.Replace("Line","");
                // Convert.ToInt16 throws on non-numeric text or on values above 32767; the catch
                // then returns the handler's text, which callers convert to a number again.
                int num = Convert.ToInt16(Cls1.Num);
                int cablenum1 = Convert.ToInt16(cablenum);
                strResult = Convert.ToString(num * cablenum1);
            }
            catch (System.Exception ex)
            {
                strResult = Cls_Public2.ExceptionHandle_Fun(ex);
                return strResult;
            }
            return strResult;
        }
        public string SXTitleShow_Fun()
        {
            string strResult = "OK";
            try
            {
                string strOper = "";
                string strDrawOrder = "";
                //------starting---------
                ArrayList arrListParaTotal = new ArrayList();
                arrListParaTotal.Clear();
                // A single Text6 entry at 0.0,2.0 carries the section caption.
                arrListParaTotal.Add("<Text6>0.0,2.0, 接线端子：</Text6>");
               // Only this title call passes New; every picture and summary call in this class
               // passes Old.
               strOper = "New";
               strDrawOrder = Convert.ToString(Cls_Public.arrProDeviceArrangeList.Count + 1);
               CreateDeviceArrangeFile_Fun(strDrawOrder, "SX", strOper, arrListParaTotal);
            }
            catch (System.Exception ex)
            {
                strResult = Cls_Public2.ExceptionHandle_Fun(ex);
                return strResult;
            }
            return strResult;
        }
        public string SXPicShow_Fun()
        {
            string strResult = "OK";
            try
            {
                // One list is reused: it is cleared at each group start and after each page break,
                // so each CreateDeviceArrangeFile_Fun call gets only the strings gathered since
                // the previous call.
                ArrayList arrListParaTotal = new ArrayList();
                float fLength_SX = 0;//接线端子长度
                float fWeight_SX = 0;//接线端子宽度
                int QtySum_SX = 0;//接线端子组数
                //起点
                string strLine_SX = "10.0";
                string posX = "0.0";//起点位置1
                string endX = "0.0";//端点位置
                string posY = "0.0";//起点Y
                string posY1 = "0.0";
                string endY = "0.0";//端点Y
                string strDrawOrder = "";//图框顺序号
                string strOper = "";
                // Each group starts a fresh row with the first box at x = 15 and y = 0.
                foreach (Cls_ProSXIndex Cls1 in Cls_Public.arrProSXList)
                {
                    QtySum_SX = 0;//总组数数清除
                    // Terminal count for the group; if GetSumForSX_Fun returned exception text,
                    // this conversion throws and the whole method ends in the catch.
                    int QtyNum_SX = Convert.ToInt16(GetSumForSX_Fun(Cls1));//每组内数量

                    //【1】宽高显示与修正--Start---------------------------------------------------
                    fLength_SX  = Convert.ToSingle(strLength) / 3.0f;
                    // Width is drawn at a third of strLength and height at a quarter of strWeight;
                    // for a size of 12*40 each box is 4 wide and 10 high.
                    fWeight_SX = Convert.ToSingle(strWeight) / 4.0f;
                    
                    Cls_LabelUpdate cls_LabelUpdate = new Cls_LabelUpdate();
                    // strOper first holds the group's PosID label for the caption at 1.0,2.0; it
                    // is later overwritten with either an operation or a terminal number, so its
                    // value depends on where it is read.
                    strOper = cls_LabelUpdate.strRelace_Fun(Cls1.PosID);                    

                    arrListParaTotal.Clear();
                    strLine_SX = "15.0";
                    posX = "0.0";//起点位置1
                    endX = "0.0";//端点位置
                    posY = "0.0";//起点Y
                    posY1 = "0.0";
                    endY = "0.0";//端点Y
                    arrListParaTotal.Add("<TextForPointTable>1.0,2.0," + strOper + "</TextForPointTable>");
                    // Each pass draws one box whose left edge is strLine_SX; its right edge
                    // becomes the next box's left edge.
                    for (int i = 1; i <= QtyNum_SX; i++)////每个回路循环，所以多个回路一样
                     {
                        endX = (Convert.ToSingle(strLine_SX) + fLength_SX).ToString();
                        endY = (Convert.ToSingle(posY1) + fWeight_SX).ToString();
                        //【2】分页排序-------------------
                        if ((Convert.ToSingle(strLine_SX) + fLength_SX) >= Cls_Public.FrameSelected.FrameDrawingSize_Length - 2 * Cls_ProjectPara.PosXY_SpaceXForFrameIn)
                        {

                            //绘图顺序加一
                            strOper = "Old";
                            // Reached when the next box's right edge would reach the frame length
                            // less twice PosXY_SpaceXForFrameIn. The boxes gathered so far go out
                            // as one drawing with operation Old, the list is cleared, and the
                            // current box restarts at x = 15. The group's PosID caption is not
                            // added again after the break.
                            strDrawOrder = Convert.ToString(Cls_Public.arrProDeviceArrangeList.Count + 1);
                            CreateDeviceArrangeFile_Fun(strDrawOrder, "SX", strOper, arrListParaTotal);
                            arrListParaTotal.Clear();

                            strLine_SX = "15.0";
                            posX = "0.0";//起点位置1
                            endX = "0.0";//端点位置
                            posY = "0.0";//起点Y
                            posY1 = "0.0";
                            endY = "0.0";//端点Y

                            // Recomputed after the reset so the current box spans 15 to 15 plus
                            // the box width.
                            endX = (Convert.ToSingle(strLine_SX) + fLength_SX).ToString();
                            endY = (Convert.ToSingle(posY1) + fWeight_SX).ToString();
                        }
                        //--------------------------------                        
                        //端子排地排
                        //仅仅为每二十组显示的绘制点位--starting-----
                        QtySum_SX++;//组数求和
                        // Only every twentieth box and the group's last box carry a number; with
                        // 45 terminals the labels read 20, 40 and 45. The counter restarts per
                        // group but not at a page break.
                        if (QtySum_SX >= 20 || i == QtyNum_SX)
                        {
                            strOper = Convert.ToString(i);
                            QtySum_SX = 0;
                        }
                        else
                        {
                            strOper = "";
                        }
                        //仅仅为每二十组显示的绘制点位--end-----

                         //绘制方框
                        arrListParaTotal.Add("<Line>" + strLine_SX + "," + posY1 + "," + strLine_SX + "," + endY + "</Line>");
                        // With the lines just above and below, these four lines trace the
                        // rectangle from (strLine_SX, posY1) to (endX, endY).
                        arrListParaTotal.Add("<Line>" + strLine_SX + "," + posY1 + "," + endX + "," + posY1 + "</Line>");
                        arrListParaTotal.Add("<Line>" + strLine_SX + "," + endY + "," + endX + "," + endY + "</Line>");
                        arrListParaTotal.Add("<Line>" + endX + "," + posY1 + "," + endX + "," + endY + "</Line>");
                        // The number sits at posX, which holds the previous box's right edge, that
                        // is, the current box's left edge; for the first box it is 0.0.
                        arrListParaTotal.Add("<TextForPointTable>" + posX + ",2.0, " + strOper + "</TextForPointTable>");
                        // The next box starts where this one ended.
                        strLine_SX = endX;
                        posX = (strLine_SX);
                     }
                    //正常线减空白分割线-------
                    if (Cls_Public.FrameSelected.FrameDrawingSize_Length - Convert.ToSingle(endX) > 50)
                    {
                        // Added only when more than 50 units of frame length remain beyond the
                        // last box's right edge; the vertical line at x = 250 spans the box
                        // height.
                        arrListParaTotal.Add("<Line>250.0," + posY1 + ",250.0," + endY + "</Line>");
                    }
                    //【2】分页排序-------------------
                    strOper = "Old";
                    strDrawOrder = Convert.ToString(Cls_Public.arrProDeviceArrangeList.Count + 1);
                    // Sends the rest of the group, or the whole group if no page break occurred,
                    // as its own drawing, so each group ends with a separate call.
                    CreateDeviceArrangeFile_Fun(strDrawOrder, "SX", strOper, arrListParaTotal);
              }
            }
            catch (System.Exception ex)
            {
                strResult = Cls_Public2.ExceptionHandle_Fun(ex);
                return strResult;
            }
            return strResult;
        }
       //【3】
        public string SXTotalInfoShow_Fun()
        {
            string strResult = "OK";
            try
            {
                float fPosX = 0;//起点位置
                float fPosXEnd = 0;
                float fLength_SX = 0;//接线端子长度
                string strOper = "";
                string strDrawOrder = "";//图框顺序号
                string strOrder = "";
                ArrayList arrListParaTotal = new ArrayList();
                //以回路号为列
                arrListParaTotal.Clear();

                // Each group yields one summary row, sent as its own drawing.
                foreach (Cls_ProSXIndex Cls_Pro in Cls_Public.arrProSXList)
                {
                    arrListParaTotal.Clear();
                    int QtyNum_SX = Convert.ToInt16(GetSumForSX_Fun(Cls_Pro));//每组内数量
                    // The running total uses the full strLength, not the third used in the
                    // picture; groups of 12 and 8 terminals with strLength "6" sum to 72 + 48 =
                    // 120.
                    fPosXEnd = fPosXEnd + Convert.ToSingle(QtyNum_SX) * Convert.ToSingle(strLength) ;

                    fPosX = 0;
                    Cls_LabelUpdate cls_LabelUpdate = new Cls_LabelUpdate();
                    strOrder = cls_LabelUpdate.strRelace_Fun(Cls_Pro.PosID);
                    // Columns sit at fixed x positions 0, 30, 60, 120 and 150 for the PosID label,
                    // Sort, Desc, count and size.
                    arrListParaTotal.Add("<TextForPointTable>" + fPosX + ",2.0, " + strOrder + "</TextForPointTable>");

                    fPosX = 30.0f;
                    strOrder = Cls_Pro.SignalInfo.Sort;
                    arrListParaTotal.Add("<TextForPointTable>" + fPosX + ",2.0, " + strOrder + "</TextForPointTable>");

                     fPosX = 60.0f;
                    strOrder = Cls_Pro.SignalInfo.Desc;
                    arrListParaTotal.Add("<TextForPointTable>" + fPosX + ",2.0, " + strOrder + "</TextForPointTable>");

                    fPosX = 120.0f;
                    strOrder = QtyNum_SX.ToString(); //回路内数量
                    arrListParaTotal.Add("<TextForPointTable>" + fPosX + ",2.0,数量:" + strOrder + "</TextForPointTable>");

                    fPosX =  150.0f;
                    // Size text is count times strLength, then strWeight; 12 terminals with a size
                    // of 6*40 give "72*40mm".
                    strOrder = (Convert.ToSingle(QtyNum_SX) * Convert.ToSingle(strLength)) + "*" + strWeight + "mm"; //回路内尺寸
                    arrListParaTotal.Add("<TextForPointTable>" + fPosX + ",2.0, 尺寸:" + strOrder + "</TextForPointTable>");

                    // A short vertical line at x = 250, from 0 to 3, closes each row.
                    arrListParaTotal.Add("<Line>250.0,0.0,250.0,3.0</Line>");

                    strOper = "Old";
                    strDrawOrder = Convert.ToString(Cls_Public.arrProDeviceArrangeList.Count + 1);
                    CreateDeviceArrangeFile_Fun(strDrawOrder, "SX", strOper, arrListParaTotal);
                }

                // After all groups, one more row carries only the total length.
                arrListParaTotal.Clear();
                    fPosX = 150.0f;
                    strOrder =  "总长："+ fPosXEnd + "mm"; //总长
                    arrListParaTotal.Add("<TextForPointTable>" + fPosX + ",2.0, " + strOrder + "</TextForPointTable>");

                arrListParaTotal.Add("<Line>250.0,0.0,250.0,3.0</Line>");
                    strOper = "Old";
                    strDrawOrder = Convert.ToString(Cls_Public.arrProDeviceArrangeList.Count + 1);
                    CreateDeviceArrangeFile_Fun(strDrawOrder, "SX", strOper, arrListParaTotal);
            }
            catch (System.Exception ex)
            {
                strResult = Cls_Public2.ExceptionHandle_Fun(ex);
                return strResult;
            }
            return strResult;
        }
        public string Run()
        {
            // An empty string, not OK, is returned both when there are no groups and on success;
            // the statuses of the three passes are not read.
            string strResult = "";
            try
            {
                // With no groups nothing is drawn, not even the title.
                if (Cls_Public.arrProSXList.Count == 0)
                {
                    return strResult;
                }
                //1.Title栏显示
                SXTitleShow_Fun();
                //2.图框分页
                SXPicShow_Fun();
                //3.汇总信息显示
                SXTotalInfoShow_Fun();
            }
            catch (System.Exception ex)
            {
                strResult = Cls_Public2.ExceptionHandle_Fun(ex);
                return strResult;
            }
            return strResult;
        }
    }
}
