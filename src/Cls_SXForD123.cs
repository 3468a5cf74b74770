/*
 * Builds a module layout in XML form: a PosID region, a top hat region, one region per channel
 * holding three CT shapes placed further left at each step, a bottom hat region, and a channel
 * list giving each channel three numbered labels. Run hands each piece to the inherited
 * Create*_Fun helpers along with the file path. Run2 and Run3 build every line in memory in
 * arrXmlTextList, then delete the target file and write the lines out in order. Run3 differs from
 * Run2 only in building the label text itself before calling CreateLabel3_Fun. Every method
 * catches any exception and returns the handler's string, or "OK" on success.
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
    /// Remark：三孔合一
    /// </summary>
    public class Cls_SXForD123 : Cls_SX
    {
        /// <summary>
        /// Run2 and Run3 empty this list at the start of each call, then write out every entry it
        /// holds, so only the entries added by the current call reach the file.
        /// </summary>
        public ArrayList arrXmlTextList = new ArrayList();

        /// <summary>
        /// Run opens the file first, then adds the PosID and HatUp regions. For each channel it
        /// adds the region and its three shapes, then the channel entry and that channel's three
        /// labels, before moving to the next channel. Run2 and Run3 instead list all shapes first
        /// and all channels after.
        /// </summary>
        public string Run(string strFileP, string prefixP, int intChannelNum, string sortP, string signalP,string signalP1,string signalP2, string signalP3)
        {
            float fltPosXP = 0;
            float fltPosXP2 = 0;
            float fltPosXP3 = 0;

            try
            {
                CreateSX_NewFile_Fun(strFileP); //创建文件(XML文件头+模块事件数据头)

                #region 增加PosID(公共配置111111)
                CreateRegion_Fun(strFileP, "PosID"); //增加Region
                CreatePosIDShape_Fun(strFileP, 0, "PosID"); //增加shape
                #endregion

                #region 添加帽子上
                CreateRegion_Fun(strFileP, "HatUp"); //增加Region
                // The top hat sits at x = -intHat_Width. Every CT position computed below is
                // shifted by the same -intHat_Width, so the CT shapes continue leftward from the
                // hat's position.
                CreateCTHatShape_Fun(strFileP, 0 - intHat_Width, "HatUp"); //增加shape
                #endregion

                for (Int32 i = 0; i < intChannelNum; i++)
                {
                    // Channel i owns the three slots 3i+1 to 3i+3, each intCT_Width wide. For
                    // example, with intCT_Width = 10 and intHat_Width = 5, channel 0 gives -15,
                    // -25 and -35, and channel 1 gives -45, -55 and -65.
                    fltPosXP = System.Convert.ToSingle((i * intCT_Width * 3 + intCT_Width) * -1) - intHat_Width;
                    fltPosXP2 = System.Convert.ToSingle((i * intCT_Width * 3 + intCT_Width * 2) * -1) - intHat_Width;
                    fltPosXP3 = System.Convert.ToSingle((i * intCT_Width * 3 + intCT_Width * 3) * -1) - intHat_Width;

                    #region 增加Region
                    string strRegionID = (i + 1).ToString();
                    CreateRegion_Fun(strFileP, strRegionID); //增加Region
                    CreateCTShape_Fun(strFileP, fltPosXP, strRegionID); //增加第1个shape
                    CreateCTShape_Fun(strFileP, fltPosXP2, strRegionID); //增加第2个shape
                    CreateCTShape_Fun(strFileP, fltPosXP3, strRegionID); //增加第3个shape
                    #endregion

                    //添加通道
                    CreateChannel_Fun(strFileP, (i + 1).ToString(), sortP, signalP);

                    // Label numbers run across channels without resetting: channel 1 gets 1, 2 and
                    // 3, and channel 2 gets 4, 5 and 6. The first argument is the fixed text "1".
                    CreateLabel_Fun("1", strFileP, prefixP, fltPosXP, (i + 1).ToString(), ((i * 3) + 1).ToString(), signalP1);
                    CreateLabel_Fun("1", strFileP, prefixP, fltPosXP2, (i + 1).ToString(), ((i * 3) + 2).ToString(), signalP2);
                    CreateLabel_Fun("1", strFileP, prefixP, fltPosXP3, (i + 1).ToString(), ((i * 3) + 3).ToString(), signalP3);
                }

                // The bottom hat goes one hat width beyond the last CT slot. In the example above
                // with two channels, that is -65 - 5 = -70. With zero channels the loop never
                // runs, fltPosXP3 stays 0, and HatDown lands at -intHat_Width, the same x as
                // HatUp.
                fltPosXP3 -= intHat_Width;

                #region 添加帽子下
                CreateRegion_Fun(strFileP, "HatDown"); //增加Region
                CreateCTHatShape_Fun(strFileP, fltPosXP3, "HatDown"); //增加shape
                #endregion
            }
            catch (Exception err)
            {
                // The exception is turned into the handler's returned string, so callers must
                // compare the result with "OK" rather than expect an exception.
                return Cls_Public2.ExceptionHandle_Fun(err);
            }
            return "OK";
        }

            #region XML格式
            /// <summary>
            /// Run2 produces the full document as text lines. These are a declaration, then Module
            /// containing Shape (the regions) followed by ChannelList (the channels). It uses the
            /// *2_Fun helpers that return strings instead of writing to the file.
            /// </summary>
            public string Run2(string strFileP, string prefixP, int intChannelNum, string sortP, string signalP, string signalP1, string signalP2, string signalP3)
            {
                float fltPosXP = 0;
                float fltPosXP2 = 0;
                float fltPosXP3 = 0;

                string strShapeP = ""; //新增的行头
                try
                {
                    // Clearing first keeps lines from an earlier Run2 or Run3 call out of this
                    // file, since the list is a field shared across calls.
                    arrXmlTextList.Clear();
                    arrXmlTextList.Add("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
                    arrXmlTextList.Add("<Module>");
                    arrXmlTextList.Add("<Shape>");

                    #region 增加PosID(公共配置111111)
                    strShapeP = "<Region ID=\"PosID\">";
                    arrXmlTextList.Add(strShapeP);
                    strShapeP= CreatePosIDShape2_Fun(0);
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

                    // The shape loop writes only the Region elements. Channel and label lines are
                    // added in a second loop, so that all regions sit inside Shape and all
                    // channels inside ChannelList.
                    for (Int32 i = 0; i < intChannelNum; i++)
                    {
                        fltPosXP = System.Convert.ToSingle((i * intCT_Width * 3 + intCT_Width) * -1) - intHat_Width;
                        fltPosXP2 = System.Convert.ToSingle((i * intCT_Width * 3 + intCT_Width * 2) * -1) - intHat_Width;
                        fltPosXP3 = System.Convert.ToSingle((i * intCT_Width * 3 + intCT_Width * 3) * -1) - intHat_Width;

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

                        strShapeP = "</Region>";
                        arrXmlTextList.Add(strShapeP);                        
                        #endregion

                        
                    }

                    // Same hat placement as in Run: it relies on fltPosXP3 still holding the last
                    // channel's third slot, or 0 when intChannelNum is 0.
                    fltPosXP3 -= intHat_Width;

                    #region 添加帽子下
                    strShapeP = "<Region ID=\"HatDown\">";
                    arrXmlTextList.Add(strShapeP);
                    strShapeP = CreateCTHatShape2_Fun(fltPosXP3);
                    arrXmlTextList.Add(strShapeP);
                    strShapeP = "</Region>";
                    arrXmlTextList.Add(strShapeP);
                    #endregion


                    arrXmlTextList.Add("</Shape>");
                    arrXmlTextList.Add("<ChannelList>");

                    // Positions are computed again here because the shape loop left only the last
                    // channel's values, and fltPosXP3 was then shifted by the hat width.
                    for (Int32 i = 0; i < intChannelNum; i++)
                    {

                        #region 增加Region

                        fltPosXP = System.Convert.ToSingle((i * intCT_Width * 3 + intCT_Width) * -1) - intHat_Width;
                        fltPosXP2 = System.Convert.ToSingle((i * intCT_Width * 3 + intCT_Width * 2) * -1) - intHat_Width;
                        fltPosXP3 = System.Convert.ToSingle((i * intCT_Width * 3 + intCT_Width * 3) * -1) - intHat_Width;

                        #endregion

                        //添加通道
                        string strRegionID = (i + 1).ToString();

                        // Order is the 1-based channel number, matching the Region ID above. Every
                        // channel gets the same Sort and Signal values taken from sortP and
                        // signalP.
                        strShapeP = "<Channel Order=\"" + strRegionID + "\" Sort=\"" + sortP + "\" Signal=\"" + signalP + "\">";
                        arrXmlTextList.Add(strShapeP);

                        // Each label takes the position of the CT shape it belongs to and a
                        // running number 3i+1 to 3i+3. The first, second and third labels of every
                        // channel use signalP1, signalP2 and signalP3.
                        strShapeP = CreateLabel2_Fun("1", prefixP, fltPosXP, (i * 3 + 1).ToString(), signalP1); ;
                        arrXmlTextList.Add(strShapeP);
                        strShapeP = CreateLabel2_Fun("1", prefixP, fltPosXP2, (i * 3 + 2).ToString(), signalP2);
                        arrXmlTextList.Add(strShapeP);
                        strShapeP = CreateLabel2_Fun("1", prefixP, fltPosXP3, (i * 3 + 3).ToString(), signalP3);
                        arrXmlTextList.Add(strShapeP);

                        strShapeP = "</Channel>";
                        arrXmlTextList.Add(strShapeP);
                    }


                    arrXmlTextList.Add("</ChannelList>");
                    arrXmlTextList.Add("</Module>");

                    // The whole document is built before the file is touched. An exception while
                    // building therefore leaves any existing file as it was, while a failure
                    // during the writes below can leave a partial file. Lines are written one per
                    // call, in the order they were added.
                    Cls_Public2.FileDelete_Fun(strFileP);
                    foreach (String strTxt in arrXmlTextList)
                    {
                        Cls_ToCSV.Write_Fun(strFileP, strTxt);
                    }
                }
                catch (Exception err)
                {
                    // Any failure in building or writing ends the method here and returns the
                    // handler's string instead of "OK".
                    return Cls_Public2.ExceptionHandle_Fun(err);
                }
                return "OK";
            }
        #endregion

        #region 新版XML格式
        /// <summary>
        /// Run3 writes the same Shape section as Run2. In the ChannelList section it assembles each
        /// label's name text, signal, number and position itself and passes them to
        /// CreateLabel3_Fun.
        /// </summary>
        public string Run3(string strFileP, string prefixP, int intChannelNum, string sortP, string signalP, string signalP1, string signalP2, string signalP3)
        {
            float fltPosXP = 0;
            float fltPosXP2 = 0;
            float fltPosXP3 = 0;

            string strShapeP = ""; //新增的行头
            String strP1 = "";
            String strP2 = "";
            String strP3 = "";
            String strP4 = "";
            String strP5 = "";
            float fltPosXP1 = 0;
            try
            {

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

                for (Int32 i = 0; i < intChannelNum; i++)
                {
                    fltPosXP = System.Convert.ToSingle((i * intCT_Width * 3 + intCT_Width) * -1) - intHat_Width;
                    fltPosXP2 = System.Convert.ToSingle((i * intCT_Width * 3 + intCT_Width * 2) * -1) - intHat_Width;
                    fltPosXP3 = System.Convert.ToSingle((i * intCT_Width * 3 + intCT_Width * 3) * -1) - intHat_Width;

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

                    strShapeP = "</Region>";
                    arrXmlTextList.Add(strShapeP);
                    #endregion


                }

                fltPosXP3 -= intHat_Width;

                #region 添加帽子下
                strShapeP = "<Region ID=\"HatDown\">";
                arrXmlTextList.Add(strShapeP);
                strShapeP = CreateCTHatShape2_Fun(fltPosXP3);
                arrXmlTextList.Add(strShapeP);
                strShapeP = "</Region>";
                arrXmlTextList.Add(strShapeP);
                #endregion

                arrXmlTextList.Add("</Shape>");
                arrXmlTextList.Add("<ChannelList>");

                for (Int32 i = 0; i < intChannelNum; i++)
                {

                    #region 增加Region

                    fltPosXP = System.Convert.ToSingle((i * intCT_Width * 3 + intCT_Width) * -1) - intHat_Width;
                    fltPosXP2 = System.Convert.ToSingle((i * intCT_Width * 3 + intCT_Width * 2) * -1) - intHat_Width;
                    fltPosXP3 = System.Convert.ToSingle((i * intCT_Width * 3 + intCT_Width * 3) * -1) - intHat_Width;

                    #endregion

                    //添加通道
                    string strRegionID = (i + 1).ToString();

                    strShapeP = "<Channel Order=\"" + strRegionID + "\" Sort=\"" + sortP + "\" Signal=\"" + signalP + "\">";
                    arrXmlTextList.Add(strShapeP);

                    // For label n = 3i+1, both strP2 and strP3 are prefixP + "-" + n, and strP5 is
                    // n alone. For example, prefix "CT" at i = 1 gives "CT-4", "CT-4" and "4". The
                    // same pattern follows for 3i+2 and 3i+3, each with its own signal and
                    // position.
                    strP1 = "1";
                    strP2 = prefixP + "-" + ((i * 3 + 1).ToString());
                    strP3 = prefixP + "-" + ((i * 3 + 1).ToString());
                    strP4 = signalP1;
                    strP5 = (i * 3 + 1).ToString();
                    fltPosXP1 = fltPosXP;
                    strShapeP = CreateLabel3_Fun(strP1, strP2, strP3, strP4, strP5, fltPosXP1);
                    arrXmlTextList.Add(strShapeP);

                    strP1 = "1";
                    strP2 = prefixP + "-" + ((i * 3 + 2).ToString());
                    strP3 = prefixP + "-" + ((i * 3 + 2).ToString());
                    strP4 = signalP2;
                    strP5 = (i * 3 + 2).ToString();
                    fltPosXP1 = fltPosXP2;
                    strShapeP = CreateLabel3_Fun(strP1, strP2, strP3, strP4, strP5, fltPosXP1);
                    arrXmlTextList.Add(strShapeP);

                    strP1 = "1";
                    strP2 = prefixP + "-" + ((i * 3 + 3).ToString());
                    strP3 = prefixP + "-" + ((i * 3 + 3).ToString());
                    strP4 = signalP3;
                    strP5 = (i * 3 + 3).ToString();
                    fltPosXP1 = fltPosXP3;
                    strShapeP = CreateLabel3_Fun(strP1, strP2, strP3, strP4, strP5, fltPosXP1);
                    arrXmlTextList.Add(strShapeP);



                    strShapeP = "</Channel>";
                    arrXmlTextList.Add(strShapeP);
                }


                arrXmlTextList.Add("</ChannelList>");
                arrXmlTextList.Add("</Module>");

                // As in Run2, the old file is deleted only after every line has been built, then
                // each line is written in list order.
                Cls_Public2.FileDelete_Fun(strFileP);
                foreach (String strTxt in arrXmlTextList)
                {
                    Cls_ToCSV.Write_Fun(strFileP, strTxt);
                }
            }
            catch (Exception err)
            {
                // Errors are reported through the returned string, the same as in Run and Run2.
                return Cls_Public2.ExceptionHandle_Fun(err);
            }
            return "OK";
        }
        #endregion
    }
}
