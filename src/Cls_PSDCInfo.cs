/*
 * Data holders for the PSDC catalog, the project's selected modules and the candidate groups built
 * during selection.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace oneKeyOK
{
	[Serializable()]
	public class Cls_PSDCSortIndex
	{
		public string ID = "";
		public string MFR = "";
		public string Dir = "";
		public string Name = "";
	}
	
	[Serializable()]
	public class Cls_PSDCInfo
	{
		public string Kind = "";
		public string SN = "";
		public string File = "";
		public string In = "";
		/// <summary>
		/// Out and LimitC are slash-separated lists matched by position, with limits written like
		/// "5A". LimitC needs at least as many parts as Out for the selection scoring.
		/// </summary>
		public string Out = "";
		public string LimitC = "";
		//通用信息
		public Cls_DeviceInfo Info = new Cls_DeviceInfo();
	}
	
	[Serializable()]
	public class Cls_ProPSDCIndex
	{
		public string Kind = "";
		public string MFR = "";
		public string Sort = "";
		public string Signal = "";
		public string Path = "";
		public string SN = "";
		public string File = "";
		public string PosID = "";
		public string RackID = "";
	}
	
	[Serializable()]
	public class Cls_PSDCSelectItem
	{
		public string Signal = "";
		public ArrayList PSDCList = new ArrayList();
	}
}
