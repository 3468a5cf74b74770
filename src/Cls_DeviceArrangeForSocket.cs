/*
 * Builds the socket (插座) arrangement drawing by passing lists of tagged drawing strings to the
 * inherited CreateDeviceArrangeFile_Fun. Run calls four steps in order: a heading passed with the
 * mark "New", then outline boxes for each entry of Cls_Public.arrProSocketModuleList, then a text
 * row for each distinct SN, then a total-length line. Box sizes come from the catalogue
 * Cls_Public.arrSocketModuleList, matched by SN through GetSize_Fun, whose result must read "X*Y".
 * Each call's index is arrProDeviceArrangeList.Count + 1, read at the moment of the call.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace oneKeyOK
{
    /// <summary>
    /// 类名：Cls_DeviceArrangeForSocket，插口部件排布
    /// 功  能：生成插口部件排布图文件
    /// </summary>
    public class Cls_DeviceArrangeForSocket : Cls_DeviceArrange
    {
        public Cls_DeviceArrangeForSocket()
        {
        }
        #region  获取长宽"GetSize_Func"

        /// <summary>
        /// Finds strSN in the socket catalogue and returns the third comma field of its Size, which
        /// callers split on '*' into X and Y. Every entry is checked, so with duplicate SNs the
        /// last match is returned. With no match, the initial "OK" is returned. Exceptions are
        /// replaced by the string from Cls_Public2.ExceptionHandle_Fun.
        /// </summary>
        public string GetSize_Fun(string strSN)
        {
            string getSize = "OK";
            try
            {
                foreach (Cls_SocketInfo zSocketInfo in Cls_Public.arrSocketModuleList)
                {
                    if (zSocketInfo.SN == strSN)
                    {
                        string[] arrStr = zSocketInfo.Info.Size.Split(new Char[] { ',' });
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

        #region  插口顺序"GetSocketSort_Func"

        /// <summary>
        /// Collects each distinct project SN once, in first-seen order, joined by commas; project
        /// SNs S1, S2, S1 produce "S1,S2". SocketInfoShow_Fun writes one row per item of this
        /// string.
        /// </summary>
        public string GetSocketSort_Fun()
        {
            string getSort = "";
            try
            {
                foreach (Cls_ProSocketIndex zProSocketIndex in Cls_Public.arrProSocketModuleList)
                {
                    // Each SN is listed once, at its first appearance in the project list.
                    if (Array.IndexOf(getSort.Split(','), zProSocketIndex.SN) < 0)
                    {
                        // The first SN is stored without a separator, so no empty item appears
                        // when the string is split.
                        if (getSort == "")
                        {
                            getSort = zProSocketIndex.SN;
                        }
                        else
                        {
                            getSort += "," + zProSocketIndex.SN;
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

        #region  标题显示"SocketTitleShow_Func"

        /// <summary>
        /// Writes the 插座 heading as one &lt;Text6&gt; entry at 0.0,2.0 under the mark "New". No
        /// other step in this class passes "New", and Run calls this one first.
        /// </summary>
        public string SocketTitleShow_Fun()
        {
            string returnStr = "OK";
            try
            {
                string tempStrMark = "";
                string tempStr = "";

                ArrayList tempArrList = new ArrayList();
                tempArrList.Clear();
                tempArrList.Add("<Text6>" + "0.0,2.0, 插座" + "</Text6>");
                
                tempStrMark = "New";
                tempStr = (Cls_Public.arrProDeviceArrangeList.Count + 1).ToString();
                CreateDeviceArrangeFile_Fun(tempStr, "Socket", tempStrMark,tempArrList);
            }
            catch (Exception Ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(Ex);
            }
            return returnStr;
        }
        #endregion

        #region  图素显示"SocketPicShow_Func"

        /// <summary>
        /// Lays out one rectangle per project socket module, edge to edge from x 0. Each rectangle
        /// is four &lt;Line&gt; entries plus a &lt;TextForPointTable&gt; label. Width and height
        /// are a quarter of the catalogue X and Y, so "20*80" draws a 5 by 20 box. Coordinates live
        /// in strings between iterations and are re-read with Convert.ToSingle.
        /// </summary>
        public string SocketPicShow_Fun()
        {
            string returnStr = "OK";
            try
            {
                ArrayList tempArrList = new ArrayList();

                float tempXLength = 0;
                float tempYLength = 0;
                int tempCountFive = 0;

                // tempPosX is the left x and tempPosY the right x of the current box. tempTextPosY
                // is its bottom y, fixed at 0.0 here; tempTextPosX2 is its top y; tempTextPosX is
                // where the label goes.
                string tempPosX = "0.0";
                string tempPosY = "0.0";
                string tempTextPosX = "0.0";
                string tempTextPosY = "0.0";
                string tempTextPosX2 = "0.0";

                string tempLable = "";
                string tempStrMark = "";
                string tempStr = "";


                tempArrList.Clear();

                foreach (Cls_ProSocketIndex zProSocketIndex in Cls_Public.arrProSocketModuleList)
                {
                    string tempSize = GetSize_Fun(zProSocketIndex.SN);
                    string[] arrSize = tempSize.Split(new Char[] { '*' });
                    string tempLengthX = arrSize[0];
                    string tempLengthY = arrSize[1];

                    // The right x is the left x plus X/4, and the top y is the bottom y plus Y/4.
                    tempXLength = Convert.ToSingle(tempLengthX) / 4;
                    tempYLength = Convert.ToSingle(tempLengthY) / 4;
                    tempPosY = (Convert.ToSingle(tempPosX) + tempXLength).ToString();
                    tempTextPosX2 = (Convert.ToSingle(tempTextPosY) + tempYLength).ToString();

                    //框
                    if (Convert.ToSingle(tempPosX) + tempXLength >= Cls_Public.FrameSelected.FrameDrawingSize_Length - 2 * Cls_ProjectPara.PosXY_SpaceXForFrameIn)
                    {
                        // When the box would end at or past FrameDrawingSize_Length minus 2 ×
                        // PosXY_SpaceXForFrameIn, the list built so far is sent as one chunk,
                        // cleared, and all positions return to 0.0. For example, a limit of 400
                        // reached by a box at 396 that is 5 wide sends the chunk and redraws that
                        // box at x 0.
                        tempStrMark = "Old";
                        tempStr = (Cls_Public.arrProDeviceArrangeList.Count + 1).ToString();
                        CreateDeviceArrangeFile_Fun(tempStr, "Socket", tempStrMark, tempArrList);
                        tempArrList.Clear();

                        tempPosX = "0.0";
                        tempPosY = "0.0";
                        tempTextPosX = "0.0";
                        tempTextPosY = "0.0";
                        tempTextPosX2 = "0.0";

                        // The current module's extents are recalculated from the reset origin, so
                        // it opens the new chunk.
                        tempXLength = Convert.ToSingle(tempLengthX) / 4;
                        tempYLength = Convert.ToSingle(tempLengthY) / 4;
                        tempPosY = (Convert.ToSingle(tempPosX) + tempXLength).ToString();
                        tempTextPosX2 = (Convert.ToSingle(tempTextPosY) + tempYLength).ToString();
                    }

                    //标签
                    tempCountFive += 1;

                    // Label text is shown only on every fifth module, taken from
                    // Cls_LabelUpdate.strRelace_Fun on its PosID; the counter then restarts, so
                    // modules 5, 10, 15 are labelled and the rest get "". Frame breaks do not
                    // restart the counter.
                    if (tempCountFive >= 5)
                    {
                        Cls_LabelUpdate zLabelUpdate = new Cls_LabelUpdate();
                        tempLable = zLabelUpdate.strRelace_Fun(zProSocketIndex.PosID);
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

                    // The next module starts where this one ends, and its label x moves with it.
                    tempPosX = tempPosY;
                    tempTextPosX = tempPosX;
                }
                // Sends the entries left after the last frame break, which covers every box when
                // no break happened.
                tempStrMark = "Old";
                tempStr = (Cls_Public.arrProDeviceArrangeList.Count + 1).ToString();
                CreateDeviceArrangeFile_Fun(tempStr, "Socket", tempStrMark, tempArrList);
            }
            catch (Exception Ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(Ex);
            }
            return returnStr;
        }
        #endregion

        #region  详细信息显示"SocketInfoShow_Func"

        /// <summary>
        /// Starts with a short &lt;Line&gt; from 0,0 to 0,1, then writes one row per SN from
        /// GetSocketSort_Fun. Each row holds Equip_SocketMFR, Equip_SocketSort, the SN, the third
        /// comma field of the catalogue Name, the third comma field of the Size, and "数量：" with
        /// that SN's count in the project list. For project SNs S1, S2, S1 the counts are 2 and 1.
        /// </summary>
        public string SocketInfoShow_Fun()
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
                // This first call uses tempStrMark as initialised; the rows below switch it to
                // "Old".
                CreateDeviceArrangeFile_Fun(tempStr, "Socket", tempStrMark, tempArrList);

                string tempSocketSort = GetSocketSort_Fun();
                string[] arrSocketSort = tempSocketSort.Split(new Char[]{','});

                for (int i = 0; i <= arrSocketSort.Length - 1; i++)
                {
                    // Each SN's count comes from a fresh scan of the whole project list.
                    tempNum = 0;
                    foreach (Cls_ProSocketIndex zProSocketIndex in Cls_Public.arrProSocketModuleList)
                    {
                        if (zProSocketIndex.SN == arrSocketSort[i])
                        {
                            tempNum += 1;
                        }
                    }
                    Cls_Socket zSocket = new Cls_Socket();
                    Cls_SocketInfo zSocketInfo = new Cls_SocketInfo();
                    // The result of Cls_Socket.GetSocketInfoOnSN_Fun replaces the Cls_SocketInfo
                    // created on the line above.
                    zSocketInfo = zSocket.GetSocketInfoOnSN_Fun(arrSocketSort[i]);

                    // The list is emptied for each row, so each CreateDeviceArrangeFile_Fun call
                    // carries just that row's six texts.
                    tempArrList.Clear();
                    tempXPosX = 0;
                    tempStrInfo = Cls_ProjectPara.Equip_SocketMFR;
                    tempArrList.Add("<TextForPointTable>" + tempXPosX.ToString() + ",2.0, " + Cls_ProjectPara.Equip_SocketMFR + "</TextForPointTable>");

                    // The offsets 30, 30, 50, 50 and 60 put the columns at x 0, 30, 60, 110, 160
                    // and 220.
                    tempXPosX += 30;
                    tempStrInfo = Cls_ProjectPara.Equip_SocketSort;
                    tempArrList.Add("<TextForPointTable>" + tempXPosX.ToString() + ",2.0, " + Cls_ProjectPara.Equip_SocketSort + "</TextForPointTable>");

                    tempXPosX += 30;
                    tempStrInfo = arrSocketSort[i];
                    tempArrList.Add("<TextForPointTable>" + tempXPosX.ToString() + ",2.0, " + arrSocketSort[i] + "</TextForPointTable>");

                    tempXPosX += 50;
                    string[] arrInfo = zSocketInfo.Info.Name.Split(new Char[] { ',' });
                    tempStrInfo = arrInfo[2];
                    tempArrList.Add("<TextForPointTable>" + tempXPosX.ToString() + ",2.0, " + tempStrInfo + "</TextForPointTable>");

                    tempXPosX += 50;
                    string[] arrSize = zSocketInfo.Info.Size.Split(new Char[] { ',' });
                    tempStrInfo = arrSize[2];
                    tempArrList.Add("<TextForPointTable>" + tempXPosX.ToString() + ",2.0, " + tempStrInfo + "</TextForPointTable>");

                    tempXPosX += 60;
                    tempStrInfo = "数量：" + tempNum.ToString();
                    tempArrList.Add("<TextForPointTable>" + tempXPosX.ToString() + ",2.0, " + tempStrInfo + "</TextForPointTable>");

                    tempStrMark = "Old";
                    tempStr = (Cls_Public.arrProDeviceArrangeList.Count + 1).ToString();
                    CreateDeviceArrangeFile_Fun(tempStr, "Socket", tempStrMark, tempArrList);
                }
            }
            catch (Exception Ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(Ex);
            }
            return returnStr;
        }
        #endregion

        #region  总长度显示" SocketTotalInfoShow_Func"

        /// <summary>
        /// Adds up the raw X length, before the quarter scaling, of every project socket entry,
        /// counting repeats, and writes "总长：…mm" at x 220. Two modules 20 wide and one 15 wide give
        /// 总长：55mm.
        /// </summary>
        public string SocketTotalInfoShow_Fun()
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

                foreach (Cls_ProSocketIndex zRealSocket in Cls_Public.arrProSocketModuleList)
                {
                    tempStrLabelTemp = GetSize_Fun(zRealSocket.SN);

                    string[] arrSizeTemp = tempStrLabelTemp.Split(new Char[] { '*' });
                    string arrSize1 = arrSizeTemp[0];
                    string arrSize2 = arrSizeTemp[1];

                    tempLength += Convert.ToSingle(arrSize1);
                    
                }
                tempPosX = 220;
                arrList.Add("<TextForPointTable>" + tempPosX.ToString() + ",2.0, 总长："+tempLength.ToString()+"mm" + "</TextForPointTable>");
                tempStrMark = "Old";
                tempStr = (Cls_Public.arrProDeviceArrangeList.Count + 1).ToString();
                CreateDeviceArrangeFile_Fun(tempStr, "Socket", tempStrMark, arrList);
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
        /// Runs heading, boxes, rows and total in that order, and returns at once when the project
        /// list is empty. Unlike the "OK" default elsewhere, the value returned here is "" both on
        /// that early exit and after a normal run. The step results are not checked, and each step
        /// catches its own exceptions, so later steps still run after one fails.
        /// </summary>
        public string Run()
        {
            string returnStr = "";
            try
            {
                if (Cls_Public.arrProSocketModuleList.Count == 0)
                {
                    return returnStr;
                }

                SocketTitleShow_Fun();
                SocketPicShow_Fun();
                SocketInfoShow_Fun();
                SocketTotalInfoShow_Fun();
            }
            catch (Exception Ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(Ex);
            }
            return returnStr;
        }
        #endregion

    }
}
