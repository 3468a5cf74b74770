/*
 * Finds a free point for one device and writes it into a frame, scanning rows downward from the
 * lowest existing device's row and left to right within a row. Run chooses between NewPos_Fun,
 * which always creates a new frame, and OldPos_Fun. OldPos_Fun reuses the project's last listed
 * frame and falls back to NewPos_Fun when there are no frames or no point is found. Both load the
 * device from its file into the inherited CurrentDevice and place it with Search_Fun. They then
 * set its ProtectDiv shift and write it with DeviceToFrame_Fun.
 */
using System;

namespace oneKeyOK
{
    public class Cls_PosXY_H : Cls_PosXY
    {
        public Cls_PosXY_H()
        {

        }

        /// <summary>
        /// Returns the first accepted point as "x,y", "NoPos" when none is accepted, or the
        /// exception handler's text. MinX ends as the smallest rounded ProtectDiv.ShiftY of
        /// non-reserved devices, or the rounded width when there are none.
        /// </summary>
        public string Search_Fun(string strDeviceType,Cls_PosXY_Frame Frame1,Cls_PosXY_Device Device1)
        {
            string strReturnValue = "NoPos";
            int X = 0;
            int MinX = Convert.ToInt32(Frame1.Width);
            int ProtectDiv_ShiftX = 0;

            try
            {
                foreach (Cls_PosXY_Device Device2 in Frame1.arrDeviceList)
                {
                    if (Device2.Type == "FrameReserved")
                    {

                    }
                    else
                    {
                        ProtectDiv_ShiftX = Convert.ToInt32(Device2.ProtectDiv.ShiftY);
                        X = Convert.ToInt32(Device2.ProtectDiv.ShiftX);
                        if (ProtectDiv_ShiftX < MinX)
                        {
                            MinX = ProtectDiv_ShiftX;
                        }
                    }
                }

                
                // Rows above MinX are skipped, so the scan starts at that row and goes down; y = 0
                // is never tried. For example, width 200 with devices at y 150 and 120 starts at
                // row 120.
                for (int y = Convert.ToInt32(Frame1.Width); y >0; y--)
                {

                    if (y > MinX)
                    {
                        continue;
                    }

                    for (int x = 0; x < Convert.ToInt32(Frame1.Length); x++)
                    {
                        Cls_PosXY_Point xy;
                        xy = new Cls_PosXY_Point();
                        xy.X1 = Convert.ToSingle(x);
                        xy.Y1 = Convert.ToSingle(y);

                        Cls_PosXYForCheck CheckXY;
                        CheckXY = new Cls_PosXYForCheck();
                        // Only "No" rejects a point; the first other result ends both loops.
                        string strI = CheckXY.CheckAll_Fun(strDeviceType, xy, Device1, Frame1);
                        if (strI=="No")
                        {
                            continue;
                        }

                        strReturnValue = xy.X1.ToString() + "," + xy.Y1.ToString();
                        break;
                    }

                    if (strReturnValue != "NoPos")
                    {
                        break;
                    }

                }

            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return strReturnValue;
        }

        public string NewPos_Fun(string strDeviceFile, string strDeviceType, string strDevicePosID, string strFrameType, string strFrameDesc)
        {
            string strReturnValue = "OK";
            try
            {
                CreateFrame_Fun(strFrameType, strFrameDesc, CurrentFrame);
                GetFrameInfo_Fun(CurrentFrame.FilePath, CurrentFrame);
                GetFrameDeviceList_Fun(CurrentFrame.FilePath, CurrentFrame);

                // Device data is read from strDeviceFile into CurrentDevice, then its type and ID
                // are overridden by the arguments.
                GetDeviceInfo_Fun(strDeviceFile,  CurrentDevice);
                CurrentDevice.Type = strDeviceType;
                CurrentDevice.DeviceID = strDevicePosID;

                string strPos = Search_Fun(strDeviceType,CurrentFrame,CurrentDevice);
                if (strPos == "NoPos")
                {
                    // No point even in a fresh frame gives "False" and nothing is written.
                    return "False";
                }

                string[] arrD;
                arrD =(strPos).Split(',');
                CurrentDevice.ProtectDiv.ShiftX = Convert.ToSingle(arrD[0]);
                CurrentDevice.ProtectDiv.ShiftY = Convert.ToSingle(arrD[1]);

                DeviceToFrame_Fun(CurrentFrame.FilePath, CurrentDevice);


            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return strReturnValue;

        }

        public string OldPos_Fun(string strDeviceFile, string strDeviceType, string strDevicePosID, string strFrameType, string strFrameDesc)
        {

            string strReturnValue = "OK";

            try
            {
                string strFrameType2 = "";
                string strFrameID = "";

                Cls_Frame Frame1;
                Frame1 = new Cls_Frame();
                Frame1.GetProFrameList_Fun();
                // No frames in the project yet: place the device in a new frame instead.
                if (Cls_Public.arrProFrameList.Count == 0)
                {
                    strReturnValue = NewPos_Fun(strDeviceFile, 
                        strDeviceType, strDevicePosID, 
                        strFrameType, strFrameDesc);
                    return strReturnValue;
                }

                // Only the last entry survives the loop, so the device goes into the last listed
                // frame.
                foreach (Cls_ProFrameIndex Frame2 in Cls_Public.arrProFrameList)
                {
                    strFrameType2 = Frame2.Type;
                    strFrameID = Frame2.FileName;
                }
                CurrentFrame.FilePath = Cls_Path.ProOutputFramePathFinal + strFrameID + ".xml";


                GetFrameInfo_Fun(CurrentFrame.FilePath, CurrentFrame);
                GetFrameDeviceList_Fun(CurrentFrame.FilePath, CurrentFrame);

                GetDeviceInfo_Fun(strDeviceFile, CurrentDevice);
                CurrentDevice.Type = strDeviceType;
                CurrentDevice.DeviceID = strDevicePosID;

                string strPos = Search_Fun(strDeviceType, CurrentFrame, CurrentDevice);
                if (strPos == "NoPos")
                {
                    // The reused frame has no room: retry in a new frame.
                    return NewPos_Fun(strDeviceFile, strDeviceType, strDevicePosID, strFrameType, strFrameDesc);
                }

                string[] arrD;
                arrD = (strPos).Split(',');
                CurrentDevice.ProtectDiv.ShiftX = Convert.ToSingle(arrD[0]);
                CurrentDevice.ProtectDiv.ShiftY = Convert.ToSingle(arrD[1]);

                DeviceToFrame_Fun(CurrentFrame.FilePath, CurrentDevice);

            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return strReturnValue;

        }

        public string Run(string strFlag, string strDeviceFile, string strDeviceType, string strDevicePosID, string strFrameType, string strFrameDesc)
        {
            string strReturnValue = "OK";
            try
            {
                // Any flag other than "0" or "1" does nothing and returns "OK".
                if (strFlag == "0")
                {
                    strReturnValue = OldPos_Fun(strDeviceFile, strDeviceType, strDevicePosID, strFrameType, strFrameDesc);
                }
                if (strFlag == "1")
                {
                    strReturnValue = NewPos_Fun(strDeviceFile, strDeviceType, strDevicePosID, strFrameType, strFrameDesc);
                }

            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return strReturnValue;
        }
    }
}
