/*
 * Appends an "EmptyPlace" placeholder device to a frame's XML file, taking its size and position
 * from the frame's last non-"FrameReserved" device. Both run methods load the frame and its device
 * list into the inherited CurrentFrame. They copy that device's divisions into the inherited
 * CurrentDevice, adjust its Y2 and shift values, and hand CurrentDevice to DeviceToFrame_Fun for
 * the same file. LastFrame_Fun picks the last frame in the project frame list and runs the second
 * variant on it with a length of 10. Failures come back as the string from
 * Cls_Public2.ExceptionHandle_Fun rather than as exceptions.
 */
namespace oneKeyOK
{
    using System;
    using System.IO;
    using System.Windows.Forms;

    public class Cls_PosXYForChangeCol : Cls_PosXY
    {
        public Cls_PosXYForChangeCol()
        {
        }

        /// <summary>
        /// Returns "OK", a missing-file message, or the exception-handler text. CurrentDevice is
        /// shared state, so fields this method does not assign keep whatever an earlier call left
        /// in them.
        /// </summary>
        public string Run_Way1_Fun(string strFile1)
        {
            string strRtn = "OK";
            try
            {
                // This check runs first so the frame readers below are never given a path that
                // does not exist.
                if (!File.Exists(strFile1))
                {
                    strRtn = "Target File is Empty!";
                    return strRtn;
                }
                this.GetFrameInfo_Fun(strFile1, this.CurrentFrame);
                this.GetFrameDeviceList_Fun(strFile1, this.CurrentFrame);
                // Each non-reserved device overwrites the same fields, so after the loop
                // CurrentDevice holds the body and protect divisions of the last such device in
                // list order. If the list holds only reserved devices, nothing here is assigned,
                // including Type and DeviceID.
                foreach (Cls_PosXY_Device ClsDevice in this.CurrentFrame.arrDeviceList)
                {
                    if (ClsDevice.Type != "FrameReserved")
                    {
                        this.CurrentDevice.Type = "EmptyPlace";
                        this.CurrentDevice.DeviceID = "Empty";
                        this.CurrentDevice.BodyDiv.X1 = ClsDevice.BodyDiv.X1;
                        this.CurrentDevice.BodyDiv.X2 = ClsDevice.BodyDiv.X2;
                        this.CurrentDevice.BodyDiv.Y1 = ClsDevice.BodyDiv.Y1;
                        this.CurrentDevice.BodyDiv.Y2 = ClsDevice.BodyDiv.Y2;
                        this.CurrentDevice.BodyDiv.ShiftX = ClsDevice.BodyDiv.ShiftX;
                        this.CurrentDevice.BodyDiv.ShiftY = ClsDevice.BodyDiv.ShiftY;
                        this.CurrentDevice.ProtectDiv.X1 = ClsDevice.ProtectDiv.X1;
                        this.CurrentDevice.ProtectDiv.X2 = ClsDevice.ProtectDiv.X2;
                        this.CurrentDevice.ProtectDiv.Y1 = ClsDevice.ProtectDiv.Y1;
                        this.CurrentDevice.ProtectDiv.Y2 = ClsDevice.ProtectDiv.Y2;
                        this.CurrentDevice.ProtectDiv.ShiftX = ClsDevice.ProtectDiv.ShiftX;
                        this.CurrentDevice.ProtectDiv.ShiftY = ClsDevice.ProtectDiv.ShiftY;
                    }
                }
                // Turns Y2 into its distance from the frame width: a frame Width of 300 and a
                // copied Y2 of 80 give 220. ShiftY is then set to 0 before the device is written.
                this.CurrentDevice.ProtectDiv.Y2 = this.CurrentFrame.Width - this.CurrentDevice.ProtectDiv.Y2;
                this.CurrentDevice.ProtectDiv.ShiftY = 0f;
                // Writes the placeholder into the same file the frame was read from.
                this.DeviceToFrame_Fun(strFile1, this.CurrentDevice);
                return strRtn;
            }
            catch (Exception exception1)
            {
                strRtn = Cls_Public2.ExceptionHandle_Fun(exception1);
                return strRtn;
            }
        }

        /// <summary>
        /// Like Run_Way1_Fun, but it copies only the protect division and places the placeholder
        /// along X using the caller's length fLength1.
        /// </summary>
        public string Run_Way2_Fun(string strFile1, float fLength1)
        {
            string strRtn = "OK";
            try
            {
                if (!File.Exists(strFile1))
                {
                    strRtn = "Target File is Empty!";
                    return strRtn;
                }
                this.GetFrameInfo_Fun(strFile1, this.CurrentFrame);
                this.GetFrameDeviceList_Fun(strFile1, this.CurrentFrame);
                foreach (Cls_PosXY_Device ClsDevice in this.CurrentFrame.arrDeviceList)
                {
                    if (ClsDevice.Type != "FrameReserved")
                    {
                        this.CurrentDevice.ProtectDiv.X1 = ClsDevice.ProtectDiv.X1;
                        this.CurrentDevice.ProtectDiv.X2 = ClsDevice.ProtectDiv.X2;
                        this.CurrentDevice.ProtectDiv.Y1 = ClsDevice.ProtectDiv.Y1;
                        this.CurrentDevice.ProtectDiv.Y2 = ClsDevice.ProtectDiv.Y2;
                        // Length is recomputed here from the copied edges, but it is replaced by
                        // fLength1 after the loop.
                        this.CurrentDevice.ProtectDiv.Length = ClsDevice.ProtectDiv.X2 - ClsDevice.ProtectDiv.X1;
                        this.CurrentDevice.ProtectDiv.ShiftX = ClsDevice.ProtectDiv.ShiftX;
                    }
                }
                // Type and DeviceID are set after the loop in this variant, so they are assigned
                // even when every device is reserved.
                this.CurrentDevice.Type = "EmptyPlace";
                this.CurrentDevice.DeviceID = "Empty";
                // Y2 becomes the full frame width, not the distance from the width that
                // Run_Way1_Fun computes.
                this.CurrentDevice.ProtectDiv.Y2 = this.CurrentFrame.Width;
                this.CurrentDevice.ProtectDiv.Length = fLength1;
                // Length already holds fLength1 at this point, so the new ShiftX is the last
                // device's ShiftX plus fLength1. For example, a ShiftX of 500 with fLength1 of 10
                // gives 510.
                this.CurrentDevice.ProtectDiv.ShiftX = this.CurrentDevice.ProtectDiv.ShiftX + this.CurrentDevice.ProtectDiv.Length;
                this.CurrentDevice.ProtectDiv.ShiftY = 0f;
                this.DeviceToFrame_Fun(strFile1, this.CurrentDevice);
                return strRtn;
            }
            catch (Exception exception1)
            {
                strRtn = Cls_Public2.ExceptionHandle_Fun(exception1);
                return strRtn;
            }
        }

        /// <summary>
        /// Runs Run_Way2_Fun with a length of 10 on the last frame file listed in
        /// Cls_Public.arrProFrameList.
        /// </summary>
        public string LastFrame_Fun()
        {
            string strRtn = "OK";
            try
            {
                string strFile1 = "";
                Cls_Frame Frame = new Cls_Frame();
                // Fills Cls_Public.arrProFrameList, which the loop below reads.
                Frame.GetProFrameList_Fun();
                // Every pass overwrites strFile1, so it ends as the path of the last listed frame.
                // With an empty list it stays "", and Run_Way2_Fun returns its missing-file
                // message.
                foreach (Cls_ProFrameIndex ClsFrame in Cls_Public.arrProFrameList)
                {
                    strFile1 = Cls_Path.ProOutputFramePathFinal + ClsFrame.FileName + ".xml";
                }
                // The string returned by Run_Way2_Fun is not inspected, so this method reports
                // "OK" even when that call returns a message.
                this.Run_Way2_Fun(strFile1, 10f);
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
