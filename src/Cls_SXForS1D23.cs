/*
 * Lays out a module with three CT shapes per channel and produces it in one of three ways. Run
 * calls the base class's helpers step by step on strFileP. Run2 and Run3 first build XML text
 * lines in arrXmlTextList, then pass each line in order to Cls_ToCSV.Write_Fun. PosID is at 0 and
 * HatUp one hat width on the negative side. Each channel then takes three consecutive intCT_Width
 * slots, and HatDown lands one hat width past the third slot of the last channel. Channel elements
 * take their Sort value from typeP. Each method returns "OK", or the string from
 * Cls_Public2.ExceptionHandle_Fun if anything throws.
 */
using System;

namespace oneKeyOK
{
    public class Cls_SXForS1D23 : Cls_SX
    {
        /// <summary>
        /// Holds the lines of the latest Run2 or Run3 call, in file order. Both methods clear it
        /// first, so on one instance each call replaces the other's output. The lines stay in the
        /// list after the method returns. Run does not use it.
        /// </summary>
        public System.Collections.ArrayList arrXmlTextList = new System.Collections.ArrayList();

        public Cls_SXForS1D23()
        {
        }
 
        /// <summary>
        /// Writes as it goes through the base class helpers. If a step throws, the helper calls
        /// already made are not undone, and the ExceptionHandle_Fun string is returned in place of
        /// "OK".
        /// </summary>
        public string Run(string strFileP, string prefixP, int intChannelNum, string typeP, string signalP, string signalP1, string signalP2, string signalP3)
        {
            float fltCTX = 0;
            float fltCTX1 = 0;
            float fltCTX2 = 0;
            try
            {
                // The new-file call is made before any region, shape, channel or label call on the
                // same path.
                CreateSX_NewFile_Fun(strFileP);
                CreateRegion_Fun(strFileP, "PosID");
                CreatePosIDShape_Fun(strFileP, 0, "PosID");
                CreateRegion_Fun(strFileP, "HatUp");
                // HatUp is placed one hat width below PosID at 0. Every CT slot below is shifted
                // by the same intHat_Width, so the slots start past the hat.
                CreateCTHatShape_Fun(strFileP, 0 - intHat_Width, "HatUp");
                for (int i = 0; i < intChannelNum; i++)
                {
                    // Channel i takes slots 3i, 3i+1 and 3i+2 on the negative side. With
                    // intCT_Width 10 and intHat_Width 5, i=0 gives -15, -25, -35 and i=1 gives
                    // -45, -55, -65, so channels follow each other with no gap.
                    fltCTX = Convert.ToSingle((i * intCT_Width * 3 + intCT_Width) * -1) - intHat_Width;
                    fltCTX1 = Convert.ToSingle((i * intCT_Width * 3 + intCT_Width*2) * -1) - intHat_Width;
                    fltCTX2 = Convert.ToSingle((i * intCT_Width * 3 + intCT_Width * 3) * -1) - intHat_Width;
                    CreateRegion_Fun(strFileP, Convert.ToString(i + 1));
                    CreateCTShape_Fun(strFileP, fltCTX, Convert.ToString(i + 1));
                    CreateCTShape_Fun(strFileP, fltCTX1, Convert.ToString(i + 1));
                    CreateCTShape_Fun(strFileP, fltCTX2, Convert.ToString(i + 1));
                    // typeP fills the parameter position that the two-slot Run in Cls_SXForS1D2
                    // fills with sortP.
                    CreateChannel_Fun(strFileP, Convert.ToString(i + 1), typeP, signalP);
                    // Channel 1's first label gets "1" as its leading argument, and the first
                    // label of every later channel gets "4". The second and third labels always
                    // get "1". Label numbers are i*3+1 to i*3+3: channel 1 gives 1,2,3 and channel
                    // 2 gives 4,5,6.
                    if (i == 0)
                    {
                        CreateLabel_Fun("1", strFileP, prefixP, fltCTX, Convert.ToString(i + 1), Convert.ToString(i * 3 + 1), signalP1);
                        CreateLabel_Fun("1", strFileP, prefixP, fltCTX1, Convert.ToString(i + 1), Convert.ToString(i * 3 + 2), signalP2);
                        CreateLabel_Fun("1", strFileP, prefixP, fltCTX2, Convert.ToString(i + 1), Convert.ToString(i * 3 + 3), signalP3);

                    }
                    else
                    {
                        CreateLabel_Fun("4", strFileP, prefixP, fltCTX, Convert.ToString(i + 1), Convert.ToString(i * 3 + 1), signalP1);
                        CreateLabel_Fun("1", strFileP, prefixP, fltCTX1, Convert.ToString(i + 1), Convert.ToString(i * 3 + 2), signalP2);
                        CreateLabel_Fun("1", strFileP, prefixP, fltCTX2, Convert.ToString(i + 1), Convert.ToString(i * 3 + 3), signalP3);
                    }
                }
                // fltCTX2 still holds the last channel's third slot, so with two channels and the
                // numbers above HatDown lands at -65-5 = -70. With intChannelNum 0, fltCTX2 stays
                // 0 and HatDown ends at -intHat_Width, on top of HatUp.
                fltCTX2 = fltCTX2 - intHat_Width;
                CreateRegion_Fun(strFileP, "HatDown");
                CreateCTHatShape_Fun(strFileP, fltCTX2, "HatDown");
            }
            catch (Exception exp)
            {
                return Cls_Public2.ExceptionHandle_Fun(exp);
            }
            return "OK";
        }

        /// <summary>
        /// Builds the full text in memory before touching the file. An exception while building
        /// returns before FileDelete_Fun or any Write_Fun call.
        /// </summary>
        public string Run2(string strFileP, string prefixP, int intChannelNum, string typeP, string signalP, string signalP1, string signalP2, string signalP3)
        {
            float fltCTX = 0;
            float fltCTX1 = 0;
            float fltCTX2 = 0;
            string strTemp = "";
            try
            {
                // Clearing first keeps lines from an earlier Run2 or Run3 call on this instance
                // out of the output.
                arrXmlTextList.Clear();
                arrXmlTextList.Add("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
                arrXmlTextList.Add("<Module>");

                // Regions appear in the order PosID, HatUp, 1..intChannelNum, HatDown. Each one
                // wraps the strings returned by the *2_Fun helpers.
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
                    fltCTX = Convert.ToSingle((i * intCT_Width * 3 + intCT_Width) * -1) - intHat_Width;
                    fltCTX1 = Convert.ToSingle((i * intCT_Width * 3 + intCT_Width * 2) * -1) - intHat_Width;
                    fltCTX2 = Convert.ToSingle((i * intCT_Width * 3 + intCT_Width * 3) * -1) - intHat_Width;

                    // Each channel region holds three CT shape strings. Its 1-based ID matches the
                    // Order attribute written in ChannelList.
                    strTemp = "<Region ID=\"" + Convert.ToString(i + 1) + "\">";
                    arrXmlTextList.Add(strTemp);
                    strTemp = CreateCTShape2_Fun(fltCTX);
                    arrXmlTextList.Add(strTemp);
                    strTemp = CreateCTShape2_Fun(fltCTX1);
                    arrXmlTextList.Add(strTemp);
                    strTemp = CreateCTShape2_Fun(fltCTX2);
                    arrXmlTextList.Add(strTemp);
                    strTemp = "</Region>";
                    arrXmlTextList.Add(strTemp);

                }
                // HatDown follows the last third slot, as in Run. With no channels it falls on
                // -intHat_Width.
                fltCTX2 = fltCTX2 - intHat_Width;
                strTemp = "<Region ID=\"HatDown\">";
                arrXmlTextList.Add(strTemp);
                strTemp = CreateCTHatShape2_Fun(fltCTX2);
                arrXmlTextList.Add(strTemp);
                strTemp = "</Region>";
                arrXmlTextList.Add(strTemp);
                arrXmlTextList.Add("</Shape>");

                // The three slot positions are recomputed here with the same formulas as the shape
                // loop, so each label matches its CT shape. Both loops must change together.
                arrXmlTextList.Add("<ChannelList>");
                for (int i = 0; i < intChannelNum; i++)
                {
                    fltCTX = Convert.ToSingle((i * intCT_Width * 3 + intCT_Width) * -1) - intHat_Width;
                    fltCTX1 = Convert.ToSingle((i * intCT_Width * 3 + intCT_Width * 2) * -1) - intHat_Width;
                    fltCTX2 = Convert.ToSingle((i * intCT_Width * 3 + intCT_Width * 3) * -1) - intHat_Width;

                    // Every channel gets the same Sort (typeP) and Signal values; only Order
                    // changes.
                    strTemp = "<Channel Order=\"" + Convert.ToString(i + 1) + "\" Sort=\"" + typeP + "\" Signal=\"" + signalP + "\">";
                    arrXmlTextList.Add(strTemp);
                    // Same leading-argument rule as Run: "1" on channel 1, "4" on the first label
                    // of later channels, "1" on the rest.
                    if (i == 0)
                    {
                        strTemp = CreateLabel2_Fun("1", prefixP, fltCTX, Convert.ToString(i * 3 + 1), signalP1);
                        arrXmlTextList.Add(strTemp);
                        strTemp = CreateLabel2_Fun("1", prefixP, fltCTX1, Convert.ToString(i * 3 + 2), signalP2);
                        arrXmlTextList.Add(strTemp);
                        strTemp = CreateLabel2_Fun("1", prefixP, fltCTX2, Convert.ToString(i * 3 + 3), signalP3);
                        arrXmlTextList.Add(strTemp);

                    }
                    else
                    {
                        strTemp = CreateLabel2_Fun("4", prefixP, fltCTX, Convert.ToString(i * 3 + 1), signalP1);
                        arrXmlTextList.Add(strTemp);
                        strTemp = CreateLabel2_Fun("1", prefixP, fltCTX1, Convert.ToString(i * 3 + 2), signalP2);
                        arrXmlTextList.Add(strTemp);
                        strTemp = CreateLabel2_Fun("1", prefixP, fltCTX2, Convert.ToString(i * 3 + 3), signalP3);
                        arrXmlTextList.Add(strTemp);
                    }
                    strTemp = "</Channel>";
                    arrXmlTextList.Add(strTemp);
                }
                arrXmlTextList.Add("</ChannelList>");
                arrXmlTextList.Add("</Module>");


                // FileDelete_Fun on strFileP comes only after the list is complete. Write_Fun is
                // then called once per line in list order.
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
        /// Gives the same Shape section and Channel elements as Run2, but each label goes through
        /// CreateLabel3_Fun with its name, number, signal and position prepared in separate
        /// variables.
        /// </summary>
        public string Run3(string strFileP, string prefixP, int intChannelNum, string typeP, string signalP, string signalP1, string signalP2, string signalP3)
        {
            float fltCTX = 0;
            float fltCTX1 = 0;
            float fltCTX2 = 0;
            string strTemp = "";
            string strTemp1 = "";
            string strTemp2 = "";
            string strTemp3 = "";
            string strTemp4 = "";
            string strTemp5 = "";
            float fltTemp6 = 0;
            try
            {
                // Clearing first keeps earlier output on this instance from being written again.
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
                // Same slot formula as Run and Run2: three intCT_Width steps per channel, shifted
                // by intHat_Width.
                for (int i = 0; i < intChannelNum; i++)
                {
                    fltCTX = Convert.ToSingle((i * intCT_Width * 3 + intCT_Width) * -1) - intHat_Width;
                    fltCTX1 = Convert.ToSingle((i * intCT_Width * 3 + intCT_Width * 2) * -1) - intHat_Width;
                    fltCTX2 = Convert.ToSingle((i * intCT_Width * 3 + intCT_Width * 3) * -1) - intHat_Width;

                    strTemp = "<Region ID=\"" + Convert.ToString(i + 1) + "\">";
                    arrXmlTextList.Add(strTemp);
                    strTemp = CreateCTShape2_Fun(fltCTX);
                    arrXmlTextList.Add(strTemp);
                    strTemp = CreateCTShape2_Fun(fltCTX1);
                    arrXmlTextList.Add(strTemp);
                    strTemp = CreateCTShape2_Fun(fltCTX2);
                    arrXmlTextList.Add(strTemp);
                    strTemp = "</Region>";
                    arrXmlTextList.Add(strTemp);

                }
                // HatDown goes one hat width past the last third slot, or onto -intHat_Width when
                // there are no channels.
                fltCTX2 = fltCTX2 - intHat_Width;
                strTemp = "<Region ID=\"HatDown\">";
                arrXmlTextList.Add(strTemp);
                strTemp = CreateCTHatShape2_Fun(fltCTX2);
                arrXmlTextList.Add(strTemp);
                strTemp = "</Region>";
                arrXmlTextList.Add(strTemp);
                arrXmlTextList.Add("</Shape>");

                arrXmlTextList.Add("<ChannelList>");
                // The positions are recomputed exactly as in the shape loop, so each label
                // position equals its shape's position.
                for (int i = 0; i < intChannelNum; i++)
                {
                    fltCTX = Convert.ToSingle((i * intCT_Width * 3 + intCT_Width) * -1) - intHat_Width;
                    fltCTX1 = Convert.ToSingle((i * intCT_Width * 3 + intCT_Width * 2) * -1) - intHat_Width;
                    fltCTX2 = Convert.ToSingle((i * intCT_Width * 3 + intCT_Width * 3) * -1) - intHat_Width;

                    strTemp = "<Channel Order=\"" + Convert.ToString(i + 1) + "\" Sort=\"" + typeP + "\" Signal=\"" + signalP + "\">";
                    arrXmlTextList.Add(strTemp);
                    if (i == 0)
                    {
                        strTemp1 = "1";
                        // strTemp2 and strTemp3 hold the same prefixed name, and strTemp5 holds
                        // the bare number. For prefixP "A" and i=1 the three labels get "A-4",
                        // "A-5", "A-6" twice each, with numbers "4", "5", "6".
                        strTemp2 = prefixP + "-" + Convert.ToString(i * 3 + 1);
                        strTemp3 = prefixP + "-" + Convert.ToString(i * 3 + 1);
                        strTemp4 = signalP1;
                        strTemp5 = Convert.ToString(i * 3 + 1);
                        // fltTemp6 takes the slot position of the label being built: fltCTX,
                        // fltCTX1 and fltCTX2 in turn.
                        fltTemp6 = fltCTX;
                        strTemp = CreateLabel3_Fun(strTemp1, strTemp2, strTemp3, strTemp4, strTemp5, fltTemp6);
                        arrXmlTextList.Add(strTemp);

                        strTemp1 = "1";
                        strTemp2 = prefixP + "-" + Convert.ToString(i * 3 + 2);
                        strTemp3 = prefixP + "-" + Convert.ToString(i * 3 + 2);
                        strTemp4 = signalP2;
                        strTemp5 = Convert.ToString(i * 3 + 2);
                        fltTemp6 = fltCTX1;
                        strTemp = CreateLabel3_Fun(strTemp1, strTemp2, strTemp3, strTemp4, strTemp5, fltTemp6);
                        arrXmlTextList.Add(strTemp);

                        strTemp1 = "1";
                        strTemp2 = prefixP + "-" + Convert.ToString(i * 3 + 3);
                        strTemp3 = prefixP + "-" + Convert.ToString(i * 3 + 3);
                        strTemp4 = signalP3;
                        strTemp5 = Convert.ToString(i * 3 + 3);
                        fltTemp6 = fltCTX2;
                        strTemp = CreateLabel3_Fun(strTemp1, strTemp2, strTemp3, strTemp4, strTemp5, fltTemp6);
                        arrXmlTextList.Add(strTemp);

                    }
                    else
                    {
                        // Later channels' first label gets "4" here, as in Run and Run2. The other
                        // two labels get "1".
                        strTemp1 = "4";
                        strTemp2 = prefixP + "-" + Convert.ToString(i * 3 + 1);
                        strTemp3 = prefixP + "-" + Convert.ToString(i * 3 + 1);
                        strTemp4 = signalP1;
                        strTemp5 = Convert.ToString(i * 3 + 1);
                        fltTemp6 = fltCTX;
                        strTemp = CreateLabel3_Fun(strTemp1, strTemp2, strTemp3, strTemp4, strTemp5, fltTemp6);
                        arrXmlTextList.Add(strTemp);

                        strTemp1 = "1";
                        strTemp2 = prefixP + "-" + Convert.ToString(i * 3 + 2);
                        strTemp3 = prefixP + "-" + Convert.ToString(i * 3 + 2);
                        strTemp4 = signalP2;
                        strTemp5 = Convert.ToString(i * 3 + 2);
                        fltTemp6 = fltCTX1;
                        strTemp = CreateLabel3_Fun(strTemp1, strTemp2, strTemp3, strTemp4, strTemp5, fltTemp6);
                        arrXmlTextList.Add(strTemp);

                        strTemp1 = "1";
                        strTemp2 = prefixP + "-" + Convert.ToString(i * 3 + 3);
                        strTemp3 = prefixP + "-" + Convert.ToString(i * 3 + 3);
                        strTemp4 = signalP3;
                        strTemp5 = Convert.ToString(i * 3 + 3);
                        fltTemp6 = fltCTX2;
                        strTemp = CreateLabel3_Fun(strTemp1, strTemp2, strTemp3, strTemp4, strTemp5, fltTemp6);
                        arrXmlTextList.Add(strTemp);
                    }
                    strTemp = "</Channel>";
                    arrXmlTextList.Add(strTemp);
                }
                arrXmlTextList.Add("</ChannelList>");
                arrXmlTextList.Add("</Module>");


                // The file steps come last: FileDelete_Fun on strFileP, then one Write_Fun call
                // per line, from the XML declaration to </Module>.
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
