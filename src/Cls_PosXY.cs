/*
 * Reads device-design and frame-layout XML into Cls_PosXY_Device and Cls_PosXY_Frame rectangles,
 * and writes placed devices back into frame files. Device geometry comes from scanning
 * comma-separated coordinates in element text for minimum and maximum values. This gives a body
 * rectangle and an enclosing protect rectangle, which are then moved so the protect rectangle
 * starts at the origin, with the body's offset kept in BodyDiv.ShiftX/ShiftY. Frame files keep
 * Module/DeviceList/Device elements whose ProtectDiv and BodyDiv attributes hold six values in the
 * order X1,X2,Y1,Y2,ShiftX,ShiftY. DeviceToFrame_Fun and DeviceToFrame2_Fun write that format and
 * GetFrameDeviceList_Fun reads it back. Each method returns "OK" on success, or a message string
 * on failure instead of a partial result.
 */
using System;
using System.Xml;

namespace oneKeyOK
{
    public class Cls_PosXY
    {
        /// <summary>
        /// Among the shown methods, only CreateFrame_Fun writes to this, setting FilePath to the
        /// new frame's XML path once the frame has been created.
        /// </summary>
        public Cls_PosXY_Frame CurrentFrame = new Cls_PosXY_Frame();
        public Cls_PosXY_Device CurrentDevice = new Cls_PosXY_Device();

        #region pos直写模式
        /// <summary>
        /// Holds the ID attribute strings of Module/Shape/Region elements. GetRegionIDList_Fun
        /// clears it and refills it on each call.
        /// </summary>
        public System.Collections.ArrayList arrRegionIDList = new System.Collections.ArrayList();
        /// <summary>
        /// GetRegionDeviceInfoList_Fun appends one device per region here and nothing in this class
        /// clears it, so results from several design files accumulate unless a caller clears the
        /// list between calls.
        /// </summary>
        public System.Collections.ArrayList arrAllDeviceList = new System.Collections.ArrayList();
        //从一个.xml文件获得设备文件信息，如design.xml
        public string GetDeviceInfo_Fun(string strFileP, Cls_PosXY_Device ClsDevice)
        {
            // Fills ClsDevice.BodyDiv from the BorderLeft/BorderLeftN/BorderRight/BorderRightN
            // elements and ClsDevice.ProtectDiv from all drawn elements, both taken from anywhere
            // in the document. It then moves ProtectDiv to the origin. Any parse or index error
            // falls to the catch, and ClsDevice may then be left partly updated.
            try
            {
                // A missing file returns a fixed message before any XML is loaded, so ClsDevice
                // stays untouched in that case.
                if (System.IO.File.Exists(strFileP) == false)
                {
                    return "要提取信息的设备文件不存在!";
                }
                XmlDocument XmlDoc = new XmlDocument();
                XmlDoc.Load(strFileP); //打开这个文件
                //提取主体部分的矩形范围
                XmlNodeList XmlNL_BorderLeft = XmlDoc.SelectNodes("//BorderLeft");

                // l collects the smallest of the first and third values and r the smallest of the
                // second and fourth values. Both start at 0, so neither can end above 0, even if
                // every border coordinate is positive.
                float l = 0;
                float r = 0;

                foreach (XmlNode xml_Element in XmlNL_BorderLeft)
                {
                    string strValue = xml_Element.InnerText;
                    string[] strarrValue = strValue.Split(',');

                    // Example: text "-12,4,-8,-6" gives l=-12 (from -12; -8 is not smaller) and
                    // r=-6 (4 is not below 0, -6 is). Text with fewer than four values throws
                    // IndexOutOfRange, which is caught below. Convert.ToSingle parses with the
                    // current culture's number format.
                    if (Convert.ToSingle(strarrValue[0]) < l)
                        l = Convert.ToSingle(strarrValue[0]);
                    if (Convert.ToSingle(strarrValue[1]) < r)
                        r = Convert.ToSingle(strarrValue[1]);

                    if (Convert.ToSingle(strarrValue[2]) < l)
                        l = Convert.ToSingle(strarrValue[2]);
                    if (Convert.ToSingle(strarrValue[3]) < r)
                        r = Convert.ToSingle(strarrValue[3]);
                }

                ClsDevice.BodyDiv.X1 = l;
                ClsDevice.BodyDiv.Y1 = r;
                XmlNodeList XmlNL_BorderLeftN = XmlDoc.SelectNodes("//BorderLeftN");
                float ln = 0;
                float rn = 0;
                foreach (XmlNode xml_Element in XmlNL_BorderLeftN)
                {
                    string strValue = xml_Element.InnerText;
                    string[] strarrValue = strValue.Split(',');
                    if (Convert.ToSingle(strarrValue[0]) < ln)
                        ln = Convert.ToSingle(strarrValue[0]);
                    if (Convert.ToSingle(strarrValue[1]) < rn)
                        rn = Convert.ToSingle(strarrValue[1]);

                    if (Convert.ToSingle(strarrValue[2]) < ln)
                        ln = Convert.ToSingle(strarrValue[2]);
                    if (Convert.ToSingle(strarrValue[3]) < rn)
                        rn = Convert.ToSingle(strarrValue[3]);
                }
                // The body's left/top corner is the smaller of the BorderLeft and BorderLeftN
                // minimums, so either kind of element can push it further out.
                ClsDevice.BodyDiv.X1 = Math.Min(l, ln);
                ClsDevice.BodyDiv.Y1 = Math.Min(r, rn);

                // Mirror of the left-border scan: rl takes the largest first/third value and rr
                // the largest second/fourth value. Both start at 0, so the far corner is never
                // below 0.
                XmlNodeList XmlNL_BorderRight = XmlDoc.SelectNodes("//BorderRight");
                float rl = 0;
                float rr = 0;
                foreach (XmlNode xml_Element in XmlNL_BorderRight)
                {
                    string strValue = xml_Element.InnerText;
                    string[] strarrValue = strValue.Split(',');
                    if (Convert.ToSingle(strarrValue[0]) > rl)
                        rl = Convert.ToSingle(strarrValue[0]);
                    if (Convert.ToSingle(strarrValue[1]) > rr)
                        rr = Convert.ToSingle(strarrValue[1]);

                    if (Convert.ToSingle(strarrValue[2]) > rl)
                        rl = Convert.ToSingle(strarrValue[2]);
                    if (Convert.ToSingle(strarrValue[3]) > rr)
                        rr = Convert.ToSingle(strarrValue[3]);
                }
                ClsDevice.BodyDiv.X2 = rl;
                ClsDevice.BodyDiv.Y2 = rr;
                XmlNodeList XmlNL_BorderRightN = XmlDoc.SelectNodes("//BorderRightN");
                float lrn = 0;
                float rrn = 0;
                foreach (XmlNode xml_Element in XmlNL_BorderRightN)
                {
                    string strValue = xml_Element.InnerText;
                    string[] strarrValue = strValue.Split(',');
                    if (Convert.ToSingle(strarrValue[0]) > lrn)
                        lrn = Convert.ToSingle(strarrValue[0]);
                    if (Convert.ToSingle(strarrValue[1]) > rrn)
                        rrn = Convert.ToSingle(strarrValue[1]);

                    if (Convert.ToSingle(strarrValue[2]) > lrn)
                        lrn = Convert.ToSingle(strarrValue[2]);
                    if (Convert.ToSingle(strarrValue[3]) > rrn)
                        rrn = Convert.ToSingle(strarrValue[3]);
                }
                // The far corner is the larger of the BorderRight and BorderRightN maximums.
                // Because X1/Y1 are at most 0 and X2/Y2 at least 0, the body rectangle always
                // spans the origin.
                ClsDevice.BodyDiv.X2 = Math.Max(rl, lrn);
                ClsDevice.BodyDiv.Y2 = Math.Max(rr, rrn);

                // Example: X1=-10, X2=30, Y1=-5, Y2=15 gives Length 40 and Width 20.
                ClsDevice.BodyDiv.Length = ClsDevice.BodyDiv.X2 - ClsDevice.BodyDiv.X1;
                ClsDevice.BodyDiv.Width = ClsDevice.BodyDiv.Y2 - ClsDevice.BodyDiv.Y1;
                //提取保护矩形范围
                float p1x = 0;
                // The protect bounding box also starts at (0,0), so like the body it always
                // contains the origin, whatever the drawn elements hold.
                float p1y = 0;
                float p2x = 0;
                float p2y = 0;

                // Label elements contribute only their first pair of values as one point (x at
                // index 0, y at index 1).
                XmlNodeList XmlNL_Label = XmlDoc.SelectNodes("//Label");
                foreach (System.Xml.XmlNode xml_Element in XmlNL_Label)
                {
                    string strValue = xml_Element.InnerText;
                    string[] strarrValue = strValue.Split(',');

                    if (Convert.ToSingle(strarrValue[0]) < p1x)
                        p1x = Convert.ToSingle(strarrValue[0]);
                    if (Convert.ToSingle(strarrValue[1]) < p1y)
                        p1y = Convert.ToSingle(strarrValue[1]);

                    if (Convert.ToSingle(strarrValue[0]) > p2x)
                        p2x = Convert.ToSingle(strarrValue[0]);
                    if (Convert.ToSingle(strarrValue[1]) > p2y)
                        p2y = Convert.ToSingle(strarrValue[1]);
                }
                // Line elements contribute both end points: (index 0, index 1) and (index 2, index
                // 3). The name test matches only elements named exactly Line, not LineN or
                // LeftLine.
                XmlNodeList XmlNL_Line = XmlDoc.SelectNodes("//Line");
                foreach (System.Xml.XmlNode xml_Element in XmlNL_Line)
                {
                    string strValue = xml_Element.InnerText;
                    string[] strarrValue = strValue.Split(',');

                    if (Convert.ToSingle(strarrValue[0]) < p1x)
                        p1x = Convert.ToSingle(strarrValue[0]);
                    if (Convert.ToSingle(strarrValue[1]) < p1y)
                        p1y = Convert.ToSingle(strarrValue[1]);

                    if (Convert.ToSingle(strarrValue[0]) > p2x)
                        p2x = Convert.ToSingle(strarrValue[0]);
                    if (Convert.ToSingle(strarrValue[1]) > p2y)
                        p2y = Convert.ToSingle(strarrValue[1]);

                    if (Convert.ToSingle(strarrValue[2]) < p1x)
                        p1x = Convert.ToSingle(strarrValue[2]);
                    if (Convert.ToSingle(strarrValue[3]) < p1y)
                        p1y = Convert.ToSingle(strarrValue[3]);

                    if (Convert.ToSingle(strarrValue[2]) > p2x)
                        p2x = Convert.ToSingle(strarrValue[2]);
                    if (Convert.ToSingle(strarrValue[3]) > p2y)
                        p2y = Convert.ToSingle(strarrValue[3]);
                }
                // SN, LeftLine, RightLine and PosID elements are each treated as a single point
                // from their first two values, just as Label is.
                XmlNodeList XmlNL_SN = XmlDoc.SelectNodes("//SN");
                foreach (System.Xml.XmlNode xml_Element in XmlNL_SN)
                {
                    string strValue = xml_Element.InnerText;
                    string[] strarrValue = strValue.Split(',');

                    if (Convert.ToSingle(strarrValue[0]) < p1x)
                        p1x = Convert.ToSingle(strarrValue[0]);
                    if (Convert.ToSingle(strarrValue[1]) < p1y)
                        p1y = Convert.ToSingle(strarrValue[1]);

                    if (Convert.ToSingle(strarrValue[0]) > p2x)
                        p2x = Convert.ToSingle(strarrValue[0]);
                    if (Convert.ToSingle(strarrValue[1]) > p2y)
                        p2y = Convert.ToSingle(strarrValue[1]);
                }

                XmlNodeList XmlNL_LeftLine = XmlDoc.SelectNodes("//LeftLine");
                foreach (System.Xml.XmlNode xml_Element in XmlNL_LeftLine)
                {
                    string strValue = xml_Element.InnerText;
                    string[] strarrValue = strValue.Split(',');

                    if (Convert.ToSingle(strarrValue[0]) < p1x)
                        p1x = Convert.ToSingle(strarrValue[0]);
                    if (Convert.ToSingle(strarrValue[1]) < p1y)
                        p1y = Convert.ToSingle(strarrValue[1]);

                    if (Convert.ToSingle(strarrValue[0]) > p2x)
                        p2x = Convert.ToSingle(strarrValue[0]);
                    if (Convert.ToSingle(strarrValue[1]) > p2y)
                        p2y = Convert.ToSingle(strarrValue[1]);
                }
                XmlNodeList XmlNL_RightLine = XmlDoc.SelectNodes("//RightLine");
                foreach (System.Xml.XmlNode xml_Element in XmlNL_RightLine)
                {
                    string strValue = xml_Element.InnerText;
                    string[] strarrValue = strValue.Split(',');

                    if (Convert.ToSingle(strarrValue[0]) < p1x)
                        p1x = Convert.ToSingle(strarrValue[0]);
                    if (Convert.ToSingle(strarrValue[1]) < p1y)
                        p1y = Convert.ToSingle(strarrValue[1]);

                    if (Convert.ToSingle(strarrValue[0]) > p2x)
                        p2x = Convert.ToSingle(strarrValue[0]);
                    if (Convert.ToSingle(strarrValue[1]) > p2y)
                        p2y = Convert.ToSingle(strarrValue[1]);
                }
                XmlNodeList XmlNL_PosID = XmlDoc.SelectNodes("//PosID");
                foreach (System.Xml.XmlNode xml_Element in XmlNL_PosID)
                {
                    string strValue = xml_Element.InnerText;
                    string[] strarrValue = strValue.Split(',');

                    if (Convert.ToSingle(strarrValue[0]) < p1x)
                        p1x = Convert.ToSingle(strarrValue[0]);
                    if (Convert.ToSingle(strarrValue[1]) < p1y)
                        p1y = Convert.ToSingle(strarrValue[1]);

                    if (Convert.ToSingle(strarrValue[0]) > p2x)
                        p2x = Convert.ToSingle(strarrValue[0]);
                    if (Convert.ToSingle(strarrValue[1]) > p2y)
                        p2y = Convert.ToSingle(strarrValue[1]);
                }
                //Protect取两者最大值
                ClsDevice.ProtectDiv.X1 = p1x;
                // The scanned box is then widened wherever the body sticks out, so ProtectDiv ends
                // up containing BodyDiv on all four sides.
                ClsDevice.ProtectDiv.Y1 = p1y;
                ClsDevice.ProtectDiv.X2 = p2x;
                ClsDevice.ProtectDiv.Y2 = p2y;
                // Example: a scanned protect x-range of -8..35 with a body x-range of -10..30
                // becomes -10..35.
                if (ClsDevice.ProtectDiv.X1 > ClsDevice.BodyDiv.X1)
                    ClsDevice.ProtectDiv.X1 = ClsDevice.BodyDiv.X1;
                if (ClsDevice.ProtectDiv.X2 < ClsDevice.BodyDiv.X2)
                    ClsDevice.ProtectDiv.X2 = ClsDevice.BodyDiv.X2;
                if (ClsDevice.ProtectDiv.Y1 > ClsDevice.BodyDiv.Y1)
                    ClsDevice.ProtectDiv.Y1 = ClsDevice.BodyDiv.Y1;
                if (ClsDevice.ProtectDiv.Y2 < ClsDevice.BodyDiv.Y2)
                    ClsDevice.ProtectDiv.Y2 = ClsDevice.BodyDiv.Y2;

                // Length and Width are taken here, before the move to the origin, and the later
                // X2/Y2 rewrite gives the same spans.
                ClsDevice.ProtectDiv.Length = ClsDevice.ProtectDiv.X2 - ClsDevice.ProtectDiv.X1;
                ClsDevice.ProtectDiv.Width = ClsDevice.ProtectDiv.Y2 - ClsDevice.ProtectDiv.Y1;

                //设备编辑器中，从XML获取到的坐标可能为负数，写入frame中要将坐标系平移到正数轴
                ClsDevice.BodyDiv.ShiftX = Math.Abs(ClsDevice.ProtectDiv.X1);
                // The body's offset inside the protect rectangle is the distance from the protect
                // corner to the origin. Example: ProtectDiv.X1=-15 gives ShiftX=15. BodyDiv keeps
                // its unshifted coordinates.
                ClsDevice.BodyDiv.ShiftY = Math.Abs(ClsDevice.ProtectDiv.Y1);

                // X1 is at most 0 and X2 at least 0, so |X2|+|X1| equals X2-X1. Example: -15..35
                // becomes X2=50, which matches Length.
                ClsDevice.ProtectDiv.X2 = Math.Abs(ClsDevice.ProtectDiv.X2) + Math.Abs(ClsDevice.ProtectDiv.X1);
                ClsDevice.ProtectDiv.Y2 = Math.Abs(ClsDevice.ProtectDiv.Y2) + Math.Abs(ClsDevice.ProtectDiv.Y1);

                // The protect rectangle is now anchored at (0,0) and spans (0,0)-(Length,Width),
                // with no shift of its own.
                ClsDevice.ProtectDiv.X1 = 0;
                ClsDevice.ProtectDiv.Y1 = 0;

                ClsDevice.ProtectDiv.ShiftX = 0;
                ClsDevice.ProtectDiv.ShiftY = 0;
            }
            catch (Exception exp)
            {
                // Cls_Public2.ExceptionHandle_Fun turns the exception into the returned string, so
                // callers tell success only by comparing the result with "OK".
                return Cls_Public2.ExceptionHandle_Fun(exp);
            }

            return "OK";
        }
        //从一个.xml文件获得Frame信息
        public string GetFrameInfo_Fun(string strFileP, Cls_PosXY_Frame ClsPosXYFrame)
        {
            // FilePath is set before the try block, so it keeps the requested path even when
            // loading fails.
            ClsPosXYFrame.FilePath = strFileP;
            try
            {
                // No File.Exists check is made here. A missing file makes Load throw, and the
                // catch turns that into the returned message.
                XmlDocument XmlDoc = new XmlDocument();
                XmlDoc.Load(strFileP);

                // DrawingSize is read from a fixed absolute path as "length*width". Example:
                // "210*297" gives Length 210 and Width 297. If the node is absent, Length and
                // Width keep whatever values the object already had.
                XmlNode xml_DrawingSize = XmlDoc.SelectSingleNode("/Module/Info/DrawingSize");
                if (xml_DrawingSize != null)
                {
                    string strValue = xml_DrawingSize.InnerText;
                    string[] strarrValue = strValue.Split('*');
                    ClsPosXYFrame.Length = Convert.ToSingle(strarrValue[0]);
                    ClsPosXYFrame.Width = Convert.ToSingle(strarrValue[1]);
                }

                // The frame rectangle is always anchored at (0,0) and spans its Length and Width.
                ClsPosXYFrame.X1 = 0;
                ClsPosXYFrame.Y1 = 0;
                ClsPosXYFrame.X2 = ClsPosXYFrame.Length;
                ClsPosXYFrame.Y2 = ClsPosXYFrame.Width;
            }
            catch (Exception exp)
            {
                return Cls_Public2.ExceptionHandle_Fun(exp);
            }
            return "OK";
        }
        //从一个.xml文件获得Frame中的设备列表信息
        public string GetFrameDeviceList_Fun(string strFileP, Cls_PosXY_Frame ClsPosXYFrame)
        {
            // FilePath is recorded even if the existence check below fails.
            ClsPosXYFrame.FilePath = strFileP;
            try
            {

                if (System.IO.File.Exists(strFileP) == false)
                {
                    return "要提取信息的Frame文件不存在!";
                }

                // The list is emptied only after the file is known to exist, so a missing file
                // leaves the previous device list in place.
                ClsPosXYFrame.arrDeviceList.Clear();

                XmlDocument XmlDoc = new XmlDocument();
                XmlDoc.Load(strFileP);
                //提取当前Frame中所有排版完成的设备
                XmlNodeList XmlNL_Book = XmlDoc.SelectNodes("Module/DeviceList/Device");
                // Each Device element under the root Module/DeviceList becomes a new
                // Cls_PosXY_Device, added in document order.
                foreach (System.Xml.XmlElement xml_Element in XmlNL_Book)
                {
                    Cls_PosXY_Device ClsDeviceNew = new Cls_PosXY_Device();
                    // Order is kept as the attribute string. GetAttribute returns an empty string
                    // when the attribute is missing.
                    ClsDeviceNew.Order = xml_Element.GetAttribute("Order");

                    // The six values come in the order X1,X2,Y1,Y2,ShiftX,ShiftY, which is the
                    // layout DeviceToFrame_Fun writes. This differs from the x,y pairs in design
                    // files. Fewer than six values throws, and the catch handles it.
                    string strValue = xml_Element.GetAttribute("ProtectDiv");
                    string[] strarrValue = strValue.Split(',');

                    ClsDeviceNew.ProtectDiv.X1 = Convert.ToSingle(strarrValue[0]);
                    ClsDeviceNew.ProtectDiv.X2 = Convert.ToSingle(strarrValue[1]);
                    ClsDeviceNew.ProtectDiv.Y1 = Convert.ToSingle(strarrValue[2]);
                    ClsDeviceNew.ProtectDiv.Y2 = Convert.ToSingle(strarrValue[3]);
                    ClsDeviceNew.ProtectDiv.ShiftX = Convert.ToSingle(strarrValue[4]);
                    ClsDeviceNew.ProtectDiv.ShiftY = Convert.ToSingle(strarrValue[5]);

                    // Length and Width are not stored in the frame file and are rebuilt from the
                    // corners here.
                    ClsDeviceNew.ProtectDiv.Length = ClsDeviceNew.ProtectDiv.X2 - ClsDeviceNew.ProtectDiv.X1;
                    ClsDeviceNew.ProtectDiv.Width = ClsDeviceNew.ProtectDiv.Y2 - ClsDeviceNew.ProtectDiv.Y1;


                    string strValue2 = xml_Element.GetAttribute("BodyDiv");
                    string[] strarrValue2 = strValue2.Split(',');

                    ClsDeviceNew.BodyDiv.X1 = Convert.ToSingle(strarrValue2[0]);
                    ClsDeviceNew.BodyDiv.X2 = Convert.ToSingle(strarrValue2[1]);
                    ClsDeviceNew.BodyDiv.Y1 = Convert.ToSingle(strarrValue2[2]);
                    ClsDeviceNew.BodyDiv.Y2 = Convert.ToSingle(strarrValue2[3]);
                    ClsDeviceNew.BodyDiv.ShiftX = Convert.ToSingle(strarrValue2[4]);
                    ClsDeviceNew.BodyDiv.ShiftY = Convert.ToSingle(strarrValue2[5]);

                    ClsDeviceNew.BodyDiv.Length = ClsDeviceNew.BodyDiv.X2 - ClsDeviceNew.BodyDiv.X1;
                    ClsDeviceNew.BodyDiv.Width = ClsDeviceNew.BodyDiv.Y2 - ClsDeviceNew.BodyDiv.Y1;

                    ClsDeviceNew.Type = xml_Element.GetAttribute("Type");

                    // The element's text content is the device ID.
                    ClsDeviceNew.DeviceID = xml_Element.InnerText;

                    // If a later element fails to parse, the devices already added stay in
                    // arrDeviceList, and the call returns the error text.
                    ClsPosXYFrame.arrDeviceList.Add(ClsDeviceNew);
                }
            }
            catch (Exception exp)
            {
                return Cls_Public2.ExceptionHandle_Fun(exp);
            }

            return "OK";
        }
        //创建一个新的Frame文件
        public string CreateFrame_Fun(string strTypeP, string strPicContentP, Cls_PosXY_Frame ClsPosXYFrame)
        {

            try
            {
                // The project frame list XML is created with a FrameList root the first time,
                // before Cls_Frame reads it.
                if (System.IO.File.Exists(Cls_Path.ProFrameListPathFinal) == false)
                {
                    Cls_XML.CreateXML_Fun(Cls_Path.ProFrameListPathFinal, "FrameList");
                }

                Cls_Frame ClsFrame = new Cls_Frame();
                ClsFrame.GetProFrameList_Fun();

                // The new frame number is one more than the count of Cls_Public.arrProFrameList
                // read right after GetProFrameList_Fun. Example: 3 listed frames give "Frame4" and
                // path ProOutputFramePathFinal + "Frame4.xml".
                string strFrameOrder = (Cls_Public.arrProFrameList.Count + 1).ToString();
                string strFrameName = "Frame" + strFrameOrder;
                string strFramePath = Cls_Path.ProOutputFramePathFinal + strFrameName + ".xml";

                // The same name is passed to CreateFrameFile_Fun and to the list entry, so the
                // path computed above lines up with both.
                ClsFrame.CreateFrameFile_Fun(strFrameName);
                float l = Cls_Public.FrameSelected.FrameDrawingSize_Length;
                float w = Cls_Public.FrameSelected.FrameDrawingSize_Width;
                // The list entry places the frame at "0","0", uses the selected frame's drawing
                // length and width, and records strTypeP and strPicContentP. ClsPosXYFrame is not
                // used.
                ClsFrame.CreateProFrameList_Fun("0", "0", l.ToString(), w.ToString(), strTypeP, "Frame" + strFrameOrder, strPicContentP);

                // CurrentFrame is repointed only after every step above succeeded. On an exception
                // it keeps its old path.
                CurrentFrame.FilePath = strFramePath;
            }
            catch (Exception exp)
            {
                return Cls_Public2.ExceptionHandle_Fun(exp);
            }
            return "OK";
        }
        //将一个Device写入某Frame
        public string DeviceToFrame_Fun(string strFileP, Cls_PosXY_Device ClsDevice)
        {
            try
            {
                if (System.IO.File.Exists(strFileP) == false)
                {
                    return "要写入的Frame文件不存在!";
                }

                // The new device's Order is one more than the last Device element's Order, or 1
                // when DeviceList is empty.
                int iLastOrder = 0;

                XmlDocument XmlDoc = new XmlDocument();
                XmlDoc.Load(strFileP);
                // last() picks the last Device in document order, not the one with the largest
                // Order value.
                XmlNode xml_Element = XmlDoc.SelectSingleNode("Module/DeviceList/Device[last()]");
                if (xml_Element == null)
                {
                    iLastOrder = 1;
                }
                else
                {
                    // Convert.ToInt16 limits Order to 32767. A missing Order attribute gives a
                    // null reference, and a non-numeric value gives a format error. The catch
                    // handles each of these.
                    iLastOrder = Convert.ToInt16(xml_Element.Attributes["Order"].Value) + 1;
                }

                // The file must already have a Module/DeviceList element. Otherwise this is null
                // and AppendChild throws into the catch.
                System.Xml.XmlElement xml_DeviceListElement = (System.Xml.XmlElement)XmlDoc.SelectSingleNode("Module/DeviceList");
                System.Xml.XmlElement xml_DeviceElement = XmlDoc.CreateElement("element", "Device", "");

                xml_DeviceElement.SetAttribute("Order", iLastOrder.ToString());

                // The value order X1,X2,Y1,Y2,ShiftX,ShiftY is what GetFrameDeviceList_Fun expects
                // when it splits this attribute. Numbers are written with float.ToString in the
                // current culture.
                string strValue = ClsDevice.ProtectDiv.X1.ToString();
                strValue = strValue + "," + ClsDevice.ProtectDiv.X2.ToString();
                strValue = strValue + "," + ClsDevice.ProtectDiv.Y1.ToString();
                strValue = strValue + "," + ClsDevice.ProtectDiv.Y2.ToString();
                strValue = strValue + "," + ClsDevice.ProtectDiv.ShiftX.ToString();
                strValue = strValue + "," + ClsDevice.ProtectDiv.ShiftY.ToString();
                xml_DeviceElement.SetAttribute("ProtectDiv", strValue);

                string strValue2 = ClsDevice.BodyDiv.X1.ToString();
                strValue2 = strValue2 + "," + ClsDevice.BodyDiv.X2.ToString();
                strValue2 = strValue2 + "," + ClsDevice.BodyDiv.Y1.ToString();
                strValue2 = strValue2 + "," + ClsDevice.BodyDiv.Y2.ToString();
                strValue2 = strValue2 + "," + ClsDevice.BodyDiv.ShiftX.ToString();
                strValue2 = strValue2 + "," + ClsDevice.BodyDiv.ShiftY.ToString();
                xml_DeviceElement.SetAttribute("BodyDiv", strValue2);

                xml_DeviceElement.SetAttribute("Type", ClsDevice.Type);

                xml_DeviceElement.InnerText = ClsDevice.DeviceID;

                // The new element goes after the existing devices, and Save overwrites the frame
                // file in place.
                xml_DeviceListElement.AppendChild(xml_DeviceElement);
                XmlDoc.Save(strFileP);
            }
            catch (Exception exp)
            {
                return Cls_Public2.ExceptionHandle_Fun(exp);
            }

            return "OK";
        }
        //将一组设备写入某Frame
        public string DeviceToFrame2_Fun(string strFileP, System.Collections.ArrayList arr1P)
        {
            try
            {
                if (System.IO.File.Exists(strFileP) == false)
                {
                    return "要写入的Frame文件不存在!";
                }

                // Unlike DeviceToFrame_Fun, this starts from the last Order itself (0 for an empty
                // list) and adds 1 before each device is written.
                int iLastOrder = 0;

                XmlDocument XmlDoc = new XmlDocument();
                XmlDoc.Load(strFileP);
                XmlNode xml_Element = XmlDoc.SelectSingleNode("Module/DeviceList/Device[last()]");
                if (xml_Element == null)
                {
                    iLastOrder = 0;
                }
                else
                {
                    iLastOrder = Convert.ToInt16(xml_Element.Attributes["Order"].Value);
                }

                System.Xml.XmlElement xml_DeviceListElement = (System.Xml.XmlElement)XmlDoc.SelectSingleNode("Module/DeviceList");
                // Every item in arr1P must be a Cls_PosXY_Device. Any other item throws an invalid
                // cast inside the loop.
                foreach (Cls_PosXY_Device ClsDevice in arr1P)
                {
                    // Example: the last existing Order 5 and three devices give Orders 6, 7 and 8,
                    // in the order the ArrayList holds them.
                    iLastOrder = iLastOrder + 1;
                    System.Xml.XmlElement xml_DeviceElement = XmlDoc.CreateElement("element", "Device", "");

                    xml_DeviceElement.SetAttribute("Order", iLastOrder.ToString());

                    string strValue = ClsDevice.ProtectDiv.X1.ToString();
                    strValue = strValue + "," + ClsDevice.ProtectDiv.X2.ToString();
                    strValue = strValue + "," + ClsDevice.ProtectDiv.Y1.ToString();
                    strValue = strValue + "," + ClsDevice.ProtectDiv.Y2.ToString();
                    strValue = strValue + "," + ClsDevice.ProtectDiv.ShiftX.ToString();
                    strValue = strValue + "," + ClsDevice.ProtectDiv.ShiftY.ToString();
                    xml_DeviceElement.SetAttribute("ProtectDiv", strValue);

                    string strValue2 = ClsDevice.BodyDiv.X1.ToString();
                    strValue2 = strValue2 + "," + ClsDevice.BodyDiv.X2.ToString();
                    strValue2 = strValue2 + "," + ClsDevice.BodyDiv.Y1.ToString();
                    strValue2 = strValue2 + "," + ClsDevice.BodyDiv.Y2.ToString();
                    strValue2 = strValue2 + "," + ClsDevice.BodyDiv.ShiftX.ToString();
                    strValue2 = strValue2 + "," + ClsDevice.BodyDiv.ShiftY.ToString();
                    xml_DeviceElement.SetAttribute("BodyDiv", strValue2);

                    xml_DeviceElement.SetAttribute("Type", ClsDevice.Type);
                    xml_DeviceElement.InnerText = ClsDevice.DeviceID;
                    xml_DeviceListElement.AppendChild(xml_DeviceElement);
                }

                // The file is saved once after the loop. A failure on any device therefore leaves
                // the file as it was, while an empty arr1P just re-saves it unchanged.
                XmlDoc.Save(strFileP);
            }
            catch (Exception exp)
            {
                return Cls_Public2.ExceptionHandle_Fun(exp);
            }

            return "OK";
        }
        //从design.xml获取RegionID列表
        public string GetRegionIDList_Fun(string strFileP)
        {
            try
            {
                // The list is cleared before loading, so a failed load leaves it empty rather than
                // holding stale IDs.
                arrRegionIDList.Clear();

                XmlDocument XmlDoc = new XmlDocument();
                XmlDoc.Load(strFileP);
                // Only Region elements directly under the root Module/Shape are listed, in
                // document order.
                XmlNodeList XmlNL_Book = XmlDoc.SelectNodes("Module/Shape/Region");
                string strValue;
                foreach (System.Xml.XmlElement xml_Element in XmlNL_Book)
                {
                    // A Region without an ID attribute adds an empty string, because GetAttribute
                    // returns "" when the attribute is missing.
                    strValue = xml_Element.GetAttribute("ID");
                    arrRegionIDList.Add(strValue);
                }
            }
            catch (Exception exp)
            {
                return Cls_Public2.ExceptionHandle_Fun(exp);
            }

            return "OK";
        }
        //从一个.xml文件Region获取Region内区域设备范围
        public string GetRegionDeviceInfo_Fun(string strFileP, string RegionID, Cls_PosXY_Device ClsRegionDevice)
        {
            // Builds one device for the region RegionID. Its protect x-extent comes from drawn
            // elements across the whole document, and its body comes from that region's own
            // borders. Both rectangles are then moved to the origin in ClsRegionDevice.
            try
            {
                if (System.IO.File.Exists(strFileP) == false)
                {
                    return "要提取信息的设备文件不存在!";
                }

                XmlDocument XmlDoc = new XmlDocument();
                XmlDoc.Load(strFileP); //打开这个文件


                // Only the x-extent is scanned here (p1x as minimum, p2x as maximum, both from 0).
                // The y-extent of the protect rectangle comes later from the body height plus a
                // spacing parameter.
                float p1x = 0;
                float p1y = 0;
                float p2x = 0;
                float p2y = 0;

                // Label contributes only its first value (x). Line, LeftLine, RightLine and LineN
                // contribute their first and third values, the x of both end points.
                XmlNodeList XmlNL_Label = XmlDoc.SelectNodes("//Label");
                foreach (System.Xml.XmlNode xml_Element in XmlNL_Label)
                {
                    string strValue = xml_Element.InnerText;
                    string[] strarrValue = strValue.Split(',');

                    if (Convert.ToSingle(strarrValue[0]) < p1x)
                        p1x = Convert.ToSingle(strarrValue[0]);

                    if (Convert.ToSingle(strarrValue[0]) > p2x)
                        p2x = Convert.ToSingle(strarrValue[0]);
                }
                XmlNodeList XmlNL_Line = XmlDoc.SelectNodes("//Line");
                foreach (System.Xml.XmlNode xml_Element in XmlNL_Line)
                {
                    string strValue = xml_Element.InnerText;
                    string[] strarrValue = strValue.Split(',');

                    if (Convert.ToSingle(strarrValue[0]) < p1x)
                        p1x = Convert.ToSingle(strarrValue[0]);

                    if (Convert.ToSingle(strarrValue[0]) > p2x)
                        p2x = Convert.ToSingle(strarrValue[0]);

                    if (Convert.ToSingle(strarrValue[2]) < p1x)
                        p1x = Convert.ToSingle(strarrValue[2]);

                    if (Convert.ToSingle(strarrValue[2]) > p2x)
                        p2x = Convert.ToSingle(strarrValue[2]);
                }

                XmlNodeList XmlNL_LeftLine = XmlDoc.SelectNodes("//LeftLine");
                foreach (System.Xml.XmlNode xml_Element in XmlNL_LeftLine)
                {
                    string strValue = xml_Element.InnerText;
                    string[] strarrValue = strValue.Split(',');

                    if (Convert.ToSingle(strarrValue[0]) < p1x)
                        p1x = Convert.ToSingle(strarrValue[0]);

                    if (Convert.ToSingle(strarrValue[0]) > p2x)
                        p2x = Convert.ToSingle(strarrValue[0]);

                    if (Convert.ToSingle(strarrValue[2]) < p1x)
                        p1x = Convert.ToSingle(strarrValue[2]);

                    if (Convert.ToSingle(strarrValue[2]) > p2x)
                        p2x = Convert.ToSingle(strarrValue[2]);
                }
                XmlNodeList XmlNL_RightLine = XmlDoc.SelectNodes("//RightLine");
                foreach (System.Xml.XmlNode xml_Element in XmlNL_RightLine)
                {
                    string strValue = xml_Element.InnerText;
                    string[] strarrValue = strValue.Split(',');

                    if (Convert.ToSingle(strarrValue[0]) < p1x)
                        p1x = Convert.ToSingle(strarrValue[0]);

                    if (Convert.ToSingle(strarrValue[0]) > p2x)
                        p2x = Convert.ToSingle(strarrValue[0]);

                    if (Convert.ToSingle(strarrValue[2]) < p1x)
                        p1x = Convert.ToSingle(strarrValue[2]);

                    if (Convert.ToSingle(strarrValue[2]) > p2x)
                        p2x = Convert.ToSingle(strarrValue[2]);
                }
                // //LineN here is document-wide and affects only the shared x-extent. The region's
                // own LineN is read separately below for the body.
                XmlNodeList XmlNL_LineN = XmlDoc.SelectNodes("//LineN");
                foreach (System.Xml.XmlNode xml_Element in XmlNL_LineN)
                {
                    string strValue = xml_Element.InnerText;
                    string[] strarrValue = strValue.Split(',');

                    if (Convert.ToSingle(strarrValue[0]) < p1x)
                        p1x = Convert.ToSingle(strarrValue[0]);

                    if (Convert.ToSingle(strarrValue[0]) > p2x)
                        p2x = Convert.ToSingle(strarrValue[0]);

                    if (Convert.ToSingle(strarrValue[2]) < p1x)
                        p1x = Convert.ToSingle(strarrValue[2]);

                    if (Convert.ToSingle(strarrValue[2]) > p2x)
                        p2x = Convert.ToSingle(strarrValue[2]);
                }

                // Only X1 and X2 of ProtectDiv are set from the scan. ShiftY below is measured
                // against ProtectDiv.Y1 as ClsRegionDevice held it on entry.
                ClsRegionDevice.ProtectDiv.X1 = p1x;
                ClsRegionDevice.ProtectDiv.X2 = p2x;

                //在Protect x方向相同的情况下 body矩形范围以Region内部为准
                XmlNodeList XmlNL_BorderLeft = XmlDoc.SelectNodes("Module/Shape/Region[@ID='" + RegionID + "']/BorderLeft");

                // Same min rule as in GetDeviceInfo_Fun, limited to the BorderLeft children of the
                // chosen Region. l and t start at 0, so they never end above 0.
                float l = 0;
                float t = 0;

                foreach (XmlNode xml_Element in XmlNL_BorderLeft)
                {
                    string strValue = xml_Element.InnerText;
                    string[] strarrValue = strValue.Split(',');

                    if (Convert.ToSingle(strarrValue[0]) < l)
                        l = Convert.ToSingle(strarrValue[0]);
                    if (Convert.ToSingle(strarrValue[1]) < t)
                        t = Convert.ToSingle(strarrValue[1]);

                    if (Convert.ToSingle(strarrValue[2]) < l)
                        l = Convert.ToSingle(strarrValue[2]);
                    if (Convert.ToSingle(strarrValue[3]) < t)
                        t = Convert.ToSingle(strarrValue[3]);
                }
                ClsRegionDevice.BodyDiv.X1 = l;
                ClsRegionDevice.BodyDiv.Y1 = t;

                // No Region matching RegionID gives empty node lists. The body then comes only
                // from the start values.
                XmlNodeList XmlNL_BorderRight = XmlDoc.SelectNodes("Module/Shape/Region[@ID='" + RegionID + "']/BorderRight");

                float r = 0;
                // Unlike r, which starts at 0, b starts at -99999992. A region whose right-border
                // y values are all negative still gets them, e.g. -5 and -3 give b=-3. With
                // neither BorderRight nor LineN, b keeps its start value.
                float b = -99999992;

                foreach (XmlNode xml_Element in XmlNL_BorderRight)
                {
                    string strValue = xml_Element.InnerText;
                    string[] strarrValue = strValue.Split(',');

                    if (Convert.ToSingle(strarrValue[0]) > r)
                        r = Convert.ToSingle(strarrValue[0]);
                    if (Convert.ToSingle(strarrValue[1]) > b)
                        b = Convert.ToSingle(strarrValue[1]);

                    if (Convert.ToSingle(strarrValue[2]) > r)
                        r = Convert.ToSingle(strarrValue[2]);
                    if (Convert.ToSingle(strarrValue[3]) > b)
                        b = Convert.ToSingle(strarrValue[3]);
                }
                // Each region LineN overwrites all four edges, so the last LineN in the region
                // replaces whatever the border scans found, whatever the element order.
                XmlNodeList XmlNL_RegionLineN = XmlDoc.SelectNodes("Module/Shape/Region[@ID='" + RegionID + "']/LineN");
                foreach (System.Xml.XmlNode xml_Element in XmlNL_RegionLineN)
                {
                    string strValue = xml_Element.InnerText;
                    string[] strarrValue = strValue.Split(',');

                    l = Convert.ToSingle(strarrValue[0]);
                    t = Convert.ToSingle(strarrValue[1]);
                    r = Convert.ToSingle(strarrValue[2]);
                    b = Convert.ToSingle(strarrValue[3]);
                }

                ClsRegionDevice.BodyDiv.X1 = l;
                ClsRegionDevice.BodyDiv.Y1 = t;
                ClsRegionDevice.BodyDiv.X2 = r;
                ClsRegionDevice.BodyDiv.Y2 = b;

                // Absolute differences keep Length and Width non-negative even if the corners come
                // out reversed. Example: l=-10, r=30, t=-5, b=15 gives Length 40 and Width 20.
                ClsRegionDevice.BodyDiv.Length = Math.Abs(ClsRegionDevice.BodyDiv.X2 - ClsRegionDevice.BodyDiv.X1);
                ClsRegionDevice.BodyDiv.Width = Math.Abs(ClsRegionDevice.BodyDiv.Y2 - ClsRegionDevice.BodyDiv.Y1);

                Cls_Project ClsProject = new Cls_Project();
                // The extra height comes from the PosXY/SpaceYForSXCh project parameter. A value
                // Convert.ToSingle cannot parse throws into the catch.
                float iSpaceYForSXCh = Convert.ToSingle(ClsProject.GetParaValue_Fun("PosXY", "SpaceYForSXCh"));

                // The offsets are taken while both rectangles still hold their original
                // coordinates. Example: body X1=-10 and protect X1=-20 give ShiftX=10.
                ClsRegionDevice.BodyDiv.ShiftX = Math.Abs(ClsRegionDevice.BodyDiv.X1 - ClsRegionDevice.ProtectDiv.X1);
                ClsRegionDevice.BodyDiv.ShiftY = Math.Abs(ClsRegionDevice.BodyDiv.Y1 - ClsRegionDevice.ProtectDiv.Y1);

                ClsRegionDevice.ProtectDiv.Length = Math.Abs(ClsRegionDevice.ProtectDiv.X2 - ClsRegionDevice.ProtectDiv.X1);
                // The protect rectangle's height is the body height plus the spacing. Example:
                // body Width 20 and spacing 2 give protect Width 22.
                ClsRegionDevice.ProtectDiv.Width = ClsRegionDevice.BodyDiv.Width + iSpaceYForSXCh;

                // Both rectangles are rebuilt at (0,0) with their spans. Only BodyDiv keeps an
                // offset, through ShiftX/ShiftY.
                ClsRegionDevice.ProtectDiv.X1 = 0;
                ClsRegionDevice.ProtectDiv.Y1 = 0;

                ClsRegionDevice.ProtectDiv.X2 = 0 + ClsRegionDevice.ProtectDiv.Length;
                ClsRegionDevice.ProtectDiv.Y2 = 0 + ClsRegionDevice.ProtectDiv.Width;

                ClsRegionDevice.ProtectDiv.ShiftX = 0;
                ClsRegionDevice.ProtectDiv.ShiftY = 0;

                ClsRegionDevice.BodyDiv.X1 = 0;
                ClsRegionDevice.BodyDiv.Y1 = 0;

                ClsRegionDevice.BodyDiv.X2 = 0 + ClsRegionDevice.BodyDiv.Length;
                ClsRegionDevice.BodyDiv.Y2 = 0 + ClsRegionDevice.BodyDiv.Width;

            }
            catch (Exception exp)
            {
                return Cls_Public2.ExceptionHandle_Fun(exp);
            }

            return "OK";
        }
        //从一个.xml文件Region获取Region内区域设备块范围列表-20211202
        public string GetRegionDeviceInfoList_Fun(string strFileP, string strPosID, string strDeviceType)
        {
            // Builds one device per Region in the design file and appends each to arrAllDeviceList
            // with ID strPosID.RegionID and type strDeviceType. All of them share the
            // document-wide protect x-extent.
            try
            {
                if (System.IO.File.Exists(strFileP) == false)
                {
                    return "要提取信息的设备文件不存在!";
                }

                XmlDocument XmlDoc = new XmlDocument();
                XmlDoc.Load(strFileP); //打开这个文件


                // p1x and p2x are found once, the same way as in GetRegionDeviceInfo_Fun, and
                // copied into each region's device.
                float p1x = 0;
                float p1y = 0;
                float p2x = 0;
                float p2y = 0;


                XmlNodeList XmlNL_Label = XmlDoc.SelectNodes("//Label");
                foreach (System.Xml.XmlNode xml_Element in XmlNL_Label)
                {
                    string strValue = xml_Element.InnerText;
                    string[] strarrValue = strValue.Split(',');

                    if (Convert.ToSingle(strarrValue[0]) < p1x)
                        p1x = Convert.ToSingle(strarrValue[0]);

                    if (Convert.ToSingle(strarrValue[0]) > p2x)
                        p2x = Convert.ToSingle(strarrValue[0]);
                }
                XmlNodeList XmlNL_Line = XmlDoc.SelectNodes("//Line");
                foreach (System.Xml.XmlNode xml_Element in XmlNL_Line)
                {
                    string strValue = xml_Element.InnerText;
                    string[] strarrValue = strValue.Split(',');

                    if (Convert.ToSingle(strarrValue[0]) < p1x)
                        p1x = Convert.ToSingle(strarrValue[0]);

                    if (Convert.ToSingle(strarrValue[0]) > p2x)
                        p2x = Convert.ToSingle(strarrValue[0]);

                    if (Convert.ToSingle(strarrValue[2]) < p1x)
                        p1x = Convert.ToSingle(strarrValue[2]);

                    if (Convert.ToSingle(strarrValue[2]) > p2x)
                        p2x = Convert.ToSingle(strarrValue[2]);
                }

                XmlNodeList XmlNL_LeftLine = XmlDoc.SelectNodes("//LeftLine");
                foreach (System.Xml.XmlNode xml_Element in XmlNL_LeftLine)
                {
                    string strValue = xml_Element.InnerText;
                    string[] strarrValue = strValue.Split(',');

                    if (Convert.ToSingle(strarrValue[0]) < p1x)
                        p1x = Convert.ToSingle(strarrValue[0]);

                    if (Convert.ToSingle(strarrValue[0]) > p2x)
                        p2x = Convert.ToSingle(strarrValue[0]);

                    if (Convert.ToSingle(strarrValue[2]) < p1x)
                        p1x = Convert.ToSingle(strarrValue[2]);

                    if (Convert.ToSingle(strarrValue[2]) > p2x)
                        p2x = Convert.ToSingle(strarrValue[2]);
                }
                XmlNodeList XmlNL_RightLine = XmlDoc.SelectNodes("//RightLine");
                foreach (System.Xml.XmlNode xml_Element in XmlNL_RightLine)
                {
                    string strValue = xml_Element.InnerText;
                    string[] strarrValue = strValue.Split(',');

                    if (Convert.ToSingle(strarrValue[0]) < p1x)
                        p1x = Convert.ToSingle(strarrValue[0]);

                    if (Convert.ToSingle(strarrValue[0]) > p2x)
                        p2x = Convert.ToSingle(strarrValue[0]);

                    if (Convert.ToSingle(strarrValue[2]) < p1x)
                        p1x = Convert.ToSingle(strarrValue[2]);

                    if (Convert.ToSingle(strarrValue[2]) > p2x)
                        p2x = Convert.ToSingle(strarrValue[2]);
                }
                XmlNodeList XmlNL_LineN = XmlDoc.SelectNodes("//LineN");
                foreach (System.Xml.XmlNode xml_Element in XmlNL_LineN)
                {
                    string strValue = xml_Element.InnerText;
                    string[] strarrValue = strValue.Split(',');

                    if (Convert.ToSingle(strarrValue[0]) < p1x)
                        p1x = Convert.ToSingle(strarrValue[0]);

                    if (Convert.ToSingle(strarrValue[0]) > p2x)
                        p2x = Convert.ToSingle(strarrValue[0]);

                    if (Convert.ToSingle(strarrValue[2]) < p1x)
                        p1x = Convert.ToSingle(strarrValue[2]);

                    if (Convert.ToSingle(strarrValue[2]) > p2x)
                        p2x = Convert.ToSingle(strarrValue[2]);
                }

                // Each Region gets fresh l/t/r/b start values, so one region's borders never carry
                // over to the next.
                XmlNodeList XmlNL_Region = XmlDoc.SelectNodes("Module/Shape/Region");
                foreach (System.Xml.XmlNode xml_Element in XmlNL_Region)
                {
                    float l = 0;
                    float t = 0;
                    float r = 0;
                    float b = -99999992;

                    // A Region without an ID makes Attributes["ID"] null and throws. Devices
                    // already appended for earlier regions stay in arrAllDeviceList.
                    string strRegionID = xml_Element.Attributes["ID"].Value;

                    Cls_PosXY_Device clsRegionDevice = new Cls_PosXY_Device();

                    clsRegionDevice.ProtectDiv.X1 = p1x;
                    clsRegionDevice.ProtectDiv.X2 = p2x;

                    //在Protect x方向相同的情况下 body矩形范围以Region内部为准

                    XmlNodeList XmlNL_Element2 = xml_Element.SelectNodes("*");

                    // "*" selects element children only, walked in document order. Order matters
                    // here: a LineN resets all four edges, and BorderLeft/BorderRight elements
                    // after it can still widen them.
                    foreach (System.Xml.XmlNode xml_Element2 in XmlNL_Element2)
                    {
                        if(xml_Element2.Name=="BorderLeft")
                        {
                            string strValue = xml_Element2.InnerText;
                            string[] strarrValue = strValue.Split(',');

                            if (Convert.ToSingle(strarrValue[0]) < l)
                                l = Convert.ToSingle(strarrValue[0]);
                            if (Convert.ToSingle(strarrValue[1]) < t)
                                t = Convert.ToSingle(strarrValue[1]);

                            if (Convert.ToSingle(strarrValue[2]) < l)
                                l = Convert.ToSingle(strarrValue[2]);
                            if (Convert.ToSingle(strarrValue[3]) < t)
                                t = Convert.ToSingle(strarrValue[3]);

                        }
                        if (xml_Element2.Name == "BorderRight")
                        {
                            string strValue = xml_Element2.InnerText;
                            string[] strarrValue = strValue.Split(',');

                            if (Convert.ToSingle(strarrValue[0]) > r)
                                r = Convert.ToSingle(strarrValue[0]);
                            if (Convert.ToSingle(strarrValue[1]) > b)
                                b = Convert.ToSingle(strarrValue[1]);

                            if (Convert.ToSingle(strarrValue[2]) > r)
                                r = Convert.ToSingle(strarrValue[2]);
                            if (Convert.ToSingle(strarrValue[3]) > b)
                                b = Convert.ToSingle(strarrValue[3]);
                        }

                        // Unlike GetRegionDeviceInfo_Fun, a LineN wins only over borders that come
                        // before it in the region.
                        if(xml_Element2.Name=="LineN")
                        {
                            string strValue = xml_Element2.InnerText;
                            string[] strarrValue = strValue.Split(',');

                            l = Convert.ToSingle(strarrValue[0]);
                            t = Convert.ToSingle(strarrValue[1]);
                            r = Convert.ToSingle(strarrValue[2]);
                            b = Convert.ToSingle(strarrValue[3]);

                        }

                    }
                    
                    clsRegionDevice.BodyDiv.X1 = l;
                    clsRegionDevice.BodyDiv.Y1 = t;
                    clsRegionDevice.BodyDiv.X2 = r;
                    clsRegionDevice.BodyDiv.Y2 = b;

                    clsRegionDevice.BodyDiv.Length = Math.Abs(clsRegionDevice.BodyDiv.X2 - clsRegionDevice.BodyDiv.X1);
                    clsRegionDevice.BodyDiv.Width = Math.Abs(clsRegionDevice.BodyDiv.Y2 - clsRegionDevice.BodyDiv.Y1);

                    // The spacing parameter is read again for each region. Any read or parse
                    // failure stops the loop and leaves earlier regions appended.
                    Cls_Project ClsProject = new Cls_Project();
                    float iSpaceYForSXCh = Convert.ToSingle(ClsProject.GetParaValue_Fun("PosXY", "SpaceYForSXCh"));

                    // The offsets and origin rebuild follow GetRegionDeviceInfo_Fun. Here the
                    // device is new, so ShiftY is measured against a fresh device's ProtectDiv.Y1.
                    clsRegionDevice.BodyDiv.ShiftX = Math.Abs(clsRegionDevice.BodyDiv.X1 - clsRegionDevice.ProtectDiv.X1);
                    clsRegionDevice.BodyDiv.ShiftY = Math.Abs(clsRegionDevice.BodyDiv.Y1 - clsRegionDevice.ProtectDiv.Y1);

                    clsRegionDevice.ProtectDiv.Length = Math.Abs(clsRegionDevice.ProtectDiv.X2 - clsRegionDevice.ProtectDiv.X1);
                    clsRegionDevice.ProtectDiv.Width = clsRegionDevice.BodyDiv.Width + iSpaceYForSXCh;

                    clsRegionDevice.ProtectDiv.X1 = 0;
                    clsRegionDevice.ProtectDiv.Y1 = 0;

                    clsRegionDevice.ProtectDiv.X2 = 0 + clsRegionDevice.ProtectDiv.Length;
                    clsRegionDevice.ProtectDiv.Y2 = 0 + clsRegionDevice.ProtectDiv.Width;

                    clsRegionDevice.ProtectDiv.ShiftX = 0;
                    clsRegionDevice.ProtectDiv.ShiftY = 0;

                    clsRegionDevice.BodyDiv.X1 = 0;
                    clsRegionDevice.BodyDiv.Y1 = 0;

                    clsRegionDevice.BodyDiv.X2 = 0 + clsRegionDevice.BodyDiv.Length;
                    clsRegionDevice.BodyDiv.Y2 = 0 + clsRegionDevice.BodyDiv.Width;

                    // Example: strPosID "P1" and region ID "3" give DeviceID "P1.3".
                    clsRegionDevice.DeviceID = strPosID + "."+strRegionID;
                    clsRegionDevice.Type = strDeviceType;
                    // Devices are appended without checking for duplicates, so calling twice for
                    // the same file adds each region twice.
                    arrAllDeviceList.Add(clsRegionDevice);

                }            

            }
            catch (Exception exp)
            {
                return Cls_Public2.ExceptionHandle_Fun(exp);
            }

            return "OK";
        }
        #endregion
    }
}
