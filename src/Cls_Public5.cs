/*
 * Post-processes generated project output and fills in rack assignments. ModifySpecialSymbol_Fun
 * rewrites a file using a regular-expression replacement. ModifySpecialSymbolForFrame_Fun uses it
 * to put the project's user info and each frame's order and description into the generated frame
 * XML files. Cls_RackIDToProRelayList and Cls_RackIDToProSafeList walk the project point list and
 * give matching relay or safe modules that point's RackID, then optionally write the module index
 * file. Cls_PosXYForCover.Run returns 'OK' without changing anything.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Text.RegularExpressions;


namespace oneKeyOK
{
    public static class Cls_Public5
    {

        public static String ModifySpecialSymbol_Fun(String strFilePath, String beforeStr, String afterStr)
        {
            try
            {
                // A missing file is not an error; the call just returns 'OK'.
                if (File.Exists(strFilePath))
                {
                    String readText = File.ReadAllText(strFilePath);
                    // beforeStr is a regular-expression pattern and afterStr a replacement
                    // pattern. So '$' sequences in afterStr act as substitutions, and characters
                    // such as '.' or '(' in beforeStr are pattern syntax. The whole file is read
                    // into memory and rewritten even when nothing matches.
                    readText = Regex.Replace(readText, beforeStr, afterStr);
                    File.WriteAllText(strFilePath, readText);
                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return "OK";
        }




        public static String ModifySpecialSymbolForFrame_Fun()
        {
            try
            {
                Cls_Project cp1 = new Cls_Project();
                // These values come from the project's 'UserInfo' parameters and are read once for
                // all frames.
                String a1 = cp1.GetParaValue_Fun("UserInfo", "Company");
                String a2 = cp1.GetParaValue_Fun("UserInfo", "Author");
                String a3 = cp1.GetParaValue_Fun("UserInfo", "Name");
                String a4 = cp1.GetParaValue_Fun("UserInfo", "Time");
                String a5 = cp1.GetParaValue_Fun("UserInfo", "Tel");

                Cls_Frame frame1 = new Cls_Frame();
                frame1.GetProFrameList_Fun();
                
                String strFilePath;
                foreach (Cls_ProFrameIndex proFrameIndex in Cls_Public.arrProFrameList)
                {
                    // The output folder path is joined by plain concatenation, so it must already
                    // end with a separator. Frames without a generated file are skipped.
                    strFilePath = Cls_Path.ProOutputFramePathFinal + proFrameIndex.FileName + ".xml";
                    if (!File.Exists(strFilePath))
                    {
                        continue;
                    }

                    // Each placeholder is a separate read-and-rewrite of the file, seven per
                    // frame. The placeholders contain no regex metacharacters, so they match
                    // literally.
                    Cls_Public5.ModifySpecialSymbol_Fun(strFilePath, "#DepartName#", a1);
                    Cls_Public5.ModifySpecialSymbol_Fun(strFilePath, "#Author#", a2);
                    Cls_Public5.ModifySpecialSymbol_Fun(strFilePath, "#ProName#", a3);
                    Cls_Public5.ModifySpecialSymbol_Fun(strFilePath, "#ProTime#", a4);
                    Cls_Public5.ModifySpecialSymbol_Fun(strFilePath, "#Tel#", a5);
                    Cls_Public5.ModifySpecialSymbol_Fun(strFilePath, "#PicNo#", proFrameIndex.Order);
                    Cls_Public5.ModifySpecialSymbol_Fun(strFilePath, "#Desc#", proFrameIndex.Desc);
                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return "OK";
        }
    }


    public class Cls_RackIDToProRelayList
    {
        public Cls_RackIDToProRelayList()
        {
        }

        public String Run()
        {
            try
            {
                String strCh;
                string[] arr1;
                foreach (Cls_PointInfo pointInfo in Cls_Public.arrProPointList)
                {
                    // Points with no relay channel are skipped. For the others, the part before
                    // the first '.' is the relay module's PosID; for example, 'K2.CH01' targets
                    // PosID 'K2'.
                    if (pointInfo.Relay_Ch == "")
                    {
                        continue;
                    }

                    strCh = pointInfo.Relay_Ch;
                    arr1 = strCh.Split('.');
                    if (arr1.Length == 0)
                    {
                        continue;
                    }

                    foreach (Cls_ProRelayIndex proRelay in Cls_Public.arrProRelayModuleList)
                    {
                        // Every module with that PosID gets the point's RackID. A later point with
                        // the same PosID overwrites an earlier one, so the last point in list
                        // order wins.
                        if (proRelay.PosID == arr1[0])
                        {
                            proRelay.RackID = pointInfo.RackID;
                        }
                    }

                }


                // The index file is rewritten only when the project's list-output flag is '1';
                // otherwise the RackIDs change in memory only.
                if (Cls_ProjectPara.ProgramControl_ListFileOutputFlag == "1")
                {
                    Cls_Relay r1 = new Cls_Relay();
                    r1.CreateProRelayIndex2_Fun(Cls_Public.arrProRelayModuleList);
                }


            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return "OK";
        }
    }


    public class Cls_RackIDToProSafeList
    {
        public Cls_RackIDToProSafeList()
        {
        }

        public String Run()
        {
            try
            {
                String strCh;
                string[] arr1;
                foreach (Cls_PointInfo pointInfo in Cls_Public.arrProPointList)
                {
                    // Same mapping as the relay version, using Safe_Ch and the safe module list;
                    // the last matching point in list order sets each module's RackID.
                    if (pointInfo.Safe_Ch == "")
                    {
                        continue;
                    }

                    strCh = pointInfo.Safe_Ch;
                    arr1 = strCh.Split('.');
                    if (arr1.Length == 0)
                    {
                        continue;
                    }

                    foreach (Cls_ProSafeIndex proSafe in Cls_Public.arrProSafeModuleList)
                    {
                        if (proSafe.PosID == arr1[0])
                        {
                            proSafe.RackID = pointInfo.RackID;
                        }
                    }

                }

                // As with relays, the safe index file is written only when the list-output flag is
                // '1'.
                if (Cls_ProjectPara.ProgramControl_ListFileOutputFlag == "1")
                {
                    Cls_Safe s1 = new Cls_Safe();
                    s1.CreateProSafeIndex2_Fun(Cls_Public.arrProSafeModuleList);
                }



            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return "OK";
        }
    }


    public class Cls_PosXYForCover
    {
        public Cls_PosXYForCover()
        {
        }

        public String Run()
        {
            String strR = "OK";
            try
            {

            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return strR;
        }
    }

}
