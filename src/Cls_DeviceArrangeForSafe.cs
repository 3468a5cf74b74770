/*
 * Builds the barrier-module (安全栅) arrangement drawing through a series of calls to the inherited
 * CreateDeviceArrangeFile_Fun. Each call hands over a list of tagged drawing strings such as
 * <Line>, <Text6> and <TextForPointTable>. Run drives four steps in a fixed order: a title passed
 * with the mark "New", then scaled outline boxes for every entry of
 * Cls_Public.arrProSafeModuleList, then one text row per distinct SN, then a total-length line.
 * Sizes are looked up by SN in Cls_Public.arrSafeModuleList through GetSize_Fun, and the third
 * comma field of each Size must hold "X*Y". The index passed to each call is computed as
 * arrProDeviceArrangeList.Count + 1 right before that call, never cached.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace oneKeyOK
{
    /// <summary>
    /// 类名：Cls_DeviceArrangeForSafe，安全栅部件排布
    /// 功  能：生成安全栅部件排布图文件
    /// </summary>
    public class Cls_DeviceArrangeForSafe : Cls_DeviceArrange
    {
        public Cls_DeviceArrangeForSafe()
        {
        }
        #region  获取长宽"GetSize_Func"

        /// <summary>
        /// Looks up strSN in the module catalogue and returns the third comma-separated field of
        /// its Size text, which callers split on '*' into X and Y lengths. The loop does not stop
        /// at a match, so if an SN is listed twice the last entry wins; with no match the result
        /// stays at its initial "". Any exception is passed to Cls_Public2.ExceptionHandle_Fun, and
        /// that string is returned in place of a size.
        /// </summary>
        public string GetSize_Fun(string strSN)
        {
            string getSize = "";
            try
            {
                foreach (Cls_SafeInfo zSafeInfo in Cls_Public.arrSafeModuleList)
                {
                    if (zSafeInfo.SN == strSN)
                    {
                        string[] arrStr = zSafeInfo.Info.Size.Split(new Char[] { ',' });
                        getSize = arrStr[2];
                    }
                }
            }
            catch (Exception Ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(Ex);
            }
            return getSize;
        }
        #endregion

        #region  安全栅顺序"GetSafeSort_Func"

        /// <summary>
        /// Returns the project's distinct SNs as one comma-joined string in first-seen order, e.g.
        /// project SNs A, B, A give "A,B". SafeInfoShow_Fun splits this string to write its rows.
        /// An empty project list yields "", but Run returns before any step when that list is
        /// empty.
        /// </summary>
        public string GetSafeSort_Fun()
        {
            string getSort = "";
            try
            {
                foreach (Cls_ProSafeIndex zProSafeIndex in Cls_Public.arrProSafeModuleList)
                {
                    // Each SN is listed once, at its first appearance, so the info table gets one
                    // row per SN.
                    if (Array.IndexOf(getSort.Split(','), zProSafeIndex.SN) < 0)
                    {
                        // The first SN is stored without a leading comma, so splitting the result
                        // never produces an empty first item.
                        if (getSort == "")
                        {
                            getSort = zProSafeIndex.SN;
                        }
                        else
                        {
                            getSort += "," + zProSafeIndex.SN;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(Ex);
            }
            return getSort;
        }
        #endregion

        #region  标题显示"SafeTitleShow_Func"

        /// <summary>
        /// Emits the section heading as a single &lt;Text6&gt; entry at 0.0,2.0. It is the only
        /// step here that passes the mark "New", and Run calls it before every other step.
        /// </summary>
        public string SafeTitleShow_Fun()
        {
            string returnStr = "OK";
            try
            {
                string tempStrMark = "";
                string tempStr = "";

                ArrayList tempArrList = new ArrayList();
                tempArrList.Clear();
                tempArrList.Add("<Text6>" + "0.0,2.0, 安全栅" + "</Text6>");
                
                tempStrMark = "New";
                tempStr = (Cls_Public.arrProDeviceArrangeList.Count + 1).ToString();
                CreateDeviceArrangeFile_Fun(tempStr, "Safe", tempStrMark,tempArrList);
            }
            catch (Exception Ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(Ex);
            }
            return returnStr;
        }
        #endregion

        #region  图素显示"SafePicShow_Func"

        /// <summary>
        /// Draws one outline box per project module from left to right, each as four &lt;Line&gt;
        /// entries plus one &lt;TextForPointTable&gt; label. Whenever the next box would pass the
        /// frame's usable length, the accumulated list is flushed to CreateDeviceArrangeFile_Fun as
        /// a separate chunk. Box sizes are the catalogue sizes divided by 4; a size "12.5*110"
        /// gives a box 3.125 wide and 27.5 tall. Coordinates are carried between iterations as
        /// strings and converted back with Convert.ToSingle.
        /// </summary>
        public string SafePicShow_Fun()
        {
            string returnStr = "OK";
            try
            {
                ArrayList tempArrList = new ArrayList();

                float tempXLength = 0;
                float tempYLength = 0;
                int tempCountFive = 0;

                // tempPosX holds the current box's left x and tempPosY its right x. tempTextPosY
                // is the bottom y, which stays 0.0 in this method; tempTextPosX2 is the top y;
                // tempTextPosX is the label x.
                string tempPosX = "0.0";
                string tempPosY = "0.0";
                string tempTextPosX = "0.0";
                string tempTextPosY = "0.0";
                string tempTextPosX2 = "0.0";

                string tempLable = "";
                string tempStrMark = "";
                string tempStr = "";


                tempArrList.Clear();

                foreach (Cls_ProSafeIndex zProSafeIndex in Cls_Public.arrProSafeModuleList)
                {
                    string tempSize = GetSize_Fun(zProSafeIndex.SN);
                    string[] arrSize = tempSize.Split(new Char[] { '*' });
                    string tempLengthX = arrSize[0];
                    string tempLengthY = arrSize[1];

                    // The right edge is the left edge plus a quarter of the catalogue X value. The
                    // top is the bottom plus a quarter of the Y value.
                    tempXLength = Convert.ToSingle(tempLengthX) / 4;
                    tempYLength = Convert.ToSingle(tempLengthY) / 4;
                    tempPosY = (Convert.ToSingle(tempPosX) + tempXLength).ToString();
                    tempTextPosX2 = (Convert.ToSingle(tempTextPosY) + tempYLength).ToString();

                    //框
                    if (Convert.ToSingle(tempPosX) + tempXLength >= Cls_Public.FrameSelected.FrameDrawingSize_Length - 2 * Cls_ProjectPara.PosXY_SpaceXForFrameIn)
                    {
                        // This is the frame break. When left x plus width reaches
                        // FrameDrawingSize_Length minus twice PosXY_SpaceXForFrameIn, the boxes
                        // gathered so far are written as their own chunk and drawing restarts at x
                        // 0. For example, with a length of 420 and a spacing of 10 the limit is
                        // 400, so a box starting at 398 and 3.125 wide (ending at 401.125) opens a
                        // new chunk.
                        tempStrMark = "Old";
                        tempStr = (Cls_Public.arrProDeviceArrangeList.Count + 1).ToString();
                        CreateDeviceArrangeFile_Fun(tempStr, "Safe", tempStrMark, tempArrList);
                        tempArrList.Clear();

                        tempPosX = "0.0";
                        tempPosY = "0.0";
                        tempTextPosX = "0.0";
                        tempTextPosY = "0.0";
                        tempTextPosX2 = "0.0";

                        // After the reset, the current module's extents are recomputed from the
                        // origin, so it becomes the first box of the new chunk instead of being
                        // lost.
                        tempXLength = Convert.ToSingle(tempLengthX) / 4;
                        tempYLength = Convert.ToSingle(tempLengthY) / 4;
                        tempPosY = (Convert.ToSingle(tempPosX) + tempXLength).ToString();
                        tempTextPosX2 = (Convert.ToSingle(tempTextPosY) + tempYLength).ToString();
                    }

                    //标签
                    tempCountFive += 1;
                    // Only every fifth module gets visible label text. The counter runs 1 to 5 and
                    // resets on the fifth, so modules 5, 10, 15 and so on show
                    // Cls_LabelUpdate.strRelace_Fun applied to their PosID, while the others get
                    // an empty label. The counter is not reset at a frame break, so this spacing
                    // carries on across chunks.
                    if (tempCountFive >= 5)
                    {
                        Cls_LabelUpdate zLabelUpdate = new Cls_LabelUpdate();
                        tempLable = zLabelUpdate.strRelace_Fun(zProSafeIndex.PosID);
                        tempCountFive = 0;
                    }
                    else
                    {
                        tempLable = "";

                    }

                    //左边框线
                    tempArrList.Add("<Line>" + tempPosX + "," + tempTextPosY + "," + tempPosX + "," + tempTextPosX2 + "</Line>");
                    //下边框线
                    tempArrList.Add("<Line>" + tempPosX + "," + tempTextPosY + "," + tempPosY + "," + tempTextPosY + "</Line>");
                    //上边框线
                    tempArrList.Add("<Line>" + tempPosX + "," + tempTextPosX2 + "," + tempPosY + "," + tempTextPosX2 + "</Line>");
                    //右边框线
                    tempArrList.Add("<Line>" + tempPosY + "," + tempTextPosY + "," + tempPosY + "," + tempTextPosX2 + "</Line>");
                    //标号
                    tempArrList.Add("<TextForPointTable>" + tempTextPosX + ",2.0, " + tempLable + "</TextForPointTable>");

                    // The next box starts at this box's right edge, so boxes sit edge to edge. The
                    // label x follows the new left edge.
                    tempPosX = tempPosY;
                    tempTextPosX = tempPosX;
                }
                // Writes whatever follows the last frame break, which is the whole drawing when no
                // break occurred.
                tempStrMark = "Old";
                tempStr = (Cls_Public.arrProDeviceArrangeList.Count + 1).ToString();
                CreateDeviceArrangeFile_Fun(tempStr, "Safe", tempStrMark, tempArrList);
            }
            catch (Exception Ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(Ex);
            }
            return returnStr;
        }
        #endregion

        #region  详细信息显示"SafeInfoShow_Func"

        /// <summary>
        /// Writes a short vertical &lt;Line&gt; from 0,0 to 0,1, then one text row per SN from
        /// GetSafeSort_Fun. Each row places, at x 0, 30, 60, 110, 160 and 220:
        /// Cls_ProjectPara.Equip_SafeMFR, Equip_SafeSort, the SN, the third comma field of the
        /// catalogue Name, the third comma field of the Size, and "数量：" followed by the number of
        /// project entries with that SN. For project SNs A, B, A the rows end in 数量：2 for A and
        /// 数量：1 for B.
        /// </summary>
        public string SafeInfoShow_Fun()
        {
            string returnStr = "OK";
            try
            {
                int tempNum=0;

                float tempXPosX = 0;
                string tempStrInfo = "";
                string tempStrMark = "";
                string tempStr = "";
                ArrayList tempArrList = new ArrayList();

                tempArrList.Clear();
                tempArrList.Add("<Line>" + "0.0,0.0,0.0,1.0" + "</Line>");

                tempStr = (Cls_Public.arrProDeviceArrangeList.Count + 1).ToString();
                // The leading line is passed with tempStrMark as initialised, before the mark is
                // set to "Old" for the rows.
                CreateDeviceArrangeFile_Fun(tempStr, "Safe", tempStrMark, tempArrList);

                string tempSafeSort = GetSafeSort_Fun();
                string[] arrSafeSort = tempSafeSort.Split(new Char[]{','});

                for (int i = 0; i <= arrSafeSort.Length - 1; i++)
                {
                    // The count is rebuilt for each SN by a full scan of the project list, so the
                    // total work is the number of distinct SNs times the list length.
                    tempNum = 0;
                    foreach (Cls_ProSafeIndex zProSafeIndex in Cls_Public.arrProSafeModuleList)
                    {
                        if (zProSafeIndex.SN == arrSafeSort[i])
                        {
                            tempNum += 1;
                        }
                    }
                    Cls_Safe zSafe = new Cls_Safe();
                    Cls_SafeInfo zSafeInfo = new Cls_SafeInfo();
                    // The freshly built Cls_SafeInfo is replaced by the record that
                    // Cls_Safe.GetSafeInfoOnSN_Fun returns for this SN.
                    zSafeInfo = zSafe.GetSafeInfoOnSN_Fun(arrSafeSort[i]);

                    // The list is cleared before each row, so every CreateDeviceArrangeFile_Fun
                    // call carries exactly one row's six texts.
                    tempArrList.Clear();
                    tempXPosX = 0;
                    tempStrInfo = Cls_ProjectPara.Equip_SafeMFR;
                    tempArrList.Add("<TextForPointTable>" + tempXPosX.ToString() + ",2.0, " + Cls_ProjectPara.Equip_SafeMFR + "</TextForPointTable>");

                    // The column steps of 30, 30, 50, 50 and 60 give x positions 0, 30, 60, 110,
                    // 160 and 220.
                    tempXPosX += 30;
                    tempStrInfo = Cls_ProjectPara.Equip_SafeSort;
                    tempArrList.Add("<TextForPointTable>" + tempXPosX.ToString() + ",2.0, " + Cls_ProjectPara.Equip_SafeSort + "</TextForPointTable>");

                    tempXPosX += 30;
                    tempStrInfo = arrSafeSort[i];
                    tempArrList.Add("<TextForPointTable>" + tempXPosX.ToString() + ",2.0, " + arrSafeSort[i] + "</TextForPointTable>");

                    tempXPosX += 50;
                    string[] arrInfo = zSafeInfo.Info.Name.Split(new Char[] { ',' });
                    tempStrInfo = arrInfo[2];
                    tempArrList.Add("<TextForPointTable>" + tempXPosX.ToString() + ",2.0, " + tempStrInfo + "</TextForPointTable>");

                    tempXPosX += 50;
                    string[] arrSize = zSafeInfo.Info.Size.Split(new Char[] { ',' });
                    tempStrInfo = arrSize[2];
                    tempArrList.Add("<TextForPointTable>" + tempXPosX.ToString() + ",2.0, " + tempStrInfo + "</TextForPointTable>");

                    tempXPosX += 60;
                    tempStrInfo = "数量：" + tempNum.ToString();
                    tempArrList.Add("<TextForPointTable>" + tempXPosX.ToString() + ",2.0, " + tempStrInfo + "</TextForPointTable>");

                    tempStrMark = "Old";
                    tempStr = (Cls_Public.arrProDeviceArrangeList.Count + 1).ToString();
                    CreateDeviceArrangeFile_Fun(tempStr, "Safe", tempStrMark, tempArrList);
                }
            }
            catch (Exception Ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(Ex);
            }
            return returnStr;
        }
        #endregion

        #region  总长度显示" SafeTotalInfoShow_Func"

        /// <summary>
        /// Sums the unscaled X length (the first '*' field of the size) of every project entry,
        /// duplicates included, and writes one "总长：…mm" text at x 220, the same column as the
        /// counts above. Three modules 12.5 wide give 总长：37.5mm.
        /// </summary>
        public string SafeTotalInfoShow_Fun()
        {
            string returnStr = "OK";
            try
            {

                float tempPosX = 0;
                float tempLength = 0;
                string tempStrLabelTemp = "";
                string tempStrMark = "";
                string tempStr = "";
                ArrayList arrList = new ArrayList();
                arrList.Clear();

                foreach (Cls_ProSafeIndex zRealSafe in Cls_Public.arrProSafeModuleList)
                {
                    tempStrLabelTemp = GetSize_Fun(zRealSafe.SN);

                    string[] arrSizeTemp = tempStrLabelTemp.Split(new Char[] { '*' });
                    string arrSize1 = arrSizeTemp[0];
                    string arrSize2 = arrSizeTemp[1];

                    tempLength += Convert.ToSingle(arrSize1);
                    
                }
                tempPosX = 220;
                arrList.Add("<TextForPointTable>" + tempPosX.ToString() + ",2.0, 总长："+tempLength.ToString()+"mm" + "</TextForPointTable>");
                tempStrMark = "Old";
                tempStr = (Cls_Public.arrProDeviceArrangeList.Count + 1).ToString();
                CreateDeviceArrangeFile_Fun(tempStr, "Safe", tempStrMark, arrList);
            }
            catch (Exception Ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(Ex);
            }
            return returnStr;
        }
        #endregion
 
        #region  主调用函数"Run_Func"

        /// <summary>
        /// Runs title, boxes, info rows and total in that order. When the project list is empty,
        /// none of them run and the method returns "OK". Each step catches its own exceptions and
        /// returns a string that is not inspected here, so a failure in one step does not stop the
        /// steps after it.
        /// </summary>
        public string Run()
        {
            string returnStr = "OK";
            try
            {
                if (Cls_Public.arrProSafeModuleList.Count == 0)
                {
                    return returnStr;
                }
                SafeTitleShow_Fun();
                SafePicShow_Fun();
                SafeInfoShow_Fun();
                SafeTotalInfoShow_Fun();
            }
            catch (Exception Ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(Ex);
            }
            return(returnStr);
        }
        #endregion
    }
}
