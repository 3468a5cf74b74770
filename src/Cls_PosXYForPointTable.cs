/*
 * Passes each point-table row file to Cls_PosXY_V in list order, with "1" for the first row and
 * "0" for all later ones. It walks Cls_Public.arrProPointTableRowList as it stands, since nothing
 * here loads that list.
 */
using System;
using System.Windows.Forms;

namespace oneKeyOK
{
    /// <summary>
    /// 类名：Cls_PosXYForPointTable
    /// 功能：纵向画布定位部分确定类型的模块
    /// 日期：2014-10-13
    /// </summary>
    public class Cls_PosXYForPointTable : Cls_PosXY
    {
        public Cls_PosXYForPointTable()
        { 
        }

        public string Run()
        {
            string strRes = Cls_Public.strOK;
            try
            {
                int intGenerateFrameNumber = 0;


                // An empty list returns strOK without any call.
                foreach (Cls_ProPointTableRowIndex cls_ProPointTableRowIndex in Cls_Public.arrProPointTableRowList)
                {
                    string strFileName = Cls_Path.ProOutputPointTablePathFinal + cls_ProPointTableRowIndex.PosID + ".xml";
                    string strDeviceType = "PointTableRow";
                    string strDeviceID = cls_ProPointTableRowIndex.PosID;
                    string strFrameID = "PointTableRow";
                    string strFrameName = "数据点列表";

                    // intGenerateFrameNumber only counts rows already handed over, so it is zero
                    // for the first row alone.
                    if (intGenerateFrameNumber == 0)
                    {
                        Cls_PosXY_V cls_PosXY_V = new Cls_PosXY_V();
                        cls_PosXY_V.Run("1", strFileName, strDeviceType, strDeviceID, strFrameID, strFrameName);
                    }
                    else
                    {
                        Cls_PosXY_V cls_PosXY_V = new Cls_PosXY_V();
                        cls_PosXY_V.Run("0", strFileName, strDeviceType, strDeviceID, strFrameID, strFrameName);
                    }
                    intGenerateFrameNumber++;
                }
            }
            catch (Exception myException)
            {
                return Cls_Public2.ExceptionHandle_Fun(myException);
            }
            return strRes;
        }

    }
}
