/*
 * Maps a device Type string to the directory holding that type's module XML files. Frame exporters
 * add the file name to the result. The marker "continue" tells them to skip the device, and "" is
 * returned for any type not listed.
 */
using System;


namespace oneKeyOK
{
    public class Cls_ToPublic
    {
        public Cls_ToPublic()
        { }

        public string GetDevicePath(string strType)
        {
            string strPath = "";

            try
            {
                // Separate ifs with exact, case-sensitive matches; an unknown type such as "plc"
                // returns "", which leaves callers with just "<DeviceID>.xml".
                if (strType == "Plc")
                {
                    strPath = Cls_Path.ProOutputPlcPathFinal;
                }
                if (strType == "SX")
                {
                    strPath = Cls_Path.ProOutputSXPathFinal;
                }
                if (strType == "PX")
                {
                    strPath = Cls_Path.ProOutputPXPathFinal;
                }
                if (strType == "Relay")
                {
                    strPath = Cls_Path.ProOutputRelayPathFinal;
                }
                if (strType == "Safe")
                {
                    strPath = Cls_Path.ProOutputSafePathFinal;
                }
                if (strType == "Format")
                {
                    strPath = Cls_Path.FormatDirPathFinal;
                }
                if (strType == "Socket")
                {
                    strPath = Cls_Path.ProOutputSocketPathFinal;
                }
                if (strType == "QF")
                {
                    strPath = Cls_Path.ProOutputQFPathFinal;
                }
                if (strType == "PSDC")
                {
                    strPath = Cls_Path.ProOutputPSDCPathFinal;
                }
                if (strType == "PSAC")
                {
                    strPath = Cls_Path.ProOutputPSACPathFinal;
                }
                if (strType == "PointTableRow")
                {
                    strPath = Cls_Path.ProOutputPointTablePathFinal;
                }
                if (strType == "DeviceArrange")
                {
                    strPath = Cls_Path.ProOutputDeviceArrangePathFinal;
                }
                if (strType == "FrameReserved")
                {
                    // Not a path: callers compare against this text and skip the device.
                    strPath = "continue";
                }
                if (strType == "EmptyPlace") /*20130821 空位表不要刷新*/
                {
                    strPath = "continue";
                }
                
            }
            catch (Exception exc)
            {
                // If reading a Cls_Path value throws, the handler's string is returned, and
                // callers use it as a directory prefix.
                return (Cls_Public2.ExceptionHandle_Fun(exc));
            }
            return (strPath);
        }
    }
}
