/*
 * Places Plc modules on frame canvases row by row, using the CurrentDevice and CurrentFrame state
 * inherited from Cls_PosXY. Run scans rows from the top down, keeps a top margin and continues
 * each row from the last placed position. It writes each accepted module into the frame file and
 * reloads the frame's device list. A module that no longer fits sends the search to a new frame.
 * Run2 instead passes each module file to Cls_PosXY_H.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace oneKeyOK
{
    /// <summary>
    /// 类名：Cls_PosXYForPlc
    /// 功能：横向画布定位Plc模块
    /// 日期：2014-10-13
    /// </summary>
    public class Cls_PosXYForPlc : Cls_PosXY
    {
        public Cls_PosXYForPlc()
        { 
        }

        /// <summary>
        /// Returns strOK, the size error text when a module fits nowhere on a frame with no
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
                // Vertical margin from the project's PosXY settings; rows closer than this to the
                // frame top are never used.
                float floatSpaceY = System.Convert.ToSingle(cls_Project.GetParaValue_Fun("PosXY", "SpaceYForFrameIn"));

                //获取模块列表
                Cls_Plc cls_Plc = new Cls_Plc();
                cls_Plc.GetProPlcList_Fun();
                Cls_PosXY_Point cls_PosXY_Point_LastOne = new Cls_PosXY_Point();
                cls_PosXY_Point_LastOne.X1 = 0;
                // The last placed point bounds the search: rows above its Y are skipped, and in
                // its own row so are columns left of its X. It starts at the frame top and is
                // reset there whenever a new frame opens.
                cls_PosXY_Point_LastOne.Y1 = System.Convert.ToInt32(CurrentFrame.Width);

                // intI advances only after a successful placement, so a module that fails is
                // retried on the fresh frame opened in the next pass.
                while (intI < Cls_Public.arrProPlcModuleList.Count)
                { 
                    Cls_ProPlcIndex cls_ProPlcIndex = (Cls_ProPlcIndex)Cls_Public.arrProPlcModuleList[intI];
                    strPosFileNameTmp = Cls_Path.ProOutputPlcPathFinal + cls_ProPlcIndex.PosID + ".xml";
                    strRow = "";
                    GetDeviceInfo_Fun(strPosFileNameTmp, CurrentDevice);
                    CurrentDevice.Type = "Plc";
                    CurrentDevice.DeviceID = cls_ProPlcIndex.PosID;
                              
                    //CurrentFrame为空，创建一个
                    if (CurrentFrame.FilePath == "")
                    { 
                        CreateFrame_Fun("Plc", "Plc模块接线图", CurrentFrame);
                        GetFrameInfo_Fun(CurrentFrame.FilePath, CurrentFrame);
                        GetFrameDeviceList_Fun(CurrentFrame.FilePath, CurrentFrame);
                        intGenerateFrameNumber = 0;
                        cls_PosXY_Point_LastOne.Y1 = System.Convert.ToInt32(CurrentFrame.Width);
                    }

                    for (int h = System.Convert.ToInt32(CurrentFrame.Width); h >= 0; h--)
                    {
                        if (h > cls_PosXY_Point_LastOne.Y1)
                        {
                            continue;
                        }
                        //保证放Drop原点到Frame原点之间有足够的距离确保与FrameIn与Frame原点之间的间距设置匹配
                        if (System.Convert.ToInt32(CurrentFrame.Width) - h < floatSpaceY)
                        {
                            // Example: with Width 100 and SpaceYForFrameIn 10, rows 100 down to 91
                            // are skipped and the first row tried is 90.
                            continue;
                        }

                        for (int w = 0; w < System.Convert.ToInt32(CurrentFrame.Length); w++)
                        {
                            //需从上一个设备的x位置+1开始
                            if (h == cls_PosXY_Point_LastOne.Y1 && w < cls_PosXY_Point_LastOne.X1)
                            {
                                // The last X itself is tried again; CheckAll_Fun against the
                                // reloaded device list decides whether that spot is free.
                                continue;
                            }

                            Cls_PosXY_Point cls_PosXY_Point = new Cls_PosXY_Point();
                            cls_PosXY_Point.X1 = System.Convert.ToSingle(w);
                            cls_PosXY_Point.Y1 = System.Convert.ToSingle(h);

                            Cls_PosXYForCheck cls_PosXYForCheck = new Cls_PosXYForCheck();
                            string strCheckRes = cls_PosXYForCheck.CheckAll_Fun("Plc", cls_PosXY_Point, CurrentDevice, CurrentFrame);
                            if (strCheckRes == Cls_Public.strPosXY_Check_No)
                            { 
                                continue;
                            }
                          
                            CurrentDevice.ProtectDiv.ShiftX = cls_PosXY_Point.X1;
                            CurrentDevice.ProtectDiv.ShiftY = cls_PosXY_Point.Y1;
                            
                            cls_PosXY_Point_LastOne.X1 = cls_PosXY_Point.X1;
                            cls_PosXY_Point_LastOne.Y1 = cls_PosXY_Point.Y1;

                            intGenerateFrameNumber++;

                            // Writing first and then reloading the device list lets the next
                            // module's check see this one.
                            DeviceToFrame_Fun(CurrentFrame.FilePath, CurrentDevice);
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
                            // Reaching row 0 without a fit on a frame that already holds modules
                            // clears FilePath, so the next pass opens a new frame for the same
                            // module. With nothing placed, the loop just ends and the error below
                            // stops the run.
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

        /// <summary>
        /// Hands each Plc module file to Cls_PosXY_H in list order, passing "1" for the first
        /// module only and "0" for the rest.
        /// </summary>
        public string Run2()
        {
            string strRes = Cls_Public.strOK;
            try
            {
                //获取模块列表
                Cls_Plc cls_Plc = new Cls_Plc();
                cls_Plc.GetProPlcList_Fun();
                int intI = 0;
                foreach (Cls_ProPlcIndex cls_ProPlcIndex in Cls_Public.arrProPlcModuleList)
                {
                    string strFileName = Cls_Path.ProOutputPlcPathFinal + cls_ProPlcIndex.PosID + ".xml";
                    string strDeviceType = Cls_Public.Type_Plc;
                    string strDeviceID = cls_ProPlcIndex.PosID;
                    string strFrameID = Cls_Public.Type_Plc;
                    string strFrameName = "Plc模块接线图";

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
