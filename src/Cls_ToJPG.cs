/*
 * Turns label definitions in module XML files into JPEG drawings. ReadXml_Fun and ReadXmlForSX_Fun
 * pick elements out of an XML file and hand each one to DrawToJPG_Fun. DrawToJPG_Fun sends a label
 * either to ComplexLabelHandle_Fun, which expands it into several basic labels, or to
 * BasicLabelHandle_Fun. The basic handler converts model coordinates into pixel coordinates and
 * appends text commands to arrJPGOutputList. JPGInfoToFile_Fun then replays those commands onto a
 * 3500×2400 bitmap, so the list must be cleared between images.
 */
using System;
using System.IO;
using System.Collections;
using System.Xml;
using System.Windows;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace oneKeyOK
{
    public class Cls_ToJPG
    {
        /// <summary>
        /// Drawing commands as comma-joined strings: "Line,x1,y1,x2,y2", "Text,x,y,text,size" or
        /// "Circle,x,y,width,height", all in pixels. They are filled by BasicLabelHandle_Fun and
        /// read by JPGInfoToFile_Fun.
        /// </summary>
        public ArrayList arrJPGOutputList = new ArrayList();

        public Cls_ToJPG()
        { }
        /// <summary>
        /// 基本标签处理
        /// </summary>
        /// <param name="strLabel"></param>
        /// <param name="strContnt"></param>
        /// <param name="xPos"></param>
        /// <param name="yPos"></param>
        /// <returns></returns>
        public string BasicLabelHandle_Fun(string strLabel, string strContnt, float xPos, float yPos)
        {
            // Looks up strLabel in Cls_Public.arrLabelList, where the first match wins. It then
            // appends the commands for every branch below whose Sort/Name and Visible == "Yes"
            // match. Model units are multiplied by 10, and Y is flipped as 2400 minus the value,
            // because bitmap Y grows downward. If the name is not found, the freshly built
            // Cls_LabelInfo decides which branches match.
            try
            {
                Cls_LabelInfo labelInfo = new Cls_LabelInfo();

                foreach (Cls_LabelInfo variable in Cls_Public.arrLabelList)
                {
                    if (variable.Name == strLabel)
                    {
                        labelInfo = variable;
                        break;
                    }
                }

                string[] dataArray;
                string[] separator1 = new string[] { "," };
                // These checks are separate ifs, not else-ifs, so one label whose fields match
                // several of them adds several commands.
                if (labelInfo.Sort == "Line" && labelInfo.Visible == "Yes")            //line 直线
                {
                    dataArray = strContnt.Split(separator1, StringSplitOptions.None);
                    double[] dataValue1 = new double[4];

                    // Example: content "1,2,5,2" at xPos 100, yPos 100 gives the line (1010, 1380)
                    // to (1050, 1380).
                    dataValue1[0] = (Convert.ToDouble(dataArray[0]) + xPos) * 10;
                    dataValue1[1] = 2400 - (Convert.ToDouble(dataArray[1]) + yPos) * 10;
                    dataValue1[2] = (Convert.ToDouble(dataArray[2]) + xPos) * 10;
                    dataValue1[3] = 2400 - (Convert.ToDouble(dataArray[3]) + yPos) * 10;

                    string strOutput1

                        = "Line,"
                        + dataValue1[0].ToString() + "," + dataValue1[1].ToString() + ","
                        + dataValue1[2].ToString() + "," + dataValue1[3].ToString();

                    arrJPGOutputList.Add(strOutput1);
                }

                if (labelInfo.Sort == "Text" && labelInfo.Visible == "Yes")           //text文本
                {
                    dataArray = strContnt.Split(separator1, StringSplitOptions.None);

                    double[] dataValue1 = new double[3];
                    dataValue1[0] = (Convert.ToDouble(dataArray[0]) + xPos) * 10;
                    // Example: content "1,2,ABC" at origin 0,0 gives x 10 and y 2400 − 20 − 20 =
                    // 2360.
                    dataValue1[1] = 2400 - (Convert.ToDouble(dataArray[1]) + yPos) * 10 - 20;       //20，返回的结果是/Cls_Public中初始化起始点的坐标，相当于标签的最左下角。画线程序取的是线的上边，画文本取的下边，文本再抬高20即占线上高度。（非标签本身）

                    // PosID and point-table texts are lifted 20 more pixels, so at the same
                    // content they land at y 2340.
                    if (labelInfo.Name == "PosID")
                    {
                        dataValue1[1] = dataValue1[1] - 20;
                    }

                    if (labelInfo.Name == "TextForPointTable") //通道注释
                    {
                        dataValue1[1] = dataValue1[1] - 20;
                    }

                    string strOutput1

                        = "Text,"
                        + dataValue1[0].ToString() + "," + dataValue1[1].ToString() + "," + dataArray[2].ToString() + "," + labelInfo.Value.ToString();

                    arrJPGOutputList.Add(strOutput1);
                }

                if (labelInfo.Name == "Circle" && labelInfo.Visible == "Yes")     //基本标签“圆圈”
                {
                    dataArray = strContnt.Split(separator1, StringSplitOptions.None);
                    double[] dataValue1 = new double[3];
                    // The content is centre x, centre y and radius. Example: "5,5,1" at origin 0,0
                    // gives X1 40, Y1 2400 − 40 − 15 = 2345, and width and height 30.
                    dataValue1[0] = (Convert.ToDouble(dataArray[0]) + xPos);
                    dataValue1[1] = (Convert.ToDouble(dataArray[1]) + yPos);
                    dataValue1[2] = Convert.ToDouble(dataArray[2]);

                    double X1 = 0;
                    double Y1 = 0;
                    double X2 = 0;
                    double Y2 = 0;

                    X1 = (dataValue1[0] - dataValue1[2]) * 10;
                    Y1 = 2400 - (dataValue1[1] - dataValue1[2]) * 10 - 15;          //减15是因为1m的比例尺中圆实际高度为1.5cm
                    X2 = dataValue1[2] * 30;                                        //宽度 20150707---15:08
                    Y2 = dataValue1[2] * 30;                                        //高度

                    string strOutput1

                        = "Circle,"
                        + X1.ToString() + "," + Y1.ToString() + "," + X2.ToString() + "," + Y2.ToString();

                    arrJPGOutputList.Add(strOutput1); //20150707---16:25
                }

                // Same geometry as the branch above, but the radius comes from labelInfo.Value
                // instead of the third content field.
                if (labelInfo.Name != "Circle" && labelInfo.Sort == "Circle" && labelInfo.Visible == "Yes")       //暂时用不到20150707---12:44
                {
                    dataArray = strContnt.Split(separator1, StringSplitOptions.None);

                    double[] dataValue1 = new double[3];
                    dataValue1[0] = (Convert.ToDouble(dataArray[0]) + xPos);
                    dataValue1[1] = (Convert.ToDouble(dataArray[1]) + yPos);
                    dataValue1[2] = Convert.ToDouble(labelInfo.Value);

                    double X1 = 0;
                    double Y1 = 0;
                    double X2 = 0;
                    double Y2 = 0;

                    X1 = (dataValue1[0] - dataValue1[2]) * 10;
                    Y1 = 2400 - (dataValue1[1] - dataValue1[2]) * 10 - 15;          //减15是因为1m的比例尺中圆实际高度为1.5cm
                    X2 = dataValue1[2] * 30;
                    Y2 = dataValue1[2] * 30;

                    string strOutput1

                        = "Circle,"
                        + X1.ToString() + "," + Y1.ToString() + "," + X2.ToString() + "," + Y2.ToString();

                    arrJPGOutputList.Add(strOutput1);
                }
            }

            catch (Exception exc)
            {
                return (Cls_Public2.ExceptionHandle_Fun(exc));
            }
            return ("OK");
        }

        /// <summary>
        /// 复合标签处理
        /// </summary>
        /// <param name="strLabel"></param>
        /// <param name="strContent"></param>
        /// <param name="xPos"></param>
        /// <param name="yPos"></param>
        /// <returns></returns>
        public string ComplexLabelHandle_Fun(string strLabel, string strContent, float xPos, float yPos)
        {
            // Finds the format item whose Sort equals strLabel and reads the first two content
            // fields as an offset added to xPos/yPos. It then draws each "name:content" item of
            // the format at that shifted origin. A label with no format returns "OK" and adds
            // nothing.
            try
            {
                float xPos1 = 0;
                float yPos1 = 0;
                float xPos2 = 0;
                float yPos2 = 0;
                string strFlag = "0";
                Cls_ComplexLabelFormatItem cls_ComplexLabelFormatItem = new Cls_ComplexLabelFormatItem();

                // There is no break, so the last matching item wins; the object that
                // Cls_Public2.Clone_Fun returns for it is used.
                foreach (Cls_ComplexLabelFormatItem variable in Cls_Public.arrComplexLabelFormatList)
                {
                    if (variable.Sort == strLabel)
                    {
                        cls_ComplexLabelFormatItem = (Cls_ComplexLabelFormatItem)Cls_Public2.Clone_Fun(variable);
                        strFlag = "1";
                    }
                }

                if (strFlag == "0")
                {
                    return ("OK");
                }

                string[] array1;
                string[] separator1 = new string[] { "," };
                array1 = strContent.Split(separator1, StringSplitOptions.None);

                if (array1.Length > 0)
                {
                    xPos1 = Convert.ToSingle(array1[0]);
                    yPos1 = Convert.ToSingle(array1[1]);
                }

                xPos2 = xPos1 + xPos;
                yPos2 = yPos1 + yPos;

                string strLabel2 = "";
                string strPrt2 = "";

                string[] array2;
                string[] array3;
                string[] separator2 = new string[] { ";" };
                // Example: format "A:0,0,5,0;B:1,1,X" with content "2,3" at xPos 100, yPos 100
                // draws A and B with origin (102, 103).
                array2 = cls_ComplexLabelFormatItem.ComplexLabelFormatInfo.Split(separator2, StringSplitOptions.None);

                for (int i = 0; i <= (array2.Length - 1); i++)
                {
                    string strTemp2 = array2[i];
                    string[] separator3 = new string[] { ":" };

                    array3 = strTemp2.Split(separator3, StringSplitOptions.None);

                    // An item without ":" leaves array3[1] out of range. The exception ends the
                    // loop, and later items are not drawn.
                    if (array3.Length > 0)
                    {
                        strLabel2 = array3[0];
                        strPrt2 = array3[1];
                    }

                    // Items go straight to BasicLabelHandle_Fun, so an item naming another complex
                    // label is not expanded. The return value is ignored.
                    this.BasicLabelHandle_Fun(strLabel2, strPrt2, xPos2, yPos2);
                }
            }
            catch (Exception exc)
            {
                return (Cls_Public2.ExceptionHandle_Fun(exc));
            }
            return ("OK");
        }

        /// <summary>
        /// 选择标签基本／复合标签，进行相应处理
        /// </summary>
        /// <param name="strLabel"></param>
        /// <param name="strContnt"></param>
        /// <param name="xPos"></param>
        /// <param name="yPos"></param>
        /// <returns></returns>
        public string DrawToJPG_Fun(string strLabel, string strContnt, float xPos, float yPos)
        {
            // Uses the first arrLabelList entry named strLabel: Sort "ComplexLabel" goes to the
            // complex handler, and everything else, including unknown names, goes to the basic
            // one.
            try
            {
                Cls_LabelInfo labelInfo2 = new Cls_LabelInfo();

                foreach(Cls_LabelInfo variable in Cls_Public.arrLabelList)
                {
                    if (variable.Name == strLabel)
                    {
                        labelInfo2 = variable;
                        break;
                    }
                }

                if (labelInfo2.Sort == "ComplexLabel")
                {
                    ComplexLabelHandle_Fun(strLabel, strContnt, xPos, yPos);
                }
                else
                {
                    BasicLabelHandle_Fun(strLabel, strContnt, xPos, yPos);
                }
            }
            catch (Exception exc)
            {

                return (Cls_Public2.ExceptionHandle_Fun(exc));
            }
            return ("OK");
        }

        /// <summary>
        /// 读取1个XML文件中所有标签，并调函数进行处理
        /// </summary>
        /// <param name="strFileP"></param>
        /// <param name="xPos"></param>
        /// <param name="yPos"></param>
        /// <returns></returns>
        public string ReadXml_Fun(string strFileP, float xPos, float yPos)
        {
            // For each definition in Cls_Public.arrLabelList, selects every element with that name
            // anywhere in the file and draws it at offset (xPos, yPos). Commands therefore follow
            // the definition list's order, not document order. A definition name that is not a
            // valid XPath name makes SelectNodes throw, and the rest of the file is skipped.
            try
            {
                XmlDocument xdoc1 = new XmlDocument();
                xdoc1.Load(strFileP);
                XmlNodeList listNode;

                foreach (Cls_LabelInfo variable in Cls_Public.arrLabelList)
                {
                    listNode = xdoc1.SelectNodes("//" + variable.Name);

                    foreach (System.Xml.XmlNode el in listNode)
                    {
                        DrawToJPG_Fun(el.Name, el.InnerText, xPos, yPos);           //xPos,yPos：起始坐标
                    }
                }
            }
            catch (Exception exc)
            {
                return (Cls_Public2.ExceptionHandle_Fun(exc));
            }
            return ("OK");
        }

        /// <summary>
        /// 读取汇流条XML文件中所有标签，并调函数进行画X型线
        /// </summary>
        /// <param name="strFilePara"></param>
        /// <param name="strIDPara"></param>
        /// <param name="xPos"></param>
        /// <param name="yPos"></param>
        /// <returns></returns>
        public string ReadXmlForSX_Fun(string strFilePara, string strIDPara, float xPos, float yPos)
        {
            try
            {
                XmlDocument xdoc1 = new XmlDocument();
                xdoc1.Load(strFilePara);
                XmlNodeList listNode;

                /*画左右端子区标签*/
                listNode = xdoc1.SelectNodes("Module/Shape/Region[@ID='" + strIDPara + "']//*");
                foreach (System.Xml.XmlNode el in listNode)
                {
                    DrawToJPG_Fun(el.Name, el.InnerText, xPos, yPos);//xPos,yPos mean the left-down corner
                }

                /*画中间月牙区标签*/
                listNode = xdoc1.SelectNodes("Module/ChannelList/Channel[@Order='" + strIDPara + "']//*");
                foreach (System.Xml.XmlNode el in listNode)
                {
                    DrawToJPG_Fun(el.Name, el.InnerText, xPos, yPos);
                }

            }
            catch (Exception exc)
            {
                return (Cls_Public2.ExceptionHandle_Fun(exc));
            }
            return ("OK");
        }
        /// <summary>
        /// 读取从某dir下的xml文件
        /// </summary>
        /// <param name="strXmlPathP"></param>
        /// <returns></returns>
        public string ReadXmlFromDir(string strXmlPathP)
        {
            try
            {
                DirectoryInfo theFolder = new DirectoryInfo(strXmlPathP);
                FileInfo[] fileInfo = theFolder.GetFiles();
                // Every file is drawn at the same fixed offset (100, 100), each into its own
                // image.
                float xPos = 100;
                float yPos = 100;

                foreach (FileInfo NextFile in fileInfo)
                {
                    // The comparison is case-sensitive, so a file ending ".XML" is skipped.
                    if (NextFile.Extension == ".xml")
                    {
                        arrJPGOutputList.Clear();       //清空jpg输出数组
                        this.ReadXml_Fun(strXmlPathP + "\\" + NextFile.Name, xPos, yPos);

                        #region 20120928 输出jpg文件到目录中
                        string strTargetDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), "target");
                        if (!Directory.Exists(strTargetDir))
                        {
                            Directory.CreateDirectory(strTargetDir);

                        }
                        // JPGInfoToFile_Fun appends ".jpg" to the full name, so "a.xml" is saved
                        // as target\a.xml.jpg on the desktop.
                        this.JPGInfoToFile_Fun(strTargetDir + "\\" + NextFile.Name);
                        #endregion
                    }
                }
            }
            catch (Exception exc)
            {
                return (Cls_Public2.ExceptionHandle_Fun(exc));
            }
            return ("OK");
        }

        /// <summary>
        /// 绘制3500*2400
        /// </summary>
        /// <param name="strFileName"></param>
        /// <returns></returns>
        public string JPGInfoToFile_Fun(string strFileName)
        {
            // Returns this empty string on success, not "OK", so callers see "" when the image was
            // written.
            string strOuput = "";
            Bitmap objBitmap = null;
            Graphics objGraphics = null;
            Brush objBrush = null;
            Pen objPen = null;

            try
            {

                string strFilePath = strFileName + ".jpg";

                if (File.Exists(strFilePath))
                {
                    File.Delete(strFilePath);
                }

                // At 10 pixels per model unit, the canvas covers 350 × 240 units, matching the
                // 2400 used for the Y flip in BasicLabelHandle_Fun.
                int intWidth = 3500;            //画布的宽度，每10代表1m
                int intHeight = 2400;           //画布的高度，每10代表1m

                objBitmap = new Bitmap(intWidth, intHeight);
                objGraphics = Graphics.FromImage(objBitmap);
                objGraphics.Clear(Color.White);
                objGraphics.SmoothingMode = SmoothingMode.HighQuality; //使绘图质量最高，即消除锯齿
                objGraphics.CompositingQuality = CompositingQuality.HighQuality;
                objGraphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                objGraphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

                objBrush = new SolidBrush(Color.Red);
                objPen = new Pen(Color.Black);
                string[] dataArray;
                string[] separator1 = new string[] { "," };

                foreach (string strOutput in arrJPGOutputList)
                {
                    // Commands with an unknown first field are skipped. Coordinates are rounded to
                    // one decimal before drawing.
                    dataArray = strOutput.Split(separator1, StringSplitOptions.None);

                    if (dataArray[0] == "Line")
                    {

                        float fltX1 = (float)Math.Round((Convert.ToSingle(dataArray[1])), 1);
                        float fltY1 = (float)Math.Round((Convert.ToSingle(dataArray[2])), 1);
                        float fltX2 = (float)Math.Round((Convert.ToSingle(dataArray[3])), 1);
                        float fltY2 = (float)Math.Round((Convert.ToSingle(dataArray[4])), 1);

                        objGraphics.DrawLine(objPen, fltX1, fltY1, fltX2, fltY2);
                    }

                    if (dataArray[0] == "Text")
                    {
                        float fltX1 = (float)Math.Round((Convert.ToSingle(dataArray[1])), 1);
                        float fltY1 = (float)Math.Round((Convert.ToSingle(dataArray[2])), 1);
                        string strText = dataArray[3];
                        // The size field is multiplied by 10 and used as the font size in points;
                        // a value of 2 gives 20 pt.
                        Single textWidth = (Convert.ToSingle(dataArray[4]) * 10);

                        using (System.Drawing.Font font1 = new System.Drawing.Font("Arial ", textWidth))
                        {
                            objGraphics.DrawString(strText, font1, objBrush, fltX1, fltY1);
                        }
                    }

                    if (dataArray[0] == "Circle")
                    {
                        float fltX1 = (float)Math.Round((Convert.ToSingle(dataArray[1])), 1);
                        float fltY1 = (float)Math.Round((Convert.ToSingle(dataArray[2])), 1);
                        float fltX2 = (float)Math.Round((Convert.ToSingle(dataArray[3])), 1);
                        float fltY2 = (float)Math.Round((Convert.ToSingle(dataArray[4])), 1);

                        // The last two fields are width and height, not a second corner, which is
                        // how DrawEllipse reads them.
                        objGraphics.DrawEllipse(objPen, fltX1, fltY1, fltX2, fltY2);
                    }
                }

                // Saved through a FileStream, so the path is opened the same way as every other
                // output file (GDI+ does not map backslash paths under Mono).
                using (FileStream objStream = new FileStream(strFilePath, FileMode.Create))
                {
                    objBitmap.Save(objStream, ImageFormat.Jpeg);
                }

            }
            catch (Exception exc)
            {
                return (Cls_Public2.ExceptionHandle_Fun(exc));
            }
            finally
            {
                // Disposes the GDI+ objects on both the success path and the exception path.
                if (objPen != null) objPen.Dispose();
                if (objBrush != null) objBrush.Dispose();
                if (objGraphics != null) objGraphics.Dispose();
                if (objBitmap != null) objBitmap.Dispose();
            }
            return (strOuput);
        }
    }
}
