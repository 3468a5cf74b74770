/*
 * Loads cabinet, top-hat and PosID drawing templates from XML files named in the project's Equip
 * parameters, then replays them to build a cabinet schematic XML and a list of placed signals.
 * Each loader turns the children of /Module/Shape, and for the cabinet file also those of each
 * Option element of Type Direct or Short1 to Short9, into strings of the form
 * ElementName;InnerText held in the public ArrayLists. The Create methods shift those strings by a
 * y offset and either append elements to a file on disk or, in the 2_Fun and CreateLabel3_Fun
 * forms, return an XML text fragment. A schematic file is built in order: CreateSX_NewFile_Fun,
 * then CreateRegion_Fun and CreateChannel_Fun, then the shape and label methods that look up those
 * Region IDs and Channel Orders. Every method catches exceptions and returns the string from
 * Cls_Public2.ExceptionHandle_Fun instead of throwing.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections;
using System.Windows.Forms;

namespace oneKeyOK
{
    /// <summary>
    /// 封装原理图信息
    /// </summary>
    public class Cls_SX
    {
        #region 机柜机笼配制相关字段
       
        #region 机柜

        /// <summary>
        /// Raw DrawingSize text of the cabinet template, set by CTInfoFromFile_Fun; no method of
        /// this class assigns strCT_Left, strCT_Bottom, strCT_Top or strCT_Right.
        /// </summary>
        public string strCT_Size;
        public string strCT_Left;
        public string strCT_Bottom;
        public string strCT_Top;
        public string strCT_Right;

        /// <summary>
        /// Length, width and height parsed from strCT_Size split on '*': 600*800*2000 gives 600,
        /// 800 and 2000.
        /// </summary>
        public int intCT_Length;
        public int intCT_Width;
        public int intCT_Height;

        //机柜6种类型
        public ArrayList arrCT_Shape = new ArrayList();

        /// <summary>
        /// Statements of the Option element of Type Direct; arrCT_Short1 to arrCT_Short9 hold those
        /// of Short1 to Short9. The label methods choose one of these ten lists by a sort code from
        /// "1" to "10".
        /// </summary>
        public ArrayList arrCT_Direct = new ArrayList();
        public ArrayList arrCT_Short1 = new ArrayList();
        public ArrayList arrCT_Short2 = new ArrayList();
        public ArrayList arrCT_Short3 = new ArrayList();
        public ArrayList arrCT_Short4 = new ArrayList();
        public ArrayList arrCT_Short5 = new ArrayList();
        public ArrayList arrCT_Short6 = new ArrayList();
        public ArrayList arrCT_Short7 = new ArrayList();
        public ArrayList arrCT_Short8 = new ArrayList();
        public ArrayList arrCT_Short9 = new ArrayList();

        #endregion

        #region 顶帽

        /// <summary>
        /// Same layout as the cabinet fields, filled from the top-hat template by
        /// CTHatInfoFromFile_Fun.
        /// </summary>
        public string strHat_Size;
        public string strHat_Left;
        public string strHat_Bottom;
        public string strHat_Top;
        public string strHat_Right;

        public int intHat_Length;
        public int intHat_Width;
        public int intHat_Height;

        /// <summary>
        /// Hat statements as ElementName;InnerText, replayed by CreateCTHatShape_Fun and
        /// CreateCTHatShape2_Fun.
        /// </summary>
        public ArrayList arrHat_Shape = new ArrayList();

        #endregion

        #region PosID序号

        /// <summary>
        /// Same layout again, filled from the PosID template by CTPosIDInfoFromFile_Fun.
        /// </summary>
        public string strPosID_Size;
        public string strPosID_Left;
        public string strPosID_Bottom;
        public string strPosID_Top;
        public string strPosID_Right;

        public int intPosID_Length;
        public int intPosID_Width;
        public int intPosID_Height;

        /// <summary>
        /// PosID statements replayed by CreatePosIDShape_Fun and CreatePosIDShape2_Fun.
        /// </summary>
        public ArrayList arrPosID_Shape = new ArrayList();

        #endregion


        /// <summary>
        /// Reads all three templates at once, so each new instance loads three files from disk.
        /// Each path is Cls_Path.SysBasicPath joined by plain concatenation to a relative path from
        /// the Equip parameters, so any separator has to come from one of the two parts.
        /// </summary>
        public Cls_SX()
        {
            //读取机柜机笼配制信息
            Cls_Project PJ=new Cls_Project();

            string iPosID = PJ.GetParaValue_Fun("Equip", "CTPosIDPath");
            string iHat = PJ.GetParaValue_Fun("Equip", "CTHatPath");
            string iCTPath = PJ.GetParaValue_Fun("Equip", "CTShapePath");

            //读取PosID序号信息
            CTPosIDInfoFromFile_Fun(Cls_Path.SysBasicPath + iPosID);

            //读取顶帽参数信息
            CTHatInfoFromFile_Fun(Cls_Path.SysBasicPath + iHat);

            //读取机柜机笼参数信息
            CTInfoFromFile_Fun(Cls_Path.SysBasicPath + iCTPath);
        }

        #endregion


        //读取PosID序号
        #region CTPosIDInfoFromFile_Fun 读取PosID序号文件,并返回结果

        /// <summary>
        /// 读取PosID序号文件
        /// </summary>
        /// <param name="strFileP">文件名</param>
        /// <returns>成功返回 OK,失败返回 错误信息</returns>
        public string CTPosIDInfoFromFile_Fun(string strFileP)
        {
            // Expects /Module/Info to hold a DrawingSize of the form L*W*H and /Module/Shape to
            // hold the drawing statements; any load or parse failure comes back as the handler's
            // message.
            try
            {
                XmlDocument Da = new XmlDocument();
                Da.Load(strFileP);

                //读取绘图参数信息
                XmlNodeList xmlN_InfoList = Da.SelectNodes("/Module/Info/*");
                // If several DrawingSize elements exist the last one wins; if there is none,
                // strPosID_Size keeps its earlier value, null on a fresh instance, and the Split
                // below throws and is caught.
                foreach (XmlNode xmlN_Info in xmlN_InfoList)
                {
                    if (xmlN_Info.Name == "DrawingSize")
                    {
                        strPosID_Size = xmlN_Info.InnerText;
                    }
                }
                // Needs at least three '*'-separated integers: 40*30*5 gives 40, 30 and 5. Fewer
                // parts throw IndexOutOfRangeException and a non-number throws FormatException,
                // both caught; extra parts are ignored.
                string[] strSizeArray = strPosID_Size.Split('*');
                intPosID_Length = Convert.ToInt32(strSizeArray[0]);
                intPosID_Width = Convert.ToInt32(strSizeArray[1]);
                intPosID_Height = Convert.ToInt32(strSizeArray[2]);

                //读取绘图语句
                XmlNodeList xmlN_ShapeList = Da.SelectNodes("/Module/Shape/*");
                // arrPosID_Shape is not cleared first, so a second call on the same instance
                // appends a second copy of each statement and the Create methods then emit each
                // one twice.
                foreach (XmlNode xmlN_Shape in xmlN_ShapeList)
                {
                    // A child <Rect>1,2</Rect> is stored as Rect;1,2. The Create methods split on
                    // ';' and use only the first two parts, so text holding a ';' is cut at that
                    // point.
                    arrPosID_Shape.Add(xmlN_Shape.Name + ";" + xmlN_Shape.InnerText);
                }
            }
            catch (Exception err)
            {
                return Cls_Public2.ExceptionHandle_Fun(err);
            }

            return "OK";
        }

        #endregion


        //读取顶帽信息
        #region CTHatInfoFromFile_Fun 读取顶帽信息文件,并返回结果

        /// <summary>
        /// 读取顶帽信息文件
        /// </summary>
        /// <param name="strFileP">文件名</param>
        /// <returns>成功返回 OK,失败返回 错误信息</returns>
        public string CTHatInfoFromFile_Fun(string strFileP)
        {
            // Same steps as CTPosIDInfoFromFile_Fun, writing the hat fields; the same DrawingSize
            // rules hold.
            try
            {
                XmlDocument Da = new XmlDocument();
                Da.Load(strFileP);

                //读取绘图参数信息
                XmlNodeList xmlN_InfoList = Da.SelectNodes("/Module/Info/*");
                foreach (XmlNode xmlN_Info in xmlN_InfoList)
                {
                    if (xmlN_Info.Name == "DrawingSize")
                    {
                        strHat_Size = xmlN_Info.InnerText;
                    }
                }
                string[] strSizeArray = strHat_Size.Split('*');
                intHat_Length = Convert.ToInt32(strSizeArray[0]);
                intHat_Width = Convert.ToInt32(strSizeArray[1]);
                intHat_Height = Convert.ToInt32(strSizeArray[2]);

                //读取绘图语句
                XmlNodeList xmlN_ShapeList = Da.SelectNodes("/Module/Shape/*");
                // arrHat_Shape is not cleared here either, so a repeated call doubles its content.
                foreach (XmlNode xmlN_Shape in xmlN_ShapeList)
                {
                    arrHat_Shape.Add(xmlN_Shape.Name + ";" + xmlN_Shape.InnerText);
                }
            }
            catch (Exception err)
            {
                return Cls_Public2.ExceptionHandle_Fun(err);
            }

            return "OK";
        }

        #endregion


        //读取机柜机笼信息
        #region CTInfoFromFile_Fun 读取机柜文件,并返回结果

        /// <summary>
        /// 读取机柜文件
        /// </summary>
        /// <param name="strFileP">文件名</param>
        /// <returns>成功返回 OK,失败返回 错误信息</returns>
        public string CTInfoFromFile_Fun(string strFileP)
        {
            // Unlike the PosID and hat loaders, this clears all eleven cabinet lists first, so a
            // reload replaces rather than appends; because clearing comes before the load, a
            // failed load leaves them empty.
            try
            {
                //机柜文件信息 清空
                #region CallBack
                arrCT_Shape.Clear();
                arrCT_Direct.Clear();
                arrCT_Short1.Clear();
                arrCT_Short2.Clear();
                arrCT_Short3.Clear();
                arrCT_Short4.Clear();
                arrCT_Short5.Clear();
                arrCT_Short6.Clear();
                arrCT_Short7.Clear();
                arrCT_Short8.Clear();
                arrCT_Short9.Clear();
                #endregion


                //读取机宝机笼参数
                XmlDocument Da = new XmlDocument();
                Da.Load(strFileP);

                //读取绘图参数信息
                XmlNodeList xmlN_InfoList = Da.SelectNodes("/Module/Info/*");
                foreach (XmlNode xmlN_Info in xmlN_InfoList)
                {
                    if (xmlN_Info.Name == "DrawingSize")
                    {
                        strCT_Size = xmlN_Info.InnerText;
                    }
                }
                // If a reloaded file has no DrawingSize, strCT_Size keeps the previous file's text
                // and the old sizes are parsed again.
                string[] strSizeArray = strCT_Size.Split('*');
                intCT_Length = Convert.ToInt32(strSizeArray[0]);
                intCT_Width = Convert.ToInt32(strSizeArray[1]);
                intCT_Height = Convert.ToInt32(strSizeArray[2]);


                //读取绘图语句:机柜
                XmlNodeList xmlN_ShapeList = Da.SelectNodes("/Module/Shape/*");
                foreach (XmlNode xmlN_Shape in xmlN_ShapeList)
                {
                    arrCT_Shape.Add(xmlN_Shape.Name + ";" + xmlN_Shape.InnerText);
                }
              

                #region 读取绘图信息:机芯

                #region 直接通道
                // The // axis finds Option elements at any depth; several with Type='Direct' have
                // their children joined into one list in document order, and none at all leaves
                // the list empty.
                XmlNodeList xmlNDir_ShapeList = Da.SelectNodes("//Option[@Type='Direct']/*");
                foreach (XmlNode xmlN_Shape in xmlNDir_ShapeList)
                {
                    arrCT_Direct.Add(xmlN_Shape.Name + ";" + xmlN_Shape.InnerText);
                }
                #endregion

                #region 短接通道1
                // Short1 to Short9 follow the same pattern, each feeding its own list; the label
                // methods map sort code "2" to Short1 up to "10" to Short9.
                XmlNodeList xmlNS1_ShapeList = Da.SelectNodes("//Option[@Type='Short1']/*");
                foreach (XmlNode xmlN_Shape in xmlNS1_ShapeList)
                {
                    arrCT_Short1.Add(xmlN_Shape.Name + ";" + xmlN_Shape.InnerText);
                }
                #endregion

                #region 短接通道2
                XmlNodeList xmlNS2_ShapeList = Da.SelectNodes("//Option[@Type='Short2']/*");
                foreach (XmlNode xmlN_Shape in xmlNS2_ShapeList)
                {
                    arrCT_Short2.Add(xmlN_Shape.Name + ";" + xmlN_Shape.InnerText);
                }
                #endregion

                #region 短接通道3
                XmlNodeList xmlNS3_ShapeList = Da.SelectNodes("//Option[@Type='Short3']/*");
                foreach (XmlNode xmlN_Shape in xmlNS3_ShapeList)
                {
                    arrCT_Short3.Add(xmlN_Shape.Name + ";" + xmlN_Shape.InnerText);
                }
                #endregion

                #region 短接通道4
                XmlNodeList xmlNS4_ShapeList = Da.SelectNodes("//Option[@Type='Short4']/*");
                foreach (XmlNode xmlN_Shape in xmlNS4_ShapeList)
                {
                    arrCT_Short4.Add(xmlN_Shape.Name + ";" + xmlN_Shape.InnerText);
                }
                #endregion

                #region 短接通道5
                XmlNodeList xmlNS5_ShapeList = Da.SelectNodes("//Option[@Type='Short5']/*");
                foreach (XmlNode xmlN_Shape in xmlNS5_ShapeList)
                {
                    arrCT_Short5.Add(xmlN_Shape.Name + ";" + xmlN_Shape.InnerText);
                }
                #endregion

                #region 短接通道6
                XmlNodeList xmlNS6_ShapeList = Da.SelectNodes("//Option[@Type='Short6']/*");
                foreach (XmlNode xmlN_Shape in xmlNS6_ShapeList)
                {
                    arrCT_Short6.Add(xmlN_Shape.Name + ";" + xmlN_Shape.InnerText);
                }
                #endregion

                #region 短接通道7
                XmlNodeList xmlNS7_ShapeList = Da.SelectNodes("//Option[@Type='Short7']/*");
                foreach (XmlNode xmlN_Shape in xmlNS7_ShapeList)
                {
                    arrCT_Short7.Add(xmlN_Shape.Name + ";" + xmlN_Shape.InnerText);
                }
                #endregion

                #region 短接通道8
                XmlNodeList xmlNS8_ShapeList = Da.SelectNodes("//Option[@Type='Short8']/*");
                foreach (XmlNode xmlN_Shape in xmlNS8_ShapeList)
                {
                    arrCT_Short8.Add(xmlN_Shape.Name + ";" + xmlN_Shape.InnerText);
                }
                #endregion

                #region 短接通道9
                XmlNodeList xmlNS9_ShapeList = Da.SelectNodes("//Option[@Type='Short9']/*");
                foreach (XmlNode xmlN_Shape in xmlNS9_ShapeList)
                {
                    arrCT_Short9.Add(xmlN_Shape.Name + ";" + xmlN_Shape.InnerText);
                }
                #endregion
                #endregion                
            }
            catch (Exception err)
            {
                return Cls_Public2.ExceptionHandle_Fun(err);
            }

            return "OK";
        }

        #endregion


        //创建机柜机笼
        #region CreateSX_NewFile_Fun 根据模板格式创建新文件,并返回结果

        /// <summary>
        /// 根据手工配制的信息创建新文件
        /// </summary>
        /// <param name="strFileP">文件名</param>
        /// <returns>成功返回 OK,失败返回 错误信息</returns>
        public string CreateSX_NewFile_Fun(string strFileP)
        {
            // Writes an empty skeleton, a Module root with empty Shape and ChannelList children,
            // for CreateRegion_Fun and CreateChannel_Fun to fill; Save overwrites any file already
            // at the path.
            try
            {
                string filename = strFileP;

                XmlDocument Da = new XmlDocument();

                // Save(string) writes the file in the encoding named in this declaration.
                XmlDeclaration dec = Da.CreateXmlDeclaration("1.0", "utf-8", null);
                //给xml文件生命整个文件编码格式为utf-8；或者为 GB2312

                Da.AppendChild(dec);
                //添加到xml文件中

                #region root节点
                XmlNode root = Da.CreateElement("Module");
                Da.AppendChild(root);
                #endregion

                #region Shape节点
                XmlNode Shape = Da.CreateElement("Shape");
                root.AppendChild(Shape);
                #endregion

                #region ChannelList节点
                XmlNode ChannelList = Da.CreateElement("ChannelList");
                root.AppendChild(ChannelList);
                #endregion

                Da.Save(filename);

            }
            catch (Exception err)
            {
                return Cls_Public2.ExceptionHandle_Fun(err);
            }

            return "OK";
        }

        #endregion


        //绘制柜子
        #region CreateRegion_Fun

        public string CreateRegion_Fun(string strFilePara, string IDPara)
        {
            // Appends a Region element carrying IDPara under Module/Shape and saves. Without that
            // path, as CreateSX_NewFile_Fun makes it, SelectSingleNode returns null and
            // AppendChild throws, which is caught. IDs are not checked, so a duplicate adds a
            // second Region and the shape methods use the first match.
            try
            {
                XmlDocument Da = new XmlDocument();
                Da.Load(strFilePara);

                //获取 Shape 节点
                XmlNode xmlN_Shape = Da.SelectSingleNode("Module/Shape");


                XmlNode xmlN_Region = Da.CreateNode(XmlNodeType.Element, "Region", "");
                xmlN_Shape.AppendChild(xmlN_Region);

                XmlAttribute xmlA_ID = Da.CreateAttribute("ID");
                xmlA_ID.Value = IDPara;
                xmlN_Region.Attributes.Append(xmlA_ID);

                Da.Save(strFilePara);
            }
            catch (Exception err)
            {
                return Cls_Public2.ExceptionHandle_Fun(err);
            }

            return "OK";
        }

        #endregion


        //为机柜添加 PosID 序号
        #region CreatePosIDShape_Fun 为机柜机笼添加PosID序号,并返回结果

        public string CreatePosIDShape_Fun(string strFileP, float yPosP, string IDPara)
        {
            // Finds the Region whose ID equals IDPara, appends one element per PosID statement and
            // saves. A missing Region gives a null node and the first AppendChild throws, so
            // nothing is saved; an empty arrPosID_Shape skips the loop and the file is saved
            // unchanged.
            try
            {
                XmlDocument Da = new XmlDocument();
                Da.Load(strFileP);
                XmlNode xmlN =
                Da.SelectSingleNode("Module/Shape/Region[@ID='" + IDPara + "']");

                foreach (string Str in arrPosID_Shape)
                {
                    // Each statement goes to Cls_Coordinate.XYShift_Fun with an x shift of 0 and a
                    // y shift of yPosP; the result has to keep the Name;text form because it is
                    // split on ';' next.
                    string tempStr = Cls_Coordinate.XYShift_Fun(Str, 0, yPosP);

                    string[] arrStr = tempStr.Split(';');

                    // arrStr[0] becomes the element name and arrStr[1] its text; a statement with
                    // no ';' makes arrStr[1] throw IndexOutOfRangeException.
                    XmlNode node = Da.CreateNode(XmlNodeType.Element, arrStr[0], "");
                    node.InnerText = arrStr[1];
                    xmlN.AppendChild(node);
                }

                //结束上下文更新
                Da.Save(strFileP);
            }
            catch (Exception err)
            {
                return Cls_Public2.ExceptionHandle_Fun(err);
            }

            return "OK";
        }

        #region CreatePosIDShape2_Fun

        /// <summary>
        /// Builds the same elements as CreatePosIDShape_Fun but returns them as concatenated text
        /// for the caller to place, touching no file. Text goes in unescaped, so it must already be
        /// valid XML content; an empty list gives an empty string, and on an exception the
        /// handler's message is returned in place of the fragment.
        /// </summary>
        public string CreatePosIDShape2_Fun(float yPosP)
        {
            string str = "";

            try
            {
                foreach (string Str in arrPosID_Shape)
                {
                    string tempStr = Cls_Coordinate.XYShift_Fun(Str, 0, yPosP);

                    string[] arrStr = tempStr.Split(';');

                    // A shifted statement Rect;1,2 adds <Rect>1,2</Rect>.
                    str += "<" + arrStr[0] + ">";
                    str += arrStr[1];
                    str += "</" + arrStr[0] + ">";
                }
            }
            catch (Exception err)
            {
                return Cls_Public2.ExceptionHandle_Fun(err);
            }

            return str;
        }

        #endregion

        #endregion


        //为机柜添加机笼顶帽
        #region CreateCTHatShape_Fun 为机柜机笼添加顶帽,并返回结果

        public string CreateCTHatShape_Fun(string strFileP, float yPosP, string IDPara)
        {
            // Same steps as CreatePosIDShape_Fun, replaying arrHat_Shape into the Region with ID
            // IDPara, with the same missing-Region and empty-list outcomes.
            try
            {
                XmlDocument Da = new XmlDocument();
                Da.Load(strFileP);
                XmlNode xmlN =
                Da.SelectSingleNode("Module/Shape/Region[@ID='" + IDPara + "']");

                foreach (string Str in arrHat_Shape)
                {
                    string tempStr = Cls_Coordinate.XYShift_Fun(Str, 0, yPosP);

                    string[] arrStr = tempStr.Split(';');

                    XmlNode node = Da.CreateNode(XmlNodeType.Element, arrStr[0], "");
                    node.InnerText = arrStr[1];
                    xmlN.AppendChild(node);
                }

                //结束上下文更新
                Da.Save(strFileP);
            }
            catch (Exception err)
            {
                return Cls_Public2.ExceptionHandle_Fun(err);
            }

            return "OK";
        }

        #region CreateCTHatShape2_Fun

        /// <summary>
        /// Text form of CreateCTHatShape_Fun, built like CreatePosIDShape2_Fun from arrHat_Shape.
        /// </summary>
        public string CreateCTHatShape2_Fun(float yPosP)
        {
            string str = "";

            try
            {
                foreach (string Str in arrHat_Shape)
                {
                    string tempStr = Cls_Coordinate.XYShift_Fun(Str, 0, yPosP);

                    string[] arrStr = tempStr.Split(';');

                    str += "<" + arrStr[0] + ">";
                    str += arrStr[1];
                    str += "</" + arrStr[0] + ">";
                }
            }
            catch (Exception err)
            {
                return Cls_Public2.ExceptionHandle_Fun(err);
            }

            return str;
        }

        #endregion

        #endregion


        //为机柜添加机笼
        #region CreateCTShape_Fun 为机柜机笼增加机笼形状

        public string CreateCTShape_Fun(string strFileP, float yPosP, string IDPara)
        {
            // Same steps again for the cabinet statements in arrCT_Shape; the Direct and Short
            // lists are used only by the label methods.
            try
            {
                XmlDocument Da = new XmlDocument();
                Da.Load(strFileP);
                XmlNode xmlN =
                Da.SelectSingleNode("Module/Shape/Region[@ID='" + IDPara + "']");

                foreach (string Str in arrCT_Shape)
                {
                    string tempStr=Cls_Coordinate.XYShift_Fun(Str,0,yPosP);

                    string[] arrStr = tempStr.Split(';');

                    XmlNode node = Da.CreateNode(XmlNodeType.Element, arrStr[0], "");
                    node.InnerText = arrStr[1];
                    xmlN.AppendChild(node);
                }

                //结束上下文更新
                Da.Save(strFileP);
            }
            catch (Exception err)
            {
                return Cls_Public2.ExceptionHandle_Fun(err);
            }

            return "OK";
        }

        #region CreateCTShape2_Fun

        /// <summary>
        /// Text form of CreateCTShape_Fun over arrCT_Shape, with the same empty-list and exception
        /// results as CreatePosIDShape2_Fun.
        /// </summary>
        public string CreateCTShape2_Fun(float yPosP)
        {
            string str = "";

            try
            {
                foreach (string Str in arrCT_Shape)
                {
                    string tempStr = Cls_Coordinate.XYShift_Fun(Str, 0, yPosP);

                    string[] arrStr = tempStr.Split(';');

                    str += "<" + arrStr[0] + ">";
                    str += arrStr[1];
                    str += "</" + arrStr[0] + ">";
                }
            }
            catch (Exception err)
            {
                return Cls_Public2.ExceptionHandle_Fun(err);
            }

            return str;
        }

        #endregion

        #endregion


        //绘制通道
        #region CreateChannel_Fun

        public string CreateChannel_Fun(string strFileP,
                                        string strOrderP,
                                        string strTypeP,
                                        string strSignalP)
        {
            // Appends a Channel with attributes Order, Sort and Signal under Module/ChannelList
            // and saves; strTypeP is stored under the name Sort. CreateLabel_Fun finds a channel
            // by its Order, and duplicates are not rejected, so with repeated Orders labels go to
            // the first match.
            try
            {
                XmlDocument Da = new XmlDocument();
                Da.Load(strFileP);

                //获取 Channel 节点
                XmlNode xmlN_Channel = Da.SelectSingleNode("Module/ChannelList");


                XmlNode xmlN_Region = Da.CreateNode(XmlNodeType.Element, "Channel", "");
                xmlN_Channel.AppendChild(xmlN_Region);

                XmlAttribute xmlA_Order = Da.CreateAttribute("Order");
                xmlA_Order.Value = strOrderP;
                xmlN_Region.Attributes.Append(xmlA_Order);

                XmlAttribute xmlA_Sort = Da.CreateAttribute("Sort");
                xmlA_Sort.Value = strTypeP;
                xmlN_Region.Attributes.Append(xmlA_Sort);

                XmlAttribute xmlA_Signal = Da.CreateAttribute("Signal");
                xmlA_Signal.Value = strSignalP;
                xmlN_Region.Attributes.Append(xmlA_Signal);

                Da.Save(strFileP);
            }
            catch (Exception err)
            {
                return Cls_Public2.ExceptionHandle_Fun(err);
            }

            return "OK";
        }

        #endregion


        //绘制信号
        #region CreateLabel_Fun 根据模板格式创建新文件,并返回结果

        /// <summary>
        /// 根据手工配制的信息创建新文件
        /// </summary>
        /// <param name="strSortP">信号类型</param>
        /// <param name="strFileP">要写入的文件</param>
        /// <param name="prefixP">新建信号的编号前缀</param>
        /// <param name="yPosP">要创建的 Y 轴位置</param>
        /// <returns>成功返回 OK,失败返回 错误信息</returns>
        public string CreateLabel_Fun(string strSortP,
                                              string strFileP,
                                              string prefixP,
                                              float yPosP,
                                              string strChannelP,
                                              string strIdP,
                                              string strTypeP)
        {
            // Adds one CT element, holding the statements of the chosen Direct or Short list, to
            // the Channel whose Order equals strChannelP, then saves the file.
            try
            {

                // Codes map "1" to arrCT_Direct and "2" to "10" to arrCT_Short1 to arrCT_Short9,
                // so "4" picks arrCT_Short3. Any other code, or null, keeps this empty list and
                // the CT element gets attributes but no children. The chosen list is the field
                // itself and is only read.
                ArrayList xmlN_List = new ArrayList();
                if (strSortP == "1")
                {
                    xmlN_List = arrCT_Direct;
                }
                if (strSortP == "2")
                {
                    xmlN_List = arrCT_Short1;
                }
                if (strSortP == "3")
                {
                    xmlN_List = arrCT_Short2;
                }
                if (strSortP == "4")
                {
                    xmlN_List = arrCT_Short3;
                }
                if (strSortP == "5")
                {
                    xmlN_List = arrCT_Short4;
                }
                if (strSortP == "6")
                {
                    xmlN_List = arrCT_Short5;
                }
                if (strSortP == "7")
                {
                    xmlN_List = arrCT_Short6;
                }
                if (strSortP == "8")
                {
                    xmlN_List = arrCT_Short7;
                }
                if (strSortP == "9")
                {
                    xmlN_List = arrCT_Short8;
                }
                if (strSortP == "10")
                {
                    xmlN_List = arrCT_Short9;
                }

                XmlDocument Da = new XmlDocument();
                Da.Load(strFileP);

                // No matching Channel leaves xmlN null, so AppendChild throws before any save and
                // the file stays as it was.
                XmlNode xmlN =
                Da.SelectSingleNode("Module/ChannelList/Channel[@Order='" + strChannelP + "']");

                XmlNode node = Da.CreateNode(XmlNodeType.Element, "CT", "");
                xmlN.AppendChild(node);

                XmlAttribute xmlA_ID = Da.CreateAttribute("ID");
                // ID and Tag receive the same value prefixP-strIdP; prefix A with id 12 gives
                // A-12.
                xmlA_ID.Value = prefixP + "-" + strIdP;
                node.Attributes.Append(xmlA_ID);

                XmlAttribute xmlA_Tag = Da.CreateAttribute("Tag");
                xmlA_Tag.Value = prefixP + "-" + strIdP;
                node.Attributes.Append(xmlA_Tag);

                XmlAttribute xmlA_SigItem = Da.CreateAttribute("SigItem");
                xmlA_SigItem.Value = strTypeP;
                node.Attributes.Append(xmlA_SigItem);

                // Unlike CreateLabel2_Fun and CreateLabel3_Fun, statements are written as shifted,
                // with no NumLabel rewrite.
                foreach (string Str in xmlN_List)
                {
                    string tempStr = Cls_Coordinate.XYShift_Fun(Str, 0, yPosP);

                    string[] arrStr = tempStr.Split(';');

                    XmlNode node_1 = Da.CreateNode(XmlNodeType.Element, arrStr[0], "");
                    node_1.InnerText = arrStr[1];
                    node.AppendChild(node_1);
                }
                //结束上下文更新
                Da.Save(strFileP);
            }
            catch (Exception err)
            {
                return Cls_Public2.ExceptionHandle_Fun(err);
            }

            return "OK";
        }

        #region CreateLabel2_Fun 根据模板格式创建新文件,并返回结果

        /// <summary>
        /// 根据手工配制的信息创建新文件
        /// </summary>
        /// <param name="strSortP">信号类型</param>
        /// <param name="prefixP">新建信号的编号前缀</param>
        /// <param name="yPosP">要创建的 Y 轴位置</param>
        /// <returns>成功返回 OK,失败返回 错误信息</returns>
        public string CreateLabel2_Fun(string strSortP,
                                              string prefixP,
                                              float yPosP,
                                              string strIdP,
                                              string strTypeP)
        {
            // Returns the CT element as text instead of writing a file, with ID and Tag both
            // prefixP-strIdP and SigItem strTypeP. Attribute values are inserted as they are, so
            // they must not hold characters XML needs escaped, such as a double quote, '<' or '&'.
            string str = "";

            try
            {

                // Same sort-code mapping as CreateLabel_Fun; an unknown code gives an empty CT
                // element.
                ArrayList xmlN_List = new ArrayList();
                if (strSortP == "1")
                {
                    xmlN_List = arrCT_Direct;
                }
                if (strSortP == "2")
                {
                    xmlN_List = arrCT_Short1;
                }
                if (strSortP == "3")
                {
                    xmlN_List = arrCT_Short2;
                }
                if (strSortP == "4")
                {
                    xmlN_List = arrCT_Short3;
                }
                if (strSortP == "5")
                {
                    xmlN_List = arrCT_Short4;
                }
                if (strSortP == "6")
                {
                    xmlN_List = arrCT_Short5;
                }
                if (strSortP == "7")
                {
                    xmlN_List = arrCT_Short6;
                }
                if (strSortP == "8")
                {
                    xmlN_List = arrCT_Short7;
                }
                if (strSortP == "9")
                {
                    xmlN_List = arrCT_Short8;
                }
                if (strSortP == "10")
                {
                    xmlN_List = arrCT_Short9;
                }

       

                str = str + "<CT ID=\"" + prefixP + "-" + strIdP + "\" Tag=\"" + prefixP + "-" + strIdP + "\" SigItem=\"" + strTypeP + "\">";

                foreach (string Str in xmlN_List)
                {
                    string tempStr = Cls_Coordinate.XYShift_Fun(Str, 0, yPosP);

                    string[] arrStr = tempStr.Split(';');

                    string arrStr1 = arrStr[1];
                    // A NumLabel statement keeps its first two comma-separated parts and takes
                    // strIdP as the third: shifted text 10,20,1 with strIdP 7 becomes 10,20,7. The
                    // old third part and anything after it are dropped, and fewer than two parts
                    // throw IndexOutOfRangeException.
                    if ( arrStr[0] == "NumLabel")
                    {

                        string[] arrXYZ = arrStr1.Split(',');

                        arrStr1 = arrXYZ[0] + "," + arrXYZ[1] + "," + strIdP;
                    }

                    str += "<" + arrStr[0] + ">";
                    str += arrStr1;
                    str += "</" + arrStr[0] + ">";
                }

                // Closes the CT element opened above, so when the inputs need no escaping the
                // result is a single well-formed element.
                str += "</CT>";
            }
            catch (Exception err)
            {
                return Cls_Public2.ExceptionHandle_Fun(err);
            }

            return str;
        }

        #endregion

        #region CreateLabel3_Fun 根据模板格式创建新文件,并返回结果

        /// <summary>
        /// 根据手工配制的信息创建新文件
        /// </summary>
        /// <param name="strSortP">信号类型</param>
        /// <param name="strID">新建信号的编号</param>
        /// <param name="yPosP">要创建的 Y 轴位置</param>
        /// <returns>成功返回 OK,失败返回 错误信息</returns>
        public string CreateLabel3_Fun(string strSortP,
                                       string strID, string strTag, string strSigItem, string strXH,
                                       float yPosP)
        {
            // Same text output as CreateLabel2_Fun, but ID, Tag and SigItem are passed separately,
            // so ID and Tag may differ, and the NumLabel third part comes from strXH rather than
            // from the ID.
            string str = "";

            try
            {

                ArrayList xmlN_List = new ArrayList();
                if (strSortP == "1")
                {
                    xmlN_List = arrCT_Direct;
                }
                if (strSortP == "2")
                {
                    xmlN_List = arrCT_Short1;
                }
                if (strSortP == "3")
                {
                    xmlN_List = arrCT_Short2;
                }
                if (strSortP == "4")
                {
                    xmlN_List = arrCT_Short3;
                }
                if (strSortP == "5")
                {
                    xmlN_List = arrCT_Short4;
                }
                if (strSortP == "6")
                {
                    xmlN_List = arrCT_Short5;
                }
                if (strSortP == "7")
                {
                    xmlN_List = arrCT_Short6;
                }
                if (strSortP == "8")
                {
                    xmlN_List = arrCT_Short7;
                }
                if (strSortP == "9")
                {
                    xmlN_List = arrCT_Short8;
                }
                if (strSortP == "10")
                {
                    xmlN_List = arrCT_Short9;
                }



                str = str + "<CT ID=\"" + strID + "\" Tag=\"" + strTag + "\" SigItem=\"" + strSigItem + "\">";

                foreach (string Str in xmlN_List)
                {
                    string tempStr = Cls_Coordinate.XYShift_Fun(Str, 0, yPosP);

                    string[] arrStr = tempStr.Split(';');

                    string arrStr1 = arrStr[1];
                    if (arrStr[0] == "NumLabel")
                    {

                        string[] arrXYZ = arrStr1.Split(',');

                        // Shifted text 10,20,1 with strXH 3 becomes 10,20,3.
                        arrStr1 = arrXYZ[0] + "," + arrXYZ[1] + "," + strXH;
                    }

                    str += "<" + arrStr[0] + ">";
                    str += arrStr1;
                    str += "</" + arrStr[0] + ">";
                }

                str += "</CT>";
            }
            catch (Exception err)
            {
                return Cls_Public2.ExceptionHandle_Fun(err);
            }

            return str;
        }

        #endregion

        #endregion


        #region 生成机柜机笼清单

        public string CreateProSXList_Fun(string sortP, string sigIDP, string signalP, string numP, string rackIdP, string innerTextP)
        {
            // Records one entry in Cls_Public.arrProSXList and, unless list output is switched
            // off, also as an SX element appended to the file at Cls_Path.ProSXListPathFinal.
            try
            {
                Cls_ProSXIndex info = new Cls_ProSXIndex();
                // The in-memory Order is the list count plus one, so 4 entries give 5; the file's
                // Order below is worked out apart from it, so the two can differ when list and
                // file hold different entries.
                info.Order = (Cls_Public.arrProSXList.Count + 1).ToString();
                info.SigDesc = signalP;
                info.Num = numP;
                // innerTextP becomes PosID in memory and the element text in the file.
                info.PosID = innerTextP;
                string sort = sortP;
                string SigID = sigIDP;
                string SigDesc = signalP;
                // Signal details are looked up from the sort and the description; sigIDP takes no
                // part in the lookup.
                info.SignalInfo = oneKeyOK.Cls_Signal.GetSignalInfoByDesc_Fun(sort, SigDesc);

                Cls_Public.arrProSXList.Add(info);


                #region 保存清单
                // With the flag at "0" the entry stays in memory only and no file is touched.
                if (Cls_ProjectPara.ProgramControl_ListFileOutputFlag == "0") return "OK";//参数控制:关闭
                string proPointListPath = Cls_Path.ProSXListPathFinal;

                // On first use the file is made through Cls_XML.CreateXML_Fun, passing SXList,
                // before it is loaded.
                if (!File.Exists(proPointListPath))
                {
                    Cls_XML.CreateXML_Fun(proPointListPath, "SXList");
                }

                int order = 0;

                XmlDocument doc = new XmlDocument();
                doc.Load(proPointListPath);

                // File Order follows the last SX element: Order 6 there gives 7, and a list with
                // no SX starts at 1. A missing or non-numeric Order on that element throws,
                // nothing is saved, and the in-memory entry added above stays.
                XmlNode xn = doc.SelectSingleNode("SXList/SX[last()]");
                if (xn == null)
                {
                    order = 1;
                }
                else
                {
                    order = Convert.ToInt32(xn.Attributes["Order"].Value) + 1;
                }

                XmlElement root = doc.DocumentElement;

                XmlElement node = doc.CreateElement("element", "SX", "");
                node.SetAttribute("Order", order.ToString());
                node.SetAttribute("Sort", sortP);
                node.SetAttribute("SigID", sigIDP);
                node.SetAttribute("SigDesc", signalP);
                node.SetAttribute("Num", numP);
                node.SetAttribute("RackID", rackIdP);
                node.InnerText = innerTextP;

                root.AppendChild(node);
                doc.Save(proPointListPath);


                #endregion
            }
            catch (Exception err)
            {
                return Cls_Public2.ExceptionHandle_Fun(err);
            }

            return "OK";
        }

        public string GetProSXList_Fun()
        {           
            // Rebuilds Cls_Public.arrProSXList from each SX element of the list file, reading back
            // the attributes CreateProSXList_Fun writes, RackID included.
            try
            {
                // With output switched off this returns before clearing, so the in-memory list
                // keeps whatever it holds.
                if (Cls_ProjectPara.ProgramControl_ListFileOutputFlag == "0") return "OK";//参数控制:关闭
                string proSXListPath = Cls_Path.ProSXListPathFinal;
                // The list is cleared before the load, so a missing or unreadable file leaves it
                // empty and the handler's message is returned.
                Cls_Public.arrProSXList.Clear();

                XmlDocument doc = new XmlDocument();
                doc.Load(proSXListPath);

                XmlNodeList childNode = doc.SelectNodes("SXList/SX");

                foreach (XmlElement classNode in childNode)
                {
                    Cls_ProSXIndex info = new Cls_ProSXIndex();
                    // Order is the file's own text rather than a recount; GetAttribute returns an
                    // empty string for an absent attribute, so missing values come through empty
                    // instead of failing.
                    info.Order = classNode.GetAttribute("Order");

                    info.SigDesc = classNode.GetAttribute("SigDesc");
                    info.Num = classNode.GetAttribute("Num");
                    info.PosID = classNode.InnerText;
                    info.RackID = classNode.GetAttribute("RackID");

                    string sort = classNode.GetAttribute("Sort");
                    string SigID = classNode.GetAttribute("SigID");
                    string SigDesc = classNode.GetAttribute("SigDesc");

                    info.SignalInfo = oneKeyOK.Cls_Signal.GetSignalInfoByDesc_Fun(sort, SigDesc);

                    Cls_Public.arrProSXList.Add(info);

                }
            }
            catch (Exception err)
            {
                return Cls_Public2.ExceptionHandle_Fun(err);
            }

            return "OK";
        }

        #endregion
    }
}
