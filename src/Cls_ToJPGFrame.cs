/*
 * Draws one JPEG per frame in Cls_Public.arrProFrameList, reusing the label and drawing methods of
 * Cls_ToJPG. Each frame clears the inherited command list and draws its own XML at origin (0, 0).
 * It then draws every listed device's module XML at that device's shift offsets and writes the
 * commands to a numbered JPG file. Devices are resolved and skipped exactly as in the DXF frame
 * export, but coordinates are relative to the frame rather than to its PosX/PosY.
 */
using System;
using System.Collections;
using System.Xml;
using System.Windows;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace oneKeyOK
{
    public class Cls_ToJPGFrame:Cls_ToJPG
    {
        public Cls_ToJPGFrame()
        {
        }
        public string FrameOutput_Fun()
        {
            try
            {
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
                    // Clearing per frame keeps each image limited to one frame's commands.
                    arrJPGOutputList.Clear();                                           //Cls_ToJPGFrame所拥有的Cls_ToJPG中声明的数组

                    strXmlPath = Cls_Path.ProOutputFramePathFinal + variable.FileName + ".xml";
                    // The frame is drawn at (0, 0), so frame PosX/PosY play no part in the image.
                    ReadXml_Fun(strXmlPath, 0, 0);

                    arrPosDevice_xy.Clear();                                //Cls_ToJPGFrame所拥有的数组
                    xmlPosSheet.Load(strXmlPath);
                    nl_PosDevice = xmlPosSheet.SelectNodes("Module/DeviceList/Device");
                    foreach (System.Xml.XmlElement el in nl_PosDevice)
                    {
                        xy_PosDevice = new Cls_PosXY_Device();

                        xy_PosDevice.Order = el.GetAttribute("Order");
                        strProtectDiv = el.GetAttribute("ProtectDiv");
                        // Only fields 4 and 5 (ShiftX, ShiftY) are read, but each attribute still
                        // needs six comma fields or the whole export stops.
                        string[] dataPro = strProtectDiv.Split(separator1, StringSplitOptions.None);
                        xy_PosDevice.ProtectDiv.ShiftX = Convert.ToSingle(dataPro[4]);
                        xy_PosDevice.ProtectDiv.ShiftY = Convert.ToSingle(dataPro[5]);

                        strBodyDiv = el.GetAttribute("BodyDiv");
                        string[] dataBody = strBodyDiv.Split(separator2, StringSplitOptions.None);
                        xy_PosDevice.BodyDiv.ShiftX = Convert.ToSingle(dataBody[4]);
                        xy_PosDevice.BodyDiv.ShiftY = Convert.ToSingle(dataBody[5]);

                        xy_PosDevice.Type = el.GetAttribute("Type");
                        xy_PosDevice.DeviceID = el.InnerText;

                        arrPosDevice_xy.Add(xy_PosDevice);
                    }

                    foreach (Cls_PosXY_Device variable2 in arrPosDevice_xy)
                    {
                        string strPath = "";                //输出XML路径
                        string strDeviceI = "";             //输出的模块ID
                        Cls_ToPublic cls_ToPublic = new Cls_ToPublic();
                        strPath = cls_ToPublic.GetDevicePath(variable2.Type);

                        /*20130627 strPath中包含continue字符无需进行处理---06271933*/
                        if (strPath == "continue")
                        {
                            continue;
                        }

                        if (variable2.Type == "SX" || variable2.Type == "PX")
                        {
                            string[] separator3 = new string[] { "." };
                            // Example: DeviceID "PX1.4" reads PX1.xml and draws region/channel 4.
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
                        // Example: ProtectDiv ShiftX 20 and BodyDiv ShiftX 5 put the device at x
                        // 25 model units, which is 250 pixels on the canvas.
                        X1 = variable2.ProtectDiv.ShiftX + variable2.BodyDiv.ShiftX; //视为图框的中心点
                        Y1 = variable2.ProtectDiv.ShiftY + variable2.BodyDiv.ShiftY;
                        #endregion

                        if (variable2.Type == "SX" || variable2.Type == "PX")
                        {
                            ReadXmlForSX_Fun(strPath, strDeviceI, X1, Y1);
                        }
                        else
                        {
                            ReadXml_Fun(strPath, X1, Y1);
                        }
                    }
                    //输出此元件模块组的jpg图元文件，假设变量是图框的FileName元素，则要依次遍历该框类型对应的所有元件子模块，将所有子模块的信息都导出。---06241946
                    this.JPGInfoToFile_Fun(Cls_Path.ProOutputFilePathFinal + "接线图纸JPG格式" + variable.Order.ToString());
                }
            }
            catch (Exception exc)
            {
                return (Cls_Public2.ExceptionHandle_Fun(exc));
            }
            return ("OK");
        }
    }
}
