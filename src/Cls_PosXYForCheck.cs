/*
 * Decides whether a device, with its protect division placed at a candidate point, fits into a
 * frame, and answers "Yes" or "No". GetLastSpace_Fun first loads the horizontal and vertical gaps
 * for the device sort into SpaceXForLast and SpaceYForLast, which the neighbour checks read. The
 * single checks test the margins to the frame edges, the clearance from each device already in the
 * frame, and the frame bounds. The three CheckAll variants each run a set of these in order and
 * stop at the first "No". The neighbour checks write Flag1 and recomputed Length and Width back
 * onto the frame's device objects.
 */
namespace oneKeyOK
{
    using System;
    using System.Windows.Forms;

    public class Cls_PosXYForCheck : Cls_PosXY
    {
        /// <summary>
        /// These are the minimum gaps to neighbouring devices. GetLastSpace_Fun sets them and
        /// Check3_Fun through Check42_Fun read them, so they keep earlier values until
        /// GetLastSpace_Fun runs again.
        /// </summary>
        public float SpaceXForLast = 0f;
        public float SpaceYForLast = 0f;

        public Cls_PosXYForCheck()
        {
        }

        /// <summary>
        /// Starts from the general device spacing, then lets a matching sort override it; a sort
        /// that matches none of the names keeps the default. Each if tests different strings, so at
        /// most one of them can match and their order does not change the result.
        /// </summary>
        public string GetLastSpace_Fun(string strDeviceSort)
        {
            try
            {
                this.SpaceXForLast = Cls_ProjectPara.PosXY_SpaceXForDevice;
                this.SpaceYForLast = Cls_ProjectPara.PosXY_SpaceYForDevice;
                if (strDeviceSort == "Safe")
                {
                    this.SpaceXForLast = Cls_ProjectPara.PosXY_SpaceXForSafe;
                    this.SpaceYForLast = Cls_ProjectPara.PosXY_SpaceYForSafe;
                }
                if (strDeviceSort == "Relay")
                {
                    this.SpaceXForLast = Cls_ProjectPara.PosXY_SpaceXForRelay;
                    this.SpaceYForLast = Cls_ProjectPara.PosXY_SpaceYForRelay;
                }
                if ((strDeviceSort == "SX") || (strDeviceSort == "PX"))
                {
                    this.SpaceXForLast = Cls_ProjectPara.PosXY_SpaceXForSX;
                    this.SpaceYForLast = Cls_ProjectPara.PosXY_SpaceYForSX;
                }
                if (strDeviceSort == "PointTableRow")
                {
                    // PointTableRow entries get no gap in either direction.
                    this.SpaceXForLast = 0f;
                    this.SpaceYForLast = 0f;
                }
                if (strDeviceSort == "DeviceArrange")
                {
                    // DeviceArrange uses fixed gaps of 50 in X and 4 in Y instead of project
                    // parameters.
                    this.SpaceXForLast = 50f;
                    this.SpaceYForLast = 4f;
                }
                return "OK";
            }
            catch (Exception exception1)
            {
                string strRtn = Cls_Public2.ExceptionHandle_Fun(exception1);
                return strRtn;
            }
        }

        /// <summary>
        /// Tests the margin from the candidate's top edge to the frame's Y2. For a frame Y2 of
        /// 1000, a point Y1 of 900 and a protect width of 80, the gap is 20, which passes only if
        /// PosXY_SpaceYForFrameIn is below 20. A gap equal to the margin gives "No".
        /// </summary>
        public string Check1_Fun(Cls_PosXY_Point ClsPoint, Cls_PosXY_Device ClsDevice, Cls_PosXY_Frame ClsFrame)
        {
            string strRtn = "";
            try
            {
                if ((ClsFrame.Y2 - (ClsPoint.Y1 + ClsDevice.ProtectDiv.Width)) > Cls_ProjectPara.PosXY_SpaceYForFrameIn)
                {
                    strRtn = "Yes";
                }
                else
                {
                    strRtn = "No";
                }
                return strRtn;
            }
            catch (Exception exception1)
            {
                strRtn = Cls_Public2.ExceptionHandle_Fun(exception1);
                return strRtn;
            }
        }

        /// <summary>
        /// Requires the point's Y1 itself to exceed the inner frame margin. Unlike Check1_Fun, this
        /// is measured from 0 rather than from a frame edge.
        /// </summary>
        public string Check11_Fun(Cls_PosXY_Point ClsPoint, Cls_PosXY_Device ClsDevice, Cls_PosXY_Frame ClsFrame)
        {
            string strRtn = "";
            try
            {
                if (ClsPoint.Y1 > Cls_ProjectPara.PosXY_SpaceYForFrameIn)
                {
                    strRtn = "Yes";
                }
                else
                {
                    strRtn = "No";
                }
                return strRtn;
            }
            catch (Exception exception1)
            {
                strRtn = Cls_Public2.ExceptionHandle_Fun(exception1);
                return strRtn;
            }
        }

        /// <summary>
        /// Applies a fixed threshold of 100 to Y1. CheckAll2 calls it only for device IDs
        /// containing "PosID".
        /// </summary>
        public string Check111_Fun(Cls_PosXY_Point ClsPoint, Cls_PosXY_Device ClsDevice, Cls_PosXY_Frame ClsFrame)
        {
            string strRtn = "";
            try
            {
                if (ClsPoint.Y1 > 100.0)
                {
                    strRtn = "Yes";
                }
                else
                {
                    strRtn = "No";
                }
                return strRtn;
            }
            catch (Exception exception1)
            {
                strRtn = Cls_Public2.ExceptionHandle_Fun(exception1);
                return strRtn;
            }
        }

        /// <summary>
        /// Left margin: the point must lie more than PosXY_SpaceXForFrameIn beyond the frame's X1.
        /// </summary>
        public string Check2_Fun(Cls_PosXY_Point ClsPoint, Cls_PosXY_Device ClsDevice, Cls_PosXY_Frame ClsFrame)
        {
            string strRtn = "";
            try
            {
                if ((ClsPoint.X1 - ClsFrame.X1) > Cls_ProjectPara.PosXY_SpaceXForFrameIn)
                {
                    strRtn = "Yes";
                }
                else
                {
                    strRtn = "No";
                }
                return strRtn;
            }
            catch (Exception exception1)
            {
                strRtn = Cls_Public2.ExceptionHandle_Fun(exception1);
                return strRtn;
            }
        }

        /// <summary>
        /// Right margin: the candidate's right edge, X1 plus its protect length, must stay more
        /// than PosXY_SpaceXForFrameIn inside the frame's X2.
        /// </summary>
        public string Check21_Fun(Cls_PosXY_Point ClsPoint, Cls_PosXY_Device ClsDevice, Cls_PosXY_Frame ClsFrame)
        {
            string strRtn = "";
            try
            {
                if ((ClsFrame.X2 - (ClsPoint.X1 + ClsDevice.ProtectDiv.Length)) > Cls_ProjectPara.PosXY_SpaceXForFrameIn)
                {
                    strRtn = "Yes";
                }
                else
                {
                    strRtn = "No";
                }
                return strRtn;
            }
            catch (Exception exception1)
            {
                strRtn = Cls_Public2.ExceptionHandle_Fun(exception1);
                return strRtn;
            }
        }

        /// <summary>
        /// Rejects the point when any existing device shares its vertical band and lies no more
        /// than SpaceXForLast away horizontally. It returns "No" or "", never "Yes". Callers test
        /// only for "No", so "" counts as a pass, and an empty device list also gives "".
        /// </summary>
        public string Check3_Fun(Cls_PosXY_Point ClsPoint, Cls_PosXY_Device ClsDevice, Cls_PosXY_Frame ClsFrame)
        {
            string strRtn = "";
            try
            {
                // Flags are reset first because they live on the shared device objects and would
                // otherwise carry results from an earlier check.
                foreach (Cls_PosXY_Device ClsDevice1 in ClsFrame.arrDeviceList)
                {
                    ClsDevice1.Flag1 = "No";
                }
                foreach (Cls_PosXY_Device ClsDevice1 in ClsFrame.arrDeviceList)
                {
                    // The Length and Width of every frame device are recomputed from its edges and
                    // stored, and Check5_Fun later reads these stored values. The candidate's own
                    // Length and Width are used as passed in.
                    ClsDevice1.ProtectDiv.Length = ClsDevice1.ProtectDiv.X2 - ClsDevice1.ProtectDiv.X1;
                    ClsDevice1.ProtectDiv.Width = ClsDevice1.ProtectDiv.Y2 - ClsDevice1.ProtectDiv.Y1;
                    // The first two tests mark a device clear when its Y range ends before the
                    // candidate's Y1 or starts after the candidate's top edge, so the X gap does
                    // not matter for it.
                    if ((ClsDevice1.ProtectDiv.ShiftY + ClsDevice1.ProtectDiv.Width) < ClsPoint.Y1)
                    {
                        ClsDevice1.Flag1 = "Yes";
                    }
                    if (ClsDevice1.ProtectDiv.ShiftY > (ClsPoint.Y1 + ClsDevice.ProtectDiv.Width))
                    {
                        ClsDevice1.Flag1 = "Yes";
                    }
                    // The next two tests mark a device clear when the horizontal gap on either
                    // side exceeds SpaceXForLast. With SpaceXForLast at 5, a device at ShiftX 100
                    // with Length 50 ends at 150. A candidate at X1 153 leaves a gap of 3, so if
                    // their Y ranges overlap the device stays "No".
                    if ((ClsDevice1.ProtectDiv.ShiftX - (ClsPoint.X1 + ClsDevice.ProtectDiv.Length)) > this.SpaceXForLast)
                    {
                        ClsDevice1.Flag1 = "Yes";
                    }
                    if ((ClsPoint.X1 - (ClsDevice1.ProtectDiv.ShiftX + ClsDevice1.ProtectDiv.Length)) > this.SpaceXForLast)
                    {
                        ClsDevice1.Flag1 = "Yes";
                    }
                }
                // A device still flagged "No" here overlaps the candidate in Y and is too close in
                // X.
                foreach (Cls_PosXY_Device ClsDevice1 in ClsFrame.arrDeviceList)
                {
                    if (ClsDevice1.Flag1 == "No")
                    {
                        strRtn = "No";
                    }
                }
                return strRtn;
            }
            catch (Exception exception1)
            {
                strRtn = Cls_Public2.ExceptionHandle_Fun(exception1);
                return strRtn;
            }
        }

        /// <summary>
        /// Performs the Check3_Fun test, plus a further test against the last device in the list,
        /// which ends up in ClsDeviceFirst.
        /// </summary>
        public string Check31_Fun(Cls_PosXY_Point ClsPoint, Cls_PosXY_Device ClsDevice, Cls_PosXY_Frame ClsFrame)
        {
            string strRtn = "";
            string strFlag1 = "Yes";
            Cls_PosXY_Device ClsDeviceFirst = new Cls_PosXY_Device();
            try
            {
                foreach (Cls_PosXY_Device ClsDevice1 in ClsFrame.arrDeviceList)
                {
                    ClsDevice1.Flag1 = "No";
                }
                foreach (Cls_PosXY_Device ClsDevice1 in ClsFrame.arrDeviceList)
                {
                    ClsDevice1.ProtectDiv.Length = ClsDevice1.ProtectDiv.X2 - ClsDevice1.ProtectDiv.X1;
                    ClsDevice1.ProtectDiv.Width = ClsDevice1.ProtectDiv.Y2 - ClsDevice1.ProtectDiv.Y1;
                    if ((ClsDevice1.ProtectDiv.ShiftY + ClsDevice1.ProtectDiv.Width) < ClsPoint.Y1)
                    {
                        ClsDevice1.Flag1 = "Yes";
                    }
                    if (ClsDevice1.ProtectDiv.ShiftY > (ClsPoint.Y1 + ClsDevice.ProtectDiv.Width))
                    {
                        ClsDevice1.Flag1 = "Yes";
                    }
                    if ((ClsDevice1.ProtectDiv.ShiftX - (ClsPoint.X1 + ClsDevice.ProtectDiv.Length)) > this.SpaceXForLast)
                    {
                        ClsDevice1.Flag1 = "Yes";
                    }
                    if ((ClsPoint.X1 - (ClsDevice1.ProtectDiv.ShiftX + ClsDevice1.ProtectDiv.Length)) > this.SpaceXForLast)
                    {
                        ClsDevice1.Flag1 = "Yes";
                    }
                    // This is reassigned on every pass, so after the loop it holds the last device
                    // in list order.
                    ClsDeviceFirst = ClsDevice1;
                }
                if (ClsDeviceFirst.Type != "FrameReserved")
                {
                    // The candidate must either start at that device's ShiftX or begin more than
                    // SpaceXForLast past its right edge, whatever the Y positions. With the last
                    // device at ShiftX 0, Length 100 and SpaceXForLast 50: X1 of 0 or 300 passes,
                    // while X1 of 120 (gap 20) or 50 (gap -50) fails.
                    if ((ClsDeviceFirst.ProtectDiv.ShiftX != ClsPoint.X1) && ((ClsPoint.X1 - (ClsDeviceFirst.ProtectDiv.ShiftX + ClsDeviceFirst.ProtectDiv.Length)) <= this.SpaceXForLast))
                    {
                        strFlag1 = "No";
                    }
                    if (strFlag1 == "No")
                    {
                        strRtn = "No";
                    }
                }
                foreach (Cls_PosXY_Device ClsDevice1 in ClsFrame.arrDeviceList)
                {
                    if (ClsDevice1.Flag1 == "No")
                    {
                        strRtn = "No";
                    }
                }
                return strRtn;
            }
            catch (Exception exception1)
            {
                strRtn = Cls_Public2.ExceptionHandle_Fun(exception1);
                return strRtn;
            }
        }

        /// <summary>
        /// Mirrors Check3_Fun on the other axis. It rejects the point when a device shares its
        /// horizontal span and neither vertical gap reaches SpaceYForLast; a gap exactly equal to
        /// the spacing is accepted here.
        /// </summary>
        public string Check4_Fun(Cls_PosXY_Point ClsPoint, Cls_PosXY_Device ClsDevice, Cls_PosXY_Frame ClsFrame)
        {
            string strRtn = "";
            string strFlag1 = "Yes";
            Cls_PosXY_Device ClsDeviceFirst = new Cls_PosXY_Device();
            try
            {
                foreach (Cls_PosXY_Device ClsDevice1 in ClsFrame.arrDeviceList)
                {
                    ClsDevice1.Flag1 = "No";
                }
                foreach (Cls_PosXY_Device ClsDevice1 in ClsFrame.arrDeviceList)
                {
                    ClsDevice1.ProtectDiv.Length = ClsDevice1.ProtectDiv.X2 - ClsDevice1.ProtectDiv.X1;
                    ClsDevice1.ProtectDiv.Width = ClsDevice1.ProtectDiv.Y2 - ClsDevice1.ProtectDiv.Y1;
                    // A device counts as separated in X when it ends before X1 or starts after the
                    // candidate's right edge.
                    if ((ClsDevice1.ProtectDiv.ShiftX + ClsDevice1.ProtectDiv.Length) < ClsPoint.X1)
                    {
                        ClsDevice1.Flag1 = "Yes";
                    }
                    if (ClsDevice1.ProtectDiv.ShiftX > (ClsPoint.X1 + ClsDevice.ProtectDiv.Length))
                    {
                        ClsDevice1.Flag1 = "Yes";
                    }
                    if ((ClsDevice1.ProtectDiv.ShiftY - (ClsPoint.Y1 + ClsDevice.ProtectDiv.Width)) >= this.SpaceYForLast)
                    {
                        ClsDevice1.Flag1 = "Yes";
                    }
                    if ((ClsPoint.Y1 - (ClsDevice1.ProtectDiv.ShiftY + ClsDevice1.ProtectDiv.Width)) >= this.SpaceYForLast)
                    {
                        ClsDevice1.Flag1 = "Yes";
                    }
                    ClsDeviceFirst = ClsDevice1;
                }
                if (ClsDeviceFirst.Type != "FrameReserved")
                {
                    // Frame.Width cancels out, so this compares top edges: the last device's
                    // ShiftY plus Width against Y1 plus the candidate's width. When they differ,
                    // the last device's ShiftY must exceed the candidate's top edge by more than
                    // SpaceYForLast. For example, ShiftY 200 with a candidate at Y1 100 and width
                    // 80 leaves 20, which passes with SpaceYForLast at 4. A candidate at Y1 130
                    // leaves -10 and fails.
                    if ((ClsFrame.Width - (ClsDeviceFirst.ProtectDiv.ShiftY + ClsDeviceFirst.ProtectDiv.Width)) != (ClsFrame.Width - (ClsPoint.Y1 + ClsDevice.ProtectDiv.Width)))
                    {
                        if ((ClsDeviceFirst.ProtectDiv.ShiftY - (ClsPoint.Y1 + ClsDevice.ProtectDiv.Width)) <= this.SpaceYForLast)
                        {
                            strFlag1 = "No";
                        }
                    }
                    if (strFlag1 == "No")
                    {
                        strRtn = "No";
                    }
                }
                foreach (Cls_PosXY_Device ClsDevice1 in ClsFrame.arrDeviceList)
                {
                    if (ClsDevice1.Flag1 == "No")
                    {
                        strRtn = "No";
                    }
                }
                return strRtn;
            }
            catch (Exception exception1)
            {
                strRtn = Cls_Public2.ExceptionHandle_Fun(exception1);
                return strRtn;
            }
        }

        /// <summary>
        /// Like Check4_Fun without the last-device test, but the gap needed above the candidate
        /// depends on its DeviceID.
        /// </summary>
        public string Check41_Fun(Cls_PosXY_Point ClsPoint, Cls_PosXY_Device ClsDevice, Cls_PosXY_Frame ClsFrame)
        {
            string strRtn = "";
            Cls_PosXY_Device ClsDeviceFirst = new Cls_PosXY_Device();
            try
            {
                foreach (Cls_PosXY_Device ClsDevice1 in ClsFrame.arrDeviceList)
                {
                    ClsDevice1.Flag1 = "No";
                }
                foreach (Cls_PosXY_Device ClsDevice1 in ClsFrame.arrDeviceList)
                {
                    ClsDevice1.ProtectDiv.Length = ClsDevice1.ProtectDiv.X2 - ClsDevice1.ProtectDiv.X1;
                    ClsDevice1.ProtectDiv.Width = ClsDevice1.ProtectDiv.Y2 - ClsDevice1.ProtectDiv.Y1;
                    if ((ClsDevice1.ProtectDiv.ShiftX + ClsDevice1.ProtectDiv.Length) < ClsPoint.X1)
                    {
                        ClsDevice1.Flag1 = "Yes";
                    }
                    if (ClsDevice1.ProtectDiv.ShiftX > (ClsPoint.X1 + ClsDevice.ProtectDiv.Length))
                    {
                        ClsDevice1.Flag1 = "Yes";
                    }
                    // For IDs without "PosID", a device starting at or beyond the candidate's top
                    // edge is clear, even when the two touch. IDs containing "PosID" need a gap of
                    // at least SpaceYForLast. A null DeviceID throws, and the handler text is
                    // returned.
                    if (!ClsDevice.DeviceID.Contains("PosID"))
                    {
                        if ((ClsDevice1.ProtectDiv.ShiftY - (ClsPoint.Y1 + ClsDevice.ProtectDiv.Width)) >= 0f)
                        {
                            ClsDevice1.Flag1 = "Yes";
                        }
                    }
                    if (ClsDevice.DeviceID.Contains("PosID"))
                    {
                        if ((ClsDevice1.ProtectDiv.ShiftY - (ClsPoint.Y1 + ClsDevice.ProtectDiv.Width)) >= this.SpaceYForLast)
                        {
                            ClsDevice1.Flag1 = "Yes";
                        }
                    }
                    // Below the candidate, the gap must strictly exceed SpaceYForLast, while the
                    // gaps above allow equality.
                    if ((ClsPoint.Y1 - (ClsDevice1.ProtectDiv.ShiftY + ClsDevice1.ProtectDiv.Width)) > this.SpaceYForLast)
                    {
                        ClsDevice1.Flag1 = "Yes";
                    }
                    ClsDeviceFirst = ClsDevice1;
                }
                foreach (Cls_PosXY_Device ClsDevice1 in ClsFrame.arrDeviceList)
                {
                    if (ClsDevice1.Flag1 == "No")
                    {
                        strRtn = "No";
                    }
                }
                return strRtn;
            }
            catch (Exception exception1)
            {
                strRtn = Cls_Public2.ExceptionHandle_Fun(exception1);
                return strRtn;
            }
        }

        /// <summary>
        /// Applies Check4_Fun's neighbour test alone, without the last-device comparison;
        /// CheckAll3_Fun uses it.
        /// </summary>
        public string Check42_Fun(Cls_PosXY_Point ClsPoint, Cls_PosXY_Device ClsDevice, Cls_PosXY_Frame ClsFrame)
        {
            string strRtn = "";
            string strFlag1 = "Yes";
            Cls_PosXY_Device ClsDeviceFirst = new Cls_PosXY_Device();
            try
            {
                foreach (Cls_PosXY_Device ClsDevice1 in ClsFrame.arrDeviceList)
                {
                    ClsDevice1.Flag1 = "No";
                }
                foreach (Cls_PosXY_Device ClsDevice1 in ClsFrame.arrDeviceList)
                {
                    ClsDevice1.ProtectDiv.Length = ClsDevice1.ProtectDiv.X2 - ClsDevice1.ProtectDiv.X1;
                    ClsDevice1.ProtectDiv.Width = ClsDevice1.ProtectDiv.Y2 - ClsDevice1.ProtectDiv.Y1;
                    if ((ClsDevice1.ProtectDiv.ShiftX + ClsDevice1.ProtectDiv.Length) < ClsPoint.X1)
                    {
                        ClsDevice1.Flag1 = "Yes";
                    }
                    if (ClsDevice1.ProtectDiv.ShiftX > (ClsPoint.X1 + ClsDevice.ProtectDiv.Length))
                    {
                        ClsDevice1.Flag1 = "Yes";
                    }
                    if ((ClsDevice1.ProtectDiv.ShiftY - (ClsPoint.Y1 + ClsDevice.ProtectDiv.Width)) >= this.SpaceYForLast)
                    {
                        ClsDevice1.Flag1 = "Yes";
                    }
                    if ((ClsPoint.Y1 - (ClsDevice1.ProtectDiv.ShiftY + ClsDevice1.ProtectDiv.Width)) >= this.SpaceYForLast)
                    {
                        ClsDevice1.Flag1 = "Yes";
                    }
                    ClsDeviceFirst = ClsDevice1;
                }
                foreach (Cls_PosXY_Device ClsDevice1 in ClsFrame.arrDeviceList)
                {
                    if (ClsDevice1.Flag1 == "No")
                    {
                        strRtn = "No";
                    }
                }
                return strRtn;
            }
            catch (Exception exception1)
            {
                strRtn = Cls_Public2.ExceptionHandle_Fun(exception1);
                return strRtn;
            }
        }

        /// <summary>
        /// strRtn is reset to "No" at the start of each pass, so the returned value reflects only
        /// the last device in the list, or "" for an empty list. A device counts as apart when the
        /// candidate box lies strictly to one side of it. This check reads the Length and Width
        /// stored on the devices, which the earlier neighbour checks in each CheckAll chain
        /// recompute.
        /// </summary>
        public string Check5_Fun(Cls_PosXY_Point ClsPoint, Cls_PosXY_Device ClsDevice, Cls_PosXY_Frame ClsFrame)
        {
            string strRtn = "";
            try
            {
                foreach (Cls_PosXY_Device ClsDeviceF in ClsFrame.arrDeviceList)
                {
                    strRtn = "No";
                    if ((ClsPoint.X1 + ClsDevice.ProtectDiv.Length) < ClsDeviceF.ProtectDiv.ShiftX)
                    {
                        strRtn = "Yes";
                    }
                    if (ClsPoint.X1 > (ClsDeviceF.ProtectDiv.ShiftX + ClsDeviceF.ProtectDiv.Length))
                    {
                        strRtn = "Yes";
                    }
                    if ((ClsPoint.Y1 + ClsDevice.ProtectDiv.Width) < ClsDeviceF.ProtectDiv.ShiftY)
                    {
                        strRtn = "Yes";
                    }
                    if (ClsPoint.Y1 > (ClsDeviceF.ProtectDiv.ShiftY + ClsDeviceF.ProtectDiv.Width))
                    {
                        strRtn = "Yes";
                    }
                }
                return strRtn;
            }
            catch (Exception exception1)
            {
                strRtn = Cls_Public2.ExceptionHandle_Fun(exception1);
                return strRtn;
            }
        }

        /// <summary>
        /// Bounds test in frame-local terms: both X edges of the candidate must lie within 0 to the
        /// frame Length, and both Y edges within 0 to the frame Width, with the endpoints allowed.
        /// For a Length of 1000, X1 of 950 with a protect length of 60 reaches 1010 and fails.
        /// </summary>
        public string Check6_Fun(Cls_PosXY_Point ClsPoint, Cls_PosXY_Device ClsDevice, Cls_PosXY_Frame ClsFrame)
        {
            string strRtn = "Yes";
            try
            {
                if ((ClsPoint.X1 < 0.0) || (ClsPoint.X1 > ClsFrame.Length))
                {
                    strRtn = "No";
                    return strRtn;
                }
                if (((ClsPoint.X1 + ClsDevice.ProtectDiv.Length) < 0.0) || ((ClsPoint.X1 + ClsDevice.ProtectDiv.Length) > ClsFrame.Length))
                {
                    strRtn = "No";
                    return strRtn;
                }
                if ((ClsPoint.Y1 < 0.0) || (ClsPoint.Y1 > ClsFrame.Width))
                {
                    strRtn = "No";
                    return strRtn;
                }
                if (((ClsPoint.Y1 + ClsDevice.ProtectDiv.Width) < 0.0) || ((ClsPoint.Y1 + ClsDevice.ProtectDiv.Width) > ClsFrame.Width))
                {
                    strRtn = "No";
                }
                return strRtn;
            }
            catch (Exception exception1)
            {
                strRtn = Cls_Public2.ExceptionHandle_Fun(exception1);
                return strRtn;
            }
        }

        /// <summary>
        /// Returns "No" at the first check that answers "No". A check returning "" or handler text
        /// does not stop the chain. GetLastSpace_Fun must run first because the neighbour checks
        /// read the spacing it sets, and Check3_Fun and Check4_Fun refresh the stored sizes that
        /// Check5_Fun reads.
        /// </summary>
        public string CheckAll_Fun(string strDeviceSort, Cls_PosXY_Point ClsPoint, Cls_PosXY_Device ClsDevice, Cls_PosXY_Frame ClsFrame)
        {
            string strRtn = "Yes";
            try
            {
                this.GetLastSpace_Fun(strDeviceSort);
                if (this.Check1_Fun(ClsPoint, ClsDevice, ClsFrame) == "No")
                {
                    strRtn = "No";
                    return strRtn;
                }
                if (this.Check11_Fun(ClsPoint, ClsDevice, ClsFrame) == "No")
                {
                    strRtn = "No";
                    return strRtn;
                }
                if (this.Check2_Fun(ClsPoint, ClsDevice, ClsFrame) == "No")
                {
                    strRtn = "No";
                    return strRtn;
                }
                if (this.Check21_Fun(ClsPoint, ClsDevice, ClsFrame) == "No")
                {
                    strRtn = "No";
                    return strRtn;
                }
                if (this.Check3_Fun(ClsPoint, ClsDevice, ClsFrame) == "No")
                {
                    strRtn = "No";
                    return strRtn;
                }
                if (this.Check4_Fun(ClsPoint, ClsDevice, ClsFrame) == "No")
                {
                    strRtn = "No";
                    return strRtn;
                }
                if (this.Check5_Fun(ClsPoint, ClsDevice, ClsFrame) == "No")
                {
                    strRtn = "No";
                    return strRtn;
                }
                if (this.Check6_Fun(ClsPoint, ClsDevice, ClsFrame) == "No")
                {
                    strRtn = "No";
                    return strRtn;
                }
                return strRtn;
            }
            catch (Exception exception1)
            {
                strRtn = Cls_Public2.ExceptionHandle_Fun(exception1);
                return strRtn;
            }
        }

        /// <summary>
        /// Same chain as CheckAll_Fun, but with Check31_Fun and Check41_Fun in place of Check3_Fun
        /// and Check4_Fun.
        /// </summary>
        public string CheckAll2(string strDeviceSort, Cls_PosXY_Point ClsPoint, Cls_PosXY_Device ClsDevice, Cls_PosXY_Frame ClsFrame)
        {
            string strRtn = "Yes";
            try
            {
                this.GetLastSpace_Fun(strDeviceSort);
                if (this.Check1_Fun(ClsPoint, ClsDevice, ClsFrame) == "No")
                {
                    strRtn = "No";
                    return strRtn;
                }
                if (this.Check11_Fun(ClsPoint, ClsDevice, ClsFrame) == "No")
                {
                    strRtn = "No";
                    return strRtn;
                }
                // The && short-circuits, so Check111_Fun runs only for IDs containing "PosID".
                if (ClsDevice.DeviceID.Contains("PosID") && (this.Check111_Fun(ClsPoint, ClsDevice, ClsFrame) == "No"))
                {
                    strRtn = "No";
                    return strRtn;
                }
                if (this.Check2_Fun(ClsPoint, ClsDevice, ClsFrame) == "No")
                {
                    strRtn = "No";
                    return strRtn;
                }
                if (this.Check21_Fun(ClsPoint, ClsDevice, ClsFrame) == "No")
                {
                    strRtn = "No";
                    return strRtn;
                }
                if (this.Check31_Fun(ClsPoint, ClsDevice, ClsFrame) == "No")
                {
                    strRtn = "No";
                    return strRtn;
                }
                if (this.Check41_Fun(ClsPoint, ClsDevice, ClsFrame) == "No")
                {
                    strRtn = "No";
                    return strRtn;
                }
                if (this.Check5_Fun(ClsPoint, ClsDevice, ClsFrame) == "No")
                {
                    strRtn = "No";
                    return strRtn;
                }
                if (this.Check6_Fun(ClsPoint, ClsDevice, ClsFrame) == "No")
                {
                    strRtn = "No";
                    return strRtn;
                }
                return strRtn;
            }
            catch (Exception exception1)
            {
                strRtn = Cls_Public2.ExceptionHandle_Fun(exception1);
                return strRtn;
            }
        }

        /// <summary>
        /// Same chain as CheckAll_Fun, but with Check42_Fun in place of Check4_Fun, so no
        /// last-device test is made.
        /// </summary>
        public string CheckAll3_Fun(string strDeviceSort, Cls_PosXY_Point ClsPoint, Cls_PosXY_Device ClsDevice, Cls_PosXY_Frame ClsFrame)
        {
            string strRtn = "Yes";
            try
            {
                this.GetLastSpace_Fun(strDeviceSort);
                if (this.Check1_Fun(ClsPoint, ClsDevice, ClsFrame) == "No")
                {
                    strRtn = "No";
                    return strRtn;
                }
                if (this.Check11_Fun(ClsPoint, ClsDevice, ClsFrame) == "No")
                {
                    strRtn = "No";
                    return strRtn;
                }
                if (this.Check2_Fun(ClsPoint, ClsDevice, ClsFrame) == "No")
                {
                    strRtn = "No";
                    return strRtn;
                }
                if (this.Check21_Fun(ClsPoint, ClsDevice, ClsFrame) == "No")
                {
                    strRtn = "No";
                    return strRtn;
                }
                if (this.Check3_Fun(ClsPoint, ClsDevice, ClsFrame) == "No")
                {
                    strRtn = "No";
                    return strRtn;
                }
                if (this.Check42_Fun(ClsPoint, ClsDevice, ClsFrame) == "No")
                {
                    strRtn = "No";
                    return strRtn;
                }
                if (this.Check5_Fun(ClsPoint, ClsDevice, ClsFrame) == "No")
                {
                    strRtn = "No";
                    return strRtn;
                }
                if (this.Check6_Fun(ClsPoint, ClsDevice, ClsFrame) == "No")
                {
                    strRtn = "No";
                    return strRtn;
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
