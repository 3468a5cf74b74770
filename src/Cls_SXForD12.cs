/*
 * Writes the SX layout XML for the D12 type, where each channel has two terminals placed side by
 * side to the left of the origin. Run builds the file through the Cls_SX helpers that take the
 * file path. Run2 and Run3 first collect every line in arrXmlTextList and then write them out in
 * order. The document holds a Shape section with the PosID and HatUp regions, one region per
 * channel with its two terminal shapes, then HatDown. A ChannelList follows, with one Channel per
 * channel and a label for each terminal. Positions use intCT_Width and intHat_Width from Cls_SX.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

namespace oneKeyOK
{
    public class Cls_SXForD12 : Cls_SX
    {
        //存放XmlText到数组
        public ArrayList arrXmlTextList = new ArrayList();
        public Cls_SXForD12()
        {

        }


        //写文件给sx
        public string Run(string strFileP, string prefixP, int intChannelNum, string sortP, string signalP, string signalP1, string signalP2)
        {
            // Run calls the path-taking helpers in sequence: new file, PosID, HatUp, then for each
            // channel its region, two terminal shapes, the channel and its two labels, then
            // HatDown.
            float intCT_XPosition1 = 0;
            float intCT_XPosition2 = 0;
            try
            {
                ///******************--xml文件建立区-开始--******************///
                CreateSX_NewFile_Fun(strFileP);

                ///******************--通道Region区-开始--******************///
                CreateRegion_Fun(strFileP, "PosID");
                CreatePosIDShape_Fun(strFileP, 0, "PosID");

                CreateRegion_Fun(strFileP, "HatUp");
                CreateCTHatShape_Fun(strFileP, 0 - intHat_Width, "HatUp");

                //ID区域建立
                for (int i = 0; i < intChannelNum; ++i)
                {
                    // Channel i covers two terminal slots counted leftward from the hat: x1 =
                    // -(2i·W + W) - H and x2 = -(2i·W + 2W) - H. With W = 10 and H = 5, channel 0
                    // gets -15 and -25, and channel 1 gets -35 and -45.
                    intCT_XPosition1 = (float)((i * intCT_Width * 2 + intCT_Width) * -1) - intHat_Width;
                    intCT_XPosition2 = (float)((i * intCT_Width * 2 + intCT_Width + intCT_Width) * -1) - intHat_Width;

                    string strRegionNum = (i + 1).ToString();
                    //CT区域建立
                    CreateRegion_Fun(strFileP, strRegionNum);
                    CreateCTShape_Fun(strFileP, intCT_XPosition1, strRegionNum);
                    CreateCTShape_Fun(strFileP, intCT_XPosition2, strRegionNum);
                    ///******************--通道Region区-结束--******************///

                    ///******************--通道Channel区-开始--******************///
                    CreateChannel_Fun(strFileP, (i + 1).ToString(), sortP, signalP);
                    // Terminal numbers run 2i+1 and 2i+2, so the third channel (i = 2) labels
                    // terminals 5 and 6. signalP1 goes with the odd terminal and signalP2 with the
                    // even one.
                    CreateLabel_Fun("1", strFileP, prefixP, intCT_XPosition1, (i + 1).ToString(), ((i) * 2 + 1).ToString(), signalP1);
                    CreateLabel_Fun("1", strFileP, prefixP, intCT_XPosition2, (i + 1).ToString(), ((i) * 2 + 2).ToString(), signalP2);
                    ///******************--通道Channel区-结束--******************///
                }

                // HatDown sits one hat width past the last terminal; with two channels and the
                // numbers above, -45 - 5 = -50. With zero channels the loop never runs, x2 stays
                // 0, and HatDown lands at -H, the same place as HatUp.
                intCT_XPosition2 = (float)intCT_XPosition2 - intHat_Width;
                CreateRegion_Fun(strFileP, "HatDown");
                CreateCTHatShape_Fun(strFileP, intCT_XPosition2, "HatDown");
                ///******************--xml文件建立区-结束--******************///
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }

        /// <summary>
        /// Builds the whole file as lines in arrXmlTextList and writes them at the end. The list is
        /// an instance field, cleared at the start of Run2 and Run3. Callers create a new instance
        /// for each file.
        /// </summary>
        public string Run2(string strFileP, string prefixP, int intChannelNum, string sortP, string signalP, string signalP1, string signalP2)
        {
            float intCT_XPosition1 = 0;
            float intCT_XPosition2 = 0;
            string strXmlText = "";
            try
            {
                //********-XmlText区-开始-*********/
                arrXmlTextList.Clear();
                // Lines are added in document order. The Shape section must be closed before
                // ChannelList opens, which is why the channels are walked twice.
                arrXmlTextList.Add("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
                arrXmlTextList.Add("<Module>");
                arrXmlTextList.Add("<Shape>");

                //ID区域建立
                strXmlText = "<Region ID=\"PosID\">";
                arrXmlTextList.Add(strXmlText);
                strXmlText = CreatePosIDShape2_Fun(0);
                arrXmlTextList.Add(strXmlText);
                strXmlText = "</Region>";
                arrXmlTextList.Add(strXmlText);

                strXmlText = "<Region ID=\"HatUp\">";
                arrXmlTextList.Add(strXmlText);
                strXmlText = CreateCTHatShape2_Fun(0 - intHat_Width);
                arrXmlTextList.Add(strXmlText);
                strXmlText = "</Region>";
                arrXmlTextList.Add(strXmlText);

                for (int i = 0; i < intChannelNum; ++i)
                {
                    intCT_XPosition1 = (float)((i * intCT_Width * 2 + intCT_Width) * -1) - intHat_Width;
                    intCT_XPosition2 = (float)((i * intCT_Width * 2 + intCT_Width + intCT_Width) * -1) - intHat_Width;

                    string strRegionNum = (i + 1).ToString();
                    //CT区域建立
                    //********-XmlText区-开始-*********/
                    strXmlText = "<Region ID=\"" + strRegionNum + "\">";
                    arrXmlTextList.Add(strXmlText);

                    strXmlText = CreateCTShape2_Fun(intCT_XPosition1);
                    arrXmlTextList.Add(strXmlText);
                    strXmlText = CreateCTShape2_Fun(intCT_XPosition2);
                    arrXmlTextList.Add(strXmlText);
                    strXmlText = "</Region>";
                    arrXmlTextList.Add(strXmlText);
                    //********-XmlText区-结束-*********/
                }
                intCT_XPosition2 = (float)intCT_XPosition2 - intHat_Width;

                //********-XmlText区-开始-*********/
                strXmlText = "<Region ID=\"HatDown\">";
                arrXmlTextList.Add(strXmlText);
                strXmlText = CreateCTHatShape2_Fun(intCT_XPosition2);
                arrXmlTextList.Add(strXmlText);
                strXmlText = "</Region>";
                arrXmlTextList.Add(strXmlText);
                //********-XmlText区-结束-*********/

                arrXmlTextList.Add("</Shape>");
                arrXmlTextList.Add("<ChannelList>");

                for (int i = 0; i < intChannelNum; ++i)
                {
                    // Positions are computed again with the same formula, so each label's x
                    // matches its channel's terminal shape in the Shape section.
                    intCT_XPosition1 = (float)((i * intCT_Width * 2 + intCT_Width) * -1) - intHat_Width;
                    intCT_XPosition2 = (float)((i * intCT_Width * 2 + intCT_Width + intCT_Width) * -1) - intHat_Width;

                    string strRegionNum = (i + 1).ToString();
                    //********-XmlText区-开始-*********/
                    strXmlText = "<Channel Order=\"" + strRegionNum + "\" Sort=\"" + sortP + "\" Signal=\"" + signalP + "\">";
                    arrXmlTextList.Add(strXmlText);

                    // Run2 hands the label helper the prefix and terminal number, while Run3
                    // builds the label name itself.
                    strXmlText = CreateLabel2_Fun("1", prefixP, intCT_XPosition1, ((i) * 2 + 1).ToString(), signalP1);
                    arrXmlTextList.Add(strXmlText);
                    strXmlText = CreateLabel2_Fun("1", prefixP, intCT_XPosition2, ((i) * 2 + 2).ToString(), signalP2);
                    arrXmlTextList.Add(strXmlText);

                    strXmlText = "</Channel>";
                    arrXmlTextList.Add(strXmlText);
                    //********-XmlText区-结束-*********/
                }
                arrXmlTextList.Add("</ChannelList>");
                arrXmlTextList.Add("</Module>");

                // Nothing touches the file until the whole list is built, so an exception while
                // building leaves any earlier file as it was. Deleting first means the per-line
                // writes below start with no file.
                Cls_Public2.FileDelete_Fun(strFileP);
                foreach (string op in arrXmlTextList)
                {
                    Cls_ToCSV.Write_Fun(strFileP, op);
                }
                //********-XmlText区-结束-*********/
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }

        /// <summary>
        /// Produces the same output structure as Run2, but works out each label's name, net
        /// marking, pin number, pin type and x position here and passes them to CreateLabel3_Fun.
        /// For prefix "$SX$4" and channel i = 1, the labels are "$SX$4-3" and "$SX$4-4", with pin
        /// numbers signalP1 and signalP2 and pin types "3" and "4".
        /// </summary>
        public string Run3(string strFileP, string prefixP, int intChannelNum, string sortP, string signalP, string signalP1, string signalP2)
        {
            float intCT_XPosition1 = 0;
            float intCT_XPosition2 = 0;
            string strXmlText = "";

            string strDAOLN = "";
            string strLabelName = "";
            string strNetMarking = "";
            string strPinNumber = "";
            string strPinType = "";
            float intLabel_XPosition = 0;
            try
            {
                //********-XmlText区-开始-*********/
                arrXmlTextList.Clear();
                arrXmlTextList.Add("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
                arrXmlTextList.Add("<Module>");
                arrXmlTextList.Add("<Shape>");

                //ID区域建立
                strXmlText = "<Region ID=\"PosID\">";
                arrXmlTextList.Add(strXmlText);
                strXmlText = CreatePosIDShape2_Fun(0);
                arrXmlTextList.Add(strXmlText);
                strXmlText = "</Region>";
                arrXmlTextList.Add(strXmlText);

                strXmlText = "<Region ID=\"HatUp\">";
                arrXmlTextList.Add(strXmlText);
                strXmlText = CreateCTHatShape2_Fun(0 - intHat_Width);
                arrXmlTextList.Add(strXmlText);
                strXmlText = "</Region>";
                arrXmlTextList.Add(strXmlText);

                for (int i = 0; i < intChannelNum; ++i)
                {
                    intCT_XPosition1 = (float)((i * intCT_Width * 2 + intCT_Width) * -1) - intHat_Width;
                    intCT_XPosition2 = (float)((i * intCT_Width * 2 + intCT_Width + intCT_Width) * -1) - intHat_Width;

                    string strRegionNum = (i + 1).ToString();
                    //CT区域建立
                    //********-XmlText区-开始-*********/
                    strXmlText = "<Region ID=\"" + strRegionNum + "\">";
                    arrXmlTextList.Add(strXmlText);

                    strXmlText = CreateCTShape2_Fun(intCT_XPosition1);
                    arrXmlTextList.Add(strXmlText);
                    strXmlText = CreateCTShape2_Fun(intCT_XPosition2);
                    arrXmlTextList.Add(strXmlText);
                    strXmlText = "</Region>";
                    arrXmlTextList.Add(strXmlText);
                    //********-XmlText区-结束-*********/
                }
                intCT_XPosition2 = (float)intCT_XPosition2 - intHat_Width;

                //********-XmlText区-开始-*********/
                strXmlText = "<Region ID=\"HatDown\">";
                arrXmlTextList.Add(strXmlText);
                strXmlText = CreateCTHatShape2_Fun(intCT_XPosition2);
                arrXmlTextList.Add(strXmlText);
                strXmlText = "</Region>";
                arrXmlTextList.Add(strXmlText);
                //********-XmlText区-结束-*********/

                arrXmlTextList.Add("</Shape>");
                arrXmlTextList.Add("<ChannelList>");

                for (int i = 0; i < intChannelNum; ++i)
                {
                    intCT_XPosition1 = (float)((i * intCT_Width * 2 + intCT_Width) * -1) - intHat_Width;
                    intCT_XPosition2 = (float)((i * intCT_Width * 2 + intCT_Width + intCT_Width) * -1) - intHat_Width;

                    string strRegionNum = (i + 1).ToString();
                    //********-XmlText区-开始-*********/
                    strXmlText = "<Channel Order=\"" + strRegionNum + "\" Sort=\"" + sortP + "\" Signal=\"" + signalP + "\">";
                    arrXmlTextList.Add(strXmlText);

                    // strDAOLN is "1" for both terminals, matching the "1" that Run and Run2 pass
                    // as their first label argument.
                    strDAOLN = "1";
                    strLabelName = prefixP + "-" + ((i) * 2 + 1).ToString();
                    strNetMarking = prefixP + "-" + ((i) * 2 + 1).ToString();
                    strPinNumber = signalP1;
                    strPinType = ((i) * 2 + 1).ToString();
                    intLabel_XPosition = intCT_XPosition1;
                    strXmlText = CreateLabel3_Fun(strDAOLN, strLabelName, strNetMarking, strPinNumber, strPinType, intLabel_XPosition);
                    arrXmlTextList.Add(strXmlText);

                    strDAOLN = "1";
                    strLabelName = prefixP + "-" + ((i) * 2 + 2).ToString();
                    strNetMarking = prefixP + "-" + ((i) * 2 + 2).ToString();
                    strPinNumber = signalP2;
                    strPinType = ((i) * 2 + 2).ToString();
                    intLabel_XPosition = intCT_XPosition2;
                    strXmlText = CreateLabel3_Fun(strDAOLN, strLabelName, strNetMarking, strPinNumber, strPinType, intLabel_XPosition);
                    arrXmlTextList.Add(strXmlText);

                    strXmlText = "</Channel>";
                    arrXmlTextList.Add(strXmlText);
                    //********-XmlText区-结束-*********/
                }
                arrXmlTextList.Add("</ChannelList>");
                arrXmlTextList.Add("</Module>");

                // Same write step as Run2: the old file is deleted, then every collected line is
                // passed to Cls_ToCSV.Write_Fun in list order.
                Cls_Public2.FileDelete_Fun(strFileP);
                foreach (string op in arrXmlTextList)
                {
                    Cls_ToCSV.Write_Fun(strFileP, op);
                }
                //********-XmlText区-结束-*********/
            }
            catch (Exception ex)
            {
                // Errors come back as the handler's string rather than as an exception, so success
                // is signalled only by the literal "OK".
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }
    }
}
