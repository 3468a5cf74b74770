/*
 * Lays out a module with two CT shapes per channel and produces it in one of three ways. Run calls
 * the base class's helpers step by step on strFileP. Run2 and Run3 first build the XML as text
 * lines in arrXmlTextList, then pass each line in order to Cls_ToCSV.Write_Fun. All three put
 * PosID at 0 and HatUp one hat width on the negative side. Each channel then takes two consecutive
 * intCT_Width slots, and HatDown sits one hat width past the last slot. Each method returns "OK",
 * or the string from Cls_Public2.ExceptionHandle_Fun if anything throws.
 */
using System;

namespace oneKeyOK
{
    public class Cls_SXForS1D2:Cls_SX
    {
        /// <summary>
        /// Holds the output lines of the latest Run2 or Run3 call, in file order. Both methods
        /// clear it first, so on one instance each call replaces the other's lines. The lines stay
        /// in the list after the method returns. Run does not touch it.
        /// </summary>
        public System.Collections.ArrayList arrXmlTextList = new System.Collections.ArrayList();

        public Cls_SXForS1D2()
        {
        }

        /// <summary>
        /// Every step goes straight through a base class helper with strFileP. If one step throws,
        /// the calls made before it are not undone, and the caller gets the ExceptionHandle_Fun
        /// string instead of "OK".
        /// </summary>
        public string Run(string strFileP, string prefixP, int intChannelNum, string sortP, string signalP, string signalP1, string signalP2)
        {
            float fltCTX=0;
            float fltCTX1=0;
            try
            {
                // The new-file call comes first, and every later helper call gets the same path
                // after it.
                CreateSX_NewFile_Fun(strFileP);
                CreateRegion_Fun(strFileP, "PosID");
                CreatePosIDShape_Fun(strFileP,0, "PosID");
                CreateRegion_Fun(strFileP, "HatUp");
                // PosID is placed at 0 and HatUp one hat width below it. The CT positions in the
                // loop also subtract intHat_Width, so they start past the hat.
                CreateCTHatShape_Fun(strFileP, 0-intHat_Width, "HatUp");
                for (int i = 0; i < intChannelNum; i++)
                {
                    // Channel i takes slots 2i and 2i+1, counted in intCT_Width steps on the
                    // negative side. With intCT_Width 10 and intHat_Width 5, i=0 gives -15 and
                    // -25, and i=1 gives -35 and -45, so the slots run on with no gap between
                    // channels.
                    fltCTX = Convert.ToSingle((i * intCT_Width * 2 + intCT_Width) * -1)-intHat_Width;
                    fltCTX1 = Convert.ToSingle((i * intCT_Width * 2 + intCT_Width + intCT_Width) * -1)-intHat_Width;
                    CreateRegion_Fun(strFileP, Convert.ToString(i+1));
                    CreateCTShape_Fun(strFileP, fltCTX, Convert.ToString(i+1));
                    CreateCTShape_Fun(strFileP, fltCTX1, Convert.ToString(i+1));
                    CreateChannel_Fun(strFileP, Convert.ToString(i+1), sortP, signalP);
                    // The first label of channel 1 gets "1" as its leading argument, and the first
                    // label of every later channel gets "2". The second label of each channel
                    // always gets "1". Label numbers run 1,2 for channel 1 and 3,4 for channel 2.
                    if (i == 0)
                    {
                        CreateLabel_Fun("1", strFileP, prefixP, fltCTX,Convert.ToString(i+1), Convert.ToString(i*2+1), signalP1);
                        CreateLabel_Fun("1", strFileP, prefixP, fltCTX1, Convert.ToString(i + 1), Convert.ToString(i*2+2), signalP2);
                    }
                    else
                    {
                        CreateLabel_Fun("2", strFileP, prefixP, fltCTX, Convert.ToString(i + 1), Convert.ToString(i*2+1), signalP1);
                        CreateLabel_Fun("1", strFileP, prefixP, fltCTX1, Convert.ToString(i + 1), Convert.ToString(i*2+2), signalP2);
                    }
                } 
                // After the loop, fltCTX1 still holds the last channel's second slot. With two
                // channels and the numbers above, HatDown lands at -45-5 = -50. With intChannelNum
                // 0 the loop never runs, fltCTX1 stays 0, and HatDown ends at -intHat_Width, the
                // same position as HatUp.
                fltCTX1 = fltCTX1-intHat_Width;
                CreateRegion_Fun(strFileP, "HatDown");
                CreateCTHatShape_Fun(strFileP, fltCTX1, "HatDown");
            }
            catch (Exception exp)
            {
                return Cls_Public2.ExceptionHandle_Fun(exp);
            }
            return "OK";
        }

        /// <summary>
        /// Builds the whole file as text in memory and only then writes it. A failure while
        /// building therefore returns before FileDelete_Fun or any Write_Fun call is made.
        /// </summary>
        public string Run2(string strFileP, string prefixP, int intChannelNum, string sortP, string signalP, string signalP1, string signalP2)
        {
            float fltCTX=0;
            float fltCTX1=0;
            string strTemp="";
            try
            {
                // Clearing first keeps lines from an earlier Run2 or Run3 call on this instance
                // out of this output.
                arrXmlTextList.Clear();
                arrXmlTextList.Add("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
                arrXmlTextList.Add("<Module>");

                // Each Region element wraps the string returned by a *2_Fun helper. Regions appear
                // in the order PosID, HatUp, 1..intChannelNum, HatDown.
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
                    fltCTX = Convert.ToSingle((i * intCT_Width * 2 + intCT_Width) * -1) - intHat_Width;
                    fltCTX1 = Convert.ToSingle((i * intCT_Width * 2 + intCT_Width+intCT_Width) * -1) - intHat_Width;

                    // Region IDs are 1-based channel numbers, matching the Order attribute of the
                    // Channel elements written later.
                    strTemp = "<Region ID=\"" +Convert.ToString(i+1) + "\">";
                    arrXmlTextList.Add(strTemp);
                    strTemp = CreateCTShape2_Fun(fltCTX);
                    arrXmlTextList.Add(strTemp);
                    strTemp = CreateCTShape2_Fun(fltCTX1);
                    arrXmlTextList.Add(strTemp);
                    strTemp = "</Region>";
                    arrXmlTextList.Add(strTemp);
                    
                }
                // As in Run, HatDown follows the last second slot. With no channels it falls on
                // -intHat_Width.
                fltCTX1 = fltCTX1 - intHat_Width;
                strTemp = "<Region ID=\"HatDown\">";
                arrXmlTextList.Add(strTemp);
                strTemp = CreateCTHatShape2_Fun(fltCTX1);
                arrXmlTextList.Add(strTemp);
                strTemp = "</Region>";
                arrXmlTextList.Add(strTemp);
                arrXmlTextList.Add("</Shape>");

                // This second pass recomputes the slot positions from i with the same formula as
                // the shape loop, so each label's position matches the CT shape drawn for it.
                // Changing one formula without the other would put labels and shapes out of line.
                arrXmlTextList.Add("<ChannelList>");
                for (int i = 0; i < intChannelNum; i++)
                {
                    fltCTX = Convert.ToSingle((i * intCT_Width * 2 + intCT_Width) * -1) - intHat_Width;
                            fltCTX1 = Convert.ToSingle((i * intCT_Width * 2 + intCT_Width+intCT_Width) * -1) - intHat_Width;
                    // Every channel gets the same Sort and Signal values; only Order changes.
                    strTemp = "<Channel Order=\"" +Convert.ToString(i+1) + "\" Sort=\"" + sortP + "\" Signal=\"" + signalP + "\">";
                    arrXmlTextList.Add(strTemp);
                    // Same leading-argument rule as Run: "1" for channel 1's first label, "2" for
                    // the first label of later channels.
                    if (i == 0)
                    {
                        strTemp = CreateLabel2_Fun("1",  prefixP, fltCTX,  Convert.ToString(i*2+1), signalP1);
                        arrXmlTextList.Add(strTemp);
                        strTemp = CreateLabel2_Fun("1",  prefixP, fltCTX1,  Convert.ToString(i*2+2), signalP2);
                        arrXmlTextList.Add(strTemp);
                    }
                    else
                    {
                        strTemp = CreateLabel2_Fun("2",  prefixP, fltCTX,  Convert.ToString(i*2+1), signalP1);
                        arrXmlTextList.Add(strTemp);
                        strTemp = CreateLabel2_Fun("1",  prefixP, fltCTX1,  Convert.ToString(i*2+2), signalP2);
                        arrXmlTextList.Add(strTemp);
                    }
                    strTemp = "</Channel>";
                    arrXmlTextList.Add(strTemp);
                }
                arrXmlTextList.Add("</ChannelList>");
                arrXmlTextList.Add("</Module>");


                // FileDelete_Fun is called on strFileP only after the list is complete. Write_Fun
                // is then called once per entry, from the XML declaration to </Module>.
                Cls_Public2.FileDelete_Fun(strFileP);
                foreach (string str1 in arrXmlTextList)
                {
                    Cls_ToCSV.Write_Fun(strFileP, str1);
                }

            }
            catch (Exception exp)
            {
                return Cls_Public2.ExceptionHandle_Fun(exp);
            }
            return "OK";
        }

        /// <summary>
        /// Produces the same Shape section and Channel elements as Run2, but builds each label
        /// through CreateLabel3_Fun from arguments prepared in separate variables.
        /// </summary>
        public string Run3(string strFileP, string prefixP, int intChannelNum, string sortP, string signalP, string signalP1, string signalP2)
        {
            float fltCTX=0;
            float fltCTX1=0;
            string strTemp = "";
            string strTemp1 = "";
            string strTemp2 = "";
            string strTemp3 = "";
            string strTemp4 = "";
            string strTemp5 = "";
            float fltTemp6 = 0;

            try
            {
                arrXmlTextList.Clear();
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
                    fltCTX = Convert.ToSingle((i * intCT_Width * 2 + intCT_Width) * -1) - intHat_Width;
                    fltCTX1 = Convert.ToSingle((i * intCT_Width * 2 + intCT_Width+intCT_Width) * -1) - intHat_Width;

                    strTemp = "<Region ID=\"" +Convert.ToString(i+1) + "\">";
                    arrXmlTextList.Add(strTemp);
                    strTemp = CreateCTShape2_Fun(fltCTX);
                    arrXmlTextList.Add(strTemp);
                    strTemp = CreateCTShape2_Fun(fltCTX1);
                    arrXmlTextList.Add(strTemp);
                    strTemp = "</Region>";
                    arrXmlTextList.Add(strTemp);
                    
                }
                fltCTX1 = fltCTX1 - intHat_Width;
                strTemp = "<Region ID=\"HatDown\">";
                arrXmlTextList.Add(strTemp);
                strTemp = CreateCTHatShape2_Fun(fltCTX1);
                arrXmlTextList.Add(strTemp);
                strTemp = "</Region>";
                arrXmlTextList.Add(strTemp);
                arrXmlTextList.Add("</Shape>");

                arrXmlTextList.Add("<ChannelList>");
                for (int i = 0; i < intChannelNum; i++)
                {
                    fltCTX = Convert.ToSingle((i * intCT_Width * 2 + intCT_Width) * -1) - intHat_Width;
                            fltCTX1 = Convert.ToSingle((i * intCT_Width * 2 + intCT_Width+intCT_Width) * -1) - intHat_Width;
                    strTemp = "<Channel Order=\"" +Convert.ToString(i+1) + "\" Sort=\"" + sortP + "\" Signal=\"" + signalP + "\">";
                    arrXmlTextList.Add(strTemp);
                    if (i == 0)
                    {
                        strTemp1 = "1";
                        // strTemp2 and strTemp3 hold the same prefixed name, and strTemp5 holds
                        // the bare number. For prefixP "A" and i=1 the first label gets "A-3",
                        // "A-3", "3" and the second gets "A-4", "A-4", "4".
                        strTemp2 = prefixP + "-" + Convert.ToString(i * 2 + 1);
                        strTemp3 = prefixP + "-" + Convert.ToString(i * 2 + 1);
                        strTemp4 = signalP1;
                        strTemp5 = Convert.ToString(i * 2 + 1);
                        // fltTemp6 carries the slot position recomputed above for this channel, so
                        // the label lines up with its shape.
                        fltTemp6 = fltCTX;
                        strTemp = CreateLabel3_Fun(strTemp1, strTemp2, strTemp3, strTemp4, strTemp5, fltTemp6);
                        arrXmlTextList.Add(strTemp);

                        strTemp1 = "1";
                        strTemp2 = prefixP + "-" + Convert.ToString(i * 2 + 2);
                        strTemp3 = prefixP + "-" + Convert.ToString(i * 2 + 2);
                        strTemp4 = signalP2;
                        strTemp5 = Convert.ToString(i * 2 + 2);
                        fltTemp6 = fltCTX1;
                        strTemp = CreateLabel3_Fun(strTemp1, strTemp2, strTemp3, strTemp4, strTemp5, fltTemp6);
                        arrXmlTextList.Add(strTemp);

                    }
                    else
                    {
                        // Later channels' first label gets "2", the same as in Run and Run2.
                        strTemp1 = "2";
                        strTemp2 = prefixP + "-" + Convert.ToString(i * 2 + 1);
                        strTemp3 = prefixP + "-" + Convert.ToString(i * 2 + 1);
                        strTemp4 = signalP1;
                        strTemp5 = Convert.ToString(i * 2 + 1);
                        fltTemp6 = fltCTX;
                        strTemp = CreateLabel3_Fun(strTemp1, strTemp2, strTemp3, strTemp4, strTemp5, fltTemp6);
                        arrXmlTextList.Add(strTemp);

                        strTemp1 = "1";
                        strTemp2 = prefixP + "-" + Convert.ToString(i * 2 + 2);
                        strTemp3 = prefixP + "-" + Convert.ToString(i * 2 + 2);
                        strTemp4 = signalP2;
                        strTemp5 = Convert.ToString(i * 2 + 2);
                        fltTemp6 = fltCTX1;
                        strTemp = CreateLabel3_Fun(strTemp1, strTemp2, strTemp3, strTemp4, strTemp5, fltTemp6);
                        arrXmlTextList.Add(strTemp);


                    }
                    strTemp = "</Channel>";
                    arrXmlTextList.Add(strTemp);
                }
                arrXmlTextList.Add("</ChannelList>");
                arrXmlTextList.Add("</Module>");


                // The file steps happen only after the whole list is built: FileDelete_Fun first,
                // then one Write_Fun call per line in order.
                Cls_Public2.FileDelete_Fun(strFileP);
                foreach (string str1 in arrXmlTextList)
                {
                    Cls_ToCSV.Write_Fun(strFileP, str1);
                }

            }
            catch (Exception exp)
            {
                return Cls_Public2.ExceptionHandle_Fun(exp);
            }
            return "OK";
        }

    }
}
