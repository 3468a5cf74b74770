/*
 * Places Relay modules on frame canvases, then draws connection lines between relays in the same
 * row. Run and Run2 follow the same row-by-row placement as the other module kinds, either
 * directly against the inherited CurrentDevice and CurrentFrame or through Cls_PosXY_H.
 * AdditionalHandle_Fun reads the frame files that placement has written. For each Relay frame it
 * appends an Additional node, then one Line element per pair of same-row devices through
 * CreateLineInFrame_Fun. Each helper loads and saves the XML file itself, so the file on disk is
 * the only state they share.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Xml;

namespace oneKeyOK
{
    /// <summary>
    /// 类名：Cls_PosXYForRelay
    /// 功能：横向画布定位Relay模块
    /// 日期：2014-10-13
    /// </summary>
    public class Cls_PosXYForRelay : Cls_PosXY
    {
        public Cls_PosXYForRelay()
        { 
        }

        /// <summary>
        /// Returns strOK, the size error text when a relay fits nowhere on a frame with no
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

                //获取模块列表
                Cls_Relay cls_Relay = new Cls_Relay();
                cls_Relay.GetProRelayList_Fun();
                Cls_PosXY_Point cls_PosXY_Point_LastOne = new Cls_PosXY_Point();
                cls_PosXY_Point_LastOne.X1 = 0;
                // Y1 starts at 0 and is set to the frame top only when this method creates a
                // frame; rows above Y1 are skipped by the scan below.
                cls_PosXY_Point_LastOne.Y1 = 0;

                // intI advances only on a successful placement, so a relay that overflows a frame
                // is read again and placed on the new frame opened in the next pass.
                while (intI < Cls_Public.arrProRelayModuleList.Count)
                { 
                    Cls_ProRelayIndex cls_ProRelayIndex = (Cls_ProRelayIndex)Cls_Public.arrProRelayModuleList[intI];
                    strPosFileNameTmp = Cls_Path.ProOutputRelayPathFinal + cls_ProRelayIndex.PosID + ".xml";
                    strRow = "";
                    GetDeviceInfo_Fun(strPosFileNameTmp, CurrentDevice);
                    CurrentDevice.Type = "Relay";
                    CurrentDevice.DeviceID = cls_ProRelayIndex.PosID;
                              
                    //CurrentFrame为空，创建一个
                    if (CurrentFrame.FilePath == "")
                    { 
                        CreateFrame_Fun("Relay", "继电器接线图", CurrentFrame);
                        GetFrameInfo_Fun(CurrentFrame.FilePath, CurrentFrame);
                        GetFrameDeviceList_Fun(CurrentFrame.FilePath, CurrentFrame);
                        intGenerateFrameNumber = 0;
                        // A new frame restarts the row search at its top.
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
                            // Example: with Width 100 and SpaceYForFrameIn 10, rows 100 to 91 are
                            // skipped and row 90 is the first tried.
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
                            // CheckAll_Fun with the "Relay" kind tests this point against the
                            // frame's current device list; only a No result rejects it.
                            string strCheckRes = cls_PosXYForCheck.CheckAll_Fun("Relay", cls_PosXY_Point, CurrentDevice, CurrentFrame);
                            if (strCheckRes == Cls_Public.strPosXY_Check_No)
                            { 
                                continue;
                            }
                          
                            CurrentDevice.ProtectDiv.ShiftX = cls_PosXY_Point.X1;
                            CurrentDevice.ProtectDiv.ShiftY = cls_PosXY_Point.Y1;
                            
                            // Recording the point makes the next relay start in this row at this
                            // column, or lower down.
                            cls_PosXY_Point_LastOne.X1 = cls_PosXY_Point.X1;
                            cls_PosXY_Point_LastOne.Y1 = cls_PosXY_Point.Y1;

                            intGenerateFrameNumber++;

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
                            // At row 0 with no fit, a frame already holding relays is given up by
                            // clearing FilePath. On a frame with none placed, the loop ends and
                            // the error below is set.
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
        /// Hands each Relay module file to Cls_PosXY_H in list order, passing "1" for the first
        /// module only and "0" for the rest.
        /// </summary>
        public string Run2()
        {
            string strRes = Cls_Public.strOK;
            try
            {
                //获取模块列表
                Cls_Relay cls_Relay = new Cls_Relay();
                cls_Relay.GetProRelayList_Fun();
                int intI = 0;
                foreach (Cls_ProRelayIndex cls_ProRelayIndex in Cls_Public.arrProRelayModuleList)
                {
                    string strFileName = Cls_Path.ProOutputRelayPathFinal + cls_ProRelayIndex.PosID + ".xml";
                    string strDeviceType = Cls_Public.Type_Relay;
                    string strDeviceID = cls_ProRelayIndex.PosID;
                    string strFrameID = Cls_Public.Type_Relay;
                    string strFrameName = "Relay接线图";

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


        /// <summary>
        /// 根新Frame，创建Additional节点
        /// </summary>
        /// <param name="strFileNameP"></param>
        /// <returns></returns>
        public string CreateAdditionalInFrame_Fun(string strFileNameP)
        {
            try
            {
                // Appends an empty Additional element as the last child of the document root and
                // saves the file in place; each call adds another one. Returns strOK, or the
                // exception handler's text, e.g. when the file cannot be loaded.
                XmlDocument xmlDoc = new XmlDocument();
                //得到源XML文档
                xmlDoc.Load(strFileNameP);
                //得到节点
                XmlElement xmlDE = xmlDoc.DocumentElement;

                //创建节点
                XmlNode node = xmlDoc.CreateNode("element", Cls_Public.StrAdditional, "");
                xmlDE.AppendChild(node);


                xmlDoc.Save(strFileNameP);
            }
            catch (Exception myException)
            {
                return Cls_Public2.ExceptionHandle_Fun(myException);
            }
            return Cls_Public.strOK;
        }

        /// <summary>
        /// 根新Frame，创建Line节点
        /// </summary>
        /// <param name="strFileNameP"></param>
        /// <param name="strContentP"></param>
        /// <returns></returns>
        public string CreateLineInFrame_Fun(string strFileNameP, string strContentP)
        {
            try
            {
                // Looks up the Additional node under the root Module element, so
                // CreateAdditionalInFrame_Fun must already have run on this file. If none is found
                // the append throws and the handler's text is returned; with several Additional
                // nodes the line goes to the first.
                XmlDocument xmlDoc = new XmlDocument();
                
                //得到源XML文档
                xmlDoc.Load(strFileNameP);
                //得到Module/A节点
                XmlElement xmlDE = (XmlElement)xmlDoc.SelectSingleNode(Cls_Public.StrModule + @"/" + Cls_Public.StrAdditional);                
                //创建节点
                XmlElement xmlDE2 = xmlDoc.CreateElement("element", Cls_Public.StrLine, "");
                // The content is stored as the element's text, e.g. "15,40,25,40" for a line from
                // (15,40) to (25,40).
                xmlDE2.InnerText = strContentP;
                //添加节点
                xmlDE.AppendChild(xmlDE2);
                xmlDoc.Save(strFileNameP);
            }
            catch (Exception myException)
            {
                return Cls_Public2.ExceptionHandle_Fun(myException);
            }
            return Cls_Public.strOK;
        }

        /// <summary>
        /// Adds relay connection lines to every Relay frame listed in Cls_Public.arrProFrameList.
        /// If a listed Relay frame file is missing, it returns at once with an error text and
        /// leaves later frames untouched.
        /// </summary>
        public string AdditionalHandle_Fun()
        {
            try
            {
                //获取Frame信息
                Cls_Frame cls_Frame = new Cls_Frame();
                cls_Frame.GetProFrameList_Fun();
                foreach (Cls_ProFrameIndex cls_ProFrameIndex in Cls_Public.arrProFrameList)
                {
                    //仅继电器的需要展示pin脚连接关系
                    if (cls_ProFrameIndex.Type != Cls_Public.Type_Relay)
                    {
                        continue;
                    }
                    string strFileNameTmp = Cls_Path.ProOutputFramePathFinal + cls_ProFrameIndex.FileName + ".xml";
                    if (!File.Exists(strFileNameTmp))
                    {
                        return "要写入的Frame文件不存在!";
                    }
                    Cls_PosXY_Frame cls_PosXY_Frame = new Cls_PosXY_Frame();
                    // The device list is read from the saved file into a fresh frame object rather
                    // than CurrentFrame, so placement state is left alone.
                    GetFrameDeviceList_Fun(strFileNameTmp, cls_PosXY_Frame);

                    // The Additional node is added before any line, since CreateLineInFrame_Fun
                    // appends under it; each of those calls reloads and saves the whole file.
                    CreateAdditionalInFrame_Fun(strFileNameTmp);

                    Cls_PosXY_Device clsDevice1 = new Cls_PosXY_Device();
                    Cls_PosXY_Device clsDevice2 = new Cls_PosXY_Device();

                    // Devices are compared in list order. clsDevice1 holds the first device of the
                    // current row, and every later device with the same ShiftY gets a line from
                    // clsDevice1's right edge to its own. A device in a different row becomes the
                    // new clsDevice1.
                    foreach (Cls_PosXY_Device cls_PosXY_Device in cls_PosXY_Frame.arrDeviceList)
                    {
                        if (cls_PosXY_Device.Type == Cls_Public.Type_FrameReserved)
                        { 
                            continue;
                        }

                        if (clsDevice1 == null)
                        {
                            clsDevice1 = cls_PosXY_Device;
                        }
                        else if (cls_PosXY_Device.ProtectDiv.ShiftY == clsDevice1.ProtectDiv.ShiftY)
                        {
                            //同一行
                            clsDevice2 = cls_PosXY_Device;

                            //locate X1
                            string strX1 = "";
                            string strX2 = "";
                            string strY1 = "";
                            string strY2 = "";

                            // Example: clsDevice1 at ShiftX 10, Length 5 and clsDevice2 at ShiftX
                            // 20, Length 5, both at ShiftY 40, give "15,40,25,40".
                            strX1 = System.Convert.ToString(clsDevice1.ProtectDiv.ShiftX + clsDevice1.ProtectDiv.Length);
                            strY1 = System.Convert.ToString(clsDevice1.ProtectDiv.ShiftY);
                            strX2 = System.Convert.ToString(clsDevice2.ProtectDiv.ShiftX + clsDevice2.ProtectDiv.Length);
                            strY2 = System.Convert.ToString(clsDevice2.ProtectDiv.ShiftY);
                            CreateLineInFrame_Fun(strFileNameTmp, strX1 + "," + strY1 + "," + strX2 + "," + strY2);
                        }
                        else
                        {
                            //不是同一行
                            clsDevice1 = cls_PosXY_Device;
                        }
                    }
                }
            }
            catch (Exception myException)
            {
                return Cls_Public2.ExceptionHandle_Fun(myException);
            }
            return Cls_Public.strOK;
        }

    }
}
