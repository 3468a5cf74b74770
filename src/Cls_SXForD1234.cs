/*
 * Produces the XML module file for a four-in-one CT sample box. The file holds a PosID region, an
 * upper hat, one region of four CT shapes per channel placed leftwards along negative x, a lower
 * hat, and a channel list whose labels are numbered 4i+1 to 4i+4. Run writes piece by piece
 * through the inherited Create*_Fun helpers, each given the file path. Run2 and Run3 instead
 * collect every line in the shared arrXmlTextList, delete the target file, then write the lines in
 * order with Cls_ToCSV.Write_Fun; the two differ only in how labels are built. Each returns OK, or
 * the text from Cls_Public2.ExceptionHandle_Fun when something throws.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;

//  样箱
namespace oneKeyOK
{
    /// <summary>
    /// CreateTime: 2021/7/17 15:50
    /// Remark：四孔合一
    /// </summary>
    public class Cls_SXForD1234 : Cls_SX
    {
        /// <summary>
        /// Holds the lines of the document built by Run2 or Run3; both clear it first, so after a
        /// call it keeps only that call's lines. Run does not use it.
        /// </summary>
        public ArrayList arrXmlTextList = new ArrayList();

        /// <summary>
        /// prefixP and the four signals go into the labels, and sortP and signalP into every
        /// channel.
        /// </summary>
        public string Run(string strFileP, string prefixP, int intChannelNum, string sortP, string signalP, string signalP1, string signalP2, string signalP3, string signalP4)
        {
            // The four x positions keep their last values after the loop; fltPosXP4 is reused to
            // place the lower hat.
            float fltPosXP = 0;
            float fltPosXP2 = 0;
            float fltPosXP3 = 0;
            float fltPosXP4 = 0;

            try
            {
                // Called first, before every helper that adds content to strFileP.
                CreateSX_NewFile_Fun(strFileP); //创建文件(XML文件头+模块事件数据头)

                #region 增加PosID(公共配置111111)
                // The PosID region is placed at x = 0 whatever the channel count.
                CreateRegion_Fun(strFileP, "PosID"); //增加Region
                CreatePosIDShape_Fun(strFileP, 0, "PosID"); //增加shape
                #endregion

                #region 添加帽子上
                CreateRegion_Fun(strFileP, "HatUp"); //增加Region
                // The upper hat sits at x = -intHat_Width, so the first CT shape lies one CT width
                // to its left.
                CreateCTHatShape_Fun(strFileP, 0 - intHat_Width, "HatUp"); //增加shape
                #endregion

                for (Int32 i = 0; i < intChannelNum; i++)
                {
                    // Channel i holds four shapes one intCT_Width apart, at x = -(4iW + kW) - H
                    // for k = 1 to 4. With W = 10 and H = 5, channel 0 gives -15, -25, -35 and
                    // -45, and channel 1 gives -55 to -85.
                    fltPosXP = System.Convert.ToSingle((i * intCT_Width * 4 + intCT_Width) * -1) - intHat_Width;
                    fltPosXP2 = System.Convert.ToSingle((i * intCT_Width * 4 + intCT_Width * 2) * -1) - intHat_Width;
                    fltPosXP3 = System.Convert.ToSingle((i * intCT_Width * 4 + intCT_Width * 3) * -1) - intHat_Width;
                    fltPosXP4 = System.Convert.ToSingle((i * intCT_Width * 4 + intCT_Width * 4) * -1) - intHat_Width;

                    #region 增加Region
                    // Regions and channels are numbered from 1 while i starts at 0.
                    string strRegionID = (i + 1).ToString();
                    CreateRegion_Fun(strFileP, strRegionID); //增加Region
                    CreateCTShape_Fun(strFileP, fltPosXP, strRegionID); //增加第1个shape
                    CreateCTShape_Fun(strFileP, fltPosXP2, strRegionID); //增加第2个shape
                    CreateCTShape_Fun(strFileP, fltPosXP3, strRegionID); //增加第3个shape
                    CreateCTShape_Fun(strFileP, fltPosXP4, strRegionID); //增加第4个shape
                    #endregion

                    //添加通道
                    CreateChannel_Fun(strFileP, (i + 1).ToString(), sortP, signalP);

                    // Label numbers run on across channels: index 2 gets 9, 10, 11 and 12, each
                    // placed at the x of its shape.
                    CreateLabel_Fun("1", strFileP, prefixP, fltPosXP, (i + 1).ToString(), ((i * 4) + 1).ToString(), signalP1);
                    CreateLabel_Fun("1", strFileP, prefixP, fltPosXP2, (i + 1).ToString(), ((i * 4) + 2).ToString(), signalP2);
                    CreateLabel_Fun("1", strFileP, prefixP, fltPosXP3, (i + 1).ToString(), ((i * 4) + 3).ToString(), signalP3);
                    CreateLabel_Fun("1", strFileP, prefixP, fltPosXP4, (i + 1).ToString(), ((i * 4) + 4).ToString(), signalP4);
                }

                // After the loop fltPosXP4 is the last shape's x, and one more hat width places
                // the lower hat. With no channels it stays 0, so both hats end at -intHat_Width.
                fltPosXP4 -= intHat_Width;

                #region 添加帽子下
                CreateRegion_Fun(strFileP, "HatDown"); //增加Region
                CreateCTHatShape_Fun(strFileP, fltPosXP4, "HatDown"); //增加shape
                #endregion
            }
            catch (Exception err)
            {
                // Any exception ends the run with the handler's text instead of OK; the catch does
                // not remove what earlier calls already produced.
                return Cls_Public2.ExceptionHandle_Fun(err);
            }
            return "OK";
        }

        #region XML格式
        public string Run2(string strFileP, string prefixP, int intChannelNum, string sortP, string signalP, string signalP1, string signalP2, string signalP3, string signalP4)
        {
            float fltPosXP = 0;
            float fltPosXP2 = 0;
            float fltPosXP3 = 0;
            float fltPosXP4 = 0;

            string strShapeP = ""; //新增的行头
            try
            {
                // Clearing discards lines from any earlier Run2 or Run3 call on this instance.
                arrXmlTextList.Clear();
                // Lines are gathered in document order: header, then Module, then a Shape element
                // holding every region.
                arrXmlTextList.Add("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
                arrXmlTextList.Add("<Module>");
                arrXmlTextList.Add("<Shape>");

                #region 增加PosID(公共配置111111)
                strShapeP = "<Region ID=\"PosID\">";
                arrXmlTextList.Add(strShapeP);
                strShapeP = CreatePosIDShape2_Fun(0);
                arrXmlTextList.Add(strShapeP);
                strShapeP = "</Region>";
                arrXmlTextList.Add(strShapeP);
                #endregion

                #region 添加帽子上
                strShapeP = "<Region ID=\"HatUp\">";
                arrXmlTextList.Add(strShapeP);
                strShapeP = CreateCTHatShape2_Fun(0 - intHat_Width);
                arrXmlTextList.Add(strShapeP);
                strShapeP = "</Region>";
                arrXmlTextList.Add(strShapeP);
                #endregion

                // Same geometry as Run, but each shape comes back from CreateCTShape2_Fun as a
                // string for the list.
                for (Int32 i = 0; i < intChannelNum; i++)
                {
                    fltPosXP = System.Convert.ToSingle((i * intCT_Width * 4 + intCT_Width) * -1) - intHat_Width;
                    fltPosXP2 = System.Convert.ToSingle((i * intCT_Width * 4 + intCT_Width * 2) * -1) - intHat_Width;
                    fltPosXP3 = System.Convert.ToSingle((i * intCT_Width * 4 + intCT_Width * 3) * -1) - intHat_Width;
                    fltPosXP4 = System.Convert.ToSingle((i * intCT_Width * 4 + intCT_Width * 4) * -1) - intHat_Width;

                    #region 增加Region

                    string strRegionID = (i + 1).ToString();

                    strShapeP = "<Region ID=\"" + strRegionID + "\">";
                    arrXmlTextList.Add(strShapeP);

                    strShapeP = CreateCTShape2_Fun(fltPosXP); //增加第1个shape
                    arrXmlTextList.Add(strShapeP);
                    strShapeP = CreateCTShape2_Fun(fltPosXP2); //增加第2个shape
                    arrXmlTextList.Add(strShapeP);
                    strShapeP = CreateCTShape2_Fun(fltPosXP3); //增加第3个shape
                    arrXmlTextList.Add(strShapeP);
                    strShapeP = CreateCTShape2_Fun(fltPosXP4); //增加第4个shape
                    arrXmlTextList.Add(strShapeP);

                    strShapeP = "</Region>";
                    arrXmlTextList.Add(strShapeP);
                    #endregion


                }

                // Same lower-hat placement as Run, including the zero-channel case at
                // -intHat_Width.
                fltPosXP4 -= intHat_Width;

                #region 添加帽子下
                strShapeP = "<Region ID=\"HatDown\">";
                arrXmlTextList.Add(strShapeP);
                strShapeP = CreateCTHatShape2_Fun(fltPosXP4);
                arrXmlTextList.Add(strShapeP);
                strShapeP = "</Region>";
                arrXmlTextList.Add(strShapeP);
                #endregion


                arrXmlTextList.Add("</Shape>");
                // Shape is closed before the channel list opens, so every label follows every
                // shape in the file.
                arrXmlTextList.Add("<ChannelList>");

                for (Int32 i = 0; i < intChannelNum; i++)
                {

                    #region 增加Region

                    // Recomputed with the same formula as the shape loop so each label's x matches
                    // its shape; changing one formula without the other would misalign them.
                    fltPosXP = System.Convert.ToSingle((i * intCT_Width * 4 + intCT_Width) * -1) - intHat_Width;
                    fltPosXP2 = System.Convert.ToSingle((i * intCT_Width * 4 + intCT_Width * 2) * -1) - intHat_Width;
                    fltPosXP3 = System.Convert.ToSingle((i * intCT_Width * 4 + intCT_Width * 3) * -1) - intHat_Width;
                    fltPosXP4 = System.Convert.ToSingle((i * intCT_Width * 4 + intCT_Width * 4) * -1) - intHat_Width;

                    #endregion

                    //添加通道
                    string strRegionID = (i + 1).ToString();

                    // sortP and signalP are the same on every channel; only Order changes, from 1
                    // to intChannelNum.
                    strShapeP = "<Channel Order=\"" + strRegionID + "\" Sort=\"" + sortP + "\" Signal=\"" + signalP + "\">";
                    arrXmlTextList.Add(strShapeP);

                    // Unlike Run, no channel number is passed; the running label number 4i+k
                    // distinguishes the labels.
                    strShapeP = CreateLabel2_Fun("1", prefixP, fltPosXP, (i * 4 + 1).ToString(), signalP1); ;
                    arrXmlTextList.Add(strShapeP);
                    strShapeP = CreateLabel2_Fun("1", prefixP, fltPosXP2, (i * 4 + 2).ToString(), signalP2);
                    arrXmlTextList.Add(strShapeP);
                    strShapeP = CreateLabel2_Fun("1", prefixP, fltPosXP3, (i * 4 + 3).ToString(), signalP3);
                    arrXmlTextList.Add(strShapeP);
                    strShapeP = CreateLabel2_Fun("1", prefixP, fltPosXP4, (i * 4 + 4).ToString(), signalP4);
                    arrXmlTextList.Add(strShapeP);

                    strShapeP = "</Channel>";
                    arrXmlTextList.Add(strShapeP);
                }


                arrXmlTextList.Add("</ChannelList>");
                arrXmlTextList.Add("</Module>");

                // The old file is deleted before the lines are written one by one in list order; a
                // failure before this point leaves the old file untouched.
                Cls_Public2.FileDelete_Fun(strFileP);
                foreach (String strTxt in arrXmlTextList)
                {
                    Cls_ToCSV.Write_Fun(strFileP, strTxt);
                }
            }
            catch (Exception err)
            {
                // Any exception returns the handler's text instead of OK.
                return Cls_Public2.ExceptionHandle_Fun(err);
            }
            return "OK";
        }
        #endregion

        #region 新版XML格式
        /// <summary>
        /// Builds the same document as Run2; only the labels differ, built by CreateLabel3_Fun from
        /// five strings and an x position.
        /// </summary>
        public string Run3(string strFileP, string prefixP, int intChannelNum, string sortP, string signalP, string signalP1, string signalP2, string signalP3, string signalP4)
        {
            float fltPosXP = 0;
            float fltPosXP2 = 0;
            float fltPosXP3 = 0;
            float fltPosXP4 = 0;

            string strShapeP = ""; //新增的行头
            String strP1 = "";
            String strP2 = "";
            String strP3 = "";
            String strP4 = "";
            String strP5 = "";
            float fltPosXP1 = 0;
            try
            {

                // Clearing first keeps lines from an earlier Run2 or Run3 call out of this file.
                arrXmlTextList.Clear();
                arrXmlTextList.Add("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
                arrXmlTextList.Add("<Module>");
                arrXmlTextList.Add("<Shape>");

                #region 增加PosID(公共配置111111)
                strShapeP = "<Region ID=\"PosID\">";
                arrXmlTextList.Add(strShapeP);
                strShapeP = CreatePosIDShape2_Fun(0);
                arrXmlTextList.Add(strShapeP);
                strShapeP = "</Region>";
                arrXmlTextList.Add(strShapeP);
                #endregion

                #region 添加帽子上
                strShapeP = "<Region ID=\"HatUp\">";
                arrXmlTextList.Add(strShapeP);
                strShapeP = CreateCTHatShape2_Fun(0 - intHat_Width);
                arrXmlTextList.Add(strShapeP);
                strShapeP = "</Region>";
                arrXmlTextList.Add(strShapeP);
                #endregion

                // Region geometry is identical to Run and Run2.
                for (Int32 i = 0; i < intChannelNum; i++)
                {
                    fltPosXP = System.Convert.ToSingle((i * intCT_Width * 4 + intCT_Width) * -1) - intHat_Width;
                    fltPosXP2 = System.Convert.ToSingle((i * intCT_Width * 4 + intCT_Width * 2) * -1) - intHat_Width;
                    fltPosXP3 = System.Convert.ToSingle((i * intCT_Width * 4 + intCT_Width * 3) * -1) - intHat_Width;
                    fltPosXP4 = System.Convert.ToSingle((i * intCT_Width * 4 + intCT_Width * 4) * -1) - intHat_Width;

                    #region 增加Region

                    string strRegionID = (i + 1).ToString();

                    strShapeP = "<Region ID=\"" + strRegionID + "\">";
                    arrXmlTextList.Add(strShapeP);

                    strShapeP = CreateCTShape2_Fun(fltPosXP); //增加第1个shape
                    arrXmlTextList.Add(strShapeP);
                    strShapeP = CreateCTShape2_Fun(fltPosXP2); //增加第2个shape
                    arrXmlTextList.Add(strShapeP);
                    strShapeP = CreateCTShape2_Fun(fltPosXP3); //增加第3个shape
                    arrXmlTextList.Add(strShapeP);
                    strShapeP = CreateCTShape2_Fun(fltPosXP4); //增加第4个shape
                    arrXmlTextList.Add(strShapeP);

                    strShapeP = "</Region>";
                    arrXmlTextList.Add(strShapeP);
                    #endregion


                }

                // Moves one hat width past the last shape for the lower hat; with no channels this
                // gives -intHat_Width, the same x as the upper hat.
                fltPosXP4 -= intHat_Width;

                #region 添加帽子下
                strShapeP = "<Region ID=\"HatDown\">";
                arrXmlTextList.Add(strShapeP);
                strShapeP = CreateCTHatShape2_Fun(fltPosXP4);
                arrXmlTextList.Add(strShapeP);
                strShapeP = "</Region>";
                arrXmlTextList.Add(strShapeP);
                #endregion


                arrXmlTextList.Add("</Shape>");
                arrXmlTextList.Add("<ChannelList>");

                for (Int32 i = 0; i < intChannelNum; i++)
                {

                    #region 增加Region

                    // Recomputed exactly as in the shape loop so each label lines up with its
                    // shape.
                    fltPosXP = System.Convert.ToSingle((i * intCT_Width * 4 + intCT_Width) * -1) - intHat_Width;
                    fltPosXP2 = System.Convert.ToSingle((i * intCT_Width * 4 + intCT_Width * 2) * -1) - intHat_Width;
                    fltPosXP3 = System.Convert.ToSingle((i * intCT_Width * 4 + intCT_Width * 3) * -1) - intHat_Width;
                    fltPosXP4 = System.Convert.ToSingle((i * intCT_Width * 4 + intCT_Width * 4) * -1) - intHat_Width;

                    #endregion

                    //添加通道
                    string strRegionID = (i + 1).ToString();

                    strShapeP = "<Channel Order=\"" + strRegionID + "\" Sort=\"" + sortP + "\" Signal=\"" + signalP + "\">";
                    arrXmlTextList.Add(strShapeP);

                    // For each label, strP2 and strP3 get the same text, the prefix joined to the
                    // running number by a hyphen. With prefix CT and i = 1, the first label yields
                    // CT-5, strP4 takes signalP1 and strP5 is "5".
                    strP1 = "1";
                    strP2 = prefixP + "-" + ((i * 4 + 1).ToString());
                    strP3 = prefixP + "-" + ((i * 4 + 1).ToString());
                    strP4 = signalP1;
                    strP5 = (i * 4 + 1).ToString();
                    // fltPosXP1 takes the x of the matching shape so the label lands on it.
                    fltPosXP1 = fltPosXP;
                    strShapeP = CreateLabel3_Fun(strP1, strP2, strP3, strP4, strP5, fltPosXP1);
                    arrXmlTextList.Add(strShapeP);

                    // Second label of the channel, numbered 4i+2 and carrying signalP2.
                    strP1 = "1";
                    strP2 = prefixP + "-" + ((i * 4 + 2).ToString());
                    strP3 = prefixP + "-" + ((i * 4 + 2).ToString());
                    strP4 = signalP2;
                    strP5 = (i * 4 + 2).ToString();
                    fltPosXP1 = fltPosXP2;
                    strShapeP = CreateLabel3_Fun(strP1, strP2, strP3, strP4, strP5, fltPosXP1);
                    arrXmlTextList.Add(strShapeP);

                    // Third label, numbered 4i+3 and carrying signalP3.
                    strP1 = "1";
                    strP2 = prefixP + "-" + ((i * 4 + 3).ToString());
                    strP3 = prefixP + "-" + ((i * 4 + 3).ToString());
                    strP4 = signalP3;
                    strP5 = (i * 4 + 3).ToString();
                    fltPosXP1 = fltPosXP3;
                    strShapeP = CreateLabel3_Fun(strP1, strP2, strP3, strP4, strP5, fltPosXP1);
                    arrXmlTextList.Add(strShapeP);

                    // Fourth label, numbered 4i+4 and carrying signalP4.
                    strP1 = "1";
                    strP2 = prefixP + "-" + ((i * 4 + 4).ToString());
                    strP3 = prefixP + "-" + ((i * 4 + 4).ToString());
                    strP4 = signalP4;
                    strP5 = (i * 4 + 4).ToString();
                    fltPosXP1 = fltPosXP4;
                    strShapeP = CreateLabel3_Fun(strP1, strP2, strP3, strP4, strP5, fltPosXP1);
                    arrXmlTextList.Add(strShapeP);


                    strShapeP = "</Channel>";
                    arrXmlTextList.Add(strShapeP);
                }


                arrXmlTextList.Add("</ChannelList>");
                arrXmlTextList.Add("</Module>");

                // As in Run2, the file is deleted and rewritten from the list, so an exception
                // while building the list leaves the previous file in place.
                Cls_Public2.FileDelete_Fun(strFileP);
                foreach (String strTxt in arrXmlTextList)
                {
                    Cls_ToCSV.Write_Fun(strFileP, strTxt);
                }
            }
            catch (Exception err)
            {
                // Any exception returns the handler's text instead of OK.
                return Cls_Public2.ExceptionHandle_Fun(err);
            }
            return "OK";
        }
        #endregion

    }
}
