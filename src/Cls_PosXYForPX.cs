/*
 * Places the devices of the PX drawing on frame canvases, working through the CurrentDevice and
 * CurrentFrame state inherited from Cls_PosXY. Run first makes sure a frame exists and drops one
 * FormatForPX1 format block at the first free spot found from the top down. It then places every
 * region of every PX module column by column. Each accepted position is written into the frame
 * file, and the frame's device list is reloaded so the next check sees it. When a region no longer
 * fits, Run opens a new frame and retries that region. Run2 instead hands QF, PSDC, PSAC and
 * Socket modules to Cls_PosXY_V, and the gathered PX region devices to Cls_PosXY_T.
 */
using System;
using System.Windows.Forms;

namespace oneKeyOK
{
    /// <summary>
    /// 类名：Cls_PosXYForPX
    /// 功能：横向画布定位PX模块
    /// 日期：2014-10-20
    /// </summary>
    public class Cls_PosXYForPX : Cls_PosXY
    {
        public Cls_PosXYForPX()
        { 
        }

        /// <summary>
        /// Returns strOK on success. It returns the size error text if a region fits nowhere on a
        /// frame with no placements from this run, or the text from Cls_Public2.ExceptionHandle_Fun
        /// if anything throws.
        /// </summary>
        public string Run()
        {
            string strRes = Cls_Public.strOK;
            try
            {
                // Counts devices placed on the current frame since the method started or since the
                // frame was created here. Zero after a failed search means nothing on this frame
                // came from this run; nonzero means a new frame is tried instead.
                int intGenerateFrameNumber = 0;
                int intI = 0;
                string strFirstOne = "0";

                //创建FrameReserved的FrameIn

                string strPosFileNameTmp0;
                string strRow0;
                
                // An empty FilePath means no frame is open. A new PX frame file is created, and
                // its size and existing devices are read back into CurrentFrame before any check
                // runs.
                if (CurrentFrame.FilePath == "")
                {
                    CreateFrame_Fun("PX", "配电接线端子图", CurrentFrame);
                    GetFrameInfo_Fun(CurrentFrame.FilePath, CurrentFrame);
                    GetFrameDeviceList_Fun(CurrentFrame.FilePath, CurrentFrame);
                    intGenerateFrameNumber = 0;
                }

                strPosFileNameTmp0 = Cls_Path.FormatDirPathFinal + "FormatForPX1.xml";
                strRow0 = "";
                // Type and DeviceID are set after loading, so these are the values in effect when
                // the block is written to the frame.
                GetDeviceInfo_Fun(strPosFileNameTmp0, CurrentDevice);
                CurrentDevice.Type = "Format";
                CurrentDevice.DeviceID = "FormatForPX1";

                // Row-first search: rows run from Width down to 0 and, in each row, columns run
                // from 0 up to Length - 1. The first point CheckAll_Fun accepts wins, so the block
                // lands as high and then as far left as possible. The check is called with the
                // "Plc" kind.
                for (int h = System.Convert.ToInt32(CurrentFrame.Width); h >= 0; h--)
                {
                    for (int w = 0; w < System.Convert.ToInt32(CurrentFrame.Length); w++)
                    {
                        Cls_PosXY_Point cls_PosXY_Point0 = new Cls_PosXY_Point();
                        cls_PosXY_Point0.X1 = System.Convert.ToSingle(w);
                        cls_PosXY_Point0.Y1 = System.Convert.ToSingle(h);

                        Cls_PosXYForCheck cls_PosXYForCheck0 = new Cls_PosXYForCheck();
                        string strCheckRes0 = cls_PosXYForCheck0.CheckAll_Fun("Plc", cls_PosXY_Point0, CurrentDevice, CurrentFrame);
                        if (strCheckRes0 == Cls_Public.strPosXY_Check_No)
                        {
                            continue;
                        }

                        CurrentDevice.ProtectDiv.ShiftX = cls_PosXY_Point0.X1;
                        CurrentDevice.ProtectDiv.ShiftY = cls_PosXY_Point0.Y1;

                        // Writing the device to the file and then reloading the device list keeps
                        // CurrentFrame in step with the file, so later checks treat this block as
                        // occupied space.
                        DeviceToFrame_Fun(CurrentFrame.FilePath, CurrentDevice);

                        intGenerateFrameNumber++;
                        GetFrameDeviceList_Fun(CurrentFrame.FilePath, CurrentFrame);
                        strRow0 = Cls_Public.strOK;
                        break;
                    }//for (int w = 0;

                    // strRow0 carries the success out of the inner loop. Without this second
                    // break, the row scan would continue and place the block again.
                    if (strRow0 == Cls_Public.strOK)
                    {
                        break;
                    }
                }//for (int h

                //*******************************前面的工作为创建FrameIn文件，并放置一台FormatForPX*********************************
                
                //原点偏移量
                Cls_Project cls_Project = new Cls_Project();
                // Horizontal gap from the project's PosXY settings. It is kept clear from the left
                // edge while the reference point's X1 is 0.
                float floatSpaceX = System.Convert.ToSingle(cls_Project.GetParaValue_Fun("PosXY", "SpaceXForFrameIn"));

                //获取模块列表
                Cls_PX cls_PX = new Cls_PX();
                // Fills Cls_Public.arrProPXList, which this loop walks; intI starts at 0 from its
                // declaration above.
                cls_PX.GetProPXList_Fun();
                for (; intI < Cls_Public.arrProPXList.Count; intI++)
                {
                    Cls_ProPXIndex cls_ProPXIndex = (Cls_ProPXIndex)Cls_Public.arrProPXList[intI];

                    string strPosFileNameTmp = Cls_Path.ProOutputPXPathFinal + cls_ProPXIndex.PosID + ".xml";
                    // Fills the inherited arrRegionIDList with the region IDs of this module's
                    // file; each region is placed as its own device.
                    GetRegionIDList_Fun(strPosFileNameTmp);

                    strFirstOne = "1";//当前定位的是否为第一个设备
                    // Reference point for the column search. It is reset per module and whenever a
                    // new frame is opened, and only its X1 is read below.
                    Cls_PosXY_Point cls_PosXY_Point_LastOne = new Cls_PosXY_Point();
                    cls_PosXY_Point_LastOne.X1 = 0;
                    cls_PosXY_Point_LastOne.Y1 = 0;


                    for (int intR = 0; intR < arrRegionIDList.Count; intR++)
                    {
                        string strRegionIDTmp = (string)arrRegionIDList[intR];
                        string strRow = "";
                        // Every region reuses the same CurrentDevice object. Its ID joins the
                        // module PosID and the region ID, e.g. module P1 with region R2 gives
                        // "P1.R2".
                        GetRegionDeviceInfo_Fun(strPosFileNameTmp, strRegionIDTmp, CurrentDevice);
                        CurrentDevice.Type = Cls_Public.Type_PX;
                        CurrentDevice.DeviceID = cls_ProPXIndex.PosID + "." + strRegionIDTmp; ;

                        //CurrentFrame为空，创建一个
                        if (CurrentFrame.FilePath == "")
                        {
                            // Reached for the first region after a frame was cleared for overflow.
                            // The new frame starts with a zero count, and X1 returns to 0 so the
                            // left gap applies again.
                            CreateFrame_Fun(Cls_Public.Type_PX, "配电接线端子图", CurrentFrame);
                            GetFrameInfo_Fun(CurrentFrame.FilePath, CurrentFrame);
                            GetFrameDeviceList_Fun(CurrentFrame.FilePath, CurrentFrame);
                            intGenerateFrameNumber = 0;
                            cls_PosXY_Point_LastOne.X1 = 0;//CurrentFrame发生变换，重新计算cls_PosXY_Point_LastOne
                        }

                        // Column-first search: columns run from 0 through Length inclusive and,
                        // for each column, rows run from Width down in steps of 0.2f. A region
                        // therefore lands in the leftmost allowed column, as high as the check
                        // permits there.
                        for (int w = 0; w <= System.Convert.ToInt32(CurrentFrame.Length); w++)
                        {
                            if (w < cls_PosXY_Point_LastOne.X1)
                            {
                                continue;
                            }

                            //增加CurrentDevice与FrameIn区域的距离
                            if (cls_PosXY_Point_LastOne.X1 == 0 && w < floatSpaceX)
                            {
                                // Example: with X1 = 0 and SpaceXForFrameIn = 5, columns 0 to 4
                                // are skipped and the first column tried is 5.
                                continue;
                            }

                            //需从上一个设备的X位置+Length开始
                            //保证设备间有足够的空间可以放下
                            if (cls_PosXY_Point_LastOne.X1 != 0 && w != cls_PosXY_Point_LastOne.X1 && w - cls_PosXY_Point_LastOne.X1 < CurrentDevice.ProtectDiv.Length)
                            {
                                // Example: with X1 = 20 and a protect length of 8, column 20 is
                                // allowed, columns 21 to 27 are skipped, and column 28 onward is
                                // tried.
                                continue;
                            }

                            for (float h = CurrentFrame.Width; h >= 0; h = h - 0.2f)
                            {
                                Cls_PosXY_Point cls_PosXY_Point = new Cls_PosXY_Point();
                                cls_PosXY_Point.X1 = System.Convert.ToSingle(w);
                                cls_PosXY_Point.Y1 = System.Convert.ToSingle(h);

                                Cls_PosXYForCheck cls_PosXYForCheck = new Cls_PosXYForCheck();
                                // CheckAll2 with PosXY_Check_SX decides whether the region fits at
                                // this point, given the frame's current device list. A No result
                                // moves on to the next lower row.
                                string strCheckRes = cls_PosXYForCheck.CheckAll2(Cls_Public.PosXY_Check_SX, cls_PosXY_Point, CurrentDevice, CurrentFrame);
                                if (strCheckRes == Cls_Public.strPosXY_Check_No)
                                {
                                    continue;
                                }

                                CurrentDevice.ProtectDiv.ShiftX = cls_PosXY_Point.X1;
                                CurrentDevice.ProtectDiv.ShiftY = cls_PosXY_Point.Y1;
                                // The file is written before the device list is reloaded, so the
                                // next region's check sees this one.
                                DeviceToFrame_Fun(CurrentFrame.FilePath, CurrentDevice);
                                intGenerateFrameNumber++;
                                GetFrameDeviceList_Fun(CurrentFrame.FilePath, CurrentFrame);
                                strRow = Cls_Public.strOK;
                                strFirstOne = "0";
                                break;
                            }
                            if (strRow == Cls_Public.strOK)
                            {
                                break;
                            }
                            else
                            { 
                                //最后一次，还找不到合适的放置位置
                                if (w >= System.Convert.ToInt32(CurrentFrame.Length))
                                { 
                                    // Only a frame that already holds a placement from this run is
                                    // given up. With a zero count, the column loop simply runs out
                                    // and the check after it reports the error.
                                    if (intGenerateFrameNumber > 0)
                                    {
                                        // The region is tried again on a new frame.
                                        CurrentFrame.FilePath = "";
                                        // intR-- offsets the for loop's intR++, so the same index
                                        // comes up again after the break.
                                        intR--;
                                        break;
                                    }
                                }
                            }
                        }//for (int w
                        // A zero count here means the region fitted nowhere on a frame with
                        // nothing placed by this run. The error text replaces strOK and the region
                        // loop for this module stops.
                        if (intGenerateFrameNumber == 0)
                        {
                            strRes = "设备尺寸大于Frame尺寸，无法定位放置！";
                            break;
                        }
                    }//foreach

                }//for (int intI = 0; intI < Cls_Public.arrProPXList.Count; intI
            }
            catch (Exception myException)
            {
                return Cls_Public2.ExceptionHandle_Fun(myException);
            }
            return strRes;
        }

        /// <summary>
        /// Quick-placement path: QF, PSDC, PSAC and Socket modules go one by one to Cls_PosXY_V,
        /// then all PX regions are gathered and each is handed to Cls_PosXY_T. The first exception
        /// ends the whole run with the handler's text.
        /// </summary>
        public string Run2()
        {
            string strRes = Cls_Public.strOK;
            try
            {
                #region 三类定位操作
                

                #region 一、1.快速定位QF
                //获取模块列表
                Cls_QF cls_QF = new Cls_QF();
                // Fills Cls_Public.arrProQFModuleList for the loop below; each following section
                // loads its own list the same way before walking it.
                cls_QF.GetProQFList_Fun();
                int intI = 0;
                foreach (Cls_ProQFIndex cls_ProQFIndex in Cls_Public.arrProQFModuleList)
                {
                    string strFileName = Cls_Path.ProOutputQFPathFinal + cls_ProQFIndex.PosID + ".xml";
                    string strDeviceType = Cls_Public.Type_QF;
                    string strDeviceID = cls_ProQFIndex.PosID;
                    string strFrameID = Cls_Public.Type_QF;
                    string strFrameName = "QF模块接线图";

                    // Only the very first QF module gets "1" as the first argument; every other
                    // call in this method passes "0".
                    if (intI == 0)
                    {
                        Cls_PosXY_V cls_PosXY_V = new Cls_PosXY_V();
                        cls_PosXY_V.Run("1", strFileName, strDeviceType, strDeviceID, strFrameID, strFrameName);
                    }
                    else
                    {
                        Cls_PosXY_V cls_PosXY_V = new Cls_PosXY_V();
                        cls_PosXY_V.Run("0", strFileName, strDeviceType, strDeviceID, strFrameID, strFrameName);
                    }
                    intI++;
                }
                #endregion

                #region 一、2.快速定位PSDC
                //获取模块列表
                Cls_PSDC cls_PSDC = new Cls_PSDC();
                cls_PSDC.GetProPSDCList_Fun();
                foreach (Cls_ProPSDCIndex cls_ProPSDCIndex in Cls_Public.arrProPSDCModuleList)
                {
                    string strFileName = Cls_Path.ProOutputPSDCPathFinal + cls_ProPSDCIndex.PosID + ".xml";
                    string strDeviceType = Cls_Public.Type_PSDC;
                    string strDeviceID = cls_ProPSDCIndex.PosID;
                    string strFrameID = Cls_Public.Type_PSDC;
                    string strFrameName = "PSDC接线图";

                    Cls_PosXY_V cls_PosXY_V = new Cls_PosXY_V();
                    cls_PosXY_V.Run("0", strFileName, strDeviceType, strDeviceID, strFrameID, strFrameName);
                }
                #endregion

                #region 一、3.快速定位PSAC
                //获取模块列表
                Cls_PSAC cls_PSAC = new Cls_PSAC();
                cls_PSAC.GetProPSACList_Fun();
                foreach (Cls_ProPSACIndex cls_ProPSACIndex in Cls_Public.arrProPSACModuleList)
                {
                    string strFileName = Cls_Path.ProOutputPSACPathFinal + cls_ProPSACIndex.PosID + ".xml";
                    string strDeviceType = Cls_Public.Type_PSAC;
                    string strDeviceID = cls_ProPSACIndex.PosID;
                    string strFrameID = Cls_Public.Type_PSAC;
                    string strFrameName = "PSAC接线图";

                    Cls_PosXY_V cls_PosXY_V = new Cls_PosXY_V();
                    cls_PosXY_V.Run("0", strFileName, strDeviceType, strDeviceID, strFrameID, strFrameName);
                }
                #endregion

                #region 一、4.快速定位Socket
                //获取模块列表
                Cls_Socket cls_Socket = new Cls_Socket();
                cls_Socket.GetProSocketList_Fun();
                foreach (Cls_ProSocketIndex cls_ProSocketIndex in Cls_Public.arrProSocketModuleList)
                {
                    string strFileName = Cls_Path.ProOutputSocketPathFinal + cls_ProSocketIndex.PosID + ".xml";
                    string strDeviceType = Cls_Public.Type_Socket;
                    string strDeviceID = cls_ProSocketIndex.PosID;
                    string strFrameID = Cls_Public.Type_Socket;
                    string strFrameName = "Socket接线图";

                    Cls_PosXY_V cls_PosXY_V = new Cls_PosXY_V();
                    cls_PosXY_V.Run("0", strFileName, strDeviceType, strDeviceID, strFrameID, strFrameName);
                }
                #endregion

                #endregion

                #region 二、剩下部分PX快速定位
                #region 0.预处理
                //创建一个新的Col
                Cls_PosXYForChangeCol cls_PosXYForChangeCol = new Cls_PosXYForChangeCol();
                cls_PosXYForChangeCol.LastFrame_Fun();
                //清空arrAllDeviceList
                arrAllDeviceList.Clear();
                #endregion

                #region 1.从pro文件夹下的文件获取pro模块信息
                Cls_PX cls_PX = new Cls_PX();
                cls_PX.GetProPXList_Fun();
                foreach (Cls_ProPXIndex cls_ProPXIndexTmp in Cls_Public.arrProPXList)
                {
                    string strFileNameTmp = Cls_Path.ProOutputPXPathFinal + cls_ProPXIndexTmp.PosID + ".xml";
                    // The list cleared above is iterated next, so whatever these calls add for
                    // each PX module file is what gets placed.
                    GetRegionDeviceInfoList_Fun(strFileNameTmp, cls_ProPXIndexTmp.PosID, Cls_Public.Type_PX);
                }
                #endregion

                #region 2.遍历设备，逐个定位
                foreach (Cls_PosXY_Device cls_PosXY_DeviceTmp in arrAllDeviceList)
                {
                    string strDeviceType = Cls_Public.Type_PX;
                    string strFrameName = "PX接线图";
                    Cls_PosXY_T cls_PosXY_T = new Cls_PosXY_T();
                    // Type_PX is passed as both the device type and the frame ID, so all PX
                    // regions share one frame kind.
                    cls_PosXY_T.Run("0", cls_PosXY_DeviceTmp, strDeviceType, strDeviceType, strFrameName);
                }
                #endregion


                #endregion
            }
            catch (Exception myException)
            {
                return Cls_Public2.ExceptionHandle_Fun(myException);
            }
            return strRes;
        }
    }
}
