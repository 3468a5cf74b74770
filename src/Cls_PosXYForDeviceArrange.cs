/*
 * For each device-arrangement entry in the project list, runs Cls_PosXY_V on an XML file in the
 * arrangement output folder named after the entry's PosID. The template and sort are both
 * "DeviceArrange". Returns "OK" or the exception-handler text.
 */
namespace oneKeyOK
{
    using System;
    using System.Windows.Forms;

    public class Cls_PosXYForDeviceArrange : Cls_PosXY
    {
        public Cls_PosXYForDeviceArrange()
        {
        }

        public string Run()
        {
            string strRtn = "OK";
            try
            {
                int intCountTotal = 0;
                foreach (Cls_ProDeviceArrangeIndex arr in Cls_Public.arrProDeviceArrangeList)
                {
                    string strTargetFile = Cls_Path.ProOutputDeviceArrangePathFinal + arr.PosID + ".xml";
                    string strTemplateSort = "DeviceArrange";
                    string strDeviceID = arr.PosID;
                    string strDeviceSort = "DeviceArrange";
                    string strDeviceType = "设备排列";
                    // ArrangeType "New" passes "1" as the first argument, and any other value
                    // passes "0". All other arguments to Run are the same in both branches.
                    if (arr.ArrangeType == "New")
                    {
                        Cls_PosXY_V Posxy_V = new Cls_PosXY_V();
                        Posxy_V.Run("1", strTargetFile, strTemplateSort, strDeviceID, strDeviceSort, strDeviceType);
                    }
                    else
                    {
                        Cls_PosXY_V Posxy_V = new Cls_PosXY_V();
                        Posxy_V.Run("0", strTargetFile, strTemplateSort, strDeviceID, strDeviceSort, strDeviceType);
                    }
                    intCountTotal++;
                }
                return strRtn;
            }
            catch (Exception exception1)
            {
                strRtn = Cls_Public2.ExceptionHandle_Fun(exception1);
                return strRtn;
            }
        }
    }
}
