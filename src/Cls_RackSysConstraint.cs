/*
 * Checks a filled rack system against the constraints listed in its arrConstraintList, without
 * changing it. Each Constraint_n_Fun returns "2" when its rule holds, "1" when it does not, or
 * message text for bad input or an exception. Run finds each entry's Sort, calls the matching
 * check with the entry's Para and combines the answers into one "2" or "1". The checks read module
 * kinds, channels and data from Cls_Public.arrPlcModuleList, either directly or through the
 * inherited GetValueFromPlace_Fun, and Constraint_8_Fun runs Constraint_4_Fun once per rack.
 */
using System;
using System.Windows.Forms;

namespace oneKeyOK
{
    /// <summary>
    /// 机架选型约束类
    /// </summary>
    public class Cls_RackSysConstraint : Cls_RackSys
    {
        #region   函数

        /// <summary>
        /// Constraint_1_Fun
        /// </summary>
        ///  <returns>
        /// 2 表示满足 1表示不满足
        /// </returns>
        public string Constraint_1_Fun(Cls_RackSysInfo RackSysInfoPara)
        {
            // Every place whose Constraint contains "Appoint" must hold exactly the SN named in
            // it, so "Appoint:M1" needs Module_SN "M1", and an empty place fails. A Constraint
            // like that without a ':' throws, and the handler text is returned, which Run counts
            // as a failure.
            string result = "2";
            try
            {
                if (RackSysInfoPara.SN == "")
                {
                    return "给定的ClsRackSysInfo未赋值!";
                }

                string[] arr1T;
                foreach (Cls_RackInfo item in RackSysInfoPara.arrRackList)
                {
                    foreach (Cls_PlaceInfo item2 in item.arrPlaceList)
                    {
                        if (item2.Constraint.Contains("Appoint"))
                        {
                            arr1T = item2.Constraint.Split(':');
                            // Only the text after the first ':' is compared, so "Appoint:M1:x"
                            // still requires "M1".
                            if (item2.Module_SN != arr1T[1])
                            {
                                result = "1";
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return result;
        }

        /// <summary>
        /// Constraint_2_Fun
        /// </summary>
        ///  <returns>
        /// 2 表示满足 1表示不满足
        /// </returns>
        public string Constraint_2_Fun(Cls_RackSysInfo RackSysInfoPara)
        {
            // Places on every rack count, Virtual ones included. A place whose Necessary attribute
            // was missing holds "" and is never required.
            string result = "2";
            try
            {
                if (RackSysInfoPara.SN == "")
                {
                    return "给定的ClsRackSysInfo未赋值!";
                }

                foreach (Cls_RackInfo item in RackSysInfoPara.arrRackList)
                {
                    foreach (Cls_PlaceInfo item2 in item.arrPlaceList)
                    {
                        if (item2.Necessary == "1" && item2.Module_SN == "")
                        {
                            result = "1";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return result;
        }

        /// <summary>
        /// Constraint_3_Fun
        /// </summary>
        ///  <returns>
        /// 2 表示满足 1表示不满足
        /// </returns>
        public string Constraint_3_Fun(Cls_RackSysInfo RackSysInfoPara,string strPara)
        {
            // strPara has the form "kinds,op,limit". The total adds the AI, AO, DI and DO channel
            // counts for each of those names found inside kinds, so "DIDO" counts both DI and DO.
            // The result starts at "1", so only the ops L, LE, E, G and GE (<, <=, ==, >, >=) can
            // make it "2". For example, 16 DI and 8 DO channels with "DIDO,LE,32" give 24 <= 32,
            // so the result is "2".
            string result = "1";

            int intAI = 0;
            int intAO = 0;
            int intDI = 0;
            int intDO = 0;
            int intCapacity = 0;

            try
            {
                if (RackSysInfoPara.SN == "")
                {
                    return "给定的ClsRackSysInfo未赋值!";
                }

                string[] arr1T;
                arr1T = strPara.Split(',');
                if (arr1T.Length == 0)
                {
                    return "给定的strPara为空或不合乎规范!";
                }

                // Channels are counted over all places on all racks, Virtual ones included. Every
                // module-list entry whose SN equals the placed SN adds its channels, so a module
                // placed twice counts twice.
                foreach (Cls_RackInfo item in RackSysInfoPara.arrRackList)
                {
                    foreach (Cls_PlaceInfo item2 in item.arrPlaceList)
                    {
                        foreach (Cls_PlcInfo item3 in Cls_Public.arrPlcModuleList)
                        {
                            if (item3.SN == item2.Module_SN)
                            {
                                foreach (Cls_Channel item4 in item3.ChannelList)
                                {
                                    if (item4.Sort == "AI")
                                    {
                                        intAI = intAI + 1;
                                    }
                                    if (item4.Sort == "AO")
                                    {
                                        intAO = intAO + 1;
                                    }
                                    if (item4.Sort == "DI")
                                    {
                                        intDI = intDI + 1;
                                    }
                                    if (item4.Sort == "DO")
                                    {
                                        intDO = intDO + 1;
                                    }
                                }
                            }
                        }
                    }
                }

                if (arr1T[0].Contains("AI"))
                {
                    intCapacity = intCapacity + intAI;
                }
                if (arr1T[0].Contains("AO"))
                {
                    intCapacity = intCapacity + intAO;
                }
                if (arr1T[0].Contains("DI"))
                {
                    intCapacity = intCapacity + intDI;
                }
                if (arr1T[0].Contains("DO"))
                {
                    intCapacity = intCapacity + intDO;
                }

                if (arr1T[1] == "L")
                {
                    // The limit must be an integer from -32768 to 32767 for Convert.ToInt16. A
                    // limit outside that range, or a missing op or limit field, throws, and the
                    // catch returns its text.
                    if (intCapacity < Convert.ToInt16(arr1T[2]))
                    {
                        result = "2";
                    }
                }
                if (arr1T[1] == "LE")
                {
                    if (intCapacity <= Convert.ToInt16(arr1T[2]))
                    {
                        result = "2";
                    }
                }
                if (arr1T[1] == "E")
                {
                    if (intCapacity == Convert.ToInt16(arr1T[2]))
                    {
                        result = "2";
                    }
                }
                if (arr1T[1] == "G")
                {
                    if (intCapacity > Convert.ToInt16(arr1T[2]))
                    {
                        result = "2";
                    }
                }
                if (arr1T[1] == "GE")
                {
                    if (intCapacity >= Convert.ToInt16(arr1T[2]))
                    {
                        result = "2";
                    }
                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return result;
        }

        /// <summary>
        /// Constraint_4_Fun
        /// </summary>
        ///  <returns>
        /// 2 表示满足 1表示不满足
        /// </returns>
        public string Constraint_4_Fun(Cls_RackSysInfo RackSysInfoPara, string strPara)
        {
            // strPara has the form "sort,left,right", where left and right are '+'-joined
            // positions in the "rackID.PosN" form. Each side sums the data value named by sort,
            // and the rule holds when left >= right. For example, "S,0.Pos1,0.Pos2+0.Pos3" with
            // values 10, 4 and 5 gives 10 >= 9, so the result is "2". A position with no module or
            // no such data adds 0.
            string result = "1";

            float fTemp1 = 0.0f;
            float fTemp2 = 0.0f;
            try
            {
                if (RackSysInfoPara.SN == "")
                {
                    return "给定的ClsRackSysInfo未赋值!";
                }

                string[] arr1T;
                arr1T = strPara.Split(',');
                if (arr1T.Length == 0)
                {
                    return "给定的strPara为空或不合乎规范!";
                }

                string[] arr1T2;
                arr1T2 = arr1T[1].Split('+');
                if (arr1T2.Length == 0)
                {
                    return "给定的arr1T[1]为空或不合乎规范!";
                }
                string[] arr1T3;
                arr1T3 = arr1T[2].Split('+');
                if (arr1T3.Length == 0)
                {
                    return "给定的arr1T[2]为空或不合乎规范!";
                }

                for (int i = 0; i < arr1T2.Length; i++)
                {
                    fTemp1 = fTemp1 + Convert.ToSingle(GetValueFromPlace_Fun(RackSysInfoPara, arr1T2[i], arr1T[0]));
                }
                for (int i = 0; i < arr1T3.Length; i++)
                {
                    fTemp2 = fTemp2 + Convert.ToSingle(GetValueFromPlace_Fun(RackSysInfoPara, arr1T3[i], arr1T[0]));
                }

                if (fTemp1 >= fTemp2)
                {
                    result = "2";
                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return result;
        }

        /// <summary>
        /// Constraint_5_Fun
        /// </summary>
        ///  <returns>
        /// 2 表示满足 1表示不满足
        /// </returns>
        public string Constraint_5_Fun(Cls_RackSysInfo RackSysInfoPara, string strPara)
        {
            // Counts filled places on non-Virtual racks, leaving out places whose Constraint
            // contains "SBP" or "CBP", and fails when the count exceeds the integer in strPara.
            // For example, with "8", nine counted modules give "1" and eight give "2". An
            // isLegalInt_Fun answer of "1" marks text that is not an integer.
            string result = "2";

            int intTemp1 = 0;
            int intTemp2 = 0;
            try
            {
                if (RackSysInfoPara.SN == "")
                {
                    return "给定的ClsRackSysInfo未赋值!";
                }

                if (strPara == "")
                {
                    return "给定的strPara未赋值!";
                }

                if (Cls_Public3.isLegalInt_Fun(strPara) == "1")
                {
                    return "给定的strPara不是合法整数!";
                }
                else
                {
                    // A value above 32767 does not fit in Convert.ToInt16, so it throws, and the
                    // handler text is returned.
                    intTemp2 = Convert.ToInt16(strPara);
                }

                foreach (Cls_RackInfo item in RackSysInfoPara.arrRackList)
                {
                    if (item.Sort == "Virtual")
                    {
                        continue;
                    }

                    foreach (Cls_PlaceInfo item2 in item.arrPlaceList)
                    {
                        if (item2.Constraint.Contains("SBP") || item2.Constraint.Contains("CBP"))
                        {
                            continue;
                        }

                        if (item2.Module_SN != "")
                        {
                            intTemp1 = intTemp1 + 1;
                        }
                    }
                }
                if (intTemp1 > intTemp2)
                {
                    result = "1";
                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return result;
        }

        /// <summary>
        /// Constraint_6_Fun
        /// </summary>
        ///  <returns>
        /// 2 表示满足 1表示不满足
        /// </returns>
        public string Constraint_6_Fun(Cls_RackSysInfo RackSysInfoPara, string strPara)
        {
            // strPara has the form "kind:max". The count covers filled places on non-Virtual racks
            // whose module, looked up through Cls_Plc.GetPlcInfoOnSN_Fun, has a Kind equal to the
            // whole kind text rather than one of its '/'-parts, and the rule fails when the count
            // exceeds max. A strPara without ':' throws at arr1T[1], and the handler text is
            // returned.
            string result = "2";

            int intTemp1 = 0;
            int intTemp2 = 0;

            try
            {
                if (RackSysInfoPara.SN == "")
                {
                    return "给定的ClsRackSysInfo未赋值!";
                }

                if (strPara == "")
                {
                    return "给定的strPara未赋值!";
                }

                string[] arr1T;
                arr1T = strPara.Split(':');

                if (Cls_Public3.isLegalInt_Fun(arr1T[1]) == "1")
                {
                    return "给定的arr1T[1]不是合法整数!";
                }
                else
                {
                    intTemp2 = Convert.ToInt16(arr1T[1]);
                }

                Cls_Plc ClsPlc = new Cls_Plc();
                foreach (Cls_RackInfo item in RackSysInfoPara.arrRackList)
                {
                    if (item.Sort == "Virtual")
                    {
                        continue;
                    }

                    foreach (Cls_PlaceInfo item2 in item.arrPlaceList)
                    {
                        if (item2.Module_SN == "")
                        {
                            continue;
                        }
                        Cls_PlcInfo ClsPlcInfo = new Cls_PlcInfo();
                        ClsPlcInfo = ClsPlc.GetPlcInfoOnSN_Fun(item2.Module_SN);
                        if (ClsPlcInfo.Kind == arr1T[0])
                        {
                            intTemp1 = intTemp1 + 1;
                        }
                    }
                }

                if (intTemp1 > intTemp2)
                {
                    result = "1";
                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return result;
        }

        /// <summary>
        /// Constraint_7_Fun
        /// </summary>
        ///  <returns>
        /// 2 表示满足 1表示不满足
        /// </returns>
        public string Constraint_7_Fun(Cls_RackSysInfo RackSysInfoPara, string strPara)
        {
            // strPara has the form "SN:max": the rule fails when more than max places on
            // non-Virtual racks hold that SN. For example, "M1:2" fails once M1 is placed three
            // times.
            string result = "2";

            int intTemp1 = 0;
            int intTemp2 = 0;

            try
            {
                if (RackSysInfoPara.SN == "")
                {
                    return "给定的ClsRackSysInfo未赋值!";
                }

                if (strPara == "")
                {
                    return "给定的strPara未赋值!";
                }

                string[] arr1T;
                arr1T = strPara.Split(':');

                if (Cls_Public3.isLegalInt_Fun(arr1T[1]) == "1")
                {
                    return "给定的arr1T[1]不是合法整数!";
                }
                else
                {
                    intTemp2 = Convert.ToInt16(arr1T[1]);
                }

                foreach (Cls_RackInfo item in RackSysInfoPara.arrRackList)
                {
                    if (item.Sort == "Virtual")
                    {
                        continue;
                    }

                    foreach (Cls_PlaceInfo item2 in item.arrPlaceList)
                    {
                        // An empty SN part, as in ":3", matches the empty places instead, so they
                        // are what gets counted.
                        if (item2.Module_SN == arr1T[0])
                        {
                            intTemp1 = intTemp1 + 1;
                        }
                    }
                }

                if (intTemp1 > intTemp2)
                {
                    result = "1";
                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return result;
        }

        /// <summary>
        /// Constraint_8_Fun
        /// </summary>
        ///  <returns>
        /// 2 表示满足 1表示不满足
        /// </returns>
        public string Constraint_8_Fun(Cls_RackSysInfo RackSysInfoPara, string strPara)
        {
            // Runs Constraint_4_Fun once per rack, Virtual ones included, after replacing every
            // "Ex" in strPara with that rack's ID. For example, "S,Ex.Pos1,Ex.Pos2" on rack "3"
            // becomes "S,3.Pos1,3.Pos2". The sort part is rewritten too if it contains "Ex". Only
            // an answer of "1" fails the rule here, so error text from Constraint_4_Fun leaves the
            // result at "2".
            string result = "2";

            try
            {
                if (RackSysInfoPara.SN == "")
                {
                    return "给定的ClsRackSysInfo未赋值!";
                }

                string strPara2;
                string result2;
                foreach (Cls_RackInfo item in RackSysInfoPara.arrRackList)
                {
                    strPara2 = strPara.Replace("Ex", item.ID);
                    result2 = Constraint_4_Fun(RackSysInfoPara, strPara2);
                    if (result2 == "1")
                    {
                        result = "1";
                    }
                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return result;
        }


        /// <summary>
        /// Run
        /// </summary>
        ///  <returns>
        /// 2 表示满足 1表示不满足
        /// </returns>
        public string Run(Cls_RackSysInfo RackSysInfoPara)
        {
            // Runs every listed constraint and returns "1" if any of them fails. Any result other
            // than "2" counts as a failure, so a check that returns an error text also fails.
            // Sorts that match none of Fun1 to Fun8 are skipped.
            string result = "2";
            try
            {
                // Every entry is checked even after a failure, and the result only moves from "2"
                // to "1". The order of entries and repeated entries therefore make no difference,
                // and an empty list gives "2".
                foreach (Cls_ConstraintInfo item in RackSysInfoPara.arrConstraintList)
                {
                    if (item.Sort == "Fun1")
                    {
                        string result2 = Constraint_1_Fun(RackSysInfoPara);
                        if (result2 != "2")
                        {
                            result = "1";
                        }
                    }
                    if (item.Sort == "Fun2")
                    {
                        string result2 = Constraint_2_Fun(RackSysInfoPara);
                        if (result2 != "2")
                        {
                            result = "1";
                        }
                    }
                    if (item.Sort == "Fun3")
                    {
                        // Fun3 to Fun8 receive the entry's Para text unchanged, while Fun1 and
                        // Fun2 take none.
                        string result2 = Constraint_3_Fun(RackSysInfoPara, item.Para);
                        if (result2 != "2")
                        {
                            result = "1";
                        }
                    }
                    if (item.Sort == "Fun4")
                    {
                        string result2 = Constraint_4_Fun(RackSysInfoPara, item.Para);
                        if (result2 != "2")
                        {
                            result = "1";
                        }
                    }
                    if (item.Sort == "Fun5")
                    {
                        string result2 = Constraint_5_Fun(RackSysInfoPara, item.Para);
                        if (result2 != "2")
                        {
                            result = "1";
                        }
                    }
                    if (item.Sort == "Fun6")
                    {
                        string result2 = Constraint_6_Fun(RackSysInfoPara, item.Para);
                        if (result2 != "2")
                        {
                            result = "1";
                        }
                    }
                    if (item.Sort == "Fun7")
                    {
                        string result2 = Constraint_7_Fun(RackSysInfoPara, item.Para);
                        if (result2 != "2")
                        {
                            result = "1";
                        }

                    }
                    if (item.Sort == "Fun8")
                    {
                        string result2 = Constraint_8_Fun(RackSysInfoPara, item.Para);
                        if (result2 != "2")
                        {
                            result = "1";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return result;
        }

        #endregion
    }
}
