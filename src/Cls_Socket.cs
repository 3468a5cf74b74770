/*
 * Loads socket catalog XML into shared Cls_Public lists and looks up sockets by SN. It also
 * writes, reads back and copies the project's chosen sockets. The flow is: load sorts and modules,
 * let a selector fill arrProSocketModuleList, and write that list with CreateProSocketList_Fun.
 * CreateAllPorjectSocket_Fun then copies each chosen model file to the output folder, named by its
 * PosID. Most methods return "OK" or the exception handler's text, while GetSocketInfo_Fun returns
 * a found flag instead.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;

namespace oneKeyOK
{
	public class Cls_Socket
	{
		public string GetSocketSortList_Fun()
		{
			// A list that already holds entries is returned as loaded without reading the file
			// again.
			if (Cls_Public.arrSocketSortList.Count > 0) {
				return "OK";
			}
			try {
				string pathSDir = Cls_Path.SocketSortListPathFinal;
				Cls_Public.arrSocketSortList.Clear();
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.XmlResolver = null;
				xmlDoc.Load(pathSDir);
				XmlNodeList nodeList = xmlDoc.SelectNodes("SocketSortList/SocketSort");
				Cls_SocketSortIndex clsA;
				foreach (XmlElement xe in nodeList) {
					clsA = new Cls_SocketSortIndex();
					clsA.ID = xe.GetAttribute("ID");
					clsA.MFR = xe.GetAttribute("MFR");
					clsA.Dir = xe.GetAttribute("Dir");
					clsA.Name = xe.InnerText;
					Cls_Public.arrSocketSortList.Add(clsA);
				}
			} catch (Exception exA) {
				return Cls_Public2.ExceptionHandle_Fun(exA);
			}
			return "OK";
		}
		
		public string GetInfoForSocket_Fun(Cls_SocketInfo SocketPara)
		{
			try {
				Cls_Project clsA = new Cls_Project();
				string strPath = clsA.GetParaValue_Fun("Equip", "SocketPath");
				string pathSDir = Cls_Path.SysBasicPath + strPath + SocketPara.File + ".xml";
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.XmlResolver = null;
				xmlDoc.Load(pathSDir);
				XmlNodeList nodeList = xmlDoc.SelectNodes("/Module/Info/*");
				// Five Info children are copied by name and any others are ignored.
				foreach (XmlNode xn in nodeList) {
					if (xn.Name == "PosID") {
						SocketPara.Info.PosID = xn.InnerText;
					}
					if (xn.Name == "SN") {
						SocketPara.Info.SN = xn.InnerText;
					}
					if (xn.Name == "Name") {
						SocketPara.Info.Name = xn.InnerText;
					}
					if (xn.Name == "Size") {
						SocketPara.Info.Size = xn.InnerText;
					}
					if (xn.Name == "DrawingSize") {
						SocketPara.Info.DrawingSize = xn.InnerText;
					}
				}
			} catch (Exception exA) {
				return Cls_Public2.ExceptionHandle_Fun(exA);
			}
			return "OK";
		}
		
		public string GetSocketInfoList_Fun(string strPath1)
		{
			try {
				string pathSDir = Cls_Path.SysBasicPath + strPath1 + "SocketList.xml";
				if (pathSDir == "") {
					return "SocketList.xml路径为空！";
				}
				// The list is cleared before the existence check, so a missing file leaves the
				// module list empty.
				Cls_Public.arrSocketModuleList.Clear();
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.XmlResolver = null;
				if (!System.IO.File.Exists(pathSDir)) {
					return "SocketList.xml路径错误！";
				}
				xmlDoc.Load(pathSDir);
				XmlNodeList nodeList = xmlDoc.SelectNodes("SocketList/Socket");
				Cls_SocketInfo clsB;
				foreach (XmlNode xn in nodeList) {
					clsB = new Cls_SocketInfo();
					clsB.Kind = xn.Attributes["Kind"].Value;
					clsB.SN = xn.Attributes["SN"].Value;
					clsB.File = xn.Attributes["File"].Value;
					clsB.RatedV = xn.Attributes["RatedV"].Value;
					clsB.RatedC = xn.Attributes["RatedC"].Value;
					// Its return text is not checked, so a socket whose model file fails to load
					// is still listed with default Info.
					GetInfoForSocket_Fun(clsB);
					Cls_Public.arrSocketModuleList.Add(clsB);
				}
			} catch (Exception exA) {
				return Cls_Public2.ExceptionHandle_Fun(exA);
			}
			return "OK";
		}
		
		public string CreateProSocketList_Fun()
		{
			string pathSDir = Cls_Path.ProSocketListPathFinal;
			try {
				// Entries are appended to whatever the file already holds, which is why the
				// selector deletes the file before calling this.
				if (!System.IO.File.Exists(pathSDir)) {
					Cls_XML.CreateXML_Fun(pathSDir, "SocketList");
				}
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.XmlResolver = null;
				xmlDoc.Load(pathSDir);
				XmlElement xeRoot = xmlDoc.DocumentElement;
				XmlElement xeSocket;
				foreach (Cls_ProSocketIndex clsA in Cls_Public.arrProSocketModuleList) {
					xeSocket = xmlDoc.CreateElement("element", "Socket", "");
					xeSocket.SetAttribute("Kind", clsA.Kind);
					xeSocket.SetAttribute("MFR", clsA.MFR);
					xeSocket.SetAttribute("Sort", clsA.Sort);
					xeSocket.SetAttribute("Path", clsA.Path);
					xeSocket.SetAttribute("PosID", clsA.PosID);
					xeSocket.SetAttribute("RackID", clsA.RackID);
					xeSocket.SetAttribute("SN", clsA.SN);
					// The model file name is stored as the element text, and GetProSocketList_Fun
					// reads it back into File.
					xeSocket.InnerText = clsA.File;
					xeRoot.AppendChild(xeSocket);
				}
				xmlDoc.Save(pathSDir);
			} catch (Exception exA) {
				return Cls_Public2.ExceptionHandle_Fun(exA);
			}
			return "OK";
		}
		
		/// <summary>
		/// Returns "1" when a module with the SN is found and "0" when none is, unless an exception
		/// occurs. Only the five flat fields are copied, not Info. It searches arrSocketModuleList,
		/// so GetSocketInfoList_Fun must have run first.
		/// </summary>
		public string GetSocketInfo_Fun(string strSN, Cls_SocketInfo ClsPara)
		{
			string strFlag = "0";
			try {
				foreach (Cls_SocketInfo clsA in Cls_Public.arrSocketModuleList) {
					if (clsA.SN == strSN) {
						ClsPara.Kind = clsA.Kind;
						ClsPara.SN = clsA.SN;
						ClsPara.File = clsA.File;
						ClsPara.RatedV = clsA.RatedV;
						ClsPara.RatedC = clsA.RatedC;
						strFlag = "1";
						break;
					}
				}
			} catch (Exception exA) {
				return Cls_Public2.ExceptionHandle_Fun(exA);
			}
			return strFlag;
		}
		
		public Cls_SocketInfo GetSocketInfoOnSN_Fun(string strSN)
		{
			Cls_SocketInfo clsResult = new Cls_SocketInfo();
			if (Cls_Public.arrSocketModuleList.Count > 0) {
				// There is no break, so with duplicate SNs the last match is cloned. With no
				// match, an empty new object is returned.
				foreach (Cls_SocketInfo clsA in Cls_Public.arrSocketModuleList) {
					if (clsA.SN == strSN) {
						clsResult = (Cls_SocketInfo)Cls_Public2.Clone_Fun(clsA);
					}
				}
			}
			return clsResult;
		}
		
		public string GetProSocketList_Fun()
		{
			try {
				// With list output off, the list is neither cleared nor read. With output on but
				// no file present, the list is cleared and OK is still returned.
				if (Cls_ProjectPara.ProgramControl_ListFileOutputFlag == "0") {
					return "OK";
				}
				string pathSDir = Cls_Path.ProSocketListPathFinal;
				Cls_Public.arrProSocketModuleList.Clear();
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.XmlResolver = null;
				if (!System.IO.File.Exists(pathSDir)) {
					return "OK";
				}
				xmlDoc.Load(pathSDir);
				XmlNodeList nodeList = xmlDoc.SelectNodes("SocketList/Socket");
				Cls_ProSocketIndex clsA;
				foreach (XmlElement xe in nodeList) {
					clsA = new Cls_ProSocketIndex();
					clsA.Kind = xe.GetAttribute("Kind");
					clsA.MFR = xe.GetAttribute("MFR");
					clsA.Sort = xe.GetAttribute("Sort");
					clsA.Path = xe.GetAttribute("Path");
					clsA.PosID = xe.GetAttribute("PosID");
					clsA.RackID = xe.GetAttribute("RackID");
					clsA.SN = xe.GetAttribute("SN");
					clsA.File = xe.InnerText;
					Cls_Public.arrProSocketModuleList.Add(clsA);
				}
			} catch (Exception exA) {
				return Cls_Public2.ExceptionHandle_Fun(exA);
			}
			return "OK";
		}
		
		public string CreateAllPorjectSocket_Fun()
		{
			try {
				string pathSource;
				string pathTarget;
				bool blnOverwrite;
				foreach (Cls_ProSocketIndex clsA in Cls_Public.arrProSocketModuleList) {
					// Unlike the loaders, a backslash goes between Path and File here. Existing
					// targets are overwritten, and the first failed copy stops the rest.
					pathSource = Cls_Path.SysBasicPath + clsA.Path + "\\" + clsA.File + ".xml";
					pathTarget = Cls_Path.ProOutputSocketPathFinal + clsA.PosID + ".xml";
					blnOverwrite = true;
					System.IO.File.Copy(pathSource, pathTarget, blnOverwrite);
				}
			} catch (Exception exA) {
				return Cls_Public2.ExceptionHandle_Fun(exA);
			}
			return "OK";
		}
	}
	
	[Serializable()]
	public class Cls_SocketSortIndex
	{
		public string ID = "";
		public string MFR = "";
		public string Dir = "";
		public string Name = "";
	}
	
	[Serializable()]
	public class Cls_SocketInfo
	{
		public string Kind = "";
		public string SN = "";
		public string File = "";
		public string RatedV = "";
		public string RatedC = "";
		//通用信息
		public Cls_DeviceInfo Info = new Cls_DeviceInfo();
	}
	
	[Serializable()]
	public class Cls_ProSocketIndex
	{
		public string Kind = "";
		public string MFR = "";
		public string Sort = "";
		public string Path = "";
		public string SN = "";
		public string File = "";
		public string PosID = "";
		public string RackID = "";
	}
}
