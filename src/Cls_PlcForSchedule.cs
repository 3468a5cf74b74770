/*
 * Manages the project's backup PLC stations, which are listed by SN in the
 * ScheduledDevice/ScheduledPlc project setting as a comma-separated string. The SNs are resolved
 * against the catalog loaded by Cls_Plc into arrProScheduledPlcModuleList, or checked there.
 * Entries can also be removed one at a time, or the whole setting can be cleared and saved back to
 * ProInfo.xml. Unlike the base class, most methods here return "" on success, while
 * PlcTypeVerification_Fun returns "1" or "0".
 */
using System;
using System.Windows.Forms;   //使用界面所带标签


namespace oneKeyOK
{
    public class Cls_PlcForSchedule:Cls_Plc
    {
        public Cls_PlcForSchedule()
            : base()
        { 
        }

        /********************************************************************/
        /*功能：读取项目的SheduledPlc备用站值arrProScheduledPlcModuleList   */
        /********************************************************************/
        public string GetProScheduledPlcList_Fun()
        {
            string strReturn = "";
            try
            {
                //获取所有ScheduledPlc
                Cls_Public.arrProScheduledPlcModuleList.Clear();
                Cls_Project ClsProject = new Cls_Project();
                string ScheduledPlc = ClsProject.GetParaValue_Fun("ScheduledDevice", "ScheduledPlc");

                // The PosID uses the SN's position in the setting, not a count of matches. For
                // "X,Y" where only "Y" is in the catalog, the single entry is "$SMInit2". An empty
                // setting splits to one empty SN and adds nothing unless a catalog module has an
                // empty SN.
                string[] strArr = ScheduledPlc.Split(',');
                for (int i = 0; i < strArr.Length; i++)
                {
                    foreach (Cls_PlcInfo mod in Cls_Public.arrPlcModuleList)
                    {
                        if (mod.SN == strArr[i])
                        {
                            Cls_ProPlcIndex clsModuleIndex = new Cls_ProPlcIndex();
                            clsModuleIndex.Kind = mod.Kind;
                            clsModuleIndex.SN = mod.SN;
                            Cls_Project clsprj = new Cls_Project();
                            string strPlcModuleMFR = clsprj.GetParaValue_Fun("Equip", "PlcMFR");
                            string strPlcModuleSort = clsprj.GetParaValue_Fun("Equip", "PlcSort");
                            string strPlcModulePath = clsprj.GetParaValue_Fun("Equip", "PlcPath");
                            clsModuleIndex.MFR = strPlcModuleMFR;
                            clsModuleIndex.Sort = strPlcModuleSort;
                            clsModuleIndex.Path = strPlcModulePath;
                            clsModuleIndex.PosID = "$SMInit" + (i + 1).ToString();
                            Cls_Public.arrProScheduledPlcModuleList.Add(clsModuleIndex);
                            // Only the first catalog module with this SN is used, even if others
                            // share it.
                            break;
                        }

                    }
                }


            }
            catch (System.Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return strReturn;
        }



        /********************************************************************/
        /*  功能：删除arrProScheduledPlcModuleList中的SMInit备用站    */
        /********************************************************************/
        public string DeleteProScheduledPlc_Fun(string strPlcID)
        {
            string strReturn = "";
            try
            {
                //删除对应的备用站索引
                int i = 0;
                // The index i tracks the entry's position so that RemoveAt can drop it. The loop
                // stops right after removing, because continuing a foreach over a changed
                // ArrayList would throw. Only the first entry with this PosID is removed.
                foreach (Cls_ProPlcIndex Cmodule in Cls_Public.arrProScheduledPlcModuleList)
                {
                    if (Cmodule.PosID == strPlcID)
                    {
                        Cls_Public.arrProScheduledPlcModuleList.RemoveAt(i);
                        break;
                    }
                    i++;
                }

            }
            catch (System.Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return strReturn;
        }


        /********************************************************************/
        /*功能：遍历ScheduledPlc备用站，检查所选择Scheduled类型是否包含在PLC型谱中，以确保型谱的合理性  */
        /********************************************************************/
        public string PlcTypeVerification_Fun()
        {
            string strReturn = "1";
            string strReadFlag = "0";
            try
             {
                Cls_Project ClsProject = new Cls_Project();
                string ScheduledPlc = ClsProject.GetParaValue_Fun("ScheduledDevice", "ScheduledPlc");
                // An empty setting counts as valid and returns "1" without looking at the catalog.
                if (ScheduledPlc == "")
                {
                    strReturn = "1";
                    return strReturn;
                }

                string[] strArr = ScheduledPlc.Split(',');
                // Returns "0" at the first SN with no catalog entry, and "1" if every SN is found.
                // Empty parts, as in "A,,B", must match a catalog SN of "" to pass.
                for (int i = 0; i < strArr.Length; i++)
                {
                    strReadFlag = "0";
                    foreach (Cls_PlcInfo mod in Cls_Public.arrPlcModuleList)
                    {
                        if (mod.SN == strArr[i])
                        {
                            strReadFlag = "1";
                            break;
                        }                      
                    }
                    if (strReadFlag == "0")
                    {
                        strReturn = "0";
                        break;
                    }
                }

            }
            catch (System.Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return strReturn;
        }


        /********************************************************************/
        /*功能：清空所有备用站点                                       */
        /********************************************************************/
        public string ProScheduledPlcClear_Fun()
        {
            string strReturn = "OK";
            try
            {
                //清空备用站
                string strScheduledPlcSN = "";
                Cls_Project ClsProject = new Cls_Project();
                // The setting must be emptied before Write_ScheduledDevice_Fun runs, so that
                // ProInfo.xml is saved with no backup stations. The in-memory list is cleared only
                // after the file write succeeds.
                ClsProject.SetParaValue_Fun("ScheduledDevice", "ScheduledPlc", strScheduledPlcSN);
                string strProInfoPath = ClsProject.GetParaValue_Fun("UserInfo", "Path") + "\\" + "ProInfo.xml";
                ClsProject.Write_ScheduledDevice_Fun(strProInfoPath);

                Cls_Public.arrProScheduledPlcModuleList.Clear();

            }
            catch (System.Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return strReturn;
        }

    }
}
