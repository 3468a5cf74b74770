/*
 * Splits the project's points into groups and chunks, and turns each chunk into one SX layout
 * file. Run and Run2 load the point list, read the group keys from Cls_Public2.StatsPointSort and
 * gather the points that match each key. They cut each group into chunks whose size comes from
 * CalculatePointNum_, or, for the two Modbus slave kinds, from the Modbus user setting. Run2 does
 * this per box (rack) and passes each chunk, with a running "$SX$n" name, to
 * CreateSXAccordingToArrayList2_Fun. That method reads the SX type of the chunk's first point and
 * hands the work to the matching per-type writer. The public methods return failures as strings,
 * except Run2, which has no catch.
 */
using System;
using System.Linq;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

namespace oneKeyOK
{
    /// <summary>
    /// CreateProSXList_Fun is not declared here; it is called unqualified below and is inherited
    /// through the Cls_SX base.
    /// </summary>
    public class Cls_SXForCreateAll : Cls_SX
    {
        public Cls_SXForCreateAll()
        {

        }

        /// <summary>
        /// Returns, as a string, the largest number of points one SX file may hold, chosen by the
        /// TerminalDivide/CTGroup_Sort setting. "No" gives 30000, and "Point" returns
        /// CTGroup_PointLimit as read. "CT" divides CTGroup_CTLimit by the cable number using
        /// integer division: a limit of 12 and a cable number of 3 give "4", and 12 over 5 gives
        /// "2". Any other setting value leaves the result empty, which makes the callers'
        /// Convert.ToInt16 throw.
        /// </summary>
        public string CalculatePointNum_(string strCableNum)
        {
            string strPointNum = "";
            try
            {
                Cls_Project p = new Cls_Project();
                string strSort = p.GetParaValue_Fun("TerminalDivide", "CTGroup_Sort");
                string strPointLimit = p.GetParaValue_Fun("TerminalDivide", "CTGroup_PointLimit");
                string strCTLimit = p.GetParaValue_Fun("TerminalDivide", "CTGroup_CTLimit");
                if (strSort == "No")
                {
                    strPointNum = "30000";
                }
                if (strSort == "Point")
                {
                    strPointNum = strPointLimit ;
                }
                if (strSort == "CT")
                {
                    // strCableNum is the callers' cable number with "Line" removed, so "Line3"
                    // becomes "3". An empty, non-numeric or out-of-range value throws here, a zero
                    // makes the division below throw, and in those cases the handler's string is
                    // returned instead of a number.
                    Int16 CTPointNum = Convert.ToInt16(strCableNum);
                    Int16 CTGroupPoint = Convert.ToInt16(strCTLimit);

                    // A result of 0, such as a limit of 2 over a cable number of 3, never equals a
                    // running count in the callers, so the whole group then goes into one file.
                    strPointNum = (CTGroupPoint / CTPointNum).ToString();
                }

            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return strPointNum;
        }

        /// <summary>
        /// Writes one SX file for a chunk of points, taking the SX string and signal of the first
        /// point as valid for the whole chunk. The SX string has the form "Type:a,b,c,...". The
        /// part before the colon picks the writer class, and the comma-separated items after it
        /// supply the sort (first item) and the per-terminal values (the rest). For "D12:A,B,C" the
        /// D12 writer gets sort A and terminal values B and C. A type that matches no branch writes
        /// nothing and still returns "OK".
        /// </summary>
        public string CreateSXAccordingToArrayList_Fun(string fileNameP, ArrayList arrP)
        {
            string strFile = "";
            try
            {
                if (arrP.Count > 0)
                {
                    Cls_PointInfo op = (Cls_PointInfo)arrP[0];
                    string strSX = op.SX;
                    if (strSX == "") { return "SX类型未定!"; }

                    // A string without a colon, or with fewer comma items than the chosen writer
                    // reads, throws IndexOutOfRangeException, which the catch turns into the
                    // returned message.
                    string[] arrSX = strSX.Split(':');
                    string[] arrSXNum;//SX涵义
                    arrSXNum = arrSX[1].Split(',');

                    Cls_Project op1 = new Cls_Project();
                    string strPath = op1.GetParaValue_Fun("UserInfo", "Path");
                    // The file goes under the user's Path setting plus Cls_Path.ProOutputSXPath,
                    // named after fileNameP with an .xml extension.
                    strFile = strPath + Cls_Path.ProOutputSXPath + fileNameP + ".xml";


                    // Types are compared with separate ifs, not else-if; since a value equals at
                    // most one literal, at most one writer runs. Each branch reads one item per
                    // digit in the type name plus one for the sort, so D12 uses three items and
                    // S12D34 uses five.
                    if (arrSX[0] == "D12")
                    {
                        Cls_SXForD12 csd12 = new Cls_SXForD12();
                        csd12.Run(strFile, fileNameP, arrP.Count, arrSXNum[0], op.SignalInfo.Signal, arrSXNum[1], arrSXNum[2]);
                    }
                    if (arrSX[0] == "D123")
                    {
                        Cls_SXForD123 csd123 = new Cls_SXForD123();
                        csd123.Run(strFile, fileNameP, arrP.Count, arrSXNum[0], op.SignalInfo.Signal, arrSXNum[1], arrSXNum[2], arrSXNum[3]);

                    }
                    if (arrSX[0] == "D1234")
                    {
                        Cls_SXForD1234 csd1234 = new Cls_SXForD1234();
                        csd1234.Run(strFile, fileNameP, arrP.Count, arrSXNum[0], op.SignalInfo.Signal, arrSXNum[1], arrSXNum[2], arrSXNum[3], arrSXNum[4]);

                    }
                    if (arrSX[0] == "D1S2")
                    {
                        Cls_SXForD1S2 csD1S2 = new Cls_SXForD1S2();
                        csD1S2.Run(strFile, fileNameP, arrP.Count, arrSXNum[0], op.SignalInfo.Signal, arrSXNum[1], arrSXNum[2]);
                    }
                    if (arrSX[0] == "S12")
                    {
                        Cls_SXForS12 csS12 = new Cls_SXForS12();
                        csS12.Run(strFile, fileNameP, arrP.Count, arrSXNum[0], op.SignalInfo.Signal, arrSXNum[1], arrSXNum[2]);
                    }
                    if (arrSX[0] == "S123")
                    {
                        Cls_SXForS123 csS123 = new Cls_SXForS123();
                        csS123.Run(strFile, fileNameP, arrP.Count, arrSXNum[0], op.SignalInfo.Signal, arrSXNum[1], arrSXNum[2], arrSXNum[3]);
                    }
                    if (arrSX[0] == "S12D34")
                    {
                        Cls_SXForS12D34 csS12D34 = new Cls_SXForS12D34();
                        csS12D34.Run(strFile, fileNameP, arrP.Count, arrSXNum[0], op.SignalInfo.Signal, arrSXNum[1], arrSXNum[2], arrSXNum[3], arrSXNum[4]);
                    }
                    if (arrSX[0] == "S1D2")
                    {
                        Cls_SXForS1D2 csS1D2 = new Cls_SXForS1D2();
                        csS1D2.Run(strFile, fileNameP, arrP.Count, arrSXNum[0], op.SignalInfo.Signal, arrSXNum[1], arrSXNum[2]);
                    }
                    if (arrSX[0] == "S1D23")
                    {
                        Cls_SXForS1D23 csS1D23 = new Cls_SXForS1D23();
                        csS1D23.Run(strFile, fileNameP, arrP.Count, arrSXNum[0], op.SignalInfo.Signal, arrSXNum[1], arrSXNum[2], arrSXNum[3]);
                    }
                    if (arrSX[0] == "S12D3")
                    {
                        Cls_SXForS12D3 csS12D3 = new Cls_SXForS12D3();
                        // This type's writer is called through Run3, while the other branches in
                        // this method call Run.
                        csS12D3.Run3(strFile, fileNameP, arrP.Count, arrSXNum[0], op.SignalInfo.Signal, arrSXNum[1], arrSXNum[2], arrSXNum[3]);
                    }
                }
                else
                {
                    return "物理点数为零！";
                }

            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }

        /// <summary>
        /// Does the same dispatch as the method above, with three differences. It first records the
        /// file through CreateProSXList_Fun, passing the first point's sort, ID and description,
        /// the point count and the rack ID. It calls each writer's Run3, which takes the sort from
        /// the point's SignalInfo rather than from the first SX item. It also handles the S1D2SD3
        /// type.
        /// </summary>
        public string CreateSXAccordingToArrayList2_Fun(string fileNameP, string rackIdP, ArrayList arrP)
        {
            string strFile = "";
            try
            {
                if (arrP.Count > 0)
                {
                    Cls_PointInfo op = (Cls_PointInfo)arrP[0];
                    string strSX = op.SX;
                    if (strSX == "") { return "SX类型未定!"; }

                    string[] arrSX = strSX.Split(':');
                    string[] arrSXNum;//SX涵义
                    arrSXNum = arrSX[1].Split(',');

                    // The record call runs before the path is read and the file is written, so it
                    // has already happened when a later step throws.
                    CreateProSXList_Fun(op.SignalInfo.Sort, op.SignalInfo.ID, op.SignalInfo.Desc, arrP.Count.ToString(), rackIdP, fileNameP);

                    Cls_Project op1 = new Cls_Project();
                    string strPath = op1.GetParaValue_Fun("UserInfo", "Path");
                    strFile = strPath + Cls_Path.ProOutputSXPath + fileNameP + ".xml";

                    if (arrSX[0] == "D12")
                    {
                        Cls_SXForD12 csd12 = new Cls_SXForD12();
                        csd12.Run3(strFile, fileNameP, arrP.Count, op.SignalInfo.Sort, op.SignalInfo.Signal, arrSXNum[1], arrSXNum[2]);
                    }
                    if (arrSX[0] == "D123")
                    {
                        Cls_SXForD123 csd123 = new Cls_SXForD123();
                        csd123.Run3(strFile, fileNameP, arrP.Count, op.SignalInfo.Sort, op.SignalInfo.Signal, arrSXNum[1], arrSXNum[2], arrSXNum[3]);

                    }
                    if (arrSX[0] == "D1234")
                    {
                        Cls_SXForD1234 csd1234 = new Cls_SXForD1234();
                        csd1234.Run3(strFile, fileNameP, arrP.Count, op.SignalInfo.Sort, op.SignalInfo.Signal, arrSXNum[1], arrSXNum[2], arrSXNum[3], arrSXNum[4]);

                    }
                    if (arrSX[0] == "D1S2")
                    {
                        Cls_SXForD1S2 csD1S2 = new Cls_SXForD1S2();
                        csD1S2.Run3(strFile, fileNameP, arrP.Count, op.SignalInfo.Sort, op.SignalInfo.Signal, arrSXNum[1], arrSXNum[2]);
                    }
                    if (arrSX[0] == "S12")
                    {
                        Cls_SXForS12 csS12 = new Cls_SXForS12();
                        csS12.Run3(strFile, fileNameP, arrP.Count, op.SignalInfo.Sort, op.SignalInfo.Signal, arrSXNum[1], arrSXNum[2]);
                    }
                    if (arrSX[0] == "S123")
                    {
                        Cls_SXForS123 csS123 = new Cls_SXForS123();
                        csS123.Run3(strFile, fileNameP, arrP.Count, op.SignalInfo.Sort, op.SignalInfo.Signal, arrSXNum[1], arrSXNum[2], arrSXNum[3]);
                    }
                    if (arrSX[0] == "S12D34")
                    {
                        Cls_SXForS12D34 csS12D34 = new Cls_SXForS12D34();
                        csS12D34.Run3(strFile, fileNameP, arrP.Count, op.SignalInfo.Sort, op.SignalInfo.Signal, arrSXNum[1], arrSXNum[2], arrSXNum[3], arrSXNum[4]);
                    }
                    if (arrSX[0] == "S1D2")
                    {
                        Cls_SXForS1D2 csS1D2 = new Cls_SXForS1D2();
                        csS1D2.Run3(strFile, fileNameP, arrP.Count, op.SignalInfo.Sort, op.SignalInfo.Signal, arrSXNum[1], arrSXNum[2]);
                    }
                    if (arrSX[0] == "S1D23")
                    {
                        Cls_SXForS1D23 csS1D23 = new Cls_SXForS1D23();
                        csS1D23.Run3(strFile, fileNameP, arrP.Count, op.SignalInfo.Sort, op.SignalInfo.Signal, arrSXNum[1], arrSXNum[2], arrSXNum[3]);
                    }
                    if (arrSX[0] == "S1D2SD3")
                    {
                        Cls_SXForS1D2SD3 csS1D2Sd3 = new Cls_SXForS1D2SD3();
                        csS1D2Sd3.Run3(strFile, fileNameP, arrP.Count, op.SignalInfo.Sort, op.SignalInfo.Signal, arrSXNum[1], arrSXNum[2], arrSXNum[3]);
                    }
                    if (arrSX[0] == "S12D3")
                    {
                        Cls_SXForS12D3 csS12D3 = new Cls_SXForS12D3();
                        // This branch passes the first SX item as the sort, as the first
                        // dispatcher does, rather than SignalInfo.Sort.
                        csS12D3.Run3(strFile, fileNameP, arrP.Count, arrSXNum[0], op.SignalInfo.Signal, arrSXNum[1], arrSXNum[2], arrSXNum[3]);
                    }
                }
                else
                {
                    return "物理点数为零！";
                }

            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }

        /// <summary>
        /// Walks all point groups and chunks each one the same way Run2 does, advancing the running
        /// index per chunk, but it does not split by box. Any exception is returned as the
        /// handler's string.
        /// </summary>
        public string Run()
        {
            try
            {
                Cls_Point.GetProPointList_Fun();

                Cls_Public.arrProSXList.Clear();

                Int32 intIndex = 0;
                Int32 intPointAccount = 0;
                string strCableNum = "";

                string strPointSort = Cls_Public2.StatsPointSort();

                string[] arrPointSort;
                // Each group key has the form "InitSigID,LastSigID,Type", and keys are separated
                // by semicolons. A point joins a group only when all three fields match.
                arrPointSort = strPointSort.Split(';');
                ArrayList arrPoint = new ArrayList();
                ArrayList arrPointNew = new ArrayList();


                for (int i = 0; i <= arrPointSort.Length - 1; i++)
                {
                    string[] arrPoint2;
                    arrPoint2 = arrPointSort[i].Split(',');

                    arrPoint.Clear();
                    foreach (Cls_PointInfo op in Cls_Public.arrProPointList)
                    {
                        if (op.InitSigID == arrPoint2[0] && op.LastSigID == arrPoint2[1] && op.Type == arrPoint2[2])
                        {
                            arrPoint.Add(op);
                            // strCableNum is not reset between groups, so it holds the last
                            // matching point's cable number. When a group is empty it still holds
                            // the previous group's value, because this method calls
                            // CalculatePointNum_ even for empty groups.
                            strCableNum = op.SignalInfo.CableNum;
                            strCableNum = strCableNum.Replace("Line", "");
                        }
                    }

                    //按照SX文件的个数划分arrPoint中的元素到arrPointNew中。

                    Int16 shtPointTotalNum = Convert.ToInt16(CalculatePointNum_(strCableNum));//允许分区域点数

                    // Each point raises the running count, and a chunk closes when the count
                    // reaches the limit or at the group's last point. With 7 points and a limit of
                    // 3, chunks of 3, 3 and 1 close and intIndex rises by 3. Because the last
                    // point always closes a chunk, the count is back to 0 when the next group
                    // starts.
                    if (arrPoint.Count > 0 & arrPoint2[0] != "RS485ModbusSlave2" & arrPoint2[0] != "RS232ModbusSlave2")
                    {
                      
                        for (int i1 = 0; i1 < arrPoint.Count; i1++)
                        {
                           
                            intPointAccount = intPointAccount + 1;
                            arrPointNew.Add(arrPoint[i1]);

                            if (intPointAccount == shtPointTotalNum | i1 == arrPoint.Count - 1)
                            {
                                intIndex = intIndex + 1;

                                arrPointNew.Clear();
                                intPointAccount = 0;
                            }
                        }
                    }
                    Cls_Project op1 = new Cls_Project();
                    // These settings are converted for every group, not only Modbus ones, so a
                    // non-numeric value fails the whole pass.
                    Int16 intRS485ModbusSlave2SysLimit = Convert.ToInt16(op1.GetParaValue_Fun("Modbus", "RS485ModbusSlave2SysLimit"));//RS485ModbusSlave2系统极限
                    Int16 intRS485ModbusSlave2IntUserSet = Convert.ToInt16(op1.GetParaValue_Fun("Modbus", "RS485ModbusSlave2UserSet"));//RS485ModbusSlave2用户定义

                    // Groups whose first key field is either of the two Modbus slave kinds are
                    // chunked by the RS485ModbusSlave2UserSet value instead. The same value
                    // applies to both the RS485 and RS232 kinds.
                    if (arrPoint.Count > 0 & (arrPoint2[0] == "RS485ModbusSlave2" | arrPoint2[0] == "RS232ModbusSlave2"))
                    {
                        for (int i1 = 0; i1 < arrPoint.Count; i1++)
                        {
                            intPointAccount = intPointAccount + 1;
                            arrPointNew.Add(arrPoint[i1]);

                            if (intPointAccount == intRS485ModbusSlave2IntUserSet| i1 == arrPoint.Count - 1)
                            {
                                intIndex = intIndex + 1;

                                arrPointNew.Clear();
                                 intPointAccount = 0;
                            }
                        }
                    }
                    //End 按照SX文件的个数划分arrPoint中的元素到arrPointNew中。
                }


            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }

        /// <summary>
        /// For each box, keeps the points whose RackID matches the box, splits them by group key
        /// and writes each chunk as its own SX file. Files are named "$SX$" plus a counter that
        /// keeps rising across groups and boxes, so names are unique within one run. For example, a
        /// first group of 7 points at limit 3 gives $SX$1 to $SX$3, and the next chunk starts at
        /// $SX$4. With no try/catch, a failing settings read or conversion throws to the caller.
        /// </summary>
        public string Run2()
        {
            Cls_Point.GetProPointList_Fun();

            Cls_Public.arrProSXList.Clear();

            Int32 intIndex = 0;
            Int32 intPointAccount = 0;
            string strCableNum = "";

            string strPointSort = Cls_Public2.StatsPointSort();

            string[] arrPointSort;
            arrPointSort = strPointSort.Split(';');
            ArrayList arrPoint = new ArrayList();
            ArrayList arrPointNew = new ArrayList();

           //按位置划分

            ArrayList arrBox = new ArrayList();
            ArrayList arrPoint1 = new ArrayList();
            foreach (Cls_BoxInfo ob in Cls_Public.arrProBoxList)
            {
                // arrPoint1 is reused for every box. A point whose RackID matches no box joins no
                // file.
                arrPoint1.Clear();
                foreach (Cls_PointInfo op in Cls_Public.arrProPointList)
                {
                    if (op.RackID == ob.RackID)
                    {
                        arrPoint1.Add(op);
                    }
                }

                for (int i = 0; i <= arrPointSort.Length - 1; i++)
                {

                    string[] arrPoint2;
                    arrPoint2 = arrPointSort[i].Split(',');

                    arrPoint.Clear();
                    foreach (Cls_PointInfo op in arrPoint1)//按位置
                    {
                        if (op.InitSigID == arrPoint2[0] && op.LastSigID == arrPoint2[1] && op.Type == arrPoint2[2])
                        {
                            arrPoint.Add(op);
                            strCableNum = op.SignalInfo.CableNum;
                            strCableNum = strCableNum.Replace("Line", "");
                        }
                    }

                    //按照SX文件的个数划分arrPoint中的元素到arrPointNew中。

                    if (arrPoint.Count == 0)
                    {
                        continue;
                    }

                    // Empty groups are skipped before this call, so strCableNum here always comes
                    // from a point of the current group and box.
                    Int16 shtPointNum = Convert.ToInt16(CalculatePointNum_(strCableNum));//允许分区域点数

                    if (arrPoint.Count > 0 & arrPoint2[0] != "RS485ModbusSlave2" & arrPoint2[0] != "RS232ModbusSlave2")
                    {


                        for (int i1 = 0; i1 < arrPoint.Count; i1++)
                        {
                           
                            intPointAccount = intPointAccount + 1;
                            arrPointNew.Add(arrPoint[i1]);

                            if (intPointAccount == shtPointNum | i1 == arrPoint.Count - 1)
                            {
                                intIndex = intIndex + 1;
                                // The same list is cleared right after the call and reused, so the
                                // dispatcher must finish with it before returning; it reads only
                                // the count and the first point.
                                CreateSXAccordingToArrayList2_Fun("$SX$" + intIndex.ToString(), ob.RackID, arrPointNew);

                                arrPointNew.Clear();
                                intPointAccount = 0;
                            }
                        }
                    }
                    Cls_Project op1 = new Cls_Project();
                    Int16 intRS485ModbusSlave2SysLimit = Convert.ToInt16(op1.GetParaValue_Fun("Modbus", "RS485ModbusSlave2SysLimit"));//RS485ModbusSlave2系统极限
                    Int16 intRS485ModbusSlave2IntUserSet = Convert.ToInt16(op1.GetParaValue_Fun("Modbus", "RS485ModbusSlave2UserSet"));//RS485ModbusSlave2用户定义

                    if (arrPoint.Count > 0 & (arrPoint2[0] == "RS485ModbusSlave2" | arrPoint2[0] == "RS232ModbusSlave2"))
                    {
                        for (int i1 = 0; i1 < arrPoint.Count; i1++)
                        {
                            intPointAccount = intPointAccount + 1;
                            arrPointNew.Add(arrPoint[i1]);

                            if (intPointAccount == intRS485ModbusSlave2IntUserSet  | i1 == arrPoint.Count - 1)
                            {
                                intIndex = intIndex + 1;
                                CreateSXAccordingToArrayList2_Fun("$SX$" + intIndex.ToString(), ob.RackID, arrPointNew);

                                arrPointNew.Clear();
                                intPointAccount = 0;
                            }
                        }
                    }
                    //End 按照SX文件的个数划分arrPoint中的元素到arrPointNew中。
                }
            }
            return "OK";
        }
    }
}
