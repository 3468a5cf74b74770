/*
 * Places Safe modules on frame canvases. Run scans rows from the frame top down, skips a top
 * margin and resumes each row after the last placed module. It writes each accepted position to
 * the frame file and reloads the frame's device list so later checks see it. A module that does
 * not fit moves the search to a new frame. Run2 instead hands each module file to Cls_PosXY_H.
 * Both walk Cls_Public.arrProSafeModuleList as it stands, since neither loads it.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace oneKeyOK
{
    /// <summary>
    /// 类名：Cls_PosXYForSafe
    /// 功能：横向画布定位Safe模块
    /// 日期：2014-10-09
    /// </summary>
    public class Cls_PosXYForSafe : Cls_PosXY
    {
        public Cls_PosXYForSafe()
        { 
        }

        /// <summary>
        /// Returns strOK, the size error text when a module fits nowhere on a frame without
        /// placements from this run, or the exception handler's text.
        /// </summary>
        public string Run()
        {
            string strRes = Cls_Public.strOK;
            try
            {
                int intGenerateFrameNumber = 0;
                int intI = 0;
                string strPosFileNameTmp;
                string strRow;

                //原点偏移量
                Cls_Project cls_Project = new Cls_Project();
                float floatSpaceY = System.Convert.ToSingle(cls_Project.GetParaValue_Fun("PosXY", "SpaceYForFrameIn"));
                Cls_PosXY_Point cls_PosXY_Point_LastOne = new Cls_PosXY_Point();
                cls_PosXY_Point_LastOne.X1 = 0;
                cls_PosXY_Point_LastOne.Y1 = 0;

                // intI advances only after a placement, so a module that overflows is retried on
                // the new frame created in the next pass.
                while (intI < Cls_Public.arrProSafeModuleList.Count)
                { 
                    Cls_ProSafeIndex cls_ProSafeIndex = (Cls_ProSafeIndex)Cls_Public.arrProSafeModuleList[intI];
                    strPosFileNameTmp = Cls_Path.ProOutputSafePathFinal + cls_ProSafeIndex.PosID + ".xml";
                    strRow = "";
                    GetDeviceInfo_Fun(strPosFileNameTmp, CurrentDevice);
                    CurrentDevice.Type = "Safe";
                    CurrentDevice.DeviceID = cls_ProSafeIndex.PosID;
                              
                    //CurrentFrame为空，创建一个
                    if (CurrentFrame.FilePath == "")
                    { 
                        CreateFrame_Fun("Safe", "安全栅接线图", CurrentFrame);
                        GetFrameInfo_Fun(CurrentFrame.FilePath, CurrentFrame);
                        GetFrameDeviceList_Fun(CurrentFrame.FilePath, CurrentFrame);
                        intGenerateFrameNumber = 0;
                        cls_PosXY_Point_LastOne.Y1 = System.Convert.ToInt32(CurrentFrame.Width);
                    }

                    for (int h = System.Convert.ToInt32(CurrentFrame.Width); h >= 0; h--)
                    { 
                        //保证每一层放在最左侧
                        if (h > cls_PosXY_Point_LastOne.Y1)
                        {
                            continue;
                        }
                        //保证放Drop原点到Frame原点之间有足够的距离确保与FrameIn与Frame原点之间的间距设置匹配
                        if (System.Convert.ToInt32(CurrentFrame.Width) - h < floatSpaceY)
                        {
                            // Example: Width 100 with SpaceYForFrameIn 10 skips rows 100 to 91, so
                            // the first row tried is 90.
                            continue;
                        }

                        for (int w = 0; w < System.Convert.ToInt32(CurrentFrame.Length); w++)
                        {
                            //需从上一个设备的x位置+1开始
                            if (h == cls_PosXY_Point_LastOne.Y1 && w < cls_PosXY_Point_LastOne.X1)
                            {
                                continue;
                            }

                            Cls_PosXY_Point cls_PosXY_Point = new Cls_PosXY_Point();
                            cls_PosXY_Point.X1 = System.Convert.ToSingle(w);
                            cls_PosXY_Point.Y1 = System.Convert.ToSingle(h);

                            Cls_PosXYForCheck cls_PosXYForCheck = new Cls_PosXYForCheck();
                            // CheckAll_Fun with the "Safe" kind tests the point against the
                            // current device list; any result other than No accepts it.
                            string strCheckRes = cls_PosXYForCheck.CheckAll_Fun("Safe", cls_PosXY_Point, CurrentDevice, CurrentFrame);
                            if (strCheckRes == Cls_Public.strPosXY_Check_No)
                            { 
                                continue;
                            }
                          
                            CurrentDevice.ProtectDiv.ShiftX = cls_PosXY_Point.X1;
                            CurrentDevice.ProtectDiv.ShiftY = cls_PosXY_Point.Y1;

                            cls_PosXY_Point_LastOne.X1 = cls_PosXY_Point.X1;
                            cls_PosXY_Point_LastOne.Y1 = cls_PosXY_Point.Y1;

                            // Writing first and then reloading the device list keeps CurrentFrame
                            // matching the file for the next module's check.
                            DeviceToFrame_Fun(CurrentFrame.FilePath, CurrentDevice);
                            intGenerateFrameNumber++;

                            GetFrameDeviceList_Fun(CurrentFrame.FilePath, CurrentFrame);
                            intI++;
                            strRow = Cls_Public.strOK;
                            break;
                        }
                        if (strRow == Cls_Public.strOK)
                        {
                            break;
                        }
                        else
                        {
                            // At row 0 without a fit, a frame holding modules is dropped by
                            // clearing FilePath. On a frame with none placed, the loop ends and
                            // the error below stops the run.
                            if (h <= 0 && intGenerateFrameNumber > 0)
                            {
                                CurrentFrame.FilePath = "";
                                break;
                            }
                        }
                    }
                    
                    if (intGenerateFrameNumber == 0)
                    {
                        strRes = "设备尺寸大于Frame尺寸，无法定位放置！";
                        break;
                    }
                }//while (intI -
            }
            catch (Exception myException)
            {
                return Cls_Public2.ExceptionHandle_Fun(myException);
            }
            return strRes;
        }

        public string Run2()
        {
            string strRes = Cls_Public.strOK;
            try
            {
                int intI = 0;
                foreach (Cls_ProSafeIndex cls_ProSafeIndex in Cls_Public.arrProSafeModuleList)
                {
                    string strFileName = Cls_Path.ProOutputSafePathFinal + cls_ProSafeIndex.PosID + ".xml";
                    string strDeviceType = Cls_Public.Type_Safe;
                    string strDeviceID = cls_ProSafeIndex.PosID;
                    string strFrameID = Cls_Public.Type_Safe;
                    string strFrameName = "安全栅接线图";

                    // Only the first module gets "1"; all later ones get "0".
                    if (intI == 0)
                    {
                        Cls_PosXY_H cls_PosXY_H = new Cls_PosXY_H();
                        cls_PosXY_H.Run("1", strFileName, strDeviceType, strDeviceID, strFrameID, strFrameName);
                    }
                    else
                    {
                        Cls_PosXY_H cls_PosXY_H = new Cls_PosXY_H();
                        cls_PosXY_H.Run("0", strFileName, strDeviceType, strDeviceID, strFrameID, strFrameName);
                    }
                    intI++;
                }//foreach
            }
            catch (Exception myException)
            {
                return Cls_Public2.ExceptionHandle_Fun(myException);
            }
            return strRes;
        }
    }
}
