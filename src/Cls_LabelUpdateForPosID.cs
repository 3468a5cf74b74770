/*
 * Stamps each module's own PosID into the PosID element of its output XML file. Run loads the
 * lists for the module kinds (PLC, safe, relay, SX, PX, QF, PSDC, PSAC, socket) through their Get
 * calls. For every entry it builds the path from that kind's final output folder plus PosID plus
 * ".xml" and passes it to SetPosID_Fun. That method loads the file, rewrites the element text and
 * saves it back to the same path.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;

namespace oneKeyOK
{
	public class Cls_LabelUpdateForPosID : Cls_LabelUpdate
	{
		public Cls_LabelUpdateForPosID()
		{
		}

		public string SetPosID_Fun(string strFilePath, string strPosID)
		{
			try
			{
				XmlDocument xmlDocument = new XmlDocument();
				// The file is read and later saved in place. A missing file throws here, and the
				// error comes back as a string from this method.
				xmlDocument.Load(strFilePath);
				XmlElement documentElement = xmlDocument.DocumentElement;
				// This takes the first PosID element anywhere in the document. If there is none,
				// the cast yields null and reading InnerText throws, which is caught below.
				XmlElement xmlElement = (XmlElement)xmlDocument.SelectSingleNode("//PosID");
				string text = xmlElement.InnerText;
				string[] array = text.Split(new char[] { ',' });
				string text2 = "";
				// This needs at least three comma fields. A two-field text such as "a,b" leaves
				// text2 empty, so the element is emptied. Example: "a,b,c" with strPosID "K1"
				// gives "a,b,PosID:K1".
				if (array.Length > 2)
				{
					text2 = array[0] + "," + array[1] + ",PosID:" + strPosID;
				}
				// The text passes through strRelace_Fun before it is stored, unlike the SigDesc
				// update, which stores its text as built.
				xmlElement.InnerText = strRelace_Fun(text2);
				xmlDocument.Save(strFilePath);
			}
			catch (Exception e)
			{
				return Cls_Public2.ExceptionHandle_Fun(e);
			}
			return "OK";
		}

		public string Run()
		{
			try
			{
				// Each Get call runs right before the loop over its list. SetPosID_Fun catches its
				// own exceptions, so one failing file does not stop the loop.
				new Cls_Plc().GetProPlcList_Fun();
				string strFilePath;
				foreach (Cls_ProPlcIndex cls_ProPlcIndex in Cls_Public.arrProPlcModuleList)
				{
					// Example: a final PLC folder plus PosID "K1" gives that folder followed by
					// "K1.xml". The same PosID is then written into the file.
					strFilePath = Cls_Path.ProOutputPlcPathFinal + cls_ProPlcIndex.PosID + ".xml";
					this.SetPosID_Fun(strFilePath, cls_ProPlcIndex.PosID);
				}
				foreach (Cls_ProSafeIndex cls_ProSafeIndex in Cls_Public.arrProSafeModuleList)
				{
					strFilePath = Cls_Path.ProOutputSafePathFinal + cls_ProSafeIndex.PosID + ".xml";
					this.SetPosID_Fun(strFilePath, cls_ProSafeIndex.PosID);
				}
				new Cls_Relay().GetProRelayList_Fun();
				foreach (Cls_ProRelayIndex cls_ProRelayIndex in Cls_Public.arrProRelayModuleList)
				{
					strFilePath = Cls_Path.ProOutputRelayPathFinal + cls_ProRelayIndex.PosID + ".xml";
					this.SetPosID_Fun(strFilePath, cls_ProRelayIndex.PosID);
				}
				new Cls_SX().GetProSXList_Fun();
				foreach (Cls_ProSXIndex cls_ProSXIndex in Cls_Public.arrProSXList)
				{
					strFilePath = Cls_Path.ProOutputSXPathFinal + cls_ProSXIndex.PosID + ".xml";
					this.SetPosID_Fun(strFilePath, cls_ProSXIndex.PosID);
				}
				new Cls_PX().GetProPXList_Fun();
				foreach (Cls_ProPXIndex cls_ProPXIndex in Cls_Public.arrProPXList)
				{
					strFilePath = Cls_Path.ProOutputPXPathFinal + cls_ProPXIndex.PosID + ".xml";
					this.SetPosID_Fun(strFilePath, cls_ProPXIndex.PosID);
				}
				new Cls_QF().GetProQFList_Fun();
				foreach (Cls_ProQFIndex cls_ProQFIndex in Cls_Public.arrProQFModuleList)
				{
					strFilePath = Cls_Path.ProOutputQFPathFinal + cls_ProQFIndex.PosID + ".xml";
					this.SetPosID_Fun(strFilePath, cls_ProQFIndex.PosID);
				}
				new Cls_PSDC().GetProPSDCList_Fun();
				foreach (Cls_ProPSDCIndex cls_ProPSDCIndex in Cls_Public.arrProPSDCModuleList)
				{
					strFilePath = Cls_Path.ProOutputPSDCPathFinal + cls_ProPSDCIndex.PosID + ".xml";
					this.SetPosID_Fun(strFilePath, cls_ProPSDCIndex.PosID);
				}
				new Cls_PSAC().GetProPSACList_Fun();
				foreach (Cls_ProPSACIndex cls_ProPSACIndex in Cls_Public.arrProPSACModuleList)
				{
					strFilePath = Cls_Path.ProOutputPSACPathFinal + cls_ProPSACIndex.PosID + ".xml";
					this.SetPosID_Fun(strFilePath, cls_ProPSACIndex.PosID);
				}
				new Cls_Socket().GetProSocketList_Fun();
				foreach (Cls_ProSocketIndex cls_ProSocketIndex in Cls_Public.arrProSocketModuleList)
				{
					strFilePath = Cls_Path.ProOutputSocketPathFinal + cls_ProSocketIndex.PosID + ".xml";
					this.SetPosID_Fun(strFilePath, cls_ProSocketIndex.PosID);
				}
			}
			catch (Exception e)
			{
				// Reached only by exceptions thrown outside SetPosID_Fun, such as from the Get
				// calls or path building.
				return Cls_Public2.ExceptionHandle_Fun(e);
			}
			return "OK";
		}
	}
}
