/*
 * Chooses Safe modules for the point statistics by a remainder rule, turns the chosen SNs into the
 * project safe list, and binds or unbinds Safe channels on the project point list. The
 * Cls_SafeForSelect constructor loads signals and points and builds arrStatsForPoint. Run then
 * consumes the Count and MatchCount of each item and passes the accumulated SN string to
 * SGroupToProSafeListFile_Fun. Cls_SafePPL resets all Safe bindings and then gives each indexed
 * module up to FsChNum points, rewriting each bound point's LastSigID.
 */
using System;
using System.Collections;

namespace oneKeyOK
{
    //Level :2 功能聚集地

    public class Cls_SafeForSelect : Cls_Safe
    {
        public string strPresetGroup = "";
        /// <summary>
        /// Accumulates SNs across calls to Run, because Run never resets it.
        /// </summary>
        public string strCurrentGroup = "";

        public string strBestSafe = "";

        public ArrayList arrSafeListTemp = new ArrayList();
        public ArrayList arrGroupList = new ArrayList();

        public Cls_SafeForSelect()
        {
            Cls_Signal.GetSignalList_Fun();

            Cls_Point.GetProPointList_Fun();
            Cls_Public2.StatsForPointForInit_Fun();

        }

        public string Run()
        {

            try
            {
                foreach (Cls_StatsItemForPoint myStatusItem in Cls_Public.arrStatsForPoint)
                {
                    if (myStatusItem.Count == 0) { continue; }

                    arrSafeListTemp.Clear();

                    foreach (Cls_SafeInfo myObj in Cls_Public.arrSafeModuleList)
                    {
                        // Candidates are modules whose FsSig contains the signal ID and whose two
                        // channel counts are equal.
                        if (myObj.FsSig.Contains(myStatusItem.Signal.ID) && myObj.FsChNum == myObj.SsChNum)
                        { arrSafeListTemp.Add(myObj.SN); }
                    }

                    if (arrSafeListTemp.Count == 0) { continue; }


                    int n;
                    // z holds the best remainder found so far: points left after a candidate's
                    // channels. The start value of int.MaxValue lets the first positive remainder win.
                    int z = int.MaxValue;
                    // x holds the channel count of the chosen module and is added to MatchCount
                    // after each pick; like z, it keeps its value from one round to the next.
                    int x = 0;


                    while (myStatusItem.Count > myStatusItem.MatchCount)
                    {
                        strBestSafe = "";

                        foreach (string strItem in arrSafeListTemp)
                        {
                            foreach (Cls_SafeInfo myObj in Cls_Public.arrSafeModuleList)
                            {
                                if (strItem == myObj.SN)
                                {
                                    // In each round a zero remainder always wins, any overshoot
                                    // beats a positive remainder, the smallest positive wins among
                                    // positives, and the overshoot closest to zero wins among
                                    // negatives. With Count 10 and candidates A (8 channels) and B
                                    // (4 channels), round one picks A (2 against 6) and sets
                                    // MatchCount to 8. Round two gives -6 for A and then -2 for B,
                                    // so B wins and the group gains "A,B,".
                                    n = myStatusItem.Count - myStatusItem.MatchCount - myObj.FsChNum;

                                    if (n > 0 && z > 0)
                                    { if (n < z) { z = n; x = myObj.FsChNum; strBestSafe = strItem; } }

                                    if (n < 0 && z > 0) { z = n; x = myObj.FsChNum; strBestSafe = strItem; }
                                    if (n < 0 && z < 0) { if (n > z) { z = n; x = myObj.FsChNum; strBestSafe = strItem; } }
                                    if (n == 0) { z = n; x = myObj.FsChNum; strBestSafe = strItem; }

                                    break;
                                }
                            }
                        }

                        strCurrentGroup = strCurrentGroup + strBestSafe + ",";
                        myStatusItem.MatchCount = myStatusItem.MatchCount + x;


                    }



                }

                SGroupToProSafeListFile_Fun(strCurrentGroup);
            }
            catch (Exception err)
            {
                return Cls_Public2.ExceptionHandle_Fun(err);
            }


            return "OK";
        }
    }

    public class Cls_SafePPL : Cls_Safe
    {

        public Cls_SafePPL()
        {
        }

        public string SafeIntoPPL_Fun()
        {
            try
            {
                // SafeOutPPL_Fun reloads the points from file and clears earlier bindings first,
                // so repeated calls do not pile up bindings.
                SafeOutPPL_Fun();

                if (Cls_Public.arrProSafeModuleList.Count > 0)
                {
                    foreach (Cls_ProSafeIndex ClsPara in Cls_Public.arrProSafeModuleList)
                    {
                        Cls_SafeInfo myObj = new Cls_SafeInfo();
                        GetSafeInfo_Fun(ClsPara, myObj);

                        // Each module takes up to FsChNum points, one per channel. Channel i+1
                        // goes to the first unbound point whose LastSigID is contained in FsSig,
                        // so FsChNum 2 gives PosID.Ch1 and PosID.Ch2.
                        for (int i = 0; i < myObj.FsChNum; i++)
                        {

                            foreach (Cls_PointInfo myPoint in Cls_Public.arrProPointList)
                            {
                                if (myObj.FsSig.Contains(myPoint.LastSigID) && myPoint.Safe_Ch == "")
                                {
                                    myPoint.Safe_Ch = ClsPara.PosID + ".Ch" + (i + 1).ToString();
                                    string[] lstG = myObj.SsSig.Split('/');
                                    // Split always returns at least one part, so LastSigID becomes
                                    // the text before the first '/': SsSig "S1/S2" gives "S1", and
                                    // an empty SsSig gives "".
                                    if(lstG.Length>0) { myPoint.LastSigID = lstG[0]; }
                                    
                                    break;
                                }
                            }
                        }

                    }
                    Cls_Point.CreateMassPoint_Fun(Cls_Public.arrProPointList);

                }

                Cls_Point.SetPointType_Fun();

            }

            catch (Exception err)
            {
                return Cls_Public2.ExceptionHandle_Fun(err);
            }

            return "OK";
        }


        public string SafeOutPPL_Fun()
        {
            try
            {
                Cls_Point.GetProPointList_Fun();
                foreach (Cls_PointInfo myPoint in Cls_Public.arrProPointList)
                {
                    myPoint.Safe_Ch = "";
                    myPoint.Plc_Ch = "";
                    myPoint.SX = "";
                    myPoint.Type = myPoint.Type.Replace(":Safe", "");
                    myPoint.Type = myPoint.Type.Replace(":Plc", "");
                    // Restores LastSigID from InitSigID, undoing the rewrite made when the point
                    // was bound.
                    myPoint.LastSigID=myPoint.InitSigID;
                }

                Cls_Point.CreateMassPoint_Fun(Cls_Public.arrProPointList);
            }

            catch (Exception err)
            {
                return Cls_Public2.ExceptionHandle_Fun(err);
            }

            return "OK";
        }

    }

}
