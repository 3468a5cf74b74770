/*
 * Reads cabinet catalog XML into shared Cls_Public lists and looks up single cabinets by SN. The
 * sort index and the cabinet list are cleared and read again on every call. GetCabinetInfo_Fun
 * reads the list file directly instead of the loaded list and fills an object the caller supplies.
 * Each method returns "OK" or the exception handler's text.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;

namespace oneKeyOK
{
	public class Cls_Cabinet
	{
		public string GetCabinetSortList_Fun()
		{
			// Unlike the CT and socket sort loaders there is no early return for a filled list, so
			// each call clears the list and reads the file again.
			try {
				string pathSDir = Cls_Path.CabinetSortListPathFinal;
				Cls_Public.arrCabinetSortList.Clear();
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.XmlResolver = null;
				xmlDoc.Load(pathSDir);
				XmlNodeList nodeList = xmlDoc.SelectNodes("CabinetSortList/CabinetSort");
				Cls_CabinetSortIndex clsA;
				foreach (XmlElement xe in nodeList) {
					clsA = new Cls_CabinetSortIndex();
					clsA.ID = xe.GetAttribute("ID");
					clsA.MFR = xe.GetAttribute("MFR");
					clsA.Dir = xe.GetAttribute("Dir");
					clsA.Name = xe.InnerText;
					Cls_Public.arrCabinetSortList.Add(clsA);
				}
			} catch (Exception exA) {
				return Cls_Public2.ExceptionHandle_Fun(exA);
			}
			return "OK";
		}
		
		public string GetCabinetList_Fun()
		{
			try {
				Cls_Project clsA = new Cls_Project();
				string strPath = clsA.GetParaValue_Fun("Equip", "CabinetPath");
				string pathSDir = Cls_Path.SysBasicPath + strPath + "CabinetList.xml";
				if (pathSDir == "") {
					return "CabinetList.xml路径为空！";
				}
				// The list is cleared before the existence check, so a missing file leaves it
				// empty rather than holding the earlier contents.
				Cls_Public.arrCabinetModuleList.Clear();
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.XmlResolver = null;
				if (!System.IO.File.Exists(pathSDir)) {
					return "CabinetList.xml路径错误！";
				}
				xmlDoc.Load(pathSDir);
				Cls_Public.strMsg3 = "";
				XmlNodeList nodeList = xmlDoc.SelectNodes("CabinetList/Cabinet");
				Cls_CabinetInfo clsB;
				foreach (XmlNode xn in nodeList) {
					clsB = new Cls_CabinetInfo();
					// Kind, SN, File and Size are all required attributes. A missing one throws,
					// the catch returns the handler's text, and the cabinets read before it stay
					// in the list.
					clsB.Kind = xn.Attributes["Kind"].Value;
					clsB.SN = xn.Attributes["SN"].Value;
					clsB.File = xn.Attributes["File"].Value;
					clsB.Size = xn.Attributes["Size"].Value;
					Cls_Public.arrCabinetModuleList.Add(clsB);
				}
			} catch (Exception exA) {
				return Cls_Public2.ExceptionHandle_Fun(exA);
			}
			return "OK";
		}
		
		public string GetCabinetInfo_Fun(Cls_ProCabinetIndex ClsPara1, Cls_CabinetInfo ClsPara2)
		{
			try {
				string pathSDir = Cls_Path.SysBasicPath + ClsPara1.Path + "CabinetList.xml";
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.XmlResolver = null;
				xmlDoc.Load(pathSDir);
				XmlNode xn = null;
				// The first Cabinet whose SN attribute equals ClsPara1.SN is used. If none
				// matches, xn stays null, the attribute read below throws, and the catch returns
				// the handler's text with ClsPara2 unchanged.
				foreach (XmlNode xnItem in xmlDoc.SelectNodes("CabinetList/Cabinet")) {
					XmlAttribute attrSN = xnItem.Attributes["SN"];
					if (attrSN != null && attrSN.Value == ClsPara1.SN) {
						xn = xnItem;
						break;
					}
				}
				ClsPara2.Kind = xn.Attributes["Kind"].Value;
				ClsPara2.SN = xn.Attributes["SN"].Value;
				ClsPara2.File = xn.Attributes["File"].Value;
				ClsPara2.Size = xn.Attributes["Size"].Value;
			} catch (Exception exA) {
				return Cls_Public2.ExceptionHandle_Fun(exA);
			}
			return "OK";
		}
	}
	
	[Serializable()]
	public class Cls_CabinetSortIndex
	{
		public string ID = "";
		public string MFR = "";
		public string Dir = "";
		public string Name = "";
	}
	
	
	[Serializable()]
	public class Cls_ProCabinetIndex
	{
		public string Kind = "";
		public string MFR = "";
		public string Sort = "";
		public string Path = "";
		public string SN = "";
		public string File = "";
		public string PosID = "";
	}
	
	[Serializable()]
	public class Cls_CabinetInfo
	{
		public string Kind = "";
		public string SN = "";
		public string File = "";
		public string Size = "";
	}

}
