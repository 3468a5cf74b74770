/*
 * Places a device object the caller already holds into a frame. It scans columns left to right
 * from the rightmost existing device's column and, within a column, from high y downward in 0.2
 * steps. Both project margins on X and Y are kept. Run picks NewPos_Fun for a new frame or
 * OldPos_Fun, which uses the project's last listed frame and falls back to a new one. The caller's
 * object gets its ProtectDiv shift set in place and is then written with DeviceToFrame_Fun.
 */
using System;

namespace oneKeyOK
{
    public class Cls_PosXY_T : Cls_PosXY
    {
        public Cls_PosXY_T()
        {

        }

        /// <summary>
        /// X ends as the largest rounded ProtectDiv.ShiftX among non-reserved devices, or 0 when
        /// there are none. Returns the first accepted point as "x,y", "NoPos" when none is
        /// accepted, or the exception handler's text.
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

                    // Starting at column X lets the new device share the rightmost device's
                    // column; columns further left are never tried.
                    if (x < X)
                    {
                        continue;
                    }

                    // Keeps x between both side margins; for example, length 400 with
                    // PosXY_SpaceXForFrameIn 20 allows columns 20 to 380.
                    if (x < Cls_ProjectPara.PosXY_SpaceXForFrameIn)
                    {
                        continue;
                    }

                    if (x > Convert.ToInt32(Frame1.Length) - Cls_ProjectPara.PosXY_SpaceXForFrameIn)
                    {
                        continue;
                    }

                    // y values above the rounded width minus PosXY_SpaceYForFrameIn, or below
                    // PosXY_SpaceYForFrameIn, are skipped. For example, with width 200 and margin
                    // 10, the first y tried is the first 0.2 step at or below 190.
                    for (float y = Frame1.Width; y >= 0; y = y - 0.2F)
                    {
                        if (y > Convert.ToInt32(Frame1.Width) - Cls_ProjectPara.PosXY_SpaceYForFrameIn)
                        {
                            continue;
                        }

                        if (y < Cls_ProjectPara.PosXY_SpaceYForFrameIn)
                        {
                            continue;
                        }

                        Cls_PosXY_Point xy;
                        xy = new Cls_PosXY_Point();
                        xy.X1 = Convert.ToSingle(x);
                        xy.Y1 = Convert.ToSingle(y);

                        Cls_PosXYForCheck CheckXY;
                        CheckXY = new Cls_PosXYForCheck();
                        // Only "No" rejects a point; the returned string may carry a fractional y.
                        string strI = CheckXY.CheckAll2(strDeviceType, xy, Device1, Frame1);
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

        public string NewPos_Fun(Cls_PosXY_Device Device1, string strFrameType, string strFrameDesc, string strDeviceType)
        {
            string strReturnValue = "OK";
            try
            {
                CreateFrame_Fun(strFrameType, strFrameDesc, CurrentFrame);
                GetFrameInfo_Fun(CurrentFrame.FilePath, CurrentFrame);
                GetFrameDeviceList_Fun(CurrentFrame.FilePath, CurrentFrame);

                string strPos = Search_Fun(strDeviceType, CurrentFrame, Device1);
                if (strPos == "NoPos")
                {
                    // No room even in a fresh frame gives "False", and Device1 keeps its earlier
                    // shift values.
                    return "False";
                }

                string[] arrD;
                arrD = (strPos).Split(',');
                // The chosen shift is written into the caller's Device1 object itself before it is
                // stored.
                Device1.ProtectDiv.ShiftX = Convert.ToSingle(arrD[0]);
                Device1.ProtectDiv.ShiftY = Convert.ToSingle(arrD[1]);

                DeviceToFrame_Fun(CurrentFrame.FilePath, Device1);


            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return strReturnValue;

        }

        public string OldPos_Fun(Cls_PosXY_Device Device1, string strFrameType, string strFrameDesc, string strDeviceType)
        {

            string strReturnValue = "OK";

            try
            {
                string strFrameType2 = "";
                string strFrameID = "";

                Cls_Frame Frame1;
                Frame1 = new Cls_Frame();
                Frame1.GetProFrameList_Fun();
                // No frames in the project yet: use a new frame.
                if (Cls_Public.arrProFrameList.Count == 0)
                {
                    strReturnValue = NewPos_Fun(Device1, strFrameType, strFrameDesc,"SX");
                    return strReturnValue;
                }

                // Only the last listed frame is kept and reused.
                foreach (Cls_ProFrameIndex Frame2 in Cls_Public.arrProFrameList)
                {
                    strFrameType2 = Frame2.Type;
                    strFrameID = Frame2.FileName;
                }


                CurrentFrame.FilePath = Cls_Path.ProOutputFramePathFinal + strFrameID + ".xml";


                GetFrameInfo_Fun(CurrentFrame.FilePath, CurrentFrame);
                GetFrameDeviceList_Fun(CurrentFrame.FilePath, CurrentFrame);

                string strPos = Search_Fun(strDeviceType, CurrentFrame, Device1);
                if (strPos == "NoPos")
                {
                    // Both fallbacks here pass device type "SX" to NewPos_Fun rather than
                    // strDeviceType.
                    return NewPos_Fun(Device1, strFrameType, strFrameDesc, "SX");
                }

                string[] arrD;
                arrD = (strPos).Split(',');
                Device1.ProtectDiv.ShiftX = Convert.ToSingle(arrD[0]);
                Device1.ProtectDiv.ShiftY = Convert.ToSingle(arrD[1]);

                DeviceToFrame_Fun(CurrentFrame.FilePath, Device1);

            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return strReturnValue;

        }

        public string Run(string strFlag, Cls_PosXY_Device Device1, string strDeviceType, string strFrameType, string strFrameDesc)
        {
            string strReturnValue = "OK";
            try
            {
                // Flags other than "0" and "1" leave the device untouched and return "OK".
                if (strFlag == "0")
                {
                    strReturnValue = OldPos_Fun(Device1, strFrameType, strFrameDesc, strDeviceType);
                }
                if (strFlag == "1")
                {
                    strReturnValue = NewPos_Fun(Device1, strFrameType, strFrameDesc, strDeviceType);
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
