/*
 * Fills empty places of a rack system from the rules written in each place's Constraint, changing
 * the passed Cls_RackSysInfo in place. A first pass, rack by rack, sets "Appoint" places to their
 * named module and then sets "Follow" places, which need a filled "Sort:" place on the same rack.
 * A second pass over all racks applies "Copy", so it sees what the first pass set on every rack.
 * If an exception returns the handler text, the changes already made stay.
 */
using System;
using System.Windows.Forms;

namespace oneKeyOK
{
    /// <summary>
    /// 机架选型完善类
    /// </summary>
    public class Cls_RackSysPerfect : Cls_RackSys
    {
        #region   函数

        /// <summary>
        /// Run
        /// </summary>
        ///  <returns>
        /// OK 表示正常，否则为错误信息
        /// </returns>
        public string Run(Cls_RackSysInfo RackSysInfoPara)
        {
            try
            {
                if (RackSysInfoPara.SN == "")
                {
                    return "给定的ClsRackSysInfo未赋值!";
                }

                foreach (object o1 in RackSysInfoPara.arrRackList)
                {
                    Cls_RackInfo item = (Cls_RackInfo)o1;
                    //约束一
                    foreach (object o2 in item.arrPlaceList)
                    {
                        Cls_PlaceInfo item2 = (Cls_PlaceInfo)o2;
                        if (item2.Constraint.Contains("Appoint"))
                        {
                            string[] arr1T;

                            arr1T = item2.Constraint.Split(':');
                            if (item2.Module_SN == "")
                            {
                                // Only an empty place is set, so a different module already there
                                // is kept, and Constraint_1_Fun would then report it.
                                item2.Module_SN = arr1T[1];
                            }
                        }
                    }

                    //约束七
                    foreach (object o2 in item.arrPlaceList)
                    {
                        int intSum;
                        Cls_PlaceInfo item2 = (Cls_PlaceInfo)o2;
                        if (item2.Constraint.Contains("Follow"))
                        {
                            string[] arr1T;

                            intSum = 0;
                            foreach (Cls_PlaceInfo item3 in item.arrPlaceList)
                            {
                                // Any filled "Sort:" place on the same rack enables every Follow
                                // place of that rack; with none filled, the Follow places stay
                                // empty.
                                if (item3.Constraint.Contains("Sort:") && item3.Module_SN != "")
                                {
                                    intSum = intSum + 1;
                                }        
                            }

                            if (intSum > 0)
                            {
                                arr1T = item2.Constraint.Split(':');
                                if (item2.Module_SN == "")
                                {
                                    item2.Module_SN = arr1T[1];
                                }
                            }
                        }
                    }

                }


                foreach (object o1 in RackSysInfoPara.arrRackList)
                {
                    Cls_RackInfo item = (Cls_RackInfo)o1;
                    //约束8
                    foreach (object o2 in item.arrPlaceList)
                    {
                        Cls_PlaceInfo item2 = (Cls_PlaceInfo)o2;
                        if (item2.Constraint.Contains("Copy"))
                        {
                            string[] arr1T;

                            arr1T = item2.Constraint.Split(':');
                            foreach (Cls_RackInfo item3 in RackSysInfoPara.arrRackList)
                            {
                                foreach (Cls_PlaceInfo item4 in item3.arrPlaceList)
                                {
                                    // A Copy place reads "Copy:rackID:pos" and compares pos with
                                    // Pos directly, without the "Pos" prefix used by
                                    // GetValueFromPlace_Fun. It overwrites whatever module it
                                    // holds, an empty source copies "", and the last match wins.
                                    // With no matching place it is left unchanged.
                                    if (item3.ID == arr1T[1] && item4.Pos == arr1T[2])
                                    {
                                        item2.Module_SN = item4.Module_SN;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return "OK";
           
        }
        #endregion
    }
}
