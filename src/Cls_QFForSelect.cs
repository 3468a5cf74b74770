/*
 * Picks one breaker for each cabinet box from the catalogue and records the choices as the project
 * breaker list. For each box in arrProBoxList it takes the catalogue entry whose rated power,
 * RatedV times RatedC, covers the box's PC_All with the smallest surplus. Each choice becomes a
 * Cls_ProQFIndex with PosID "$QF$n", numbered in the order added. ProQFList.xml is rewritten from
 * this list only when the list-output flag is "1". The box list and the catalogue must be loaded
 * beforehand.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace oneKeyOK
{
    public class Cls_QFForSelect : Cls_QF
    {
        public Cls_QFForSelect()
        {

        }
        public string Run()
        {
            try
            {
                Cls_Public.arrProQFModuleList.Clear();

                foreach (Cls_BoxInfo C1 in Cls_Public.arrProBoxList)
                {

                    string strQFSelected = "";
                    // Any margin that covers the demand can be selected.
                    float minPSurplus = float.MaxValue;
                    float PSurplus = 0;
                    int num = 0;

                    foreach (Cls_QFInfo C2 in Cls_Public.arrQFModuleList)
                    {

                        // The unit letters are stripped before parsing, so "380V" and "16A" give
                        // 380 × 16 = 6080.
                        float RatedV = Convert.ToSingle(C2.RatedV.Replace("V", ""));
                        float RatedC = Convert.ToSingle(C2.RatedC.Replace("A", ""));
                        float PRated = RatedV * RatedC;

                        if (PRated<C1.PCS_All.PC_All)
                        {
                            continue;
                        }
                        else
                        {
                            PSurplus = PRated - C1.PCS_All.PC_All;
                            // The strict comparison keeps the first of several equal surpluses.
                            // For a demand of 5000, ratings of 6080 and 7600 leave surpluses of
                            // 1080 and 2600, so the 6080 entry is chosen. A box that no rating
                            // covers gets no breaker.
                            if (PSurplus < minPSurplus)
                            {
                                minPSurplus = PSurplus;
                                strQFSelected = C2.SN;
                            }

                        }


                    }

                    if (strQFSelected != "")
                    {
                        Cls_Project C3 = new Cls_Project();

                        string QFMFR = C3.GetParaValue_Fun("Equip", "QFMFR");
                        string QFSort = C3.GetParaValue_Fun("Equip", "QFSort");
                        string QFPath = C3.GetParaValue_Fun("Equip", "QFPath");

                        Cls_QFInfo C4 = new Cls_QFInfo();
                        GetQFInfo_Fun(strQFSelected, C4);

                        Cls_ProQFIndex TempPara = new Cls_ProQFIndex();
                        TempPara.Kind = C4.Kind;
                     
                        
                        TempPara.MFR = QFMFR;
                        TempPara.Sort = QFSort;
                        TempPara.Path = QFPath;
                        // Boxes without a breaker are not counted, so the PosIDs stay consecutive:
                        // $QF$1, $QF$2 and so on.
                        num = Cls_Public.arrProQFModuleList.Count + 1;

                        TempPara.PosID = "$QF$" + num.ToString(); ;
                        TempPara.RackID = C1.RackID;
                        TempPara.SN = C4.SN;
                        TempPara.File = C4.File;
                        Cls_Public.arrProQFModuleList.Add(TempPara);
                    }

                }

                string strTemp = Cls_Path.ProQFListPathFinal;
                if (File.Exists(strTemp))
                {
                    // The old file is deleted whatever the flag is, so with the flag at "0" no
                    // ProQFList.xml remains.
                    File.Delete(strTemp);
                }
                if (Cls_ProjectPara.ProgramControl_ListFileOutputFlag == "1")
                {
                    CreateProQFList_Fun();
                }


            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return "OK";
        }


    }
}
