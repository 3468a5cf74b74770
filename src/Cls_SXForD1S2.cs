/*
 * Builds a marker file that describes a strip of channels. Each channel owns two CT positions at
 * negative offsets, lying between an upper hat and a lower hat, with a PosID shape at zero. Run
 * streams each region, shape, channel and label to the file through the inherited Create*_Fun
 * helpers as it goes. Run2 and Run3 first collect every XML line in arrXmlTextList, then delete
 * the old file and write the lines in order. Run2 and Run3 emit the same Shape section and differ
 * only in how each label line is built. Every offset comes from the inherited intCT_Width and
 * intHat_Width.
 */
using System;
using System.Collections;

namespace oneKeyOK
{
    /// <summary>
    /// All three runs give the first channel's two labels board id "1". Every later channel uses
    /// "1" for CT1 and "2" for CT2.
    /// </summary>
    public class Cls_SXForD1S2 : Cls_SX
    {
        /// <summary>
        /// Every XML line Run2 or Run3 builds is appended here, then written out in this order. The
        /// list belongs to the instance and Run2 and Run3 empty it before building.
        /// </summary>
        public System.Collections.ArrayList arrXmlTextList = new System.Collections.ArrayList();

        /// <summary>
        /// No setup happens here; widths and helpers come from Cls_SX, and the list is initialised
        /// at its declaration.
        /// </summary>
        public Cls_SXForD1S2()
        {

        }

        #region 当相关生成标示文件方法（不推荐使用）

        /// <summary>
        /// Writes the file piece by piece: CreateSX_NewFile_Fun first, then each region followed by
        /// its shapes, channel and labels. A failure midway leaves whatever was already written in
        /// place. Returns "OK" or the text from the exception handler.
        /// </summary>
        public string Run(string strFileP,string prefixP, int intChannelNum, string sortP, string signalP, string signalP1, string signalP2)
        {
            // Declared outside the loop because HatDown below starts from the last CT2 value. If
            // intChannelNum is zero or less, the loop never runs and HatDown lands at
            // -intHat_Width, the same place as HatUp.
            float flCT1 = 0;
            float flCT2 = 0;

            try
            {
                //创建***.SX
                CreateSX_NewFile_Fun(strFileP);

                //PosID
                CreateRegion_Fun(strFileP, "PosID");
                // PosID is the origin, so its shape sits at offset 0.
                CreatePosIDShape_Fun(strFileP, 0, "PosID");

                //HatUp
                CreateRegion_Fun(strFileP, "HatUp");
                // HatUp sits one hat width below the origin, directly above channel 1's CT1.
                CreateCTHatShape_Fun(strFileP, 0 - intHat_Width, "HatUp");

                // Each channel spans two CT widths below the hat. With intCT_Width 10 and
                // intHat_Width 5, channel 1 gets CT1 -15 and CT2 -25, and channel 2 gets CT1 -35
                // and CT2 -45.
                for (int i = 0; i < intChannelNum; i++)
                {
                    //CT1
                    flCT1 = Convert.ToSingle((i * intCT_Width * 2 + intCT_Width) * -1) - intHat_Width;
                    //CT2
                    flCT2 = Convert.ToSingle((i * intCT_Width * 2 + intCT_Width + intCT_Width) * -1) - intHat_Width;

                    // Region IDs and channel orders are 1-based, so loop index 0 becomes "1".
                    string strID = (i + 1).ToString();
                    CreateRegion_Fun(strFileP, strID);
                    CreateCTShape_Fun(strFileP, flCT1, strID);
                    CreateCTShape_Fun(strFileP, flCT2, strID);
                    // In this method the channel is written straight after its region's shapes, so
                    // regions and channels alternate in the file instead of being grouped as in
                    // Run2.
                    CreateChannel_Fun(strFileP, (i + 1).ToString(), sortP, signalP);
                    //CT1
                    if (i == 0)
                    {
                        // CT1 takes the odd pin number 2i+1 and CT2 the even 2i+2, so channel 1
                        // gets 1 and 2 and channel 3 gets 5 and 6.
                        CreateLabel_Fun("1", strFileP, prefixP, flCT1, (i + 1).ToString(), (i * 2 + 1).ToString(), signalP1);
                        //CT2
                        CreateLabel_Fun("1", strFileP, prefixP, flCT2, (i + 1).ToString(), (i * 2 + 2).ToString(), signalP2);
                    }
                    else
                    {
                        // From the second channel on, CT2's board id changes to "2" while CT1
                        // keeps "1".
                        CreateLabel_Fun("1", strFileP, prefixP, flCT1, (i + 1).ToString(), (i * 2 + 1).ToString(), signalP1);
                        //CT2
                        CreateLabel_Fun("2", strFileP, prefixP, flCT2, (i + 1).ToString(), (i * 2 + 2).ToString(), signalP2);
                    }
                }

                //HatDown
                flCT2 -= intHat_Width;
                // HatDown lies one hat width past the last CT2. In the two-channel example, -45 -
                // 5 gives -50.
                CreateRegion_Fun(strFileP, "HatDown");
                CreateCTHatShape_Fun(strFileP, flCT2, "HatDown");
            }
            catch (Exception ex)
            {
                // Any exception from any step ends the run here, and the handler's text is
                // returned in place of "OK".
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return "OK";
        }

        #endregion

        #region 集中生成标示文件方法

        /// <summary>
        /// Builds the whole document in memory before touching the file. If building throws, the
        /// existing file is left as it was, because the delete comes only after the last line is
        /// added.
        /// </summary>
        public string Run2(string strFileP, string prefixP, int intChannelNum, string sortP, string signalP, string signalP1, string signalP2)
        {
            float flCT1 = 0;
            float flCT2 = 0;
            string strXmlText = "";

            try
            {
                // The list lives on the instance, so without this clear a second call would append
                // a new document after the previous one.
                arrXmlTextList.Clear();
                // The declaration, Module and Shape are opened here and closed in reverse order
                // after the channel list.
                arrXmlTextList.Add("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
                arrXmlTextList.Add("<Module>");
                arrXmlTextList.Add("<Shape>");

                //PosID
                strXmlText = "<Region ID=\"PosID\">";
                arrXmlTextList.Add(strXmlText);
                // The *2_Fun helpers return text rather than writing to the file; each result
                // becomes one list entry.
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

                // First pass over the channels: only the Shape regions, each holding the two CT
                // shapes of one channel.
                for (int i = 0; i < intChannelNum; i++)
                {
                    //CT1
                    flCT1 = Convert.ToSingle((i * intCT_Width * 2 + intCT_Width) * -1) - intHat_Width;
                    //CT2
                    flCT2 = Convert.ToSingle((i * intCT_Width * 2 + intCT_Width + intCT_Width) * -1) - intHat_Width;

                    string strID = (i + 1).ToString();
                    // The region ID is the same 1-based number that the second pass writes as the
                    // Channel Order.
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
                // This HatDown offset uses flCT2 left over from the shape loop's final iteration,
                // which is the last channel's CT2.
                strXmlText = "<Region ID=\"HatDown\">";
                arrXmlTextList.Add(strXmlText);
                strXmlText = CreateCTHatShape2_Fun(flCT2);
                arrXmlTextList.Add(strXmlText);
                strXmlText = "</Region>";
                arrXmlTextList.Add(strXmlText);

                arrXmlTextList.Add("</Shape>");

                // Second pass: one Channel element per channel, wrapping its two labels.
                arrXmlTextList.Add("<ChannelList>");

                // These are the same formulas as in the shape loop. Both loops must stay
                // identical, or a label's position would no longer match its region's shape.
                for (int i = 0; i < intChannelNum; i++)
                {
                    //CT1
                    flCT1 = Convert.ToSingle((i * intCT_Width * 2 + intCT_Width) * -1) - intHat_Width;
                    //CT2
                    flCT2 = Convert.ToSingle((i * intCT_Width * 2 + intCT_Width + intCT_Width) * -1) - intHat_Width;

                    string strID = (i + 1).ToString();
                    // sortP and signalP are repeated unchanged on every channel; only the order
                    // number varies.
                    strXmlText = "<Channel Order=\"" + strID + "\" Sort=\"" + sortP + "\" Signal=\"" + signalP + "\">";
                    arrXmlTextList.Add(strXmlText);

                    if (i == 0)
                    {
                        // The first channel passes board id "1" for both labels. The prefix and
                        // pin number go to CreateLabel2_Fun separately.
                        strXmlText = CreateLabel2_Fun("1", prefixP, flCT1, (i * 2 + 1).ToString(), signalP1);
                        arrXmlTextList.Add(strXmlText);
                        strXmlText = CreateLabel2_Fun("1", prefixP, flCT2, (i * 2 + 2).ToString(), signalP2);
                        arrXmlTextList.Add(strXmlText);
                    }
                    else
                    {
                        // Later channels keep "1" for the CT1 label and switch to "2" for CT2.
                        strXmlText = CreateLabel2_Fun("1", prefixP, flCT1, (i * 2 + 1).ToString(), signalP1);
                        arrXmlTextList.Add(strXmlText);
                        strXmlText = CreateLabel2_Fun("2", prefixP, flCT2, (i * 2 + 2).ToString(), signalP2);
                        arrXmlTextList.Add(strXmlText);
                    }

                    strXmlText = "</Channel>";
                    arrXmlTextList.Add(strXmlText);
                }

                arrXmlTextList.Add("</ChannelList>");
                arrXmlTextList.Add("</Module>");


                //创建***.SX
                Cls_Public2.FileDelete_Fun(strFileP);

                //保存
                foreach (string str in arrXmlTextList)
                {
                    // Write_Fun is called once per entry with the same path, in list order, after
                    // the old file was deleted.
                    Cls_ToCSV.Write_Fun(strFileP, str);
                }
            }
            catch (Exception ex)
            {
                // An exception after the delete leaves the file missing or only partly written.
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return "OK";
        }

        /// <summary>
        /// Emits the same Shape section as Run2. Each label is built by CreateLabel3_Fun from a
        /// board id, a channel name, a pos name, a signal type, a pin location and an offset.
        /// </summary>
        public string Run3(string strFileP, string prefixP, int intChannelNum, string sortP, string signalP, string signalP1, string signalP2)
        {
            float flCT1 = 0;
            float flCT2 = 0;
            string strXmlText = "";

            //通道名字的和Pos位置
            string strBoardId = "";//Case2模式下Pos编号（默认：1）如01-07R对应Pos为1
            // In this method the channel name and the pos name are built identically: prefix, "-",
            // pin number. For example, prefix "A" gives "A-3" for channel 2's CT1.
            string strChannelName = "";//通道名字（不包括_CT1和_CT2部分）
            string strPosName = "";//Pos文件里的通道名字
            string strSignalTyle = "";//信号类型（如VcpU;VcpL;VcpG;Temp;HardAlarm;SoftAlarm;Vcav）
            string strLocaction = "";//引脚在板上的编号（顺序号）
            // Holds the CT1 or CT2 offset passed to CreateLabel3_Fun.
            float strPosValue = 0;//与原点的相对值（单位：mm）

            try
            {
                // Clearing first keeps a previous call's lines out of this document.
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

                // The shape pass matches Run2: two CT shapes per 1-based region.
                for (int i = 0; i < intChannelNum; i++)
                {
                    //CT1
                    flCT1 = Convert.ToSingle((i * intCT_Width * 2 + intCT_Width) * -1) - intHat_Width;
                    //CT2
                    flCT2 = Convert.ToSingle((i * intCT_Width * 2 + intCT_Width + intCT_Width) * -1) - intHat_Width;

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
                // HatDown again starts from the final shape-loop CT2, minus one hat width.
                strXmlText = "<Region ID=\"HatDown\">";
                arrXmlTextList.Add(strXmlText);
                strXmlText = CreateCTHatShape2_Fun(flCT2);
                arrXmlTextList.Add(strXmlText);
                strXmlText = "</Region>";
                arrXmlTextList.Add(strXmlText);

                arrXmlTextList.Add("</Shape>");

                arrXmlTextList.Add("<ChannelList>");
                // The label pass recomputes the same offsets, so each label's value equals the
                // matching shape's offset.
                for (int i = 0; i < intChannelNum; i++)
                {
                    //CT1
                    flCT1 = Convert.ToSingle((i * intCT_Width * 2 + intCT_Width) * -1) - intHat_Width;
                    //CT2
                    flCT2 = Convert.ToSingle((i * intCT_Width * 2 + intCT_Width + intCT_Width) * -1) - intHat_Width;

                    string strID = (i + 1).ToString();
                    strXmlText = "<Channel Order=\"" + strID + "\" Sort=\"" + sortP + "\" Signal=\"" + signalP + "\">";
                    arrXmlTextList.Add(strXmlText);
                    if (i == 0)
                    {
                        // The first channel uses board id "1" for both CT1 and CT2.
                        strBoardId = "1";
                        strChannelName = prefixP + "-" + (i * 2 + 1).ToString();
                        strPosName = prefixP + "-" + (i * 2 + 1).ToString();
                        strSignalTyle = signalP1;
                        strLocaction = (i * 2 + 1).ToString();
                        strPosValue = flCT1;
                        strXmlText = CreateLabel3_Fun(strBoardId, strChannelName, strPosName, strSignalTyle, strLocaction, strPosValue);
                        arrXmlTextList.Add(strXmlText);

                        // CT2 reuses the same locals, overwritten with the even pin 2i+2, signalP2
                        // and the CT2 offset.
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
                        // For every later channel CT1 still reports board id "1".
                        strBoardId = "1";
                        strChannelName = prefixP + "-" + (i * 2 + 1).ToString();
                        strPosName = prefixP + "-" + (i * 2 + 1).ToString();
                        strSignalTyle = signalP1;
                        strLocaction = (i * 2 + 1).ToString();
                        strPosValue = flCT1;
                        strXmlText = CreateLabel3_Fun(strBoardId, strChannelName, strPosName, strSignalTyle, strLocaction, strPosValue);
                        arrXmlTextList.Add(strXmlText);

                        // CT2 of every later channel reports board id "2"; channel 2, for example,
                        // gives "A-4" at pin 4.
                        strBoardId = "2";
                        strChannelName = prefixP + "-" + (i * 2 + 2).ToString();
                        strPosName = prefixP + "-" + (i * 2 + 2).ToString();
                        strSignalTyle = signalP2;
                        strLocaction = (i * 2 + 2).ToString();
                        strPosValue = flCT2;
                        strXmlText = CreateLabel3_Fun(strBoardId, strChannelName, strPosName, strSignalTyle, strLocaction, strPosValue);
                        arrXmlTextList.Add(strXmlText);
                    }

                    // Each Channel element closes after exactly its two label lines.
                    strXmlText = "</Channel>";
                    arrXmlTextList.Add(strXmlText);
                }

                arrXmlTextList.Add("</ChannelList>");
                arrXmlTextList.Add("</Module>");


                //创建***.SX
                Cls_Public2.FileDelete_Fun(strFileP);

                //保存
                foreach (string str in arrXmlTextList)
                {
                    // The file is rewritten from the list only after the whole document has been
                    // built.
                    Cls_ToCSV.Write_Fun(strFileP, str);
                }
            }
            catch (Exception ex)
            {
                // Failures before the delete keep the old file; failures during writing leave it
                // partial.
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return "OK";
        }

        #endregion

    }
}
