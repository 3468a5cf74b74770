/*
 * Writes the XML description of a terminal module laid out as groups of three terminals per
 * channel. Run and Run3 build the same Shape section: a PosID region, a HatUp cap, three CT shapes
 * per channel and a HatDown cap, placed at negative offsets computed from the inherited
 * intCT_Width and intHat_Width. They differ only in the labels of the ChannelList section. Run
 * makes them with CreateLabel2_Fun, while Run3 uses CreateLabel3_Fun with an explicit UID, name,
 * description and order. Both collect the lines in arrXmlTextList, delete the target file and then
 * write the lines to it one at a time through Cls_ToCSV.Write_Fun.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

namespace oneKeyOK
{
    public class Cls_SXForS1D2SD3 : Cls_SX
    {

        /// <summary>
        /// Accumulates the XML lines for one file. It is cleared at the start of Run and Run3,
        /// so each call writes only its own lines.
        /// </summary>
        public ArrayList arrXmlTextList = new ArrayList();


        public Cls_SXForS1D2SD3()
        {

        }


        /// <summary>
        /// prefixP begins each terminal label, and intChannelNum sets the number of three-terminal
        /// groups. typeP and signalP go into the Sort and Signal attributes of every Channel
        /// element, and signalP1 to signalP3 describe the three terminals of each channel.
        /// </summary>
        public string Run(string strFileP, string prefixP, int intChannelNum, string typeP, string signalP, string signalP1, string signalP2, string signalP3)
        {
            arrXmlTextList.Clear();
            float axisQiDong = 0;
            float axisHeZha = 0;
            float axisFenZha = 0;

            string strTemp = "";

            try
            {
                // The lines are plain text joined by hand, so the parameter values go into the
                // file exactly as given.
                arrXmlTextList.Add("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
                arrXmlTextList.Add("<Module>");
                arrXmlTextList.Add("<Shape>");

                strTemp = "<Region ID=\"PosID\">";
                arrXmlTextList.Add(strTemp);
                strTemp = CreatePosIDShape2_Fun(0);
                arrXmlTextList.Add(strTemp);
                strTemp = "</Region>";
                arrXmlTextList.Add(strTemp);

                strTemp = "<Region ID=\"HatUp\">";
                arrXmlTextList.Add(strTemp);
                // The upper cap sits one hat width above zero, at -intHat_Width.
                strTemp = CreateCTHatShape2_Fun(0 - intHat_Width);
                arrXmlTextList.Add(strTemp);
                strTemp = "</Region>";
                arrXmlTextList.Add(strTemp);

                for (int i = 0; i < intChannelNum; i++)
                {
                    // Channel i takes slots 3i+1, 3i+2 and 3i+3, each one CT width further down,
                    // and all are shifted by one hat width. With intCT_Width 10 and intHat_Width
                    // 5, channel 1 gets -15, -25 and -35, and channel 2 gets -45, -55 and -65.
                    axisQiDong = Convert.ToSingle((i * intCT_Width * 3 + intCT_Width * 1) * -1) - intHat_Width;
                    axisHeZha = Convert.ToSingle((i * intCT_Width * 3 + intCT_Width * 2) * -1) - intHat_Width;
                    axisFenZha = Convert.ToSingle((i * intCT_Width * 3 + intCT_Width * 3) * -1) - intHat_Width;
                    string str = (i + 1).ToString();

                    strTemp = "<Region ID=\"" + str + "\">";
                    arrXmlTextList.Add(strTemp);

                    strTemp = CreateCTShape2_Fun(axisQiDong);
                    arrXmlTextList.Add(strTemp);
                    strTemp = CreateCTShape2_Fun(axisHeZha);
                    arrXmlTextList.Add(strTemp);
                    strTemp = CreateCTShape2_Fun(axisFenZha);
                    arrXmlTextList.Add(strTemp);

                    strTemp = "</Region>";
                    arrXmlTextList.Add(strTemp);
                }

                // The lower cap sits one hat width below the last slot: -65 - 5 = -70 in the
                // two-channel example. With no channels axisFenZha is still 0, so HatDown lands at
                // -intHat_Width, the same place as HatUp.
                axisFenZha = axisFenZha - intHat_Width;
                strTemp = "<Region ID=\"HatDown\">";
                arrXmlTextList.Add(strTemp);
                strTemp = CreateCTHatShape2_Fun(axisFenZha);
                arrXmlTextList.Add(strTemp);
                strTemp = "</Region>";
                arrXmlTextList.Add(strTemp);


                arrXmlTextList.Add("</Shape>");


                arrXmlTextList.Add("<ChannelList>");
                for (int i = 0; i < intChannelNum; i++)
                {
                    // The positions are recomputed because the values left by the shape loop
                    // belong to the last channel, and axisFenZha has been shifted for HatDown.
                    axisQiDong = Convert.ToSingle((i * intCT_Width * 3 + intCT_Width * 1) * -1) - intHat_Width;
                    axisHeZha = Convert.ToSingle((i * intCT_Width * 3 + intCT_Width * 2) * -1) - intHat_Width;
                    axisFenZha = Convert.ToSingle((i * intCT_Width * 3 + intCT_Width * 3) * -1) - intHat_Width;

                    string strIndex = (i + 1).ToString();
                    strTemp = "<Channel Order=\"" + strIndex + "\" Sort=\"" + typeP + "\" Signal=\"" + signalP + "\">";
                    arrXmlTextList.Add(strTemp);

                    // Only the first channel carries four labels: flags "1", "1" and "1", plus an
                    // extra flag "10" label on its third terminal with the description "DC24V-".
                    // Every later channel uses flags "4", "1" and "9".
                    if (i == 0)
                    {
                        // Terminal numbers run on across channels, so channel 1 uses 1, 2 and 3,
                        // and channel 2 uses 4, 5 and 6.
                        strTemp = CreateLabel2_Fun("1", prefixP, axisQiDong, (i * 3 + 1).ToString(), signalP1);
                        arrXmlTextList.Add(strTemp);

                        strTemp = CreateLabel2_Fun("1", prefixP, axisHeZha, (i * 3 + 2).ToString(), signalP2);
                        arrXmlTextList.Add(strTemp);

                        strTemp = CreateLabel2_Fun("1", prefixP, axisFenZha, (i * 3 + 3).ToString(), signalP3);
                        arrXmlTextList.Add(strTemp);

                        strTemp = CreateLabel2_Fun("10", prefixP, axisFenZha, (i * 3 + 3).ToString(), "DC24V-");
                        arrXmlTextList.Add(strTemp);
                    }
                    else
                    {
                        strTemp = CreateLabel2_Fun("4", prefixP, axisQiDong, (i * 3 + 1).ToString(), signalP1);
                        arrXmlTextList.Add(strTemp);

                        strTemp = CreateLabel2_Fun("1", prefixP, axisHeZha, (i * 3 + 2).ToString(), signalP2);
                        arrXmlTextList.Add(strTemp);

                        strTemp = CreateLabel2_Fun("9", prefixP, axisFenZha, (i * 3 + 3).ToString(), signalP3);
                        arrXmlTextList.Add(strTemp);
                    }
                    strTemp = "</Channel>";
                    arrXmlTextList.Add(strTemp);

                }
                arrXmlTextList.Add("</ChannelList>");
                arrXmlTextList.Add("</Module>");



                // The file is deleted first so that the line-by-line writes start from an empty
                // file. If a write fails, the partly written file stays.
                Cls_Public2.FileDelete_Fun(strFileP);

                foreach (string strXml in arrXmlTextList)
                {
                    Cls_ToCSV.Write_Fun(strFileP, strXml);
                }



            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return "OK";


        }

        /// <summary>
        /// Takes the same parameters as Run and writes the same Shape section. Each label, however,
        /// is built with CreateLabel3_Fun from a flag, UID, name, description, order and position
        /// worked out here.
        /// </summary>
        public string Run3(string strFileP, string prefixP, int intChannelNum, string typeP, string signalP, string signalP1, string signalP2, string signalP3)
        {
            arrXmlTextList.Clear();
            float axisQiDong = 0;
            float axisHeZha = 0;
            float axisFenZha = 0;

            string strTemp = "";

            string strFlag = "";
            string strUid = "";
            string strName = "";
            string strDesc = "";
            string strOrder = "";
            float fAxis = 0;

            try
            {
                // This Shape section repeats Run's line for line, so a layout change must be made
                // in both methods to keep the two outputs alike.
                arrXmlTextList.Add("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
                arrXmlTextList.Add("<Module>");
                arrXmlTextList.Add("<Shape>");
                strTemp = "<Region ID=\"PosID\">";
                arrXmlTextList.Add(strTemp);
                strTemp = CreatePosIDShape2_Fun(0);
                arrXmlTextList.Add(strTemp);
                strTemp = "</Region>";
                arrXmlTextList.Add(strTemp);

                strTemp = "<Region ID=\"HatUp\">";
                arrXmlTextList.Add(strTemp);
                strTemp = CreateCTHatShape2_Fun(0 - intHat_Width);
                arrXmlTextList.Add(strTemp);
                strTemp = "</Region>";
                arrXmlTextList.Add(strTemp);

                for (int i = 0; i < intChannelNum; i++)
                {
                    axisQiDong = Convert.ToSingle((i * intCT_Width * 3 + intCT_Width * 1) * -1) - intHat_Width;
                    axisHeZha = Convert.ToSingle((i * intCT_Width * 3 + intCT_Width * 2) * -1) - intHat_Width;
                    axisFenZha = Convert.ToSingle((i * intCT_Width * 3 + intCT_Width * 3) * -1) - intHat_Width;
                    string str = (i + 1).ToString();

                    strTemp = "<Region ID=\"" + str + "\">";
                    arrXmlTextList.Add(strTemp);

                    strTemp = CreateCTShape2_Fun(axisQiDong);
                    arrXmlTextList.Add(strTemp);
                    strTemp = CreateCTShape2_Fun(axisHeZha);
                    arrXmlTextList.Add(strTemp);
                    strTemp = CreateCTShape2_Fun(axisFenZha);
                    arrXmlTextList.Add(strTemp);

                    strTemp = "</Region>";
                    arrXmlTextList.Add(strTemp);
                }

                axisFenZha = axisFenZha - intHat_Width;
                strTemp = "<Region ID=\"HatDown\">";
                arrXmlTextList.Add(strTemp);
                strTemp = CreateCTHatShape2_Fun(axisFenZha);
                arrXmlTextList.Add(strTemp);
                strTemp = "</Region>";
                arrXmlTextList.Add(strTemp);


                arrXmlTextList.Add("</Shape>");


                arrXmlTextList.Add("<ChannelList>");
                for (int i = 0; i < intChannelNum; i++)
                {
                    axisQiDong = Convert.ToSingle((i * intCT_Width * 3 + intCT_Width * 1) * -1) - intHat_Width;
                    axisHeZha = Convert.ToSingle((i * intCT_Width * 3 + intCT_Width * 2) * -1) - intHat_Width;
                    axisFenZha = Convert.ToSingle((i * intCT_Width * 3 + intCT_Width * 3) * -1) - intHat_Width;

                    string strIndex = (i + 1).ToString();
                    strTemp = "<Channel Order=\"" + strIndex + "\" Sort=\"" + typeP + "\" Signal=\"" + signalP + "\">";
                    arrXmlTextList.Add(strTemp);

                    if (i == 0)
                    {
                        strFlag = "1";
                        // The UID and name are the prefix, a hyphen and the terminal number, so
                        // prefix "K" gives "K-1" for the first terminal.
                        strUid = prefixP + "-" + (i * 3 + 1).ToString();
                        strName = prefixP + "-" + (i * 3 + 1).ToString();
                        strDesc = signalP1;
                        strOrder = (i * 3 + 1).ToString();
                        fAxis = axisQiDong;
                        strTemp = CreateLabel3_Fun(strFlag, strUid, strName, strDesc, strOrder, fAxis);
                        arrXmlTextList.Add(strTemp);
                        strFlag = "1";
                        strUid = prefixP + "-" + (i * 3 + 2).ToString();
                        strName = prefixP + "-" + (i * 3 + 2).ToString();
                        strDesc = signalP2;
                        strOrder = (i * 3 + 2).ToString();
                        fAxis = axisHeZha;
                        strTemp = CreateLabel3_Fun(strFlag, strUid, strName, strDesc, strOrder, fAxis);
                        arrXmlTextList.Add(strTemp);
                        strFlag = "1";
                        strUid = prefixP + "-" + (i * 3 + 3).ToString();
                        strName = prefixP + "-" + (i * 3 + 3).ToString();
                        strDesc = signalP3;
                        strOrder = (i * 3 + 3).ToString();
                        fAxis = axisFenZha;
                        strTemp = CreateLabel3_Fun(strFlag, strUid, strName, strDesc, strOrder, fAxis);
                        arrXmlTextList.Add(strTemp);
                        strFlag = "10";
                        // The extra DC24V- label shares the name "K-3" and the order with the
                        // third terminal. It gets the UID "K-3-2" so that the two UIDs differ.
                        strUid = prefixP + "-" + (i * 3 + 3).ToString() + "-2";
                        strName = prefixP + "-" + (i * 3 + 3).ToString();
                        strDesc = "DC24V-";
                        strOrder = (i * 3 + 3).ToString();
                        fAxis = axisFenZha;
                        strTemp = CreateLabel3_Fun(strFlag, strUid, strName, strDesc, strOrder, fAxis);
                        arrXmlTextList.Add(strTemp);
                    }
                    else
                    {
                        // For later channels, channel 2 with prefix "K" gives "K-4", "K-5" and
                        // "K-6" with flags "4", "1" and "9".
                        strFlag = "4";
                        strUid = prefixP + "-" + (i * 3 + 1).ToString();
                        strName = prefixP + "-" + (i * 3 + 1).ToString();
                        strDesc = signalP1;
                        strOrder = (i * 3 + 1).ToString();
                        fAxis = axisQiDong;
                        strTemp = CreateLabel3_Fun(strFlag, strUid, strName, strDesc, strOrder, fAxis);
                        arrXmlTextList.Add(strTemp);
                        strFlag = "1";
                        strUid = prefixP + "-" + (i * 3 + 2).ToString();
                        strName = prefixP + "-" + (i * 3 + 2).ToString();
                        strDesc = signalP2;
                        strOrder = (i * 3 + 2).ToString();
                        fAxis = axisHeZha;
                        strTemp = CreateLabel3_Fun(strFlag, strUid, strName, strDesc, strOrder, fAxis);
                        arrXmlTextList.Add(strTemp);
                        strFlag = "9";
                        strUid = prefixP + "-" + (i * 3 + 3).ToString();
                        strName = prefixP + "-" + (i * 3 + 3).ToString();
                        strDesc = signalP3;
                        strOrder = (i * 3 + 3).ToString();
                        fAxis = axisFenZha;
                        strTemp = CreateLabel3_Fun(strFlag, strUid, strName, strDesc, strOrder, fAxis);
                        arrXmlTextList.Add(strTemp);
                    }
                    strTemp = "</Channel>";
                    arrXmlTextList.Add(strTemp);

                }
                arrXmlTextList.Add("</ChannelList>");
                arrXmlTextList.Add("</Module>");



                Cls_Public2.FileDelete_Fun(strFileP);

                foreach (string strXml in arrXmlTextList)
                {
                    Cls_ToCSV.Write_Fun(strFileP, strXml);
                }



            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return "OK";


        }

    }
}
