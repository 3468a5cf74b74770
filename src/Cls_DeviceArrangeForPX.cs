/*
 * Builds the drawing entries for the project's terminal list Cls_Public.arrProPXList, using one
 * unit size taken from the catalog entry whose SN matches the project parameter Equip/CTSN. The
 * constructor loads that size into strLength and strWeight, which the drawing and total methods
 * read, so the lookup runs once per instance. Run skips an empty list; otherwise it emits a title,
 * then per item a strip of unit rectangles that wraps at the frame width, then per-item detail
 * rows and a grand total. Each item's unit count is its Num times a per-signal multiplier, and
 * every entry goes to CreateDeviceArrangeFile_Fun with an ID of the arrange list count plus one.
 */
using System;
using System.Collections;

namespace oneKeyOK
{
    public class Cls_DeviceArrangeForPX : Cls_DeviceArrange
    {
        /// <summary>
        /// Set by GetSize_Fun from the part of the size before '*', and parsed as a float by the
        /// drawing methods.
        /// </summary>
        public string strLength = "";//配电端子单元长度
        public string strWeight = "";//配电端子单元宽度

        /// <summary>
        /// 构造函数
        /// </summary>
        public Cls_DeviceArrangeForPX()
            : base()
        {
            // Runs in the constructor so both size fields are filled before any drawing method
            // reads them.
            GetSize_Fun();//获取类型尺寸
        }

        /// <summary>
        /// 获取类型尺寸
        /// </summary>
        /// <returns></returns>
        public string GetSize_Fun()
        {
            string strReNET = "OK";
            string strSize = "";
            try
            {
                string[] strArr;
                Cls_Project Cls1 = new Cls_Project();
                string strSN = Cls1.GetParaValue_Fun("Equip", "CTSN");

                // The whole catalog is scanned, so with duplicate SNs the last match wins.
                foreach (Cls_CTInfo Cls2 in Cls_Public.arrCTModuleList)
                {
                    if (Cls2.SN == strSN)
                    {
                        string strInfo = Cls2.Info.Size;
                        strArr = strInfo.Split(',');
                        // The third comma field holds "length*width", e.g. "a,b,12*60" gives
                        // "12*60", which is then split into "12" and "60".
                        strSize = strArr[2];
                    }
                }

                string[] strArrStep;
                strArrStep = strSize.Split('*');
                strLength = strArrStep[0];
                strWeight = strArrStep[1];
            }
            catch (Exception Exp)
            {
                return Cls_Public2.ExceptionHandle_Fun(Exp);
            }
            return strReNET;
        }

        /// <summary>
        /// 获取每个型号总数
        /// </summary>
        /// <param name="Cls1"></param>
        /// <returns></returns>
        public string GetSumForPX_Fun(Cls_ProPXIndex Cls1)
        {
            string strReNET = "";
            try
            {
                string strSignal = Cls1.Signal;
                // The multiplier starts at 3 and the AC220V branch assigns the same 3, so every
                // signal gives Num * 3, e.g. Num "4" returns "12".
                string strBit = "3";
                if (strSignal == "AC220V")
                {
                    strBit = "3";
                }

                // Num must parse as a 16-bit integer; anything else goes to the exception handler.
                int intNum = Convert.ToInt16(Cls1.Num);
                int intBit = Convert.ToInt16(strBit);
                strReNET = (intNum * intBit).ToString();
            }
            catch (Exception Exp)
            {
                return Cls_Public2.ExceptionHandle_Fun(Exp);
            }
            return strReNET;
        }
        /// <summary>
        /// 配电端子标题显示
        /// </summary>
        /// <returns></returns>
        public string PXTitleShow_Fun()
        {
            string strReNET = "OK";
            try
            {
                string strNewOrOldDevice = "";
                string strNewDeviceArrangeID = "";

                ArrayList arrStr = new ArrayList();
                arrStr.Clear();

                arrStr.Add("<Text6>0.0,2.0, " + "配电端子：" + "</Text6>");
                strNewOrOldDevice = "New";
                strNewDeviceArrangeID = (Cls_Public.arrProDeviceArrangeList.Count + 1).ToString();
                CreateDeviceArrangeFile_Fun(strNewDeviceArrangeID, "PX", strNewOrOldDevice, arrStr);//生成单元设备头
            }
            catch (Exception Exp)
            {
                return Cls_Public2.ExceptionHandle_Fun(Exp);
            }
            return strReNET;
        }
        /// <summary>
        /// 配电端子图显示
        /// </summary>
        /// <returns></returns>
        public string PXPicShow_Fun()
        {
            string strReNET = "OK";
            try
            {
                ArrayList arrStr = new ArrayList();
                float fltLength = 0;
                float fltWeight = 0;
                int intCount = 0;
                string strX0 = "10.0";
                string strX1 = "0.0";
                string strY0 = "0.0";
                string strY1 = "0.0";
                string strZ0 = "0.0";
                string strZ1 = "0.0";
                string strLabel = "";
                string strNewOrOldDevice = "";
                string strNewDeviceArrangeID = "";
                foreach (Cls_ProPXIndex Cls1 in Cls_Public.arrProPXList)
                {
                    // Each item starts a fresh strip at x = 15 with its own counter and
                    // coordinates.
                    intCount = 0;
                    int intSum = Convert.ToInt16(GetSumForPX_Fun(Cls1));
                    arrStr.Clear();
                    strX0 = "15.0";
                    strY0 = "0.0";
                    strY1 = "0.0";
                    strZ0 = "0.0";
                    strZ1 = "0.0";
                    // Units are drawn at a third of their length and a quarter of their width,
                    // e.g. 12*60 gives a 4 by 15 rectangle.
                    fltLength = Convert.ToSingle(strLength) / 3f;
                    fltWeight = Convert.ToSingle(strWeight) / 4f;


                    Cls_LabelUpdate Cls2 = new Cls_LabelUpdate();
                    strLabel = Cls2.strRelace_Fun(Cls1.PosID);
                    // The item's label is placed at x = 1.0, ahead of its units.
                    arrStr.Add("<TextForPointTable>1.0,2.0," + strLabel + "</TextForPointTable>");

                    // One rectangle per unit: strX0 is the left edge, strY1 the right edge, strZ0
                    // and strZ1 the bottom and top, and strY0 the label position.
                    for (int i = 1; i <= intSum; i++)
                    {
                        strY1 = (Convert.ToSingle(strX0) + fltLength).ToString();
                        strZ1 = (Convert.ToSingle(strZ0) + fltWeight).ToString();

                        // Same wrap rule as the frame limit elsewhere: the strip so far is flushed
                        // as one entry and drawing resumes at x = 15.
                        if (Convert.ToSingle(strX0) + fltLength >= Cls_Public.FrameSelected.FrameDrawingSize_Length - 2 * Cls_ProjectPara.PosXY_SpaceXForFrameIn)
                        {
                            strNewOrOldDevice = "Old";
                            strNewDeviceArrangeID = (Cls_Public.arrProDeviceArrangeList.Count + 1).ToString();
                            CreateDeviceArrangeFile_Fun(strNewDeviceArrangeID, "PX", strNewOrOldDevice, arrStr);//生成设备布置
                            arrStr.Clear();
                            strX0 = "15.0";
                            strY0 = "0.0";
                            strY1 = "0.0";
                            strZ0 = "0.0";
                            strZ1 = "0.0";
                            strY1 = (Convert.ToSingle(strX0) + fltLength).ToString();
                            strZ1 = (Convert.ToSingle(strZ0) + fltWeight).ToString();
                        }

                        intCount = intCount + 1;
                        // Units are numbered on every 20th unit and on the last one, e.g. 45 units
                        // are labelled 20, 40 and 45.
                        if ((intCount >= 20) || (i == intSum))
                        {
                            strLabel = i.ToString();
                            intCount = 0;
                        }
                        else
                        {
                            strLabel = "";
                        }


                        arrStr.Add("<Line>" + strX0 + "," + strZ0 + "," + strX0 + "," + strZ1 + "</Line>");
                        arrStr.Add("<Line>" + strX0 + "," + strZ0 + "," + strY1 + "," + strZ0 + "</Line>");
                        arrStr.Add("<Line>" + strX0 + "," + strZ1 + "," + strY1 + "," + strZ1 + "</Line>");
                        arrStr.Add("<Line>" + strY1 + "," + strZ0 + "," + strY1 + "," + strZ1 + "</Line>");
                        // The label x is 0.0 for the first unit of a strip and afterwards the
                        // current unit's left edge, because strY0 is updated after strX0 advances.
                        arrStr.Add("<TextForPointTable>" + strY0 + ",2.0, " + strLabel + "</TextForPointTable>");
                        strX0 = strY1;
                        strY0 = strX0;
                    }

                    // If the strip ends more than 50 short of the frame length, a vertical marker
                    // at x = 250 spanning the unit height is added.
                    if (Cls_Public.FrameSelected.FrameDrawingSize_Length - Convert.ToSingle(strY1) > 50)
                    {
                        arrStr.Add("<Line>250.0," + strZ0 + ",250.0," + strZ1 + "</Line>");
                    }
                    strNewOrOldDevice = "Old";
                    strNewDeviceArrangeID = (Cls_Public.arrProDeviceArrangeList.Count + 1).ToString();
                    // Each item's remaining strip is flushed as its own entry.
                    CreateDeviceArrangeFile_Fun(strNewDeviceArrangeID, "PX", strNewOrOldDevice, arrStr);//生成单元设备头
                }
            }
            catch (Exception Exp)
            {
                return Cls_Public2.ExceptionHandle_Fun(Exp);
            }
            return strReNET;
        }
        /// <summary>
        /// 配电端子总合显示
        /// </summary>
        /// <returns></returns>
        public string PXTotalInfoShow_Fun()
        {
            string strReNET = "OK";
            try
            {
                float fltLength = 0;
                float fltLengthSum = 0;
                float fltWeight = 0;
                string strNewOrOldDevice = "";
                string strNewDeviceArrangeID = "";
                string strText = "";
                ArrayList arrStr = new ArrayList();
                arrStr.Clear();

                foreach (Cls_ProPXIndex Cls1 in Cls_Public.arrProPXList)
                {
                    arrStr.Clear();
                    int intSum = Convert.ToInt16(GetSumForPX_Fun(Cls1));
                    // The grand total uses unscaled sizes: units times unit length, e.g. 12 units
                    // of length 12 add 144.
                    fltLengthSum = fltLengthSum + Convert.ToSingle(intSum) * Convert.ToSingle(strLength);

                    fltLength = 0;
                    Cls_LabelUpdate Cls2 = new Cls_LabelUpdate();
                    strText = Cls2.strRelace_Fun(Cls1.PosID);
                    // Detail columns land at x = 0, 30, 60, 120 and 150.
                    arrStr.Add("<TextForPointTable>" + fltLength + ",2.0, " + strText + "</TextForPointTable>");

                    fltLength = fltLength + 30;
                    strText = Cls1.Sort;
                    arrStr.Add("<TextForPointTable>" + fltLength + ",2.0, " + strText + "</TextForPointTable>");

                    fltLength = fltLength + 30;
                    strText = Cls1.Signal;
                    arrStr.Add("<TextForPointTable>" + fltLength + ",2.0, " + strText + "</TextForPointTable>");

                    fltLength = fltLength + 60;
                    strText = intSum.ToString();
                    arrStr.Add("<TextForPointTable>" + fltLength + ",2.0," + "数量:" + strText + "</TextForPointTable>");

                    fltLength = fltLength + 30;
                    double dblTemp = 0;
                    // The size text is the total length rounded to one decimal, then '*' and the
                    // unit width, e.g. "144*60mm".
                    dblTemp = Math.Round((Convert.ToSingle(intSum) * Convert.ToSingle(strLength)), 1);
                    fltWeight = Convert.ToSingle(dblTemp);
                    strText = fltWeight.ToString() + "*" + strWeight + "mm";
                    arrStr.Add("<TextForPointTable>" + fltLength + ",2.0, " + "尺寸:" + strText + "</TextForPointTable>");
                    // Each detail row, and the total row, also carries a short vertical line at x
                    // = 250.
                    arrStr.Add("<Line>250.0,0.0,250.0,3.0</Line>");
                    strNewOrOldDevice = "Old";
                    strNewDeviceArrangeID = (Cls_Public.arrProDeviceArrangeList.Count + 1).ToString();
                    CreateDeviceArrangeFile_Fun(strNewDeviceArrangeID, "PX", strNewOrOldDevice, arrStr);//生成单元设备头
                }
                arrStr.Clear();
                // X = 150 places the total under the size column of the detail rows.
                fltLength = 150;
                strText = "总长：" + fltLengthSum.ToString() + "mm";
                arrStr.Add("<TextForPointTable>" + fltLength + ",2.0, " + strText + "</TextForPointTable>");
                arrStr.Add("<Line>250.0,0.0,250.0,3.0</Line>");
                strNewOrOldDevice = "Old";
                strNewDeviceArrangeID = (Cls_Public.arrProDeviceArrangeList.Count + 1).ToString();
                CreateDeviceArrangeFile_Fun(strNewDeviceArrangeID, "PX", strNewOrOldDevice, arrStr);//生成单元设备头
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
                // With no items nothing is emitted and "" is returned.
                if (Cls_Public.arrProPXList.Count == 0)
                {
                    return strReNET;
                }

                // The steps' return values are ignored, so a failed step does not stop the later
                // ones.
                PXTitleShow_Fun();
                PXPicShow_Fun();
                PXTotalInfoShow_Fun();
            }
            catch (Exception Exp)
            {
                return Cls_Public2.ExceptionHandle_Fun(Exp);
            }
            return strReNET;
        }
    }
}
