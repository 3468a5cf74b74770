/*
 * Produces XML module files for a layout with four CT positions per channel, by two routes. Run
 * passes the file path to inherited helpers that create the file and add regions, shapes, channels
 * and labels one call at a time, with each channel's region and channel entry interleaved. Run2
 * and Run3 instead build the whole document in arrXmlTextList: a Shape section (PosID, HatUp, one
 * region per channel, HatDown), then a ChannelList. They then delete the target file and write the
 * lines out in order. Run2 and Run3 differ only in how each label is formed. All three return "OK"
 * or the exception handler's text.
 */
using System;

namespace oneKeyOK
{
    public class Cls_SXForS12D34 : Cls_SX
    {
        /// <summary>
        /// Shared by Run2 and Run3 and cleared at the start of each call, so every file holds
        /// only the lines of that call.
        /// </summary>
        public System.Collections.ArrayList arrXmlTextList = new System.Collections.ArrayList();

        // 创建三相电能表的SX文件，4线
        public string Run(string strFileP, string prefixP, int intChannelNum, string sortP, string signalP, string signalP1, string signalP2, string signalP3, string signalP4)
        {
            // Run does not use arrXmlTextList; every part goes to strFileP through inherited
            // helpers, and the file is created before any region is added.
            float rY = 0, rIBC = 0, rICA = 0, rReactiveP = 0;

            try
            {
                CreateSX_NewFile_Fun(strFileP);

                // 定位圆
                CreateRegion_Fun(strFileP, "PosID");
                CreatePosIDShape_Fun(strFileP, 0, "PosID");

                // CT安装孔上CT
                CreateRegion_Fun(strFileP, "HatUp");
                CreateCTHatShape_Fun(strFileP, 0 - intHat_Width, "HatUp");

                // Each channel takes four CT widths: with intCT_Width 10 and intHat_Width 5,
                // channel 0 yields -15, -25, -35, -45 and channel 1 yields -55, -65, -75, -85;
                // rReactiveP keeps the last value after the loop for HatDown.
                for (int i = 0; i < intChannelNum; i++)
                {
                    rY = Convert.ToSingle(i * intCT_Width * 4 + intCT_Width) * -1 - intHat_Width;
                    rIBC = Convert.ToSingle(i * intCT_Width * 4 + intCT_Width * 2) * -1 - intHat_Width;
                    rICA = Convert.ToSingle(i * intCT_Width * 4 + intCT_Width * 3) * -1 - intHat_Width;
                    rReactiveP = Convert.ToSingle(i * intCT_Width * 4 + intCT_Width * 4) * -1 - intHat_Width;

                    // CT
                    CreateRegion_Fun(strFileP, (i + 1).ToString());
                    // The region ID and the channel order are both the one-based index, and each
                    // shape call is given that region ID as well as its position.
                    CreateCTShape_Fun(strFileP, rY, (i + 1).ToString());
                    CreateCTShape_Fun(strFileP, rIBC, (i + 1).ToString());
                    CreateCTShape_Fun(strFileP, rICA, (i + 1).ToString());
                    CreateCTShape_Fun(strFileP, rReactiveP, (i + 1).ToString());

                    // 接线盒
                    CreateChannel_Fun(strFileP, (i + 1).ToString(), sortP, signalP);

                    // WiringBox
                    if (i == 0)
                    {
                        // 第1块表
                        CreateLabel_Fun("1", strFileP, prefixP, rY, (i + 1).ToString(), (i * 4 + 1).ToString(), signalP1);
                        // Label numbers run i*4+1 to i*4+4 across channels, so the second channel
                        // gets 5 to 8; the channel index is passed alongside the label number.
                        CreateLabel_Fun("1", strFileP, prefixP, rIBC, (i + 1).ToString(), (i * 4 + 2).ToString(), signalP2);
                        CreateLabel_Fun("1", strFileP, prefixP, rICA, (i + 1).ToString(), (i * 4 + 3).ToString(), signalP3);
                        CreateLabel_Fun("1", strFileP, prefixP, rReactiveP, (i + 1).ToString(), (i * 4 + 4).ToString(), signalP4);
                    }
                    else
                    {
                        // Later channels use kinds "7", "8", "1", "1", while the first channel
                        // uses "1" for all four labels.
                        CreateLabel_Fun("7", strFileP, prefixP, rY, (i + 1).ToString(), (i * 4 + 1).ToString(), signalP1);
                        CreateLabel_Fun("8", strFileP, prefixP, rIBC, (i + 1).ToString(), (i * 4 + 2).ToString(), signalP2);
                        CreateLabel_Fun("1", strFileP, prefixP, rICA, (i + 1).ToString(), (i * 4 + 3).ToString(), signalP3);
                        CreateLabel_Fun("1", strFileP, prefixP, rReactiveP, (i + 1).ToString(), (i * 4 + 4).ToString(), signalP4);
                    }
                }

                // CT安装孔下CT
                rReactiveP = rReactiveP - intHat_Width;
                // HatDown is one hat width past the last CT, so with two channels and the widths
                // above, -85 becomes -90; with zero channels rReactiveP is still 0, which gives
                // the HatUp position.
                CreateRegion_Fun(strFileP, "HatDown");
                CreateCTHatShape_Fun(strFileP, rReactiveP, "HatDown");
            }
            catch (System.Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return "OK";
        }

        /// <summary>
        /// Run2 builds the whole document in memory before touching the file, so a failure while
        /// building leaves any existing file as it was.
        /// </summary>
        public string Run2(string strFileP, string prefixP, int intChannelNum, string sortP, string signalP, string signalP1, string signalP2, string signalP3, string signalP4)
        {
            float rY = 0, rIBC = 0, rICA = 0, rIN = 0;
            string strT = "";
            // The list is cleared before the try block, so it holds only this call's lines, or its
            // partial lines after a failure.
            arrXmlTextList.Clear();

            try
            {
                // 获取XML公共文本
                arrXmlTextList.Add(@"<?xml version=""1.0"" encoding=""utf-8""?>");
                arrXmlTextList.Add("<Module>");
                arrXmlTextList.Add("<Shape>");

                // PosID磁铁形状坐标
                strT = @"<Region ID=""PosID"">";
                arrXmlTextList.Add(strT);
                strT = CreatePosIDShape2_Fun(Convert.ToSingle(0));
                arrXmlTextList.Add(strT);
                strT = "</Region>";
                arrXmlTextList.Add(strT);

                // CT安装孔上CT形状坐标
                strT = @"<Region ID=""HatUp"">";
                arrXmlTextList.Add(strT);
                strT = CreateCTHatShape2_Fun(0 - intHat_Width);
                arrXmlTextList.Add(strT);
                strT = "</Region>";
                arrXmlTextList.Add(strT);

                // Same positions as in Run; rIN keeps the last channel's fourth position for
                // HatDown, or stays 0 when there are no channels.
                for (int i = 0; i < intChannelNum; i++)
                {
                    rY = Convert.ToSingle(i * intCT_Width * 4 + intCT_Width) * -1 - intHat_Width;
                    rIBC = Convert.ToSingle(i * intCT_Width * 4 + intCT_Width * 2) * -1 - intHat_Width;
                    rICA = Convert.ToSingle(i * intCT_Width * 4 + intCT_Width * 3) * -1 - intHat_Width;
                    rIN = Convert.ToSingle(i * intCT_Width * 4 + intCT_Width * 4) * -1 - intHat_Width;

                    // CT
                    string regionIDT = (i + 1).ToString();
                    strT = "<Region ID=\"" + regionIDT + "\">";
                    arrXmlTextList.Add(strT);
                    strT = CreateCTShape2_Fun(rY);
                    arrXmlTextList.Add(strT);
                    strT = CreateCTShape2_Fun(rIBC);
                    arrXmlTextList.Add(strT);
                    strT = CreateCTShape2_Fun(rICA);
                    arrXmlTextList.Add(strT);
                    strT = CreateCTShape2_Fun(rIN);
                    arrXmlTextList.Add(strT);
                    strT = "</Region>";
                    arrXmlTextList.Add(strT);
                }
                // CT安装孔下CT形状坐标
                rIN = rIN - intHat_Width;
                // HatDown is placed one hat width past the last CT, for example -85 becomes -90
                // with two channels and the widths used above.
                strT = @"<Region ID=""HatDown"">";
                arrXmlTextList.Add(strT);
                strT = CreateCTHatShape2_Fun(rIN);
                arrXmlTextList.Add(strT);
                strT = "</Region>";
                arrXmlTextList.Add(strT);

                arrXmlTextList.Add("</Shape>");
                arrXmlTextList.Add("<ChannelList>");

                // Positions are recomputed with the same formula so each label's X matches the CT
                // shape written for it in the shape loop; the two loops must stay in step.
                for (int i = 0; i < intChannelNum; i++)
                {
                    rY = Convert.ToSingle(i * intCT_Width * 4 + intCT_Width) * -1 - intHat_Width;
                    rIBC = Convert.ToSingle(i * intCT_Width * 4 + intCT_Width * 2) * -1 - intHat_Width;
                    rICA = Convert.ToSingle(i * intCT_Width * 4 + intCT_Width * 3) * -1 - intHat_Width;
                    rIN = Convert.ToSingle(i * intCT_Width * 4 + intCT_Width * 4) * -1 - intHat_Width;

                    // Order repeats the one-based index used as the region ID of the same channel.
                    string orderT = (i + 1).ToString();
                    strT = "<Channel Order=\"" + orderT + "\" Sort=\"" + sortP + "\" Signal=\"" + signalP + "\">";
                    arrXmlTextList.Add(strT);

                    // The first channel gets kind "1" for all four labels and later channels get
                    // "7", "8", "1", "1"; the order continues across channels, such as 5 to 8 for
                    // the second, and the bare prefix goes to CreateLabel2_Fun.
                    if (i == 0)
                    {
                        // 第1块表
                        strT = CreateLabel2_Fun("1", prefixP, rY, (i * 4 + 1).ToString(), signalP1);
                        arrXmlTextList.Add(strT);
                        strT = CreateLabel2_Fun("1", prefixP, rIBC, (i * 4 + 2).ToString(), signalP2);
                        arrXmlTextList.Add(strT);
                        strT = CreateLabel2_Fun("1", prefixP, rICA, (i * 4 + 3).ToString(), signalP3);
                        arrXmlTextList.Add(strT);
                        strT = CreateLabel2_Fun("1", prefixP, rIN, (i * 4 + 4).ToString(), signalP4);
                        arrXmlTextList.Add(strT);
                    }
                    else
                    {
                        strT = CreateLabel2_Fun("7", prefixP, rY, (i * 4 + 1).ToString(), signalP1);
                        arrXmlTextList.Add(strT);
                        strT = CreateLabel2_Fun("8", prefixP, rIBC, (i * 4 + 2).ToString(), signalP2);
                        arrXmlTextList.Add(strT);
                        strT = CreateLabel2_Fun("1", prefixP, rICA, (i * 4 + 3).ToString(), signalP3);
                        arrXmlTextList.Add(strT);
                        strT = CreateLabel2_Fun("1", prefixP, rIN, (i * 4 + 4).ToString(), signalP4);
                        arrXmlTextList.Add(strT);
                    }

                    strT = "</Channel>";
                    arrXmlTextList.Add(strT);
                }

                arrXmlTextList.Add("</ChannelList>");
                arrXmlTextList.Add("</Module>");

                // The target is deleted only after the whole list is built, and the lines are then
                // passed to Write_Fun one at a time in the order added.
                Cls_Public2.FileDelete_Fun(strFileP);

                foreach (string item in arrXmlTextList)
                {
                    Cls_ToCSV.Write_Fun(strFileP, item);
                }
            }
            catch (System.Exception ex)
            {
                // Any exception from building, deleting or writing yields the handler's text in
                // place of "OK".
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return "OK";
        }

        // 创建三相电能表的SX文件，4线
        public string Run3(string strFileP, string prefixP, int intChannelNum, string sortP, string signalP, string signalP1, string signalP2, string signalP3, string signalP4)
        {
            // Run3 builds the same Shape section as Run2, but forms each label from explicit
            // parts: kind, description, region ID, signal, order and terminal X.
            float rY = 0, rIBC = 0, rICA = 0, rIN = 0;
            string strT3 = "", regionIDT, strDescribeT, strXmlT, signalT, orderT;
            float terminalXT;
            // Clearing before the try block keeps lines from an earlier Run2 or Run3 call on this
            // instance out of this file.
            arrXmlTextList.Clear();

            try
            {
                // 获取XML公共文本
                arrXmlTextList.Add(@"<?xml version=""1.0"" encoding=""utf-8""?>");
                arrXmlTextList.Add("<Module>");
                arrXmlTextList.Add("<Shape>");

                // PosID磁铁形状坐标
                strT3 = @"<Region ID=""PosID"">";
                arrXmlTextList.Add(strT3);
                strT3 = CreatePosIDShape2_Fun(Convert.ToSingle(0));
                arrXmlTextList.Add(strT3);
                strT3 = "</Region>";
                arrXmlTextList.Add(strT3);

                // CT安装孔上CT形状坐标
                strT3 = @"<Region ID=""HatUp"">";
                arrXmlTextList.Add(strT3);
                strT3 = CreateCTHatShape2_Fun(0 - intHat_Width);
                arrXmlTextList.Add(strT3);
                strT3 = "</Region>";
                arrXmlTextList.Add(strT3);

                // Four positions per channel, stepping by one CT width; rIN keeps the last one for
                // HatDown.
                for (int i = 0; i < intChannelNum; i++)
                {
                    rY = Convert.ToSingle(i * intCT_Width * 4 + intCT_Width) * -1 - intHat_Width;
                    rIBC = Convert.ToSingle(i * intCT_Width * 4 + intCT_Width * 2) * -1 - intHat_Width;
                    rICA = Convert.ToSingle(i * intCT_Width * 4 + intCT_Width * 3) * -1 - intHat_Width;
                    rIN = Convert.ToSingle(i * intCT_Width * 4 + intCT_Width * 4) * -1 - intHat_Width;

                    regionIDT = (i + 1).ToString();
                    strT3 = "<Region ID=\"" + regionIDT + "\">";
                    arrXmlTextList.Add(strT3);
                    strT3 = CreateCTShape2_Fun(rY);
                    arrXmlTextList.Add(strT3);
                    strT3 = CreateCTShape2_Fun(rIBC);
                    arrXmlTextList.Add(strT3);
                    strT3 = CreateCTShape2_Fun(rICA);
                    arrXmlTextList.Add(strT3);
                    strT3 = CreateCTShape2_Fun(rIN);
                    arrXmlTextList.Add(strT3);
                    strT3 = "</Region>";
                    arrXmlTextList.Add(strT3);
                }
                // CT安装孔下CT形状坐标
                rIN = rIN - intHat_Width;
                // HatDown is one hat width past the last CT; with no channels rIN is 0 and HatDown
                // falls on the HatUp position.
                strT3 = @"<Region ID=""HatDown"">";
                arrXmlTextList.Add(strT3);
                strT3 = CreateCTHatShape2_Fun(rIN);
                arrXmlTextList.Add(strT3);
                strT3 = "</Region>";
                arrXmlTextList.Add(strT3);

                arrXmlTextList.Add("</Shape>");
                arrXmlTextList.Add("<ChannelList>");

                // The recomputed positions must match the shape loop so each label's terminal X
                // lines up with its CT.
                for (int i = 0; i < intChannelNum; i++)
                {
                    rY = Convert.ToSingle(i * intCT_Width * 4 + intCT_Width) * -1 - intHat_Width;
                    rIBC = Convert.ToSingle(i * intCT_Width * 4 + intCT_Width * 2) * -1 - intHat_Width;
                    rICA = Convert.ToSingle(i * intCT_Width * 4 + intCT_Width * 3) * -1 - intHat_Width;
                    rIN = Convert.ToSingle(i * intCT_Width * 4 + intCT_Width * 4) * -1 - intHat_Width;

                    orderT = (i + 1).ToString();
                    strT3 = "<Channel Order=\"" + orderT + "\" Sort=\"" + sortP + "\" Signal=\"" + signalP + "\">";
                    arrXmlTextList.Add(strT3);

                    // The first channel uses kind "1" for all four labels; the description and the
                    // region ID are both prefix, a hyphen and the running number, so prefix "A"
                    // gives A-1 to A-4 here, and that number is also the order.
                    if (i == 0)
                    {
                        // 第1块表
                        strXmlT = "1";
                        strDescribeT = prefixP + "-" + (i * 4 + 1).ToString();
                        regionIDT = prefixP + "-" + (i * 4 + 1).ToString();
                        signalT = signalP1;
                        orderT = (i * 4 + 1).ToString();
                        terminalXT = rY;
                        strT3 = CreateLabel3_Fun(strXmlT, strDescribeT, regionIDT, signalT, orderT, terminalXT);
                        arrXmlTextList.Add(strT3);

                        strXmlT = "1";
                        strDescribeT = prefixP + "-" + (i * 4 + 2).ToString();
                        regionIDT = prefixP + "-" + (i * 4 + 2).ToString();
                        signalT = signalP2;
                        orderT = (i * 4 + 2).ToString();
                        terminalXT = rIBC;
                        strT3 = CreateLabel3_Fun(strXmlT, strDescribeT, regionIDT, signalT, orderT, terminalXT);
                        arrXmlTextList.Add(strT3);

                        strXmlT = "1";
                        strDescribeT = prefixP + "-" + (i * 4 + 3).ToString();
                        regionIDT = prefixP + "-" + (i * 4 + 3).ToString();
                        signalT = signalP3;
                        orderT = (i * 4 + 3).ToString();
                        terminalXT = rICA;
                        strT3 = CreateLabel3_Fun(strXmlT, strDescribeT, regionIDT, signalT, orderT, terminalXT);
                        arrXmlTextList.Add(strT3);

                        strXmlT = "1";
                        strDescribeT = prefixP + "-" + (i * 4 + 4).ToString();
                        regionIDT = prefixP + "-" + (i * 4 + 4).ToString();
                        signalT = signalP4;
                        orderT = (i * 4 + 4).ToString();
                        terminalXT = rIN;
                        strT3 = CreateLabel3_Fun(strXmlT, strDescribeT, regionIDT, signalT, orderT, terminalXT);
                        arrXmlTextList.Add(strT3);
                    }
                    else
                    {
                        // Later channels use kinds "7", "8", "1", "1"; the second channel with
                        // prefix "A" gets A-5 to A-8 at -55, -65, -75, -85 when intCT_Width is 10
                        // and intHat_Width is 5.
                        strXmlT = "7";
                        strDescribeT = prefixP + "-" + (i * 4 + 1).ToString();
                        regionIDT = prefixP + "-" + (i * 4 + 1).ToString();
                        signalT = signalP1;
                        orderT = (i * 4 + 1).ToString();
                        terminalXT = rY;
                        strT3 = CreateLabel3_Fun(strXmlT, strDescribeT, regionIDT, signalT, orderT, terminalXT);
                        arrXmlTextList.Add(strT3);

                        strXmlT = "8";
                        strDescribeT = prefixP + "-" + (i * 4 + 2).ToString();
                        regionIDT = prefixP + "-" + (i * 4 + 2).ToString();
                        signalT = signalP2;
                        orderT = (i * 4 + 2).ToString();
                        terminalXT = rIBC;
                        strT3 = CreateLabel3_Fun(strXmlT, strDescribeT, regionIDT, signalT, orderT, terminalXT);
                        arrXmlTextList.Add(strT3);

                        strXmlT = "1";
                        strDescribeT = prefixP + "-" + (i * 4 + 3).ToString();
                        regionIDT = prefixP + "-" + (i * 4 + 3).ToString();
                        signalT = signalP3;
                        orderT = (i * 4 + 3).ToString();
                        terminalXT = rICA;
                        strT3 = CreateLabel3_Fun(strXmlT, strDescribeT, regionIDT, signalT, orderT, terminalXT);
                        arrXmlTextList.Add(strT3);

                        strXmlT = "1";
                        strDescribeT = prefixP + "-" + (i * 4 + 4).ToString();
                        regionIDT = prefixP + "-" + (i * 4 + 4).ToString();
                        signalT = signalP4;
                        orderT = (i * 4 + 4).ToString();
                        terminalXT = rIN;
                        strT3 = CreateLabel3_Fun(strXmlT, strDescribeT, regionIDT, signalT, orderT, terminalXT);
                        arrXmlTextList.Add(strT3);
                    }

                    strT3 = "</Channel>";
                    arrXmlTextList.Add(strT3);
                }

                arrXmlTextList.Add("</ChannelList>");
                arrXmlTextList.Add("</Module>");

                // Deletion waits until the list is complete, and the lines are then written one at
                // a time in list order.
                Cls_Public2.FileDelete_Fun(strFileP);

                foreach (string item in arrXmlTextList)
                {
                    Cls_ToCSV.Write_Fun(strFileP, item);
                }
            }
            catch (System.Exception ex)
            {
                // Any exception from building, deleting or writing returns the handler's text
                // instead of "OK".
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return "OK";
        }
    }
}
