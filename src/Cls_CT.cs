/*
 * Loads CT catalog data from XML into shared lists on Cls_Public. The sort index file gives one
 * folder per sort, and each folder's CTList.xml gives that sort's modules. Each module's own file
 * then fills its Info. GetCTSortList_Fun must run before GetCTInfoList_Fun, because the latter
 * walks arrCTSortList. Both loaders return early once their list holds entries, so reloading needs
 * the list cleared first.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;

namespace oneKeyOK
{
	public class Cls_CT
	{
		public string GetCTSortList_Fun()
		{
			// A list that already holds entries counts as loaded, so the sort file is read only
			// while the list is empty.
			if (Cls_Public.arrCTSortList.Count > 0) {
				return "OK";
			}
			try {
				string pathSDir = Cls_Path.CTSortListPathFinal;
				Cls_Public.arrCTSortList.Clear();
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.XmlResolver = null;
				xmlDoc.Load(pathSDir);
				XmlNodeList nodeList = xmlDoc.SelectNodes("CTSortList/CTSort");
				Cls_CTSortIndex clsA;
				// Each CTSort element becomes one sort entry. ID, MFR and Dir come from
				// attributes, which read as empty when absent, and Name comes from the element
				// text.
				foreach (XmlElement xe in nodeList) {
					clsA = new Cls_CTSortIndex();
					clsA.ID = xe.GetAttribute("ID");
					clsA.MFR = xe.GetAttribute("MFR");
					clsA.Dir = xe.GetAttribute("Dir");
					clsA.Name = xe.InnerText;
					Cls_Public.arrCTSortList.Add(clsA);
				}
			} catch (Exception exA) {
				return Cls_Public2.ExceptionHandle_Fun(exA);
			}
			return "OK";
		}
		
		/// <summary>
		/// Reads the Info of one CT from its own model file, named by File.
		/// </summary>
		public string GetInfoForCT_Fun(Cls_CTInfo CTPara)
		{
			try {
				Cls_Project clsA = new Cls_Project();
				string strPosIDPath = clsA.GetParaValue_Fun("Equip", "CTPosIDPath");
				string strHatPath = clsA.GetParaValue_Fun("Equip", "CTHatPath");
				string strPath = clsA.GetParaValue_Fun("Equip", "CTPath");
				// The path joins the base path, the Equip CTPath parameter, File and ".xml" with
				// no separator, so CTPath has to carry its own trailing separator.
				string pathSDir = Cls_Path.SysBasicPath + strPath + CTPara.File + ".xml";
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.XmlResolver = null;
				xmlDoc.Load(pathSDir);
				XmlNodeList nodeList = xmlDoc.SelectNodes("/Module/Info/*");
				// Only the SN, Name and Size children are copied and any other child is passed
				// over; if a child repeats, the last one's text wins.
				foreach (XmlNode xn in nodeList) {
					if (xn.Name == "SN") {
						CTPara.Info.SN = xn.InnerText;
					}
					if (xn.Name == "Name") {
						CTPara.Info.Name = xn.InnerText;
					}
					if (xn.Name == "Size") {
						CTPara.Info.Size = xn.InnerText;
					}
				}
			} catch (Exception exA) {
				return Cls_Public2.ExceptionHandle_Fun(exA);
			}
			return "OK";
		}
		
		/// <summary>
		/// Returns an error text when a sort folder lacks CTList.xml, clearing the modules read so
		/// far so that a later call loads again.
		/// </summary>
		public string GetCTInfoList_Fun()
		{
			try {
				if (Cls_Public.arrCTModuleList.Count > 0) {
					return "OK";
				}
				Cls_Public.arrCTModuleList.Clear();
				string pathSDir;
				XmlDocument xmlDoc;
				XmlNodeList nodeList;
				Cls_CTInfo clsB;
				// This depends on arrCTSortList being loaded already. With no sorts the loop adds
				// nothing, OK is returned and the module list stays empty.
				foreach (Cls_CTSortIndex clsA in Cls_Public.arrCTSortList) {
					pathSDir = Cls_Path.SysBasicPath + clsA.Dir + "CTList.xml";
					if (pathSDir == "") {
						return "CTList.xml路径为空！";
					}
					xmlDoc = new XmlDocument();
					xmlDoc.XmlResolver = null;
					if (!System.IO.File.Exists(pathSDir)) {
						Cls_Public.arrCTModuleList.Clear();
						return "CTList.xml路径错误！";
					}
					xmlDoc.Load(pathSDir);
					nodeList = xmlDoc.SelectNodes("CTList/CT");
					foreach (XmlNode xn in nodeList) {
						clsB = new Cls_CTInfo();
						clsB.MFR = clsA.MFR;
						clsB.Name = clsA.Name;
						clsB.Dir = clsA.Dir;
						// Every attribute read here is required. A missing one gives a null
						// attribute, reading its Value throws, and the catch returns the handler's
						// text.
						clsB.Kind = xn.Attributes["Kind"].Value;
						clsB.SN = xn.Attributes["SN"].Value;
						clsB.File = xn.Attributes["File"].Value;
						clsB.RatedV = xn.Attributes["RatedV"].Value;
						clsB.RatedC = xn.Attributes["RatedC"].Value;
						clsB.WCSA = xn.Attributes["WCSA"].Value;
						// Its return text is not checked, so a module whose model file fails to
						// load is still added with its Info left at defaults.
						GetInfoForCT_Fun(clsB);
						Cls_Public.arrCTModuleList.Add(clsB);
					}
				}
			} catch (Exception exA) {
				return Cls_Public2.ExceptionHandle_Fun(exA);
			}
			return "OK";
		}
	}
	
	[Serializable()]
	public class Cls_CTSortIndex
	{
		public string ID = "";
		public string MFR = "";
		public string Dir = "";
		public string Name = "";
	}
	
	[Serializable()]
	public class Cls_CTInfo
	{
		public string MFR = "";
		public string Name = "";
		public string Dir = "";
		public string Kind = "";
		public string SN = "";
		public string File = "";
		public string RatedV = "";
		public string RatedC = "";
		public string WCSA = "";
		
		//通用信息
		public Cls_DeviceInfo Info = new Cls_DeviceInfo();
	}
}
