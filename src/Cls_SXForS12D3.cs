/*
 * Builds an XML module document for a layout with three CT positions per channel, writes it to
 * strFileP, and returns "OK" or the exception handler's text. Run3 collects every line in
 * arrXmlTextList in document order. The first part is a Shape section: the PosID and HatUp
 * regions, one numbered region per channel and a HatDown region. The second part is a ChannelList
 * with one Channel per channel, each holding three labels. The label loop recomputes the positions
 * from the shape loop, so each label's terminal X matches its CT shape.
 */
using System;

namespace oneKeyOK
{
    public class Cls_SXForS12D3 : Cls_SX
    {
        /// <summary>
        /// Lines of the current document are collected here; Run3 clears the list at the start
        /// of each call.
        /// </summary>
        public System.Collections.ArrayList arrXmlTextList = new System.Collections.ArrayList();

        // 创建三相三线电能表的SX文件
        public string Run3(string strFileP, string prefixP, int intChannelNum, string sortP, string signalP, string signalP1, string signalP2, string signalP3)
        {
            // rICA keeps its value after the shape loop because HatDown is placed from the last
            // CT; with zero channels it stays 0.
            float rY = 0, rIBC = 0, rICA = 0;
            string strT3 = "", regionIDT, strDescribeT, strXmlT, signalT, orderT;
            float terminalXT;

            try
            {
                // 获取XML公共文本
                arrXmlTextList.Clear();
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
                // HatUp is placed at minus one hat width, and the first CT position starts one CT
                // width past it.
                strT3 = CreateCTHatShape2_Fun(0 - intHat_Width);
                arrXmlTextList.Add(strT3);
                strT3 = "</Region>";
                arrXmlTextList.Add(strT3);

                // Positions step by one CT width, three per channel, and continue across channels:
                // with intCT_Width 10 and intHat_Width 5, channel 0 gives -15, -25, -35 and
                // channel 1 gives -45, -55, -65.
                for (int i = 0; i < intChannelNum; i++)
                {
                    rY = Convert.ToSingle(i * intCT_Width * 3 + intCT_Width) * -1 - intHat_Width;
                    rIBC = Convert.ToSingle(i * intCT_Width * 3 + intCT_Width * 2) * -1 - intHat_Width;
                    rICA = Convert.ToSingle(i * intCT_Width * 3 + intCT_Width * 3) * -1 - intHat_Width;

                    // The region ID is the one-based channel index, the same value written as
                    // Order for that channel in ChannelList.
                    regionIDT = (i + 1).ToString();
                    strT3 = "<Region ID=\"" + regionIDT + "\">";
                    arrXmlTextList.Add(strT3);
                    strT3 = CreateCTShape2_Fun(rY);
                    arrXmlTextList.Add(strT3);
                    strT3 = CreateCTShape2_Fun(rIBC);
                    arrXmlTextList.Add(strT3);
                    strT3 = CreateCTShape2_Fun(rICA);
                    arrXmlTextList.Add(strT3);
                    strT3 = "</Region>";
                    arrXmlTextList.Add(strT3);
                }
                // CT安装孔下CT形状坐标
                rICA = rICA - intHat_Width;
                // HatDown sits one hat width past the last CT, so with two channels and the widths
                // above, -65 becomes -70; with no channels rICA is still 0, HatDown lands on the
                // HatUp position, and both loops add nothing.
                strT3 = @"<Region ID=""HatDown"">";
                arrXmlTextList.Add(strT3);
                strT3 = CreateCTHatShape2_Fun(rICA);
                arrXmlTextList.Add(strT3);
                strT3 = "</Region>";
                arrXmlTextList.Add(strT3);

                arrXmlTextList.Add("</Shape>");
                arrXmlTextList.Add("<ChannelList>");

                // The same formulas are repeated so each label's terminal X equals the position of
                // the CT shape written for it in the shape loop; changing one loop without the
                // other misaligns them.
                for (int i = 0; i < intChannelNum; i++)
                {
                    rY = Convert.ToSingle(i * intCT_Width * 3 + intCT_Width) * -1 - intHat_Width;
                    rIBC = Convert.ToSingle(i * intCT_Width * 3 + intCT_Width * 2) * -1 - intHat_Width;
                    rICA = Convert.ToSingle(i * intCT_Width * 3 + intCT_Width * 3) * -1 - intHat_Width;

                    orderT = (i + 1).ToString();
                    strT3 = "<Channel Order=\"" + orderT + "\" Sort=\"" + sortP + "\" Signal=\"" + signalP + "\">";
                    arrXmlTextList.Add(strT3);

                    // The first channel uses kind "1" for all three labels; label numbers continue
                    // across channels as i*3+1 to i*3+3, and the description equals the region ID,
                    // so prefix "A" gives A-1, A-2 and A-3 here.
                    if (i == 0)
                    {
                        strXmlT = "1";
                        strDescribeT = prefixP + "-" + (i * 3 + 1).ToString();
                        regionIDT = prefixP + "-" + (i * 3 + 1).ToString();
                        signalT = signalP1;
                        orderT = (i * 3 + 1).ToString();
                        terminalXT = rY;
                        strT3 = CreateLabel3_Fun(strXmlT, strDescribeT, regionIDT, signalT, orderT, terminalXT);
                        arrXmlTextList.Add(strT3);

                        strXmlT = "1";
                        strDescribeT = prefixP + "-" + (i * 3 + 2).ToString();
                        regionIDT = prefixP + "-" + (i * 3 + 2).ToString();
                        signalT = signalP2;
                        orderT = (i * 3 + 2).ToString();
                        terminalXT = rIBC;
                        strT3 = CreateLabel3_Fun(strXmlT, strDescribeT, regionIDT, signalT, orderT, terminalXT);
                        arrXmlTextList.Add(strT3);

                        strXmlT = "1";
                        strDescribeT = prefixP + "-" + (i * 3 + 3).ToString();
                        regionIDT = prefixP + "-" + (i * 3 + 3).ToString();
                        signalT = signalP3;
                        orderT = (i * 3 + 3).ToString();
                        terminalXT = rICA;
                        strT3 = CreateLabel3_Fun(strXmlT, strDescribeT, regionIDT, signalT, orderT, terminalXT);
                        arrXmlTextList.Add(strT3);
                    }
                    else
                    {
                        // Every later channel uses kinds "4", "5" and "1"; for the second channel
                        // (i = 1) with prefix "A" the labels are A-4, A-5 and A-6, placed at -45,
                        // -55 and -65 with the widths above.
                        strXmlT = "4";
                        strDescribeT = prefixP + "-" + (i * 3 + 1).ToString();
                        regionIDT = prefixP + "-" + (i * 3 + 1).ToString();
                        signalT = signalP1;
                        orderT = (i * 3 + 1).ToString();
                        terminalXT = rY;
                        strT3 = CreateLabel3_Fun(strXmlT, strDescribeT, regionIDT, signalT, orderT, terminalXT);
                        arrXmlTextList.Add(strT3);

                        strXmlT = "5";
                        strDescribeT = prefixP + "-" + (i * 3 + 2).ToString();
                        regionIDT = prefixP + "-" + (i * 3 + 2).ToString();
                        signalT = signalP2;
                        orderT = (i * 3 + 2).ToString();
                        terminalXT = rIBC;
                        strT3 = CreateLabel3_Fun(strXmlT, strDescribeT, regionIDT, signalT, orderT, terminalXT);
                        arrXmlTextList.Add(strT3);

                        strXmlT = "1";
                        strDescribeT = prefixP + "-" + (i * 3 + 3).ToString();
                        regionIDT = prefixP + "-" + (i * 3 + 3).ToString();
                        signalT = signalP3;
                        orderT = (i * 3 + 3).ToString();
                        terminalXT = rICA;
                        strT3 = CreateLabel3_Fun(strXmlT, strDescribeT, regionIDT, signalT, orderT, terminalXT);
                        arrXmlTextList.Add(strT3);
                    }

                    strT3 = "</Channel>";
                    arrXmlTextList.Add(strT3);
                }

                arrXmlTextList.Add("</ChannelList>");
                arrXmlTextList.Add("</Module>");

                // The target file is deleted only after the whole list is built, so an exception
                // while building leaves an existing file in place; the lines then go to Write_Fun
                // one by one in the order they were added.
                Cls_Public2.FileDelete_Fun(strFileP);

                foreach (string item in arrXmlTextList)
                {
                    Cls_ToCSV.Write_Fun(strFileP, item);
                }
            }
            catch (System.Exception ex)
            {
                // Any exception from building, deleting or writing returns the handler's text
                // instead of "OK", so callers tell success apart by comparing the result with
                // "OK".
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return "OK";
        }
    }
}
