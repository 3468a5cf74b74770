/*
 * Builds the same PosID, HatUp, per-channel CT and HatDown layout as Cls_SXForS123, but takes its
 * channels from an ArrayList of Cls_PowerCH objects. The channel count is the list length, and
 * each Channel carries that object's Sort, InitSigID, LastSigID and Type. Run builds the file step
 * by step and adds channels through CreateChannelForPX_Fun, which loads the XML, adds one Channel
 * under Module/ChannelList and saves it again. Run2 and Run3 gather every line in arrXmlTextList
 * first, then delete the target and write the lines out. Positions come from an index counted by
 * hand beside each foreach.
 */
using System;
using System.Linq;
using System.Collections;
using System.Xml;

namespace oneKeyOK
{
    public class Cls_SXForS123_PX : Cls_SX
    {
        /// <summary>
        /// Cleared at the start of Run2 and Run3, so after a call it holds only the lines built by
        /// that call.
        /// </summary>
        public ArrayList arrXmlTextList = new ArrayList();

        public Cls_SXForS123_PX()
        {

        }

        //创建xml文件中的Channel节点
        //功能：创建xml文件中的Channel节点
        public string CreateChannelForPX_Fun(string strFileP, string strOrderP, string strSortP, string strSignalP,
            string strInitSigIDP, string strLastSigIDP, string strTypeP)
        {
            // Each call loads the whole file, adds one Channel element and saves the whole file
            // again, so channels appear in the file in the order the calls are made.
            try
            {
                XmlDocument document = new XmlDocument();
                // A null XmlResolver stops Load from resolving external resources referenced by
                // the file, such as a DTD.
                document.XmlResolver = null;
                document.Load(strFileP);
                // If the file has no Module/ChannelList, SelectSingleNode returns null,
                // AppendChild throws NullReferenceException, and the catch returns the handler
                // string without saving.
                XmlNode rootNode = document.SelectSingleNode("Module/ChannelList");

                //创建Channel节点
                XmlNode windowNode = document.CreateNode(XmlNodeType.Element, "Channel", "");
                rootNode.AppendChild(windowNode);

                //创建属性节点Order
                XmlAttribute newAttributeOrder = document.CreateAttribute("Order");
                // Attribute values are set through the DOM, so XmlDocument escapes quotes and
                // ampersands when saving.
                newAttributeOrder.Value = strOrderP;
                // The attributes are appended in the order Order, Sort, Signal, InitSigID,
                // LastSigID, Type, and they appear in that order in the saved element.
                windowNode.Attributes.Append(newAttributeOrder);

                //创建属性节点Sort
                XmlAttribute newAttributeSort = document.CreateAttribute("Sort");
                newAttributeSort.Value = strSortP;
                windowNode.Attributes.Append(newAttributeSort);

                //创建属性节点Signal
                XmlAttribute newAttributeSignal = document.CreateAttribute("Signal");
                newAttributeSignal.Value = strSignalP;
                windowNode.Attributes.Append(newAttributeSignal);

                //创建属性节点InitSigID
                XmlAttribute newAttributeInitSigID = document.CreateAttribute("InitSigID");
                newAttributeInitSigID.Value = strInitSigIDP;
                windowNode.Attributes.Append(newAttributeInitSigID);

                //创建属性节点LastSigID
                XmlAttribute newAttributeLastSigID = document.CreateAttribute("LastSigID");
                newAttributeLastSigID.Value = strLastSigIDP;
                windowNode.Attributes.Append(newAttributeLastSigID);

                //创建属性节点Type
                XmlAttribute newAttributeType = document.CreateAttribute("Type");
                newAttributeType.Value = strTypeP;
                windowNode.Attributes.Append(newAttributeType);

                //保存文件
                document.Save(strFileP);
            }
            catch (Exception err)
            {
                // A missing file, malformed XML or a missing ChannelList all end here. Any failure
                // before Save leaves the file as it was.
                return Cls_Public2.ExceptionHandle_Fun(err);
            }
            return "OK";
        }

        /// <summary>
        /// Works like Cls_SXForS123.Run, but the channel count comes from arr1P and each channel
        /// gets its own Sort, InitSigID, LastSigID and Type. Every element must be a Cls_PowerCH.
        /// Any other type makes the foreach cast throw, and a null element throws when its
        /// properties are read. Either way the method ends through the catch. An empty list leaves
        /// f3 at 0, so HatDown is placed at -intHat_Width.
        /// </summary>
        public string Run(string strFileP, string prefixP, ArrayList arr1P, string signalP,
            string signalP1, string signalP2, string signalP3)
        {
            float f1 = 0f;//第一个通道的图标位置
            float f2 = 0f;//第二个通道的图标位置
            float f3 = 0f;//第三个通道的图标位置

            try
            {
                //新建sx
                CreateSX_NewFile_Fun(strFileP);

                //设置ID原点
                CreateRegion_Fun(strFileP, "PosID");
                CreatePosIDShape_Fun(strFileP, 0f, "PosID");

                //设置HatUp图标
                CreateRegion_Fun(strFileP, "HatUp");
                CreateCTHatShape_Fun(strFileP, 0 - intHat_Width, "HatUp");

                //设置通道
                int i = 0;
                foreach (Cls_PowerCH tempCls in arr1P)
                {
                    // There are three slots per channel. With intCT_Width 10 and intHat_Width 20,
                    // the third list entry (i = 2) gets -90, -100 and -110.
                    f1 = Convert.ToSingle((i * intCT_Width * 3 + intCT_Width) * -1) - intHat_Width;
                    f2 = Convert.ToSingle((i * intCT_Width * 3 + intCT_Width * 2) * -1) - intHat_Width;
                    f3 = Convert.ToSingle((i * intCT_Width * 3 + intCT_Width * 3) * -1) - intHat_Width;

                    string strID = (i + 1).ToString();
                    CreateRegion_Fun(strFileP, strID);
                    CreateCTShape_Fun(strFileP, f1, strID);
                    CreateCTShape_Fun(strFileP, f2, strID);
                    CreateCTShape_Fun(strFileP, f3, strID);

                    // signalP is shared by every channel; the other Channel attributes come from
                    // the current tempCls.
                    CreateChannelForPX_Fun(strFileP, (i + 1).ToString(), tempCls.Sort,
                        signalP, tempCls.InitSigID, tempCls.LastSigID, tempCls.Type);

                    // The first channel's labels all take "1", and later channels take "4", "5"
                    // and "6" by slot. Label numbers are i*3+1 to i*3+3.
                    if (i == 0)
                    {
                        CreateLabel_Fun("1", strFileP, prefixP, f1, (i + 1).ToString(), (i * 3 + 1).ToString(), signalP1);
                        CreateLabel_Fun("1", strFileP, prefixP, f2, (i + 1).ToString(), (i * 3 + 2).ToString(), signalP2);
                        CreateLabel_Fun("1", strFileP, prefixP, f3, (i + 1).ToString(), (i * 3 + 3).ToString(), signalP3);
                    }
                    else
                    {
                        CreateLabel_Fun("4", strFileP, prefixP, f1, (i + 1).ToString(), (i * 3 + 1).ToString(), signalP1);
                        CreateLabel_Fun("5", strFileP, prefixP, f2, (i + 1).ToString(), (i * 3 + 2).ToString(), signalP2);
                        CreateLabel_Fun("6", strFileP, prefixP, f3, (i + 1).ToString(), (i * 3 + 3).ToString(), signalP3);
                    }

                    i++;
                }
                //设置HatDown图标
                f3 = f3 - intHat_Width;
                // HatDown goes one intHat_Width past the last channel's third slot. With two
                // entries and the numbers above, that is -100.
                CreateRegion_Fun(strFileP, "HatDown");
                CreateCTHatShape_Fun(strFileP, f3, "HatDown");
            }
            catch (Exception err)
            {
                // The method stops at the first exception, and later steps do not run.
                return Cls_Public2.ExceptionHandle_Fun(err);
            }
            return "OK";
        }

        /// <summary>
        /// Same layout and channel data as Run, but assembled as text lines and written only after
        /// the whole list has been built.
        /// </summary>
        public string Run2(string strFileP, string prefixP, ArrayList arr1P, string signalP,
            string signalP1, string signalP2, string signalP3)
        {
            float f1 = 0f;//第一个通道的图标位置
            float f2 = 0f;//第二个通道的图标位置
            float f3 = 0f;//第三个通道的图标位置
            string str = "";
            // i is declared once and reset to 0 before each of the two passes. This makes both
            // passes number channels from 1 and compute identical positions.
            int i = 0;

            try
            {
                //新建sx
                arrXmlTextList.Clear();
                arrXmlTextList.Add("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
                arrXmlTextList.Add("<Module>");
                arrXmlTextList.Add("<Shape>");

                //设置ID原点
                str = "<Region ID=\"PosID\">";
                arrXmlTextList.Add(str);
                str = CreatePosIDShape2_Fun(0f);
                arrXmlTextList.Add(str);
                str = "</Region>";
                arrXmlTextList.Add(str);

                //设置HatUp图标
                str = "<Region ID=\"HatUp\">";
                arrXmlTextList.Add(str);
                str = CreateCTHatShape2_Fun(0 - intHat_Width);
                arrXmlTextList.Add(str);
                str = "</Region>";
                arrXmlTextList.Add(str);

                //设置通道
                i = 0;
                // This first pass over arr1P produces only the Shape regions. tempCls is not read
                // here, but it still sets how many regions are made.
                foreach (Cls_PowerCH tempCls in arr1P)
                {
                    f1 = Convert.ToSingle((i * intCT_Width * 3 + intCT_Width) * -1) - intHat_Width;
                    f2 = Convert.ToSingle((i * intCT_Width * 3 + intCT_Width * 2) * -1) - intHat_Width;
                    f3 = Convert.ToSingle((i * intCT_Width * 3 + intCT_Width * 3) * -1) - intHat_Width;

                    string strID = (i + 1).ToString();
                    str = "<Region ID=\"" + strID + "\">";
                    arrXmlTextList.Add(str);

                    str = CreateCTShape2_Fun(f1);
                    arrXmlTextList.Add(str);

                    str = CreateCTShape2_Fun(f2);
                    arrXmlTextList.Add(str);

                    str = CreateCTShape2_Fun(f3);
                    arrXmlTextList.Add(str);

                    str = "</Region>";
                    arrXmlTextList.Add(str);

                    i++;
                }
                //设置HatDown图标
                f3 = f3 - intHat_Width;

                str = "<Region ID=\"HatDown\">";
                arrXmlTextList.Add(str);

                str = CreateCTHatShape2_Fun(f3);
                arrXmlTextList.Add(str);

                str = "</Region>";
                arrXmlTextList.Add(str);

                arrXmlTextList.Add("</Shape>");

                arrXmlTextList.Add("<ChannelList>");

                //将图标赋给通道
                i = 0;
                // The second pass walks the same list in the same order, so the i-th Channel lines
                // up with the i-th Region from the first pass.
                foreach (Cls_PowerCH tempCls in arr1P)
                {
                    f1 = Convert.ToSingle((i * intCT_Width * 3 + intCT_Width) * -1) - intHat_Width;
                    f2 = Convert.ToSingle((i * intCT_Width * 3 + intCT_Width * 2) * -1) - intHat_Width;
                    f3 = Convert.ToSingle((i * intCT_Width * 3 + intCT_Width * 3) * -1) - intHat_Width;

                    string strID = (i + 1).ToString();

                    // The attributes are concatenated in the same order CreateChannelForPX_Fun
                    // uses. The values from tempCls and signalP are inserted as they are.
                    str = "<Channel Order=\"" + strID + "\" Sort=\"" + tempCls.Sort + "\" Signal=\"" + signalP +
                        "\" InitSigID=\"" + tempCls.InitSigID + "\" LastSigID=\"" + tempCls.LastSigID +
                        "\" Type=\"" + tempCls.Type + "\">";

                    arrXmlTextList.Add(str);

                    // Only the first channel uses "1" for all three labels; later channels use
                    // "4", "5" and "6".
                    if (i == 0)
                    {
                        str = CreateLabel2_Fun("1", prefixP, f1, (i * 3 + 1).ToString(), signalP1);
                        arrXmlTextList.Add(str);
                        str = CreateLabel2_Fun("1", prefixP, f2, (i * 3 + 2).ToString(), signalP2);
                        arrXmlTextList.Add(str);
                        str = CreateLabel2_Fun("1", prefixP, f3, (i * 3 + 3).ToString(), signalP3);
                        arrXmlTextList.Add(str);
                    }
                    else
                    {
                        str = CreateLabel2_Fun("4", prefixP, f1, (i * 3 + 1).ToString(), signalP1);
                        arrXmlTextList.Add(str);
                        str = CreateLabel2_Fun("5", prefixP, f2, (i * 3 + 2).ToString(), signalP2);
                        arrXmlTextList.Add(str);
                        str = CreateLabel2_Fun("6", prefixP, f3, (i * 3 + 3).ToString(), signalP3);
                        arrXmlTextList.Add(str);
                    }

                    str = "</Channel>";
                    arrXmlTextList.Add(str);
                    i++;
                }

                arrXmlTextList.Add("</ChannelList>");

                arrXmlTextList.Add("</Module>");

                // The old file is deleted only after every line has been built, so an exception
                // while building returns through the catch with the file still in place.
                Cls_Public2.FileDelete_Fun(strFileP);

                // Lines are written in list order. A failure here reaches the catch after the old
                // file has been deleted.
                foreach (string strTemp in arrXmlTextList)
                {
                    Cls_ToCSV.Write_Fun(strFileP, strTemp);
                }

            }
            catch (Exception err)
            {
                return Cls_Public2.ExceptionHandle_Fun(err);
            }
            return "OK";
        }

        /// <summary>
        /// Same as Run2, except each label comes from CreateLabel3_Fun, with the level, ID, text,
        /// signal and number passed separately instead of prefixP.
        /// </summary>
        public string Run3(string strFileP, string prefixP, ArrayList arr1P, string signalP,
            string signalP1, string signalP2, string signalP3)
        {
            float f1 = 0f;//第一个通道的图标位置
            float f2 = 0f;//第二个通道的图标位置
            float f3 = 0f;//第三个通道的图标位置
            string str = "";
            // These hold one label's arguments and are overwritten before each CreateLabel3_Fun
            // call.
            string str_Level = "", str_ID = "", str_Text = "", str_SigID = "", str_TextPos1 = "";
            float f_textPos2 = 0f;
            int i = 0;

            try
            {
                //新建sx
                arrXmlTextList.Clear();
                arrXmlTextList.Add("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
                arrXmlTextList.Add("<Module>");
                arrXmlTextList.Add("<Shape>");

                //设置ID原点
                str = "<Region ID=\"PosID\">";
                arrXmlTextList.Add(str);
                str = CreatePosIDShape2_Fun(0f);
                arrXmlTextList.Add(str);
                str = "</Region>";
                arrXmlTextList.Add(str);

                //设置HatUp图标
                str = "<Region ID=\"HatUp\">";
                arrXmlTextList.Add(str);
                str = CreateCTHatShape2_Fun(0 - intHat_Width);
                arrXmlTextList.Add(str);
                str = "</Region>";
                arrXmlTextList.Add(str);

                //设置通道
                i = 0;
                // As in Run2, this pass produces only the Shape regions, and the count of entries
                // in arr1P sets the number of regions.
                foreach (Cls_PowerCH tempCls in arr1P)
                {
                    f1 = Convert.ToSingle((i * intCT_Width * 3 + intCT_Width) * -1) - intHat_Width;
                    f2 = Convert.ToSingle((i * intCT_Width * 3 + intCT_Width * 2) * -1) - intHat_Width;
                    f3 = Convert.ToSingle((i * intCT_Width * 3 + intCT_Width * 3) * -1) - intHat_Width;

                    string strID = (i + 1).ToString();
                    str = "<Region ID=\"" + strID + "\">";
                    arrXmlTextList.Add(str);

                    str = CreateCTShape2_Fun(f1);
                    arrXmlTextList.Add(str);

                    str = CreateCTShape2_Fun(f2);
                    arrXmlTextList.Add(str);

                    str = CreateCTShape2_Fun(f3);
                    arrXmlTextList.Add(str);

                    str = "</Region>";
                    arrXmlTextList.Add(str);

                    i++;
                }
                //设置HatDown图标
                f3 = f3 - intHat_Width;

                str = "<Region ID=\"HatDown\">";
                arrXmlTextList.Add(str);

                str = CreateCTHatShape2_Fun(f3);
                arrXmlTextList.Add(str);

                str = "</Region>";
                arrXmlTextList.Add(str);

                arrXmlTextList.Add("</Shape>");

                arrXmlTextList.Add("<ChannelList>");

                //将图标赋给通道
                i = 0;
                // i is reset above so this pass restarts at channel 1 and recomputes the same
                // positions as the shape pass.
                foreach (Cls_PowerCH tempCls in arr1P)
                {
                    f1 = Convert.ToSingle((i * intCT_Width * 3 + intCT_Width) * -1) - intHat_Width;
                    f2 = Convert.ToSingle((i * intCT_Width * 3 + intCT_Width * 2) * -1) - intHat_Width;
                    f3 = Convert.ToSingle((i * intCT_Width * 3 + intCT_Width * 3) * -1) - intHat_Width;

                    string strID = (i + 1).ToString();

                    str = "<Channel Order=\"" + strID + "\" Sort=\"" + tempCls.Sort + "\" Signal=\"" + signalP +
                        "\" InitSigID=\"" + tempCls.InitSigID + "\" LastSigID=\"" + tempCls.LastSigID +
                        "\" Type=\"" + tempCls.Type + "\">";

                    arrXmlTextList.Add(str);

                    if (i == 0)
                    {
                        str_Level = "1";
                        // The ID and text are both prefixP, a hyphen and the running label number.
                        // With prefixP "P", the first channel's labels are P-1, P-2 and P-3.
                        str_ID = prefixP + "-" + (i * 3 + 1).ToString();
                        str_Text = prefixP + "-" + (i * 3 + 1).ToString();
                        str_SigID = signalP1;
                        str_TextPos1 = (i * 3 + 1).ToString();
                        f_textPos2 = f1;
                        str = CreateLabel3_Fun(str_Level, str_ID, str_Text, str_SigID, str_TextPos1, f_textPos2);
                        arrXmlTextList.Add(str);

                        str_Level = "1";
                        str_ID = prefixP + "-" + (i * 3 + 2).ToString();
                        str_Text = prefixP + "-" + (i * 3 + 2).ToString();
                        str_SigID = signalP2;
                        str_TextPos1 = (i * 3 + 2).ToString();
                        f_textPos2 = f2;
                        str = CreateLabel3_Fun(str_Level, str_ID, str_Text, str_SigID, str_TextPos1, f_textPos2);
                        arrXmlTextList.Add(str);

                        str_Level = "1";
                        str_ID = prefixP + "-" + (i * 3 + 3).ToString();
                        str_Text = prefixP + "-" + (i * 3 + 3).ToString();
                        str_SigID = signalP3;
                        str_TextPos1 = (i * 3 + 3).ToString();
                        f_textPos2 = f3;
                        str = CreateLabel3_Fun(str_Level, str_ID, str_Text, str_SigID, str_TextPos1, f_textPos2);
                        arrXmlTextList.Add(str);
                    }
                    else
                    {
                        // From the second list entry on, the level is "4", "5" or "6" by slot.
                        str_Level = "4";
                        str_ID = prefixP + "-" + (i * 3 + 1).ToString();
                        str_Text = prefixP + "-" + (i * 3 + 1).ToString();
                        str_SigID = signalP1;
                        str_TextPos1 = (i * 3 + 1).ToString();
                        f_textPos2 = f1;
                        str = CreateLabel3_Fun(str_Level, str_ID, str_Text, str_SigID, str_TextPos1, f_textPos2);
                        arrXmlTextList.Add(str);

                        str_Level = "5";
                        str_ID = prefixP + "-" + (i * 3 + 2).ToString();
                        str_Text = prefixP + "-" + (i * 3 + 2).ToString();
                        str_SigID = signalP2;
                        str_TextPos1 = (i * 3 + 2).ToString();
                        f_textPos2 = f2;
                        str = CreateLabel3_Fun(str_Level, str_ID, str_Text, str_SigID, str_TextPos1, f_textPos2);
                        arrXmlTextList.Add(str);

                        str_Level = "6";
                        str_ID = prefixP + "-" + (i * 3 + 3).ToString();
                        str_Text = prefixP + "-" + (i * 3 + 3).ToString();
                        str_SigID = signalP3;
                        str_TextPos1 = (i * 3 + 3).ToString();
                        f_textPos2 = f3;
                        str = CreateLabel3_Fun(str_Level, str_ID, str_Text, str_SigID, str_TextPos1, f_textPos2);
                        arrXmlTextList.Add(str);
                    }

                    str = "</Channel>";
                    arrXmlTextList.Add(str);
                    i++;
                }

                arrXmlTextList.Add("</ChannelList>");

                arrXmlTextList.Add("</Module>");

                // The target is deleted only after the full list is built, and the lines are then
                // written out in order.
                Cls_Public2.FileDelete_Fun(strFileP);

                foreach (string strTemp in arrXmlTextList)
                {
                    Cls_ToCSV.Write_Fun(strFileP, strTemp);
                }

            }
            catch (Exception err)
            {
                // Any exception, whether from a bad list element, building or writing, is returned
                // as the handler string instead of "OK".
                return Cls_Public2.ExceptionHandle_Fun(err);
            }
            return "OK";
        }


    }
}
