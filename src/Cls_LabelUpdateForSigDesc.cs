/*
 * Writes a signal description into the SigDesc element of each SX and PX output XML file. Run
 * loads the SX list and then the PX list. It builds each file path from the final output folder
 * plus PosID plus ".xml". SetSigDesc_Fun replaces the element's third comma field and saves the
 * file in place.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;

namespace oneKeyOK
{
	public class Cls_LabelUpdateForSigDesc : Cls_LabelUpdate
	{
		public Cls_LabelUpdateForSigDesc()
		{
		}

		public string SetSigDesc_Fun(string strFilePath, string strSigDesc)
		{
			try
			{
				XmlDocument xmlDocument = new XmlDocument();
				xmlDocument.Load(strFilePath);
				XmlElement documentElement = xmlDocument.DocumentElement;
				// Only the first SigDesc element is changed. If there is none, the null cast makes
				// InnerText throw, and the error string is returned.
				XmlElement xmlElement = (XmlElement)xmlDocument.SelectSingleNode("//SigDesc");
				string text = xmlElement.InnerText;
				string[] array = text.Split(new char[] { ',' });
				string text2 = "";
				// Only labels with at least two comma fields get a new text. Any other label is
				// emptied.
				if (array.Length >= 2)
				{
					// Commas in the description become dots so it stays a single third field.
					// Example: "a,b,old" with "DI:x,y" gives "a,b,DI:x.y".
					text2 = array[0] + "," + array[1] + "," + strSigDesc.Replace(',', '.');
				}
				xmlElement.InnerText = text2;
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
				new Cls_SX().GetProSXList_Fun();
				foreach (Cls_ProSXIndex cls_ProSXIndex in Cls_Public.arrProSXList)
				{
					string strFilePath = Cls_Path.ProOutputSXPathFinal + cls_ProSXIndex.PosID + ".xml";
					// SX files get the signal Sort and description joined by ":". PX files get
					// only their Signal.
					this.SetSigDesc_Fun(strFilePath, cls_ProSXIndex.SignalInfo.Sort + ":" + cls_ProSXIndex.SigDesc);
				}
				new Cls_PX().GetProPXList_Fun();
				foreach (Cls_ProPXIndex cls_ProPXIndex in Cls_Public.arrProPXList)
				{
					string strFilePath = Cls_Path.ProOutputPXPathFinal + cls_ProPXIndex.PosID + ".xml";
					this.SetSigDesc_Fun(strFilePath, cls_ProPXIndex.Signal);
				}
			}
			catch (Exception e)
			{
				return Cls_Public2.ExceptionHandle_Fun(e);
			}
			return "OK";
		}
	}
}
