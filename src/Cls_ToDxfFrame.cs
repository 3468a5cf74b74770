/*
 * Builds DXF drawing data for every frame in Cls_Public.arrProFrameList, using drawing helpers
 * inherited from Cls_ToDxf. For each frame, the frame XML itself is drawn and its Device elements
 * are parsed into Cls_PosXY_Device records. Each device's module XML is then found through
 * Cls_ToPublic.GetDevicePath and drawn at an offset from the frame position. Everything goes into
 * the inherited arrDxfOutputList, which DxfFormatInfoToFile2_Fun writes once after all frames are
 * done.
 */
using System;
using System.Collections;
using System.Xml;
using System.Windows;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace oneKeyOK
{
    public class Cls_ToDxfFrame:Cls_ToDxf
    {
        public Cls_ToDxfFrame()
        { }
        public string FrameOutput_Fun()
        {
            try
            {
                // All frames of one call build up in this inherited list, which is written once at
                // the end; clearing it keeps data from an earlier call out of this output.
                arrDxfOutputList.Clear();
                Cls_Frame cls_Frame = new Cls_Frame();
                cls_Frame.GetProFrameList_Fun();

                string strXmlPath = "";                                 //输出XML文件名
                ArrayList arrPosDevice_xy = new ArrayList();            
                XmlDocument xmlPosSheet = new XmlDocument();
                XmlNodeList nl_PosDevice;
                Cls_PosXY_Device xy_PosDevice;
                string strProtectDiv;                               //赋值用
                string[] separator1 = new string[] { "," };
                string strBodyDiv;                                  //赋值用
                string[] separator2 = new string[] { "," };

                foreach (Cls_ProFrameIndex variable in Cls_Public.arrProFrameList)
                {
                    strXmlPath = Cls_Path.ProOutputFramePathFinal + variable.FileName + ".xml";
                    // The frame's own drawing is placed at the frame's PosX/PosY; the same XML is
                    // then loaded again below to read its device list.
                    ReadXml_Fun(strXmlPath, Convert.ToSingle(variable.PosX), Convert.ToSingle(variable.PosY));       //画框线

                    arrPosDevice_xy.Clear();
                    xmlPosSheet.Load(strXmlPath);
                    // Each Device element holds two six-field attributes, ProtectDiv and BodyDiv,
                    // read as X1, X2, Y1, Y2, ShiftX, ShiftY. Fewer than six fields throw and end
                    // the whole export.
                    nl_PosDevice = xmlPosSheet.SelectNodes("Module/DeviceList/Device");
                    foreach (System.Xml.XmlElement el in nl_PosDevice)
                    {
                        xy_PosDevice = new Cls_PosXY_Device();

                        xy_PosDevice.Order = el.GetAttribute("Order");
                        strProtectDiv = el.GetAttribute("ProtectDiv");
                        string[] dataPro = strProtectDiv.Split(separator1, StringSplitOptions.None);
                        xy_PosDevice.ProtectDiv.X1 = Convert.ToSingle(dataPro[0]);
                        xy_PosDevice.ProtectDiv.X2 = Convert.ToSingle(dataPro[1]);
                        xy_PosDevice.ProtectDiv.Y1 = Convert.ToSingle(dataPro[2]);
                        xy_PosDevice.ProtectDiv.Y2 = Convert.ToSingle(dataPro[3]);
                        xy_PosDevice.ProtectDiv.ShiftX = Convert.ToSingle(dataPro[4]);
                        xy_PosDevice.ProtectDiv.ShiftY = Convert.ToSingle(dataPro[5]);
                        // Length and Width are the X and Y spans of the protect area; for example,
                        // X1 10 and X2 60 give Length 50.
                        xy_PosDevice.ProtectDiv.Length = xy_PosDevice.ProtectDiv.X2 - xy_PosDevice.ProtectDiv.X1;
                        xy_PosDevice.ProtectDiv.Width = xy_PosDevice.ProtectDiv.Y2 - xy_PosDevice.ProtectDiv.Y1;

                        strBodyDiv = el.GetAttribute("BodyDiv");
                        string[] dataBody = strBodyDiv.Split(separator2, StringSplitOptions.None);
                        xy_PosDevice.BodyDiv.X1 = Convert.ToSingle(dataBody[0]);
                        xy_PosDevice.BodyDiv.X2 = Convert.ToSingle(dataBody[1]);
                        xy_PosDevice.BodyDiv.Y1 = Convert.ToSingle(dataBody[2]);
                        xy_PosDevice.BodyDiv.Y2 = Convert.ToSingle(dataBody[3]);
                        xy_PosDevice.BodyDiv.ShiftX = Convert.ToSingle(dataBody[4]);
                        xy_PosDevice.BodyDiv.ShiftY = Convert.ToSingle(dataBody[5]);

                        xy_PosDevice.Type = el.GetAttribute("Type");
                        xy_PosDevice.DeviceID = el.InnerText;

                        arrPosDevice_xy.Add(xy_PosDevice);
                    }

                    foreach (Cls_PosXY_Device variable2 in arrPosDevice_xy)
                    {
                        string strPath = "";                    //输出XML路径
                        string strDeviceI = "";                 //输出的模块ID
                        Cls_ToPublic cls_ToPublic = new Cls_ToPublic();
                        // Maps the device Type to its output directory; FrameReserved and
                        // EmptyPlace map to the marker "continue".
                        strPath = cls_ToPublic.GetDevicePath(variable2.Type);

                        /*20130627 strPath中包含continue字符无需进行处理---06271933*/
                        if (strPath == "continue")
                        {
                            continue;
                        }

                        if (variable2.Type == "SX" || variable2.Type == "PX")
                        {
                            string[] separator3 = new string[] { "." };
                            // An SX or PX DeviceID holds a file name and a region ID separated by
                            // a dot. For example, "SX3.2" reads SX3.xml and draws region 2; an ID
                            // without a dot throws on deviceID[1].
                            string[] deviceID = variable2.DeviceID.Split(separator3, StringSplitOptions.None);
                            strPath = strPath + deviceID[0] + ".xml";
                            strDeviceI = deviceID[1];
                        }
                        else
                        {
                            strPath = strPath + variable2.DeviceID + ".xml";
                        }

                        #region 计算主元件ShiftX、ShiftY20130511
                        float X1 = 0;
                        float Y1 = 0;
                        float X2 = 0;
                        float Y2 = 0;
                        X1 = Convert.ToSingle(variable.PosX) + variable2.ProtectDiv.X1;    //相对于图框的坐标
                        Y1 = Convert.ToSingle(variable.PosY) + variable2.ProtectDiv.Y1;
                        X2 = X1 + variable2.ProtectDiv.Length;
                        Y2 = Y1 + variable2.ProtectDiv.Width;

                        // The device origin is the frame position plus both Shift offsets. For
                        // example, PosX 100, ProtectDiv ShiftX 10 and BodyDiv ShiftX 2.5 give X1 =
                        // 112.5.
                        X1 = Convert.ToSingle(variable.PosX) + variable2.ProtectDiv.ShiftX + variable2.BodyDiv.ShiftX;
                        Y1 = Convert.ToSingle(variable.PosY) + variable2.ProtectDiv.ShiftY + variable2.BodyDiv.ShiftY;
                        #endregion

                        if (variable2.Type == "SX" || variable2.Type == "PX")
                        {
                            // SX/PX files are drawn only for the chosen region and channel, while
                            // other types draw every label in their file.
                            ReadXmlForSX_Fun(strPath, strDeviceI, X1, Y1);
                        }
                        else
                        {
                            ReadXml_Fun(strPath, X1, Y1);
                        }
                    }
                }

                // Writes everything gathered for all frames in one step, so an exception anywhere
                // above returns before this call writes anything.
                DxfFormatInfoToFile2_Fun();

            }
            catch (Exception exc)
            {
                return (Cls_Public2.ExceptionHandle_Fun(exc));
            }
            return "OK";
        }
    }
}
