/*
 * Gives every box in arrProBoxList one socket of the SN set in the Equip parameters, then replaces
 * the project socket list file. arrSocketModuleList must already be loaded so that
 * GetSocketInfo_Fun can find the SN.
 */
using System;
using System.Windows.Forms;

namespace oneKeyOK
{
	public class Cls_SocketForSelect : Cls_Socket
	{
		public string Run()
		{
			try {
				Cls_Public.arrProSocketModuleList.Clear();
				string strA = "";
				int intNum = 0;;
				Cls_Project clsA = new Cls_Project();
				string strMFRForSocket = clsA.GetParaValue_Fun("Equip", "SocketMFR");
				string strSortForSocket = clsA.GetParaValue_Fun("Equip", "SocketSort");
				string strSNForSocket = clsA.GetParaValue_Fun("Equip", "SocketSN");
				string strPathForSocket = clsA.GetParaValue_Fun("Equip", "SocketPath");
				Cls_SocketInfo clsDebuA;
				Cls_ProSocketIndex clsB;
				foreach (Cls_BoxInfo clsDebugA in Cls_Public.arrProBoxList) {
					strA = strSNForSocket;
					clsDebuA = new Cls_SocketInfo();
					// The found flag is not checked, so an unknown SN leaves Kind, SN and File
					// empty in the entry.
					GetSocketInfo_Fun(strA, clsDebuA);
					clsB = new Cls_ProSocketIndex();
					clsB.Kind = clsDebuA.Kind;
					clsB.MFR = strMFRForSocket;
					clsB.Sort = strSortForSocket;
					clsB.Path = strPathForSocket;
					intNum = Cls_Public.arrProSocketModuleList.Count + 1;
					// Numbering follows the list count, so boxes get "$Socket$1", "$Socket$2" and
					// so on in box order.
					clsB.PosID = "$Socket$" + intNum.ToString();
					clsB.RackID = clsDebugA.RackID;
					clsB.SN = clsDebuA.SN;
					clsB.File = clsDebuA.File;
					Cls_Public.arrProSocketModuleList.Add(clsB);
				}
				string pathSDir = Cls_Path.ProSocketListPathFinal;
				// The old file is deleted because CreateProSocketList_Fun appends to an existing
				// file.
				if (System.IO.File.Exists(pathSDir)) {
					System.IO.File.Delete(pathSDir);
				}
				if (Cls_ProjectPara.ProgramControl_ListFileOutputFlag == "1") {
					CreateProSocketList_Fun();
				}
			} catch (Exception exA) {
				return Cls_Public2.ExceptionHandle_Fun(exA);
			}
			return "OK";
		}
	}
}
