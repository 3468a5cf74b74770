/*
 * Produces the same marker layout as the D1S2 variant: a PosID shape at zero, an upper hat, two CT
 * shapes per channel at negative offsets, and a lower hat. The difference is the label board ids.
 * The first channel uses "1" for both labels, while every later channel uses "2" for CT1 and "3"
 * for CT2. Run writes through the inherited helpers step by step. Run2 and Run3 gather all lines
 * in arrXmlTextList, then delete the target file and write the lines in order.
 */
using System;
using System.Collections;

namespace oneKeyOK
{
    /// <summary>
    /// Geometry and file helpers, including intCT_Width and intHat_Width, are inherited from
    /// Cls_SX.
    /// </summary>
    public class Cls_SXForS12 : Cls_SX
    {
        /// <summary>
        /// Every XML line Run2 or Run3 builds is appended here and written in this order. Run2 and
        /// Run3 empty it before building.
        /// </summary>
        public System.Collections.ArrayList arrXmlTextList = new System.Collections.ArrayList();

        /// <summary>
        /// Nothing to initialise; the list field is created at its declaration.
        /// </summary>
        public Cls_SXForS12()
        {
        }

        #region 当相关生成标示文件方法（不推荐使用）

        /// <summary>
        /// Streams the file as it goes, starting with CreateSX_NewFile_Fun. On exception it returns
        /// the handler's text, and everything written before the failure stays.
        /// </summary>
        public string Run(string strFileP, string prefixP, int intChannelNum, string sortP, string signalP, string signalP1, string signalP2)
        {
            // Kept outside the loop so the HatDown step can read the last channel's CT2. With no
            // channels it stays 0 and HatDown falls at -intHat_Width.
            float flCT1 = 0;
            float flCT2 = 0;

            try
            {
                //创建***.SX
                CreateSX_NewFile_Fun(strFileP);

                //PosID
                CreateRegion_Fun(strFileP, "PosID");
                // The PosID shape marks the origin at offset 0.
                CreatePosIDShape_Fun(strFileP, 0, "PosID");

                //HatUp
                CreateRegion_Fun(strFileP, "HatUp");
                // HatUp is placed at -intHat_Width, just above the first CT.
                CreateCTHatShape_Fun(strFileP, 0 - intHat_Width, "HatUp");

                // Per channel i, CT1 = -(2iW + W) - H and CT2 = -(2iW + 2W) - H. With W 8 and H 4,
                // channel 1 gets -12 and -20, and channel 2 gets -28 and -36.
                for (int i = 0; i < intChannelNum; i++)
                {
                    //CT1
                    flCT1 = Convert.ToSingle((i * intCT_Width * 2 + intCT_Width) * -1) - intHat_Width;
                    //CT2
                    flCT2 = Convert.ToSingle((i * intCT_Width * 2 + intCT_Width * 2) * -1) - intHat_Width;
                    // The 1-based index serves as both the region ID and the channel order.
                    string strID = (i + 1).ToString();
                    CreateRegion_Fun(strFileP, strID);
                    CreateCTShape_Fun(strFileP, flCT1, strID);
                    CreateCTShape_Fun(strFileP, flCT2, strID);
                    // The channel is written right after its own region, so regions and channels
                    // interleave in this method.
                    CreateChannel_Fun(strFileP, (i + 1).ToString(), sortP, signalP);
                    //CT1
                    if (i == 0)
                    {
                        // The first channel labels both CTs with board id "1". Pins are 2i+1 and
                        // 2i+2, so this channel gets 1 and 2.
                        CreateLabel_Fun("1", strFileP, prefixP, flCT1, (i + 1).ToString(), (i * 2 + 1).ToString(), signalP1);
                        //CT2
                        CreateLabel_Fun("1", strFileP, prefixP, flCT2, (i + 1).ToString(), (i * 2 + 2).ToString(), signalP2);
                    }
                    else
                    {
                        // Every later channel uses board id "2" for CT1 and "3" for CT2, unlike
                        // the D1S2 variant's "1" and "2".
                        CreateLabel_Fun("2", strFileP, prefixP, flCT1, (i + 1).ToString(), (i * 2 + 1).ToString(), signalP1);
                        //CT2
                        CreateLabel_Fun("3", strFileP, prefixP, flCT2, (i + 1).ToString(), (i * 2 + 2).ToString(), signalP2);
                    }
                }

                //HatDown
                flCT2 -= intHat_Width;
                // HatDown sits one hat width beyond the last CT2. In the two-channel example, -36
                // - 4 gives -40.
                CreateRegion_Fun(strFileP, "HatDown");
                CreateCTHatShape_Fun(strFileP, flCT2, "HatDown");
            }
            catch (Exception ex)
            {
                // Any exception ends the run and returns the handler's text instead of "OK".
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }

        #endregion

        #region 集中生成标示文件方法

        /// <summary>
        /// Assembles the full XML in memory. The target file is deleted only once every line
        /// exists, so a failure while building keeps the previous file.
        /// </summary>
        public string Run2(string strFileP, string prefixP, int intChannelNum, string sortP, string signalP, string signalP1, string signalP2)
        {
            float flCT1 = 0;
            float flCT2 = 0;
            string strXmlText = "";

            try
            {
                // The list is an instance field, so clearing stops a repeated call from
                // duplicating the document.
                arrXmlTextList.Clear();
                arrXmlTextList.Add("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
                arrXmlTextList.Add("<Module>");
                arrXmlTextList.Add("<Shape>");

                //PosID
                strXmlText = "<Region ID=\"PosID\">";
                arrXmlTextList.Add(strXmlText);
                // Shape helpers return their XML text; each return value is stored as one entry.
                strXmlText = CreatePosIDShape2_Fun(0);
                arrXmlTextList.Add(strXmlText);
                strXmlText = "</Region>";
                arrXmlTextList.Add(strXmlText);

                //HatUp
                strXmlText = "<Region ID=\"HatUp\">";
                arrXmlTextList.Add(strXmlText);
                strXmlText = CreateCTHatShape2_Fun(0 - intHat_Width);
                arrXmlTextList.Add(strXmlText);
                strXmlText = "</Region>";
                arrXmlTextList.Add(strXmlText);

                // Shape pass: one region per channel, each containing the CT1 shape and then the
                // CT2 shape.
                for (int i = 0; i < intChannelNum; i++)
                {
                    //CT1
                    flCT1 = Convert.ToSingle((i * intCT_Width * 2 + intCT_Width) * -1) - intHat_Width;
                    //CT2
                    flCT2 = Convert.ToSingle((i * intCT_Width * 2 + intCT_Width * 2) * -1) - intHat_Width;

                    string strID = (i + 1).ToString();
                    // Region IDs use the same 1-based numbers as the Channel Order values written
                    // later.
                    strXmlText = "<Region ID=\"" + strID + "\">";
                    arrXmlTextList.Add(strXmlText);
                    strXmlText = CreateCTShape2_Fun(flCT1);
                    arrXmlTextList.Add(strXmlText);
                    strXmlText = CreateCTShape2_Fun(flCT2);
                    arrXmlTextList.Add(strXmlText);
                    strXmlText = "</Region>";
                    arrXmlTextList.Add(strXmlText);
                }

                //HatDown
                flCT2 -= intHat_Width;
                // The HatDown offset is derived from flCT2 as the shape loop left it, minus
                // intHat_Width.
                strXmlText = "<Region ID=\"HatDown\">";
                arrXmlTextList.Add(strXmlText);
                strXmlText = CreateCTHatShape2_Fun(flCT2);
                arrXmlTextList.Add(strXmlText);
                strXmlText = "</Region>";
                arrXmlTextList.Add(strXmlText);

                arrXmlTextList.Add("</Shape>");

                arrXmlTextList.Add("<ChannelList>");

                // Label pass. The offsets must be computed exactly as in the shape loop so that
                // labels and shapes agree.
                for (int i = 0; i < intChannelNum; i++)
                {
                    //CT1
                    flCT1 = Convert.ToSingle((i * intCT_Width * 2 + intCT_Width) * -1) - intHat_Width;
                    //CT2
                    flCT2 = Convert.ToSingle((i * intCT_Width * 2 + intCT_Width * 2) * -1) - intHat_Width;

                    string strID = (i + 1).ToString();
                    // Sort and Signal take the same values on every channel.
                    strXmlText = "<Channel Order=\"" + strID + "\" Sort=\"" + sortP + "\" Signal=\"" + signalP + "\">";
                    arrXmlTextList.Add(strXmlText);

                    if (i == 0)
                    {
                        // First channel: board id "1" for both labels, with pins 1 and 2.
                        strXmlText = CreateLabel2_Fun("1", prefixP, flCT1, (i * 2 + 1).ToString(), signalP1);
                        arrXmlTextList.Add(strXmlText);
                        strXmlText = CreateLabel2_Fun("1", prefixP, flCT2, (i * 2 + 2).ToString(), signalP2);
                        arrXmlTextList.Add(strXmlText);
                    }
                    else
                    {
                        // Later channels use board ids "2" and "3"; channel 2, for example, gets
                        // pins 3 and 4.
                        strXmlText = CreateLabel2_Fun("2", prefixP, flCT1, (i * 2 + 1).ToString(), signalP1);
                        arrXmlTextList.Add(strXmlText);
                        strXmlText = CreateLabel2_Fun("3", prefixP, flCT2, (i * 2 + 2).ToString(), signalP2);
                        arrXmlTextList.Add(strXmlText);
                    }

                    strXmlText = "</Channel>";
                    arrXmlTextList.Add(strXmlText);
                }

                // These close tags mirror the opening Module and ChannelList entries.
                arrXmlTextList.Add("</ChannelList>");
                arrXmlTextList.Add("</Module>");


                //创建***.SX
                Cls_Public2.FileDelete_Fun(strFileP);

                //保存
                foreach (string str in arrXmlTextList)
                {
                    // The lines are written one call at a time, in list order, after the old file
                    // is deleted.
                    Cls_ToCSV.Write_Fun(strFileP, str);
                }
            }
            catch (Exception ex)
            {
                // Once the delete has run, a failure here can leave the file absent or incomplete.
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return "OK";
        }


        /// <summary>
        /// Same shape output as Run2. Each label goes through CreateLabel3_Fun with separate board
        /// id, channel name, pos name, signal type, pin location and offset arguments.
        /// </summary>
        public string Run3(string strFileP, string prefixP, int intChannelNum, string sortP, string signalP, string signalP1, string signalP2)
        {
            float flCT1 = 0;
            float flCT2 = 0;
            string strXmlText = "";

            //通道名字的和Pos位置
            string strBoardId = "";//Case2模式下Pos编号（默认：1）如01-07R对应Pos为1
            // Here the channel name is prefix plus "-" plus pin number, such as "B-5" for channel
            // 3's CT1 with prefix "B".
            string strChannelName = "";//通道名字（不包括_CT1和_CT2部分）
            string strPosName = "";//Pos文件里的通道名字
            string strSignalTyle = "";//信号类型（如VcpU;VcpL;VcpG;Temp;HardAlarm;SoftAlarm;Vcav）
            string strLocaction = "";//引脚在板上的编号（顺序号）
            // Holds the offset for whichever CT the next label describes.
            float strPosValue = 0;//与原点的相对值（单位：mm）

            try
            {
                // Starting from an empty list keeps earlier output out of this file.
                arrXmlTextList.Clear();
                arrXmlTextList.Add("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
                arrXmlTextList.Add("<Module>");
                arrXmlTextList.Add("<Shape>");

                //PosID
                strXmlText = "<Region ID=\"PosID\">";
                arrXmlTextList.Add(strXmlText);
                strXmlText = CreatePosIDShape2_Fun(0);
                arrXmlTextList.Add(strXmlText);
                strXmlText = "</Region>";
                arrXmlTextList.Add(strXmlText);

                //HatUp
                strXmlText = "<Region ID=\"HatUp\">";
                arrXmlTextList.Add(strXmlText);
                strXmlText = CreateCTHatShape2_Fun(0 - intHat_Width);
                arrXmlTextList.Add(strXmlText);
                strXmlText = "</Region>";
                arrXmlTextList.Add(strXmlText);

                // The shape pass is identical to Run2's.
                for (int i = 0; i < intChannelNum; i++)
                {
                    //CT1
                    flCT1 = Convert.ToSingle((i * intCT_Width * 2 + intCT_Width) * -1) - intHat_Width;
                    //CT2
                    flCT2 = Convert.ToSingle((i * intCT_Width * 2 + intCT_Width * 2) * -1) - intHat_Width;

                    string strID = (i + 1).ToString();
                    strXmlText = "<Region ID=\"" + strID + "\">";
                    arrXmlTextList.Add(strXmlText);
                    strXmlText = CreateCTShape2_Fun(flCT1);
                    arrXmlTextList.Add(strXmlText);
                    strXmlText = CreateCTShape2_Fun(flCT2);
                    arrXmlTextList.Add(strXmlText);
                    strXmlText = "</Region>";
                    arrXmlTextList.Add(strXmlText);
                }

                //HatDown
                flCT2 -= intHat_Width;
                // HatDown uses the last shape-loop CT2, minus one hat width.
                strXmlText = "<Region ID=\"HatDown\">";
                arrXmlTextList.Add(strXmlText);
                strXmlText = CreateCTHatShape2_Fun(flCT2);
                arrXmlTextList.Add(strXmlText);
                strXmlText = "</Region>";
                arrXmlTextList.Add(strXmlText);

                arrXmlTextList.Add("</Shape>");

                arrXmlTextList.Add("<ChannelList>");
                // Offsets are recomputed with the shape loop's formulas so each label carries its
                // shape's position.
                for (int i = 0; i < intChannelNum; i++)
                {
                    //CT1
                    flCT1 = Convert.ToSingle((i * intCT_Width * 2 + intCT_Width) * -1) - intHat_Width;
                    //CT2
                    flCT2 = Convert.ToSingle((i * intCT_Width * 2 + intCT_Width * 2) * -1) - intHat_Width;

                    string strID = (i + 1).ToString();
                    strXmlText = "<Channel Order=\"" + strID + "\" Sort=\"" + sortP + "\" Signal=\"" + signalP + "\">";
                    arrXmlTextList.Add(strXmlText);
                    if (i == 0)
                    {
                        // The first channel gives both labels board id "1".
                        strBoardId = "1";
                        strChannelName = prefixP + "-" + (i * 2 + 1).ToString();
                        strPosName = prefixP + "-" + (i * 2 + 1).ToString();
                        strSignalTyle = signalP1;
                        strLocaction = (i * 2 + 1).ToString();
                        strPosValue = flCT1;
                        strXmlText = CreateLabel3_Fun(strBoardId, strChannelName, strPosName, strSignalTyle, strLocaction, strPosValue);
                        arrXmlTextList.Add(strXmlText);

                        // The same locals are overwritten for CT2: the even pin, signalP2 and the
                        // CT2 offset.
                        strBoardId = "1";
                        strChannelName = prefixP + "-" + (i * 2 + 2).ToString();
                        strPosName = prefixP + "-" + (i * 2 + 2).ToString();
                        strSignalTyle = signalP2;
                        strLocaction = (i * 2 + 2).ToString();
                        strPosValue = flCT2;
                        strXmlText = CreateLabel3_Fun(strBoardId, strChannelName, strPosName, strSignalTyle, strLocaction, strPosValue);
                        arrXmlTextList.Add(strXmlText);
                    }
                    else
                    {
                        // For every channel after the first, CT1 gets board id "2".
                        strBoardId = "2";
                        strChannelName = prefixP + "-" + (i * 2 + 1).ToString();
                        strPosName = prefixP + "-" + (i * 2 + 1).ToString();
                        strSignalTyle = signalP1;
                        strLocaction = (i * 2 + 1).ToString();
                        strPosValue = flCT1;
                        strXmlText = CreateLabel3_Fun(strBoardId, strChannelName, strPosName, strSignalTyle, strLocaction, strPosValue);
                        arrXmlTextList.Add(strXmlText);

                        // The same channel's CT2 gets board id "3".
                        strBoardId = "3";
                        strChannelName = prefixP + "-" + (i * 2 + 2).ToString();
                        strPosName = prefixP + "-" + (i * 2 + 2).ToString();
                        strSignalTyle = signalP2;
                        strLocaction = (i * 2 + 2).ToString();
                        strPosValue = flCT2;
                        strXmlText = CreateLabel3_Fun(strBoardId, strChannelName, strPosName, strSignalTyle, strLocaction, strPosValue);
                        arrXmlTextList.Add(strXmlText);
                    }

                    // Each Channel element holds exactly two labels.
                    strXmlText = "</Channel>";
                    arrXmlTextList.Add(strXmlText);
                }
                // The channel list and the module are closed last, completing the document.
                arrXmlTextList.Add("</ChannelList>");
                arrXmlTextList.Add("</Module>");


                //创建***.SX
                Cls_Public2.FileDelete_Fun(strFileP);

                //保存
                foreach (string str in arrXmlTextList)
                {
                    // The file is written only after the complete list exists.
                    Cls_ToCSV.Write_Fun(strFileP, str);
                }
            }
            catch (Exception ex)
            {
                // Failures before the delete keep the old file; later failures can leave it
                // partial.
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return "OK";
        }

        #endregion

    }
}
