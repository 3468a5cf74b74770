/*
 * Places a comma-separated list of module SNs into the empty places of a rack system, one place
 * per SN, in list order. For each SN it takes the first empty place, rack by rack, whose "Sort"
 * constraint lists the module's first Kind part from GetPlcSort_Fun, or whose "Appoint" constraint
 * names that SN. The SN is written into that place's Module_SN on the passed object. The result is
 * "2" when every SN found a place and "1" otherwise, and a system with SN "" gives "1" at once.
 */
using System;
using System.Windows.Forms;

namespace oneKeyOK
{
    /// <summary>
    /// 机架选型放置类
    /// </summary>
    public class Cls_RackSysPlace : Cls_RackSys
    {
        #region   函数

        /// <summary>
        /// Run
        /// </summary>
        ///  <returns>
        /// 2 表示全部放置 1表示未能全部放置
        /// </returns>
        public string Run(Cls_RackSysInfo ClsRackSysInfo, string strPlcSNGroup)
        {
            string result = "";
            int intPlaceIndex = 0;
            try
            {

                if (ClsRackSysInfo.SN == "")
                {
                    result = "1";
                    return result;
                }

                string[] arrPlcSN ;
                arrPlcSN = strPlcSNGroup.Split(',');
                string bIF = "";
                for (int i = 0; i < arrPlcSN.Length; i++)
                {
                    bIF = "No";
                    string strPlcSort = GetPlcSort_Fun(arrPlcSN[i], "0");
                    foreach (Cls_RackInfo item in ClsRackSysInfo.arrRackList)
                    {
                        foreach (Cls_PlaceInfo item2 in item.arrPlaceList)
                        {
                            if (item2.Module_SN != "")
                            {
                                continue;
                            }
                            if (item2.Constraint.Contains("Sort"))
                            {
                                string[] arrtP1;
                                arrtP1 = item2.Constraint.Split(':');
                                // This is a substring test, so "Sort:AIAO" accepts a module whose
                                // part is "AI". An SN missing from the module list gets an empty
                                // part, which every Sort place accepts.
                                if (arrtP1[1].Contains(strPlcSort))
                                {
                                    bIF = "Yes"; 
                                }
                            }
                            if (item2.Constraint.Contains("Appoint"))
                            {
                                string[] arrtP1;
                                arrtP1 = item2.Constraint.Split(':');
                                if (arrtP1[1] == arrPlcSN[i])
                                {
                                    bIF = "Yes"; 
                                }
                            }
                            if (bIF == "Yes")
                            {
                                item2.Module_SN = arrPlcSN[i];
                                intPlaceIndex = intPlaceIndex + 1;
                                break;
                            }
                        }
                        if (bIF == "Yes")
                        {
                            break;
                        }
                    }

                }

                // SNs placed earlier keep their places even when the result is "1", and which SNs
                // failed is not reported.
                if (arrPlcSN.Length > intPlaceIndex)
                {
                    result = "1";
                }
                else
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
        #endregion
    }
}
