/*
 * Builds a module layout: a PosID origin, a HatUp region, one region of three CT shapes per
 * channel at decreasing negative positions, and a closing HatDown region. Run builds it in steps,
 * passing strFileP to a Cls_SX helper at each step. Run2 and Run3 collect the same layout as text
 * lines in arrXmlTextList. They add a ChannelList holding one Channel with three labels per
 * channel, then delete the target file and write the lines out. All three use one position
 * formula, so a channel's shapes and labels share coordinates. Each returns "OK", or the string
 * from Cls_Public2.ExceptionHandle_Fun when anything throws.
 */
using System;
using System.Collections;

namespace oneKeyOK
{
    /// <summary>
    /// Every coordinate here is built from intHat_Width and intCT_Width, which come from Cls_SX
    /// rather than this class.
    /// </summary>
    public class Cls_SXForS123 : Cls_SX
    {
        /// <summary>
        /// Holds the text lines for Run2 and Run3. Both clear it before building, so each file
        /// holds only the lines of its own call.
        /// </summary>
        public ArrayList arrXmlTextList = new ArrayList();

        public Cls_SXForS123()
        {

        }

        /// <summary>
        /// The steps run in this order: new file, PosID, HatUp, then for each channel a region with
        /// three CT shapes, a channel and three labels, and finally HatDown. If intChannelNum is
        /// zero or negative, the loop is skipped and f3 stays 0, so HatDown is placed at
        /// -intHat_Width, the same spot as HatUp.
        /// </summary>
        public string Run(string strFileP, string prefixP, int intChannelNum, string sortP, string signalP,
            string signalP1, string signalP2, string signalP3)
        {
            // These are declared outside the loop because the f3 left by the last iteration is
            // reused after the loop to place HatDown.
            float f1 = 0f;//第一个通道的图标位置
            float f2 = 0f;//第二个通道的图标位置
            float f3 = 0f;//第三个通道的图标位置

            try
            {
                //新建sx
                CreateSX_NewFile_Fun(strFileP);

                //设置ID原点
                CreateRegion_Fun(strFileP, "PosID");
                // The origin shape sits at 0, and every later position is negative and measured
                // from it.
                CreatePosIDShape_Fun(strFileP, 0f, "PosID");

                //设置HatUp图标
                CreateRegion_Fun(strFileP, "HatUp");
                // HatUp takes the first intHat_Width units left of the origin, which is why every
                // CT position below also subtracts intHat_Width.
                CreateCTHatShape_Fun(strFileP, 0 - intHat_Width, "HatUp");

                //设置通道
                for (int i = 0; i < intChannelNum; i++)
                {
                    // Channel i owns three adjacent CT slots, each intCT_Width wide, after HatUp.
                    // With intCT_Width 10 and intHat_Width 20, i = 0 gives f1 -30, f2 -40 and f3
                    // -50, and i = 1 gives -60, -70 and -80.
                    f1 = Convert.ToSingle((i * intCT_Width * 3 + intCT_Width) * -1) - intHat_Width;
                    f2 = Convert.ToSingle((i * intCT_Width * 3 + intCT_Width * 2) * -1) - intHat_Width;
                    f3 = Convert.ToSingle((i * intCT_Width * 3 + intCT_Width * 3) * -1) - intHat_Width;

                    // Region IDs and channel order numbers are 1-based, so the first channel's ID
                    // is "1".
                    string strID = (i + 1).ToString();
                    CreateRegion_Fun(strFileP, strID);
                    CreateCTShape_Fun(strFileP, f1, strID);
                    CreateCTShape_Fun(strFileP, f2, strID);
                    CreateCTShape_Fun(strFileP, f3, strID);
                    // Every channel gets the same sortP and signalP; only the signal passed to
                    // each of the three labels differs.
                    CreateChannel_Fun(strFileP, (i + 1).ToString(), sortP, signalP);
                    // The first channel's three labels all take "1" as their first argument, while
                    // later channels take "4", "5" and "6" for slots one to three. Label numbers
                    // run from i*3+1 to i*3+3, giving 1 to 3 for the first channel and 4 to 6 for
                    // the second.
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
                }
                //设置HatDown图标
                f3 = f3 - intHat_Width;
                // HatDown follows the last CT slot. With the numbers above and two channels, f3
                // ends at -80 and HatDown is placed at -100.
                CreateRegion_Fun(strFileP, "HatDown");
                CreateCTHatShape_Fun(strFileP, f3, "HatDown");
            }
            catch (Exception err)
            {
                // Any exception ends the build at that step and no later steps run; the caller
                // learns of the failure only through the returned string.
                return Cls_Public2.ExceptionHandle_Fun(err);
            }
            return "OK";
        }

        /// <summary>
        /// Produces the same layout as Run, but every line is built in arrXmlTextList first and the
        /// file is touched only at the end. The channels are walked twice: once for the Shape
        /// regions and once for the ChannelList.
        /// </summary>
        public string Run2(string strFileP, string prefixP, int intChannelNum, string sortP, string signalP,
            string signalP1, string signalP2, string signalP3)
        {
            float f1 = 0f;//第一个通道的图标位置
            float f2 = 0f;//第二个通道的图标位置
            float f3 = 0f;//第三个通道的图标位置
            string str = "";

            try
            {
                //新建sx
                arrXmlTextList.Clear();
                // The XML declaration, Module and Shape open here and are closed in reverse order
                // near the end, so the lines nest into one document.
                arrXmlTextList.Add("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
                arrXmlTextList.Add("<Module>");
                arrXmlTextList.Add("<Shape>");

                //设置ID原点
                str = "<Region ID=\"PosID\">";
                arrXmlTextList.Add(str);
                // The *2_Fun helpers return a string instead of taking a path, so each result is
                // added between its Region open and close lines.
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
                for (int i = 0; i < intChannelNum; i++)
                {
                    // This is the same formula as Run. The channel-list pass recomputes it so each
                    // label gets the position of the shape made for the same i.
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
                }
                //设置HatDown图标
                f3 = f3 - intHat_Width;

                // With intChannelNum zero or less, f3 is still 0 here, so this HatDown lands at
                // -intHat_Width.
                str = "<Region ID=\"HatDown\">";
                arrXmlTextList.Add(str);

                str = CreateCTHatShape2_Fun(f3);
                arrXmlTextList.Add(str);

                str = "</Region>";
                arrXmlTextList.Add(str);

                arrXmlTextList.Add("</Shape>");

                // Channels are written only after </Shape>, because Shape must hold every region
                // before ChannelList begins.
                arrXmlTextList.Add("<ChannelList>");

                //将图标赋给通道
                for (int i = 0; i < intChannelNum; i++)
                {
                    // The first loop left f1 to f3 at the last channel's values, so they are
                    // recomputed for each i to match that channel's shapes.
                    f1 = Convert.ToSingle((i * intCT_Width * 3 + intCT_Width) * -1) - intHat_Width;
                    f2 = Convert.ToSingle((i * intCT_Width * 3 + intCT_Width * 2) * -1) - intHat_Width;
                    f3 = Convert.ToSingle((i * intCT_Width * 3 + intCT_Width * 3) * -1) - intHat_Width;

                    string strID = (i + 1).ToString();

                    // sortP and signalP are concatenated unchanged into the attribute text, and
                    // they are the same on every Channel.
                    str = "<Channel Order=\"" + strID + "\" Sort=\"" + sortP + "\" Signal=\"" + signalP + "\">";
                    arrXmlTextList.Add(str);

                    if (i == 0)
                    {
                        // Unlike CreateLabel_Fun in Run, no channel order is passed; each label
                        // line is placed inside its Channel element instead. The first arguments
                        // follow the same "1" versus "4", "5", "6" rule as Run.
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
                }

                arrXmlTextList.Add("</ChannelList>");

                arrXmlTextList.Add("</Module>");

                // The old file is deleted only after every line has been built, so an exception
                // while building reaches the catch without removing it.
                Cls_Public2.FileDelete_Fun(strFileP);

                // Lines are written one at a time in list order. A failure here reaches the catch
                // after the old file has already been deleted.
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
        /// Same as Run2, except labels come from CreateLabel3_Fun, which takes the first argument,
        /// ID, text, signal and number as separate values instead of prefixP.
        /// </summary>
        public string Run3(string strFileP, string prefixP, int intChannelNum, string sortP, string signalP,
            string signalP1, string signalP2, string signalP3)
        {
            float f1 = 0f;//第一个通道的图标位置
            float f2 = 0f;//第二个通道的图标位置
            float f3 = 0f;//第三个通道的图标位置
            string str = "";
            // These hold one label's arguments at a time and are overwritten before every
            // CreateLabel3_Fun call.
            string str_Level = "", str_ID = "", str_Text = "", str_SigID = "", str_TextPos1 = "";
            float f_textPos2 = 0f;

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
                for (int i = 0; i < intChannelNum; i++)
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
                for (int i = 0; i < intChannelNum; i++)
                {
                    // As in Run2, positions are recomputed here so each label matches the CT shape
                    // made for the same i.
                    f1 = Convert.ToSingle((i * intCT_Width * 3 + intCT_Width) * -1) - intHat_Width;
                    f2 = Convert.ToSingle((i * intCT_Width * 3 + intCT_Width * 2) * -1) - intHat_Width;
                    f3 = Convert.ToSingle((i * intCT_Width * 3 + intCT_Width * 3) * -1) - intHat_Width;

                    string strID = (i + 1).ToString();

                    str = "<Channel Order=\"" + strID + "\" Sort=\"" + sortP + "\" Signal=\"" + signalP + "\">";
                    arrXmlTextList.Add(str);

                    if (i == 0)
                    {
                        str_Level = "1";
                        // The ID and text are both prefixP, a hyphen and the running label number.
                        // With prefixP "A", the second channel's labels are A-4, A-5 and A-6.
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
                        // From the second channel on, the first argument is "4", "5" or "6" by
                        // slot, as in Run and Run2.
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
                }

                arrXmlTextList.Add("</ChannelList>");

                arrXmlTextList.Add("</Module>");

                // As in Run2, the target is deleted only once the whole list is complete, and the
                // lines are then written in order.
                Cls_Public2.FileDelete_Fun(strFileP);

                foreach (string strTemp in arrXmlTextList)
                {
                    Cls_ToCSV.Write_Fun(strFileP, strTemp);
                }

            }
            catch (Exception err)
            {
                // Any exception, whether from building or writing, is returned as the handler
                // string instead of "OK".
                return Cls_Public2.ExceptionHandle_Fun(err);
            }
            return "OK";
        }



    }
}
