/*
 * Places SX devices into frames by scanning frame coordinates, opening a new frame whenever the
 * current one has no room and writing each filled frame out with DeviceToFrame2_Fun. Run loads
 * devices region by region for each SX entry into the reused CurrentDevice. Run2 first gathers
 * every entry's devices into arrAllDeviceList and places them in one pass. Run3 hands each
 * gathered device to Cls_PosXY_T instead. Run and Run2 share inherited state: CurrentFrame (an
 * empty FilePath means no open frame), CurrentDevice, and the frame's arrDeviceList, which
 * accumulates copies until flushed. Exceptions are caught and returned as the handler's string.
 */
using System;
using System.Linq;

namespace oneKeyOK
{
    /// <summary>
    /// CurrentFrame, CurrentDevice, arrRegionIDList, arrAllDeviceList and the frame helpers are not
    /// declared here and come from Cls_PosXY; they carry state across the loops below.
    /// </summary>
    public class Cls_PosXYForSX : Cls_PosXY
    {
        public Cls_PosXYForSX()
        {
        }
        /// <summary>
        /// For each SX entry it reads that entry's XML file and places each region's device. j is
        /// left unchanged until the device is actually placed, so when a frame fills, the same
        /// region is tried again in a fresh frame. Returns "OK", the fixed too-large message, or
        /// the exception handler's text.
        /// </summary>
        public string Run()
        {
            string strReturnValue = "OK";

            try
            {
                int X= 0;
                int m = 0;
                int i = 0;
                string strOrderCondition = "0";

                Cls_Project Project1;
                Project1 = new Cls_Project();
                float PosXY_SpaceXForFrameIn;
                // Left margin: no column below this value is ever tried.
                PosXY_SpaceXForFrameIn = Convert.ToSingle(Project1.GetParaValue_Fun("PosXY", "SpaceXForFrameIn"));

                Cls_SX SX1;
                SX1 = new Cls_SX();
                SX1.GetProSXList_Fun();

                // Walks the shared Cls_Public.arrProSXList after GetProSXList_Fun; each entry's
                // PosID names its XML file under ProOutputSXPathFinal.
                for (i = 0; i < Cls_Public.arrProSXList.Count; i++)
                {
                    Cls_ProSXIndex pi;
                    pi = (Cls_ProSXIndex)Cls_Public.arrProSXList[i];
                    string strFile = Cls_Path.ProOutputSXPathFinal + pi.PosID + ".xml";
                    GetRegionIDList_Fun(strFile);
                    strOrderCondition = "1";

                    int j = 0;
                    // Last placed position; it is recreated at (0,0) for every SX entry, so each
                    // entry's scan starts again at the left margin.
                    Cls_PosXY_Point xy1 = new Cls_PosXY_Point();
                    xy1.X1 = 0;
                    xy1.Y1 = 0;
                    while (j < arrRegionIDList.Count)
                    {
                        string strRegionID = (string)arrRegionIDList[j];
                        string strOne2 = "";

                        // The same CurrentDevice object is refilled and retagged for each region;
                        // for example PosID A1 and region 3 give DeviceID "A1.3".
                        GetRegionDeviceInfo_Fun(strFile, strRegionID, CurrentDevice);
                        CurrentDevice.Type = "SX";
                        CurrentDevice.DeviceID = pi.PosID + "." + strRegionID;

                        // No open frame, either at the start or right after a flush below. A new
                        // frame is created and loaded, and m holds how many devices it already
                        // lists so new orders continue after them. X counts this frame's
                        // placements and the last column is reset.
                        if (CurrentFrame.FilePath == "")
                        {
                            CreateFrame_Fun("SX", "接线端子图", CurrentFrame);
                            GetFrameInfo_Fun(CurrentFrame.FilePath, CurrentFrame);
                            GetFrameDeviceList_Fun(CurrentFrame.FilePath, CurrentFrame);
                            m = CurrentFrame.arrDeviceList.Count;
                            X = 0;

                            xy1.X1 = 0;
                        }

                        // The rounded frame length is included as a final column so the flush
                        // check below can run even when every earlier column was skipped.
                        for (int x = 0; x <= Convert.ToInt32(CurrentFrame.Length); x++)
                        {
                            if (x < xy1.X1) continue;

                            if (xy1.X1 == 0 && x < PosXY_SpaceXForFrameIn) continue;
                            if (x < PosXY_SpaceXForFrameIn) continue;

                            // After a placement, another column is tried only at least
                            // ProtectDiv.Length to the right. For example, last x=30 with length
                            // 12 skips 31 to 41 and tries 42. The final column is let through so
                            // it can reach the flush check.
                            if (xy1.X1 != 0 && x != xy1.X1 && (x - xy1.X1) < CurrentDevice.ProtectDiv.Length && x < Convert.ToInt32(CurrentFrame.Length)) continue;

                            // Within a column the highest y is tried first, stepping down by 0.2.
                            for (float y = CurrentFrame.Width; y >= 0; y = y - (float)0.2)
                            {
                                // Same spacing rule without the final-column exception, so at the
                                // final column the y scan ends at once.
                                if (xy1.X1 != 0 && x != xy1.X1 && (x - xy1.X1) < CurrentDevice.ProtectDiv.Length) break;
                                // In the last placed column, only points at least ProtectDiv.Width
                                // below that device are tried; for example, last y=50 with width
                                // 10 allows only y of 40 or less.
                                if (x == xy1.X1 && y > xy1.Y1) continue;
                                if (x == xy1.X1 && xy1.Y1 - y < CurrentDevice.ProtectDiv.Width) continue;

                                Cls_PosXY_Point xy;
                                xy = new Cls_PosXY_Point();
                                xy.X1 = Convert.ToSingle(x);
                                xy.Y1 = Convert.ToSingle(y);

                                Cls_PosXYForCheck CheckXY;
                                CheckXY = new Cls_PosXYForCheck();
                                // Only the result "No" rejects the point; any other string accepts
                                // it.
                                string strI = CheckXY.CheckAll2("SX", xy, CurrentDevice, CurrentFrame);
                                if (strI == "No")
                                {
                                    continue;
                                }


                                CurrentDevice.ProtectDiv.ShiftX = xy.X1;
                                CurrentDevice.ProtectDiv.ShiftY = xy.Y1;

                                xy1.X1 = xy.X1;
                                xy1.Y1 = xy.Y1;

                                X = X + 1;
                                // Order continues after the frame's existing devices: with m = 3
                                // and this the second placement in the frame, Order is "5".
                                CurrentDevice.Order = Convert.ToString(m + X);


                                // A copy is stored because CurrentDevice is reused for every
                                // region; only order, type, ID and each rectangle's corners and
                                // shifts are copied.
                                Cls_PosXY_Device ADevice;
                                ADevice = new Cls_PosXY_Device();

                                ADevice.Order = CurrentDevice.Order;
                                ADevice.Type = CurrentDevice.Type;
                                ADevice.DeviceID = CurrentDevice.DeviceID;

                                ADevice.BodyDiv.X1 = CurrentDevice.BodyDiv.X1;
                                ADevice.BodyDiv.X2 = CurrentDevice.BodyDiv.X2;
                                ADevice.BodyDiv.Y1 = CurrentDevice.BodyDiv.Y1;
                                ADevice.BodyDiv.Y2 = CurrentDevice.BodyDiv.Y2;
                                ADevice.BodyDiv.ShiftX = CurrentDevice.BodyDiv.ShiftX;
                                ADevice.BodyDiv.ShiftY = CurrentDevice.BodyDiv.ShiftY;

                                ADevice.ProtectDiv.X1 = CurrentDevice.ProtectDiv.X1;
                                ADevice.ProtectDiv.X2 = CurrentDevice.ProtectDiv.X2;
                                ADevice.ProtectDiv.Y1 = CurrentDevice.ProtectDiv.Y1;
                                ADevice.ProtectDiv.Y2 = CurrentDevice.ProtectDiv.Y2;
                                ADevice.ProtectDiv.ShiftX = CurrentDevice.ProtectDiv.ShiftX;
                                ADevice.ProtectDiv.ShiftY = CurrentDevice.ProtectDiv.ShiftY;

                                CurrentFrame.arrDeviceList.Add(ADevice);

                                // j advances only on a successful placement.
                                j = j + 1;
                                strOne2 = "OK";

                                strOrderCondition = "0";
                                break;
                            }

                            if (strOne2 == "OK")
                            {
                                break;
                            }

                            // The final column is reached without placing this device while the
                            // frame already has placements. The frame is written, cleared and
                            // closed with an empty FilePath, so the next pass opens a new frame
                            // for the same device.
                            if (x >= Convert.ToInt32(CurrentFrame.Length) && X > 0)
                            {
                                DeviceToFrame2_Fun(CurrentFrame.FilePath, CurrentFrame.arrDeviceList);
                                CurrentFrame.arrDeviceList.Clear();
                                CurrentFrame.FilePath = "";
                                break;
                            }
                        }

                        // A frame with no placements could not take the device, so the fixed
                        // message becomes the return value. This break leaves only the region
                        // loop; the next SX entry is still processed.
                        if (X == 0)
                        {
                            strReturnValue = "设备尺寸大于Frame尺寸，无法定位放置！";
                            break;
                        }
                    }

                }

                // Flushes the open frame's list, which also holds the devices loaded with the
                // frame, whenever it is not empty.
                if (CurrentFrame.arrDeviceList.Count > 0)
                {
                    DeviceToFrame2_Fun(CurrentFrame.FilePath, CurrentFrame.arrDeviceList);
                    CurrentFrame.arrDeviceList.Clear();
                }
                
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return strReturnValue;
        }

        /// <summary>
        /// Same scan as Run, but over one list built from every SX entry, and the last placed
        /// position carries across entries. The first device that cannot fit a frame with no
        /// placements stops the whole run, and devices placed earlier are still flushed at the end.
        /// </summary>
        public string Run2()
        {
            string strReturnValue = "OK";

            try
            {
                int X = 0;

                int m = 0;
                int i = 0;
                string strOrderCondition = "0";

                Cls_Project Project1;
                Project1 = new Cls_Project();
                float PosXY_SpaceXForFrameIn;
                PosXY_SpaceXForFrameIn = Convert.ToSingle(Project1.GetParaValue_Fun("PosXY", "SpaceXForFrameIn"));

                // Cleared before refilling it from every SX entry's file below.
                arrAllDeviceList.Clear();

                Cls_SX SX1;
                SX1 = new Cls_SX();
                SX1.GetProSXList_Fun();
                for (i = 0; i < Cls_Public.arrProSXList.Count; i++)
                {
                    Cls_ProSXIndex pi;
                    pi = (Cls_ProSXIndex)Cls_Public.arrProSXList[i];
                    string strFile = Cls_Path.ProOutputSXPathFinal + pi.PosID + ".xml";
                    
                    GetRegionDeviceInfoList_Fun(strFile, pi.PosID,"SX");
                }

                int j = 0;
                // Created once per run; only its column is reset, and only when a new frame opens.
                Cls_PosXY_Point xy1 = new Cls_PosXY_Point();
                xy1.X1 = 0;
                xy1.Y1 = 0;
                while (j < arrAllDeviceList.Count)
                {
                    string strOne2 = "";
                    
                    // CurrentDevice now refers to the list element itself, so the shift written
                    // below also lands in arrAllDeviceList.
                    CurrentDevice = (Cls_PosXY_Device)arrAllDeviceList[j];

                    if (CurrentFrame.FilePath == "")
                    {
                        CreateFrame_Fun("SX", "接线端子图", CurrentFrame);
                        GetFrameInfo_Fun(CurrentFrame.FilePath, CurrentFrame);
                        GetFrameDeviceList_Fun(CurrentFrame.FilePath, CurrentFrame);
                        m = CurrentFrame.arrDeviceList.Count;
                        X = 0;

                        xy1.X1 = 0;
                    }

                    for (int x = 0; x <= Convert.ToInt32(CurrentFrame.Length); x++)
                    {
                        if (x < xy1.X1) continue;

                        if (xy1.X1 == 0 && x < PosXY_SpaceXForFrameIn) continue;
                        if (x < PosXY_SpaceXForFrameIn) continue;

                        if (xy1.X1 != 0 && x != xy1.X1 && (x - xy1.X1) < CurrentDevice.ProtectDiv.Length && x < Convert.ToInt32(CurrentFrame.Length)) continue;

                        for (float y = CurrentFrame.Width; y >= 0; y = y - (float)0.2)
                        {
                            if (xy1.X1 != 0 && x != xy1.X1 && (x - xy1.X1) < CurrentDevice.ProtectDiv.Length) break;
                            if (x == xy1.X1 && y > xy1.Y1) continue;
                            if (x == xy1.X1 && xy1.Y1 - y < CurrentDevice.ProtectDiv.Width) continue;

                            Cls_PosXY_Point xy;
                            xy = new Cls_PosXY_Point();
                            xy.X1 = Convert.ToSingle(x);
                            xy.Y1 = Convert.ToSingle(y);

                            Cls_PosXYForCheck CheckXY;
                            CheckXY = new Cls_PosXYForCheck();


                            if (CurrentDevice.DeviceID.Contains("PosID") == true)
                            {
                                strOrderCondition = "1";
                            }
                            else
                            {
                                strOrderCondition = "0";
                            }

                            string strI = CheckXY.CheckAll2("SX", xy, CurrentDevice, CurrentFrame);
                            if (strI == "No")
                            {
                                continue;
                            }

                            CurrentDevice.ProtectDiv.ShiftX = xy.X1;
                            CurrentDevice.ProtectDiv.ShiftY = xy.Y1;

                            xy1.X1 = xy.X1;
                            xy1.Y1 = xy.Y1;

                            X = X + 1;
                            CurrentDevice.Order = Convert.ToString(m + X);


                            Cls_PosXY_Device ADevice;
                            ADevice = new Cls_PosXY_Device();

                            ADevice.Order = CurrentDevice.Order;
                            ADevice.Type = CurrentDevice.Type;
                            ADevice.DeviceID = CurrentDevice.DeviceID;

                            ADevice.BodyDiv.X1 = CurrentDevice.BodyDiv.X1;
                            ADevice.BodyDiv.X2 = CurrentDevice.BodyDiv.X2;
                            ADevice.BodyDiv.Y1 = CurrentDevice.BodyDiv.Y1;
                            ADevice.BodyDiv.Y2 = CurrentDevice.BodyDiv.Y2;
                            ADevice.BodyDiv.ShiftX = CurrentDevice.BodyDiv.ShiftX;
                            ADevice.BodyDiv.ShiftY = CurrentDevice.BodyDiv.ShiftY;

                            ADevice.ProtectDiv.X1 = CurrentDevice.ProtectDiv.X1;
                            ADevice.ProtectDiv.X2 = CurrentDevice.ProtectDiv.X2;
                            ADevice.ProtectDiv.Y1 = CurrentDevice.ProtectDiv.Y1;
                            ADevice.ProtectDiv.Y2 = CurrentDevice.ProtectDiv.Y2;
                            ADevice.ProtectDiv.ShiftX = CurrentDevice.ProtectDiv.ShiftX;
                            ADevice.ProtectDiv.ShiftY = CurrentDevice.ProtectDiv.ShiftY;

                            CurrentFrame.arrDeviceList.Add(ADevice);

                            j = j + 1;
                            strOne2 = "OK";

                            break;
                        }

                        if (strOne2 == "OK")
                        {
                            break;
                        }

                        if (x >= Convert.ToInt32(CurrentFrame.Length) && X > 0)
                        {
                            DeviceToFrame2_Fun(CurrentFrame.FilePath, CurrentFrame.arrDeviceList);
                            CurrentFrame.arrDeviceList.Clear();
                            CurrentFrame.FilePath = "";
                            break;
                        }
                    }

                    // No placement in a frame without placements: the device is too large and the
                    // remaining devices are left unplaced.
                    if (X == 0)
                    {
                        strReturnValue = "设备尺寸大于Frame尺寸，无法定位放置！";
                        break;
                    }
                    
                }

                if (CurrentFrame.arrDeviceList.Count > 0)
                {
                    DeviceToFrame2_Fun(CurrentFrame.FilePath, CurrentFrame.arrDeviceList);
                    CurrentFrame.arrDeviceList.Clear();
                }
                
                
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return strReturnValue;
        }

        /// <summary>
        /// Each gathered device is passed to a new Cls_PosXY_T with device and frame type "SX".
        /// Results of those calls are not checked, so this returns "OK" unless an exception is
        /// thrown.
        /// </summary>
        public string Run3()
        {
            string strReturnValue = "OK";

            try
            {
                
                arrAllDeviceList.Clear();

                Cls_SX SX1;
                SX1 = new Cls_SX();
                SX1.GetProSXList_Fun();
                
                foreach (Cls_ProSXIndex pi in Cls_Public.arrProSXList)
                {
                    string strFile = Cls_Path.ProOutputSXPathFinal + pi.PosID + ".xml";

                    GetRegionDeviceInfoList_Fun(strFile, pi.PosID, "SX");
                }

                int j = 0;
                foreach (Cls_PosXY_Device CurrentDevice1 in arrAllDeviceList)
                {

                    string strFlag = "SX";
                    string strFrameDesc1 = "SX接线图";
                    // Flag "1" opens a new frame for the first device. Later devices use "0",
                    // which reuses the project's last listed frame and falls back to a new frame
                    // when no point is found.
                    if (j == 0)
                    {
                        Cls_PosXY_T PosXY1 = new Cls_PosXY_T();
                        PosXY1.Run("1", CurrentDevice1, strFlag, strFlag, strFrameDesc1);
                    }
                    else
                    {
                        Cls_PosXY_T PosXY1 = new Cls_PosXY_T();
                        PosXY1.Run("0", CurrentDevice1, strFlag, strFlag, strFrameDesc1);
                    }

                    j = j + 1;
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
