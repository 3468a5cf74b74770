/*
 * Positions a device, loaded from its file, into a frame with no margins applied. It scans columns
 * left to right from the rightmost existing device's column and, in each column, whole-number y
 * values from the frame width down to 1. CheckAll3_Fun accepts or rejects each point. Run selects
 * NewPos_Fun, which creates a new frame, or OldPos_Fun, which reuses the project's last listed
 * frame. OldPos_Fun falls back to NewPos_Fun when there are no frames or no point is accepted. The
 * chosen point becomes CurrentDevice's ProtectDiv shift before DeviceToFrame_Fun writes it.
 */
using System;

namespace oneKeyOK
{
    public class Cls_PosXY_V : Cls_PosXY
    {
        public Cls_PosXY_V()
        {

        }

        /// <summary>
        /// X becomes the largest rounded ProtectDiv.ShiftX of non-reserved devices, or 0 if none;
        /// for example, devices at x 12.4 and 30.6 give 31, so columns 0 to 30 are skipped.
        /// </summary>
        public string Search_Fun(string strDeviceType, Cls_PosXY_Frame Frame1, Cls_PosXY_Device Device1)
        {
            string strReturnValue = "NoPos";
            int X = 0;
            int MinX = Convert.ToInt32(Frame1.Width);
            int ProtectDiv_ShiftY = 0;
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
                        ProtectDiv_ShiftX = Convert.ToInt32(Device2.ProtectDiv.ShiftX);
                        ProtectDiv_ShiftY = Convert.ToInt32(Device2.ProtectDiv.ShiftY);
                        if (ProtectDiv_ShiftX > X)
                        {
                            X = ProtectDiv_ShiftX;
                        }
                    }
                }


                for (int x = 0; x < Convert.ToInt32(Frame1.Length); x++)
                {

                    if (x < X)
                    {
                        continue;
                    }

                    // Whole-number y runs from the rounded width down to 1, so y = 0 is never
                    // tried and the highest accepted point in a column wins.
                    for (int y = Convert.ToInt32(Frame1.Width); y > 0; y--)
                    {
                        Cls_PosXY_Point xy;
                        xy = new Cls_PosXY_Point();
                        xy.X1 = Convert.ToSingle(x);
                        xy.Y1 = Convert.ToSingle(y);

                        Cls_PosXYForCheck CheckXY;
                        CheckXY = new Cls_PosXYForCheck();
                        // Only "No" rejects; the first other result ends both loops with "x,y".
                        string strI = CheckXY.CheckAll3_Fun(strDeviceType, xy, Device1, Frame1);
                        if (strI == "No")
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

                // Device data comes from strDeviceFile into the inherited CurrentDevice; type and
                // ID then come from the arguments.
                GetDeviceInfo_Fun(strDeviceFile, CurrentDevice);
                CurrentDevice.Type = strDeviceType;
                CurrentDevice.DeviceID = strDevicePosID;

                string strPos = Search_Fun(strDeviceType, CurrentFrame, CurrentDevice);
                if (strPos == "NoPos")
                {
                    // A fresh frame with no room gives "False" and nothing is written.
                    return "False";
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
                // No project frames yet: go straight to a new frame.
                if (Cls_Public.arrProFrameList.Count == 0)
                {
                    strReturnValue = NewPos_Fun(strDeviceFile,
                        strDeviceType, strDevicePosID,
                        strFrameType, strFrameDesc);
                    return strReturnValue;
                }

                // The loop leaves strFrameID as the file name of the last listed frame.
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
                    // The reused frame has no room: retry with a new frame.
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
                // Other flag values do nothing and return "OK".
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
