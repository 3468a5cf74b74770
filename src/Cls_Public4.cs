/*
 * Resets a project's outputs on disk and in memory. DeleteProFileDir_Fun removes the final list
 * files and output folders named by Cls_Path. CreateProFileDir_Fun recreates the output folders.
 * ClearProMemory_Fun empties the project lists held in Cls_Public. All three return 'OK' whatever
 * happens: an exception ends the remaining steps and is swallowed.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace oneKeyOK
{
    public static class Cls_Public4
    {


        public static String DeleteProFileDir_Fun()
        {
            try
            {
                // FileDelete_Fun skips files that are not there, so this can run before any output
                // exists.
                Cls_Public2.FileDelete_Fun(Cls_Path.ProSafeListPathFinal);
                Cls_Public2.FileDelete_Fun(Cls_Path.ProRelayListPathFinal);
                Cls_Public2.FileDelete_Fun(Cls_Path.ProPlcListPathFinal);
                Cls_Public2.FileDelete_Fun(Cls_Path.ProPSDCListPathFinal);
                Cls_Public2.FileDelete_Fun(Cls_Path.ProPSACListPathFinal);
                Cls_Public2.FileDelete_Fun(Cls_Path.ProQFListPathFinal);
                Cls_Public2.FileDelete_Fun(Cls_Path.ProSocketListPathFinal);
                Cls_Public2.FileDelete_Fun(Cls_Path.ProSXListPathFinal);
                Cls_Public2.FileDelete_Fun(Cls_Path.ProPXListPathFinal);
                Cls_Public2.FileDelete_Fun(Cls_Path.ProSigRuleListPathFinal);
                Cls_Public2.FileDelete_Fun(Cls_Path.ProFrameListPathFinal);
                Cls_Public2.FileDelete_Fun(Cls_Path.ProPointTableCellListPathFinal);
                Cls_Public2.FileDelete_Fun(Cls_Path.ProPointTableRowListPathFinal);
                Cls_Public2.FileDelete_Fun(Cls_Path.ProDeviceArrangeListPathFinal);

                // Each output folder goes with everything inside it. A file that cannot be removed
                // throws, and the folders after it in this sequence are left in place.
                Cls_Public2.DirDelete_Fun(Cls_Path.ProOutputSafePathFinal);
                Cls_Public2.DirDelete_Fun(Cls_Path.ProOutputRelayPathFinal);
                Cls_Public2.DirDelete_Fun(Cls_Path.ProOutputPlcPathFinal);
                Cls_Public2.DirDelete_Fun(Cls_Path.ProOutputPSDCPathFinal);
                Cls_Public2.DirDelete_Fun(Cls_Path.ProOutputPSACPathFinal);
                Cls_Public2.DirDelete_Fun(Cls_Path.ProOutputQFPathFinal);
                Cls_Public2.DirDelete_Fun(Cls_Path.ProOutputSocketPathFinal);
                Cls_Public2.DirDelete_Fun(Cls_Path.ProOutputSXPathFinal);
                Cls_Public2.DirDelete_Fun(Cls_Path.ProOutputPXPathFinal);
                Cls_Public2.DirDelete_Fun(Cls_Path.ProOutputFramePathFinal);
                Cls_Public2.DirDelete_Fun(Cls_Path.ProOutputPointTablePathFinal);
                Cls_Public2.DirDelete_Fun(Cls_Path.ProOutputFilePathFinal);
                Cls_Public2.DirDelete_Fun(Cls_Path.ProOutputDeviceArrangePathFinal);
            }
            catch (Exception)
            {
                return "OK";
            }
            return "OK";
        }

        public static String CreateProFileDir_Fun()
        {
            try
            {

                // Directory.CreateDirectory also creates missing parent folders and does nothing
                // for a folder that already exists, so calling this after a partial delete fills
                // in only what is missing. Only folders are made here; the list files removed by
                // DeleteProFileDir_Fun are not recreated.
                Directory.CreateDirectory(Cls_Path.ProOutputSafePathFinal);
                Directory.CreateDirectory(Cls_Path.ProOutputRelayPathFinal);
                Directory.CreateDirectory(Cls_Path.ProOutputPlcPathFinal);
                Directory.CreateDirectory(Cls_Path.ProOutputPSDCPathFinal);
                Directory.CreateDirectory(Cls_Path.ProOutputPSACPathFinal);
                Directory.CreateDirectory(Cls_Path.ProOutputQFPathFinal);
                Directory.CreateDirectory(Cls_Path.ProOutputSocketPathFinal);
                Directory.CreateDirectory(Cls_Path.ProOutputSXPathFinal);
                Directory.CreateDirectory(Cls_Path.ProOutputPXPathFinal);
                Directory.CreateDirectory(Cls_Path.ProOutputFramePathFinal);
                Directory.CreateDirectory(Cls_Path.ProOutputPointTablePathFinal);
                Directory.CreateDirectory(Cls_Path.ProOutputFilePathFinal);
                Directory.CreateDirectory(Cls_Path.ProOutputDeviceArrangePathFinal);
            }
            catch (Exception)
            {
                return "OK";
            }
            return "OK";
        }


        /// <summary>
        /// Clears the same module, label and power lists as Cls_Public2.ClearOldProInfo1_Fun, plus
        /// the point table, device arrange and box lists. It leaves arrProPointList untouched.
        /// </summary>
        public static String ClearProMemory_Fun()
        {
            try
            {
                Cls_Public.arrProSafeModuleList.Clear();
                Cls_Public.arrProRelayModuleList.Clear();
                Cls_Public.arrProPlcModuleList.Clear();
                Cls_Public.arrProPSDCModuleList.Clear();
                Cls_Public.arrProPSACModuleList.Clear();
                Cls_Public.arrProQFModuleList.Clear();
                Cls_Public.arrProSocketModuleList.Clear();
                Cls_Public.arrProSXList.Clear();
                Cls_Public.arrProPXList.Clear();
                Cls_Public.arrProSRInfoList.Clear();
                Cls_Public.arrProFrameList.Clear();
                Cls_Public.arrProCoverList.Clear();
                Cls_Public.arrProPointTableCellList.Clear();
                Cls_Public.arrProPointTableRowList.Clear();
                Cls_Public.arrProDeviceArrangeList.Clear();

                Cls_Public.arrProLabeList.Clear();
                Cls_Public.arrProLabelFromPlcList.Clear();
                Cls_Public.arrProLabelFromSafeList.Clear();
                Cls_Public.arrProLabelFromRelayList.Clear();
                Cls_Public.arrProLabelFromSXList.Clear();
                Cls_Public.arrProLabelFromPXList.Clear();
                Cls_Public.arrProLabelFromPSDCList.Clear();
                Cls_Public.arrProLabelFromPSACList.Clear();
                Cls_Public.arrProLabelFromQFList.Clear();
                Cls_Public.arrProLabelFromSocketList.Clear();

                Cls_Public.arrProPowerLabelFromPlcList.Clear();
                Cls_Public.arrProPowerLabelFromSafeList.Clear();

                Cls_Public.arrProBoxList.Clear();
                Cls_Public.arrPowerList.Clear();
            }
            catch (Exception)
            {
                return "OK";
            }
            return "OK";
        }


    }
}
