/*
 * Links socket labels in Cls_Public.arrProLabelFromSocketList with PX labels. Only socket entries
 * with Sort "PowerIn" can match. They need a Right-side PX label with Sort PowerSocketIn, equal
 * Signal and RackID, and the PX SigItem contained in the socket SigItem. On a match, the socket
 * label's third field becomes the PX Tag, and the PX label's third field becomes PosID.Tag of the
 * socket entry. The PX labels are written before the socket labels, after all pairs are checked.
 */
using System;
using System.Runtime.CompilerServices;
using System.Linq;
using System.Windows.Forms;
using System.Xml.XPath;

namespace oneKeyOK
{
	public class Cls_LabelUpdateForSocket : Cls_LabelUpdate
	{
		public Cls_LabelUpdateForSocket()
		{
		}

		public string Run()
		{
			try
			{
				Cls_LabelPX cls_LabelPX = new Cls_LabelPX();
				cls_LabelPX.Read_Fun();
				Cls_LabelSocket cls_LabelSocket = new Cls_LabelSocket();
				cls_LabelSocket.LabelRead_Fun();
				string text = "";
				string t = "";
				string a = "0";
				char[] separator = new char[]
				{
					','
				};
				string[] array = null;
				string[] array2 = null;
				foreach (Cls_LabelForSocket cls_LabelForSocket in Cls_Public.arrProLabelFromSocketList)
				{
					foreach (Cls_LabelForPX cls_LabelForPX in Cls_Public.arrProLabelFromPXList)
					{
						a = "0";
						// There is no PowerOut branch here, so a socket entry of any other Sort
						// leaves a at "0" and never matches.
						if (cls_LabelForSocket.Sort == "PowerIn")
						{
							text = "Right";
							t = "PowerSocketIn";
							if (cls_LabelForPX.Sort == t && cls_LabelForSocket.Signal == cls_LabelForPX.Signal && cls_LabelForSocket.SigItem.Contains(cls_LabelForPX.SigItem) && cls_LabelForPX.Side == text && cls_LabelForSocket.RackID == cls_LabelForPX.RackID)
							{
								a = "1";
							}
						}
						if (a == "1")
						{
							string labelContent = cls_LabelForSocket.LabelContent;
							char[] separator2 = separator;
							array = labelContent.Split(separator2);
							string labelContent2 = cls_LabelForPX.LabelContent;
							char[] separator3 = separator;
							array2 = labelContent2.Split(separator3);
							if (array.Length > 1)
							{
								// A label with fewer than two comma fields is left as it is.
								cls_LabelForSocket.LabelContent = array[0] + "," + array[1] + "," + cls_LabelForPX.Tag;
								cls_LabelForSocket.LabelContent = this.strRelace_Fun(cls_LabelForSocket.LabelContent);
							}
							// The PX Flag keeps the first matching socket entry's address. The
							// socket label is rebuilt on each match, so the last PX match decides
							// its third field.
							if (array2.Length > 1 && cls_LabelForPX.Flag != "YES")
							{
								cls_LabelForPX.Flag = "YES";
								cls_LabelForPX.LabelContent = array2[0] + "," + array2[1] + "," + cls_LabelForSocket.PosID + "." + cls_LabelForSocket.Tag;
								cls_LabelForPX.LabelContent = this.strRelace_Fun(cls_LabelForPX.LabelContent);
							}
						}
					}
				}
				// The writes run only if every comparison finished. An exception skips both writes
				// and returns the handler's string.
				cls_LabelPX.Write_Fun();
				cls_LabelSocket.LabelWrite_Fun();
			}
			catch (Exception e)
			{
				return Cls_Public2.ExceptionHandle_Fun(e);
			}
			return "OK";
		}
	}
}
