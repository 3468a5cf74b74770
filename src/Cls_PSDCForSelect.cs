/*
 * Picks PSDC modules for each box in arrProBoxList. SelectList_Fun builds candidate groups keyed
 * by the output voltages a box needs. SelectBest_Fun then keeps the candidate in each group with
 * the least spare current and appends it to arrProPSDCModuleList with a running PosID.
 * PSDCItemList is the state shared by these two steps, and Run clears it before each box.
 */
using System;
using System.Windows.Forms;

namespace oneKeyOK
{
	public class Cls_PSDCForSelect : Cls_PSDC
	{
		public string SelectList_Fun(float fSortV, string strDCxV)
		{
			try {
				// A value below 0.3 adds no candidate group, so SelectBest_Fun then finds nothing
				// to pick for this voltage.
				if (fSortV < 0.300f) {
					return "OK";
				}
				string strFlagOk = "0";
				Cls_PSDCSelectItem clsDebugA;
				Cls_PSDCInfo clsB;
				// This first tries to fold the voltage into an existing group. The group keeps the
				// modules whose Out contains strDCxV as a substring, and its Signal grows, for
				// example to "DC5V/DC24V".
				foreach (Cls_PSDCSelectItem clsDebugB in PSDCItemList) {
					clsDebugA = new Cls_PSDCSelectItem();
					clsDebugA.Signal = clsDebugB.Signal + "/" + strDCxV;
					foreach (string PSDC in clsDebugB.PSDCList) {
						clsB = new Cls_PSDCInfo();
						GetPSDCInfo_Fun(PSDC, clsB);
						if (clsB.Out.Contains(strDCxV)) {
							clsDebugA.PSDCList.Add(PSDC);
						}
					}
					if (clsDebugA.PSDCList.Count > 0) {
						PSDCItemList.Remove(clsDebugB);
						PSDCItemList.Add(clsDebugA);
						strFlagOk = "1";
						// The loop stops right after swapping the group, so it never goes on over
						// the changed list and at most one group is extended.
						break;
					}
				}
				if (strFlagOk == "1") {
					return "OK";
				}
				Cls_PSDCSelectItem clsDebugC = new Cls_PSDCSelectItem();
				clsDebugC.Signal = strDCxV;
				// When no group can take the voltage, a new group lists every loaded module whose
				// Out contains it. The group is added even when empty, and then nothing is picked
				// for it.
				foreach (Cls_PSDCInfo clsD in Cls_Public.arrPSDCModuleList) {
					if (clsD.Out.Contains(strDCxV)) {
						clsDebugC.PSDCList.Add(clsD.SN);
					}
				}
				PSDCItemList.Add(clsDebugC);
			} catch (Exception exA) {
				return Cls_Public2.ExceptionHandle_Fun(exA);
			}
			return "OK";
		}
		public string SelectBest_Fun(string rackID)
		{
			try {
				int intNum = 0;
				string strA;
				string strFlagOut;
				float sinTemp;
				float sinValue;
				Cls_PSDCInfo clsDebugC;
				string[] strDebugA;
				string[] strDebugB;
				string[] strDebugC;
				int iLoop1;
				float dCSet;
				int iLoop2;
				float dCNow;
				Cls_Project clsA;
				string strMFR;
				string strSort;
				string strPath;
				Cls_ProPSDCIndex clsDebugD;
				foreach (Cls_PSDCSelectItem clsDebugE in PSDCItemList) {
					strA = "";
					strFlagOut = "0";
					sinTemp = 1000;
					sinValue = 0;
					foreach (string PSDC in clsDebugE.PSDCList) {
						sinValue = 0;
						strFlagOut = "0";
						clsDebugC = new Cls_PSDCInfo();
						GetPSDCInfo_Fun(PSDC, clsDebugC);
						strDebugA = clsDebugC.Out.Split('/');
						strDebugB = clsDebugC.LimitC.Split('/');
						strDebugC = clsDebugE.Signal.Split('/');
						// The score is the sum of all LimitC values minus the loads on the outputs
						// named in Signal, with Out and LimitC matched by position. Example: Out
						// "DC24V/DC12V", LimitC "5A/3A", Signal "DC24V" and a DC24V load of 4 give
						// 5+3-4=4. A load above its limit rules the module out, and the lowest
						// score wins.
						for (iLoop1 = 0; iLoop1 <= strDebugA.Length - 1; iLoop1++) {
							dCSet = Convert.ToSingle(strDebugB[iLoop1].Replace("A", ""));
							sinValue += dCSet;
							for (iLoop2 = 0; iLoop2 <= strDebugC.Length - 1; iLoop2++) {
								if (strDebugA[iLoop1] == strDebugC[iLoop2]) {
									dCNow = Convert.ToSingle(GetValueC_Fun(strDebugA[iLoop1]));
									if (dCNow > dCSet) {
										strFlagOut = "1";
									}
									sinValue -= dCNow;
								}
							}
						}
						if (strFlagOut == "1") {
						} else if (sinValue < sinTemp) {
							sinTemp = sinValue;
							strA = PSDC;
						}
					}
					if (strA != "") {
						clsA = new Cls_Project();
						strMFR = clsA.GetParaValue_Fun("Equip", "PSDCMFR");
						strSort = clsA.GetParaValue_Fun("Equip", "PSDCSort");
						strPath = clsA.GetParaValue_Fun("Equip", "PSDCPath");
						clsDebugC = new Cls_PSDCInfo();
						GetPSDCInfo_Fun(strA, clsDebugC);
						clsDebugD = new Cls_ProPSDCIndex();
						clsDebugD.Kind = clsDebugC.Kind;
						clsDebugD.MFR = strMFR;
						clsDebugD.Sort = strSort;
						clsDebugD.Path = strPath;
						clsDebugD.Signal = clsDebugE.Signal;
						// The PosID number follows the count of the shared list across all boxes,
						// so the third module selected gets "$PSDC$3".
						intNum = Cls_Public.arrProPSDCModuleList.Count + 1;
						clsDebugD.PosID = "$PSDC$" + intNum.ToString();
						clsDebugD.RackID = rackID;
						clsDebugD.SN = clsDebugC.SN;
						clsDebugD.File = clsDebugC.File;
						clsDebugD.RackID = rackID;
						Cls_Public.arrProPSDCModuleList.Add(clsDebugD);
					}
				}
			} catch (Exception exA) {
				return Cls_Public2.ExceptionHandle_Fun(exA);
			}
			return "OK";
		}
		public string Run()
		{
			try {
				Cls_Public.arrProPSDCModuleList.Clear();
				foreach (Cls_BoxInfo clsDebugA in Cls_Public.arrProBoxList) {
					PSDCItemList.Clear();
					string strRet = SelectList_Fun(clsDebugA.PCS_All.PC_DC24V, "DC24V");
					if (strRet != "OK") {
						return strRet;
					}
					strRet = SelectBest_Fun(clsDebugA.RackID);
					if (strRet != "OK") {
						return strRet;
					}
				}
				// The old list file is removed whether or not a new one is written, so with the
				// output flag off no earlier file is left behind.
				string pathSDir = Cls_Path.ProPSDCListPathFinal;
				if (System.IO.File.Exists(pathSDir)) {
					System.IO.File.Delete(pathSDir);
				}
				if (Cls_ProjectPara.ProgramControl_ListFileOutputFlag == "1") {
					CreateProPSDCList_Fun();
				}
			} catch (Exception exA) {
				return Cls_Public2.ExceptionHandle_Fun(exA);
			}
			return "OK";
		}
	}
}
