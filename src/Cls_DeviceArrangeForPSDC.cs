/*
 * Builds the drawing content for the modules in Cls_Public.arrProPSDCModuleList as a sequence of
 * device-arrangement entries. Each entry is a list of tagged drawing strings (<Line>, <Text6>,
 * <TextForPointTable>) passed to the inherited CreateDeviceArrangeFile_Fun. Run skips an empty
 * list; otherwise it emits a title, rows of scaled module rectangles, one detail row per distinct
 * SN and a total-length row, in that order. Each entry's ID is recomputed just before its call as
 * the arrange list's current count plus one. Module sizes come from catalog info as the third
 * comma field, in "length*width" form, and any exception is routed to
 * Cls_Public2.ExceptionHandle_Fun, whose text becomes the method's result.
 */
using System;
using System.Windows.Forms;
using System.Collections;

namespace oneKeyOK
{
    public class Cls_DeviceArrangeForPSDC : Cls_DeviceArrange
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public Cls_DeviceArrangeForPSDC()
            : base()
        {
        }

        /// <summary>
        /// //获取类型尺寸
        /// </summary>
        /// <param name="strSN"></param>
        /// <returns></returns>
        public string GetSize_Fun(string strSN)
        {
            string strReNET = "OK";
            try
            {
                string[] strArr;
                // The loop scans the whole catalog without breaking, so if several entries share
                // this SN the last match wins.
                foreach (Cls_PSDCInfo Cls1 in Cls_Public.arrPSDCModuleList)
                {
                    if (Cls1.SN == strSN)
                    {
                        string strInfo = Cls1.Info.Size;
                        strArr = strInfo.Split(',');
                        // Size is a comma-separated string whose third field holds the dimensions,
                        // e.g. "a,b,600*400" yields "600*400", which callers split on '*'.
                        strReNET = strArr[2];
                    }
                }
            }
            catch (Exception Exp)
            {
                // A size string with fewer than three fields ends up here, and the handler's text
                // is returned in place of a size.
                return Cls_Public2.ExceptionHandle_Fun(Exp);
            }
            return strReNET;
        }

        /// <summary>
        /// 获取系统SN
        /// </summary>
        /// <returns></returns>
        public string GetPSDCSort_Fun()
        {
            string strReNET = "";
            try
            {
                foreach (Cls_ProPSDCIndex Cls1 in Cls_Public.arrProPSDCModuleList)
                {
                    // The membership test splits the list built so far, which gives distinct SNs
                    // in first-seen order; for SNs A, B, A the result is "A,B", and an empty
                    // module list gives "".
                    if (Array.IndexOf(strReNET.Split(','), Cls1.SN) < 0)
                    {
                        if (strReNET == "")
                        {
                            strReNET = Cls1.SN;
                        }
                        else
                        {
                            strReNET = strReNET + "," + Cls1.SN;
                        }
                    }
                }
            }
            catch (Exception Exp)
            {
                return Cls_Public2.ExceptionHandle_Fun(Exp);
            }
            return strReNET;
        }
        /// <summary>
        /// 直流开关电源标题显示
        /// </summary>
        /// <returns></returns>
        public string PSDCTitleShow_Fun()
        {
            string strReNET = "OK";
            try
            {
                string strNewOrOldDevice = "";
                string strNewDeviceArrangeID = "";

                ArrayList arrStr = new ArrayList();
                arrStr.Clear();

                arrStr.Add("<Text6>0.0,2.0, " + "直流开关电源" + "</Text6>");
                // Only the title entry passes "New"; every other entry in this class passes "Old".
                strNewOrOldDevice = "New";
                strNewDeviceArrangeID = (Cls_Public.arrProDeviceArrangeList.Count + 1).ToString();
                CreateDeviceArrangeFile_Fun(strNewDeviceArrangeID, "PSDC", strNewOrOldDevice, arrStr);//生成单元设备头
            }
            catch (Exception Exp)
            {
                return Cls_Public2.ExceptionHandle_Fun(Exp);
            }
            return strReNET;
        }
        /// <summary>
        /// 直流开关电源图显示
        /// </summary>
        /// <returns></returns>
        public string PSDCPicShow_Fun()
        {
            string strReNET = "OK";
            try
            {
                ArrayList arrStr = new ArrayList();
                float fltLength = 0;
                float fltWeight = 0;
                int intCount = 0;
                // Coordinates are kept as strings because they are concatenated into the tags, and
                // each step parses them back with Convert.ToSingle.
                string strX0 = "0.0";
                string strX1 = "0.0";
                string strY0 = "0.0";
                string strY1 = "0.0";
                string strText = "0.0";
                string strLabel = "";
                string strNewOrOldDevice = "";
                string strNewDeviceArrangeID = "";
                arrStr.Clear();
                foreach (Cls_ProPSDCIndex Cls1 in Cls_Public.arrProPSDCModuleList)
                {
                    string strSize = GetSize_Fun(Cls1.SN);
                    string[] strSizeArr = strSize.Split('*');
                    string strLen = strSizeArr[0];
                    string strWeight = strSizeArr[1];
                    // Modules are drawn at quarter scale, so a 600*400 size gives a 150 by 100
                    // rectangle.
                    fltLength = Convert.ToSingle(strLen) / 4f;
                    fltWeight = Convert.ToSingle(strWeight) / 4f;
                    strX1 = (Convert.ToSingle(strX0) + fltLength).ToString();
                    strY1 = (Convert.ToSingle(strY0) + fltWeight).ToString();

                    // Wrap rule: if the right edge would reach the frame length minus twice the
                    // inner X margin, the rectangles gathered so far are flushed as one entry and
                    // this module restarts at X = 0; e.g. with frame length 400 and margin 10 the
                    // limit is 380, so X0 = 300 plus 150 wraps.
                    if (Convert.ToSingle(strX0) + fltLength >= Cls_Public.FrameSelected.FrameDrawingSize_Length - 2 * Cls_ProjectPara.PosXY_SpaceXForFrameIn)
                    {
                        strNewOrOldDevice = "Old";
                        strNewDeviceArrangeID = (Cls_Public.arrProDeviceArrangeList.Count + 1).ToString();
                        CreateDeviceArrangeFile_Fun(strNewDeviceArrangeID, "PSDC", strNewOrOldDevice, arrStr);//生成设备布置
                        arrStr.Clear();
                        strX0 = "0.0";
                        strX1 = "0.0";
                        strY0 = "0.0";
                        strY1 = "0.0";
                        strText = "0.0";
                        fltLength = Convert.ToSingle(strLen) / 4f;
                        fltWeight = Convert.ToSingle(strWeight) / 4f;
                        strX1 = (Convert.ToSingle(strX0) + fltLength).ToString();
                        strY1 = (Convert.ToSingle(strY0) + fltWeight).ToString();
                    }

                    // Only every fifth rectangle gets a label from its PosID; the counter is not
                    // reset on wrap, so labels fall on the 5th, 10th, … module of the whole list.
                    intCount = intCount + 1;
                    if (intCount >= 5)
                    {
                        Cls_LabelUpdate Cls2 = new Cls_LabelUpdate();
                        strLabel = Cls2.strRelace_Fun(Cls1.PosID);
                        intCount = 0;
                    }
                    else
                    {
                        strLabel = "";
                    }
                    // The four lines are the rectangle's left, bottom, top and right edges.
                    arrStr.Add("<Line>" + strX0 + "," + strY0 + "," + strX0 + "," + strY1 + "</Line>");
                    arrStr.Add("<Line>" + strX0 + "," + strY0 + "," + strX1 + "," + strY0 + "</Line>");
                    arrStr.Add("<Line>" + strX0 + "," + strY1 + "," + strX1 + "," + strY1 + "</Line>");
                    arrStr.Add("<Line>" + strX1 + "," + strY0 + "," + strX1 + "," + strY1 + "</Line>");
                    arrStr.Add("<TextForPointTable>" + strText + ",2.0, " + strLabel + "</TextForPointTable>");
                    // The next rectangle starts at this one's right edge, and the label position
                    // follows so each label sits at its rectangle's left edge.
                    strX0 = strX1;
                    strText = strX0;
                }

                // Flushes the rectangles of the last row, which holds at least the final module
                // once the list is non-empty.
                strNewOrOldDevice = "Old";
                strNewDeviceArrangeID = (Cls_Public.arrProDeviceArrangeList.Count + 1).ToString();
                CreateDeviceArrangeFile_Fun(strNewDeviceArrangeID, "PSDC", strNewOrOldDevice, arrStr);//生成单元设备头
            }
            catch (Exception Exp)
            {
                return Cls_Public2.ExceptionHandle_Fun(Exp);
            }
            return strReNET;
        }
        /// <summary>
        /// 直流开关电源详表显示
        /// </summary>
        /// <returns></returns>
        public string PSDCInfoShow_Fun()
        {
            string strReNET = "OK";
            try
            {
                int intCount = 0;
                float fltLength = 0;
                string strNewOrOldDevice = "";
                string strNewDeviceArrangeID = "";
                ArrayList arrStr = new ArrayList();
                arrStr.Clear();
                // A short vertical line at the origin is emitted as its own entry ahead of the
                // detail rows.
                arrStr.Add("<Line>0.0,0.0,0.0,1.0</Line>");
                strNewDeviceArrangeID = (Cls_Public.arrProDeviceArrangeList.Count + 1).ToString();
                strNewOrOldDevice = "Old";
                CreateDeviceArrangeFile_Fun(strNewDeviceArrangeID, "PSDC", strNewOrOldDevice, arrStr);//生成单元设备头
                string strPSDCSortStr = GetPSDCSort_Fun();
                string[] strPSDCSortArr = strPSDCSortStr.Split(',');
                for (int i = 0; i <= strPSDCSortArr.Length - 1; i++)
                {
                    // The quantity for this SN is the number of times it occurs in the project
                    // module list.
                    intCount = 0;
                    foreach (Cls_ProPSDCIndex Cls1 in Cls_Public.arrProPSDCModuleList)
                    {
                        if (Cls1.SN == strPSDCSortArr[i])
                        {
                            intCount = intCount + 1;
                        }
                    }


                    Cls_PSDC Cls2 = new Cls_PSDC();
                    Cls_PSDCInfo Cls3 = new Cls_PSDCInfo();
                    // The freshly created Cls3 is replaced by the info returned for this SN.
                    Cls3 = Cls2.GetPSDCInfoOnSN_Fun(strPSDCSortArr[i]);
                    arrStr.Clear();
                    fltLength = 0;
                    // Columns land at x = 0, 30, 60, 110, 160 and 220: each offset is added after
                    // the previous text is placed.
                    string strText = Cls_ProjectPara.Equip_PSDCMFR;
                    arrStr.Add("<TextForPointTable>" + fltLength + ",2.0, " + strText + "</TextForPointTable>");
                    fltLength = fltLength + 30;
                    strText = Cls_ProjectPara.Equip_PSDCSort;
                    arrStr.Add("<TextForPointTable>" + fltLength + ",2.0, " + strText + "</TextForPointTable>");
                    fltLength = fltLength + 30;
                    strText = strPSDCSortArr[i];
                    arrStr.Add("<TextForPointTable>" + fltLength + ",2.0, " + strText + "</TextForPointTable>");
                    fltLength = fltLength + 50;
                    string strInco = Cls3.Info.Name;
                    string[] strIncoArr = strInco.Split(',');
                    // The display name is the third comma field of Info.Name, parsed the same way
                    // as the size.
                    strText = strIncoArr[2];
                    arrStr.Add("<TextForPointTable>" + fltLength + ",2.0, " + strText + "</TextForPointTable>");
                    fltLength = fltLength + 50;
                    string strSize = Cls3.Info.Size;
                    string[] strSizeArr = strSize.Split(',');
                    strText = strSizeArr[2];
                    arrStr.Add("<TextForPointTable>" + fltLength + ",2.0, " + strText + "</TextForPointTable>");
                    fltLength = fltLength + 60;
                    strText = "数量：" + intCount.ToString();
                    arrStr.Add("<TextForPointTable>" + fltLength + ",2.0, " + strText + "</TextForPointTable>");
                    strNewOrOldDevice = "Old";
                    strNewDeviceArrangeID = (Cls_Public.arrProDeviceArrangeList.Count + 1).ToString();
                    // Each distinct SN becomes its own entry, so rows are emitted in the
                    // first-seen order from GetPSDCSort_Fun.
                    CreateDeviceArrangeFile_Fun(strNewDeviceArrangeID, "PSDC", strNewOrOldDevice, arrStr);//生成单元设备头
                }
            }
            catch (Exception Exp)
            {
                return Cls_Public2.ExceptionHandle_Fun(Exp);
            }
            return strReNET;
        }
        /// <summary>
        /// 直流开关电源详表总合显示
        /// </summary>
        /// <returns></returns>
        public string PSDCTotalInfoShow_Fun()
        {
            string strReNET = "OK";
            try
            {
                float fltLength = 0;
                float fltLengthSum = 0;
                string strNewOrOldDevice = "";
                string strNewDeviceArrangeID = "";

                ArrayList arrStr = new ArrayList();
                arrStr.Clear();
                string strSize = "";
                foreach (Cls_ProPSDCIndex Cls1 in Cls_Public.arrProPSDCModuleList)
                {
                    strSize = GetSize_Fun(Cls1.SN);
                    string[] strSizeArr = strSize.Split('*');
                    string strLen = strSizeArr[0];
                    string strHigh = strSizeArr[1];
                    // Sums the unscaled lengths of every module occurrence, e.g. sizes 600*400 and
                    // 300*400 give "900mm".
                    fltLengthSum = fltLengthSum + Convert.ToSingle(strLen);
                }
                // X = 220 places the total under the quantity column of the detail rows.
                fltLength = 220;
                string strText = "总长：" + fltLengthSum.ToString() + "mm";
                arrStr.Add("<TextForPointTable>" + fltLength + ",2.0, " + strText + "</TextForPointTable>");
                strNewOrOldDevice = "Old";
                strNewDeviceArrangeID = (Cls_Public.arrProDeviceArrangeList.Count + 1).ToString();
                CreateDeviceArrangeFile_Fun(strNewDeviceArrangeID, "PSDC", strNewOrOldDevice, arrStr);//生成单元设备头
            }
            catch (Exception Exp)
            {
                return Cls_Public2.ExceptionHandle_Fun(Exp);
            }
            return strReNET;
        }
        /// <summary>
        /// 执行主体
        /// </summary>
        /// <returns></returns>
        public string Run()
        {
            string strReNET = "";
            try
            {
                // With no modules nothing is emitted and "" is returned.
                if (Cls_Public.arrProPSDCModuleList.Count == 0)
                {
                    return strReNET;
                }

                // The steps' return values are ignored, so a step that fails and returns the
                // handler's text does not stop the later steps.
                PSDCTitleShow_Fun();
                PSDCPicShow_Fun();
                PSDCInfoShow_Fun();
                PSDCTotalInfoShow_Fun();
            }
            catch (Exception Exp)
            {
                return Cls_Public2.ExceptionHandle_Fun(Exp);
            }
            return strReNET;
        }
    }
}
