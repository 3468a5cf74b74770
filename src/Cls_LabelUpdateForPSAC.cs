/*
 * Cross-links PSAC power labels with PX terminal labels, writing each side's address into the
 * other's label. The read calls run first; then every PSAC entry in
 * Cls_Public.arrProLabelFromPSACList is checked against every PX entry in arrProLabelFromPXList. A
 * pair matches when Signal and RackID are equal, the PX SigItem is contained in the PSAC SigItem,
 * and the Side (plus, for PowerIn, the PX Sort) fits. A matched label keeps its first two comma
 * fields and gets a new third field. Both write calls run only after all pairs are checked, so an
 * exception anywhere skips both writes.
 */
using System;
using System.Runtime.CompilerServices;
using System.Linq;
using System.Windows.Forms;
using System.Xml.XPath;

namespace oneKeyOK
{
	public class Cls_LabelUpdateForPSAC : Cls_LabelUpdate
	{
		public Cls_LabelUpdateForPSAC()
		{
		}

		public string Run()
		{
			try
			{
				Cls_LabelPX cls_LabelPX = new Cls_LabelPX();
				cls_LabelPX.Read_Fun();
				Cls_LabelPSAC cls_LabelPSAC = new Cls_LabelPSAC();
				cls_LabelPSAC.LabelRead_Fun();
				string text = "";
				string t = "";
				string a = "0";
				char[] separator = new char[]
				{
					','
				};
				string[] array = null;
				string[] array2 = null;
				foreach (Cls_LabelForPSAC cls_LabelForPSAC in Cls_Public.arrProLabelFromPSACList)
				{
					foreach (Cls_LabelForPX cls_LabelForPX in Cls_Public.arrProLabelFromPXList)
					{
						// Reset for every pair, so a match found for an earlier PX entry never
						// carries over to the next one.
						a = "0";
						if (cls_LabelForPSAC.Sort == "PowerIn")
						{
							text = "Right";
							t = "PowerPSACIn";
							if (cls_LabelForPX.Sort == t && cls_LabelForPSAC.Signal == cls_LabelForPX.Signal && cls_LabelForPSAC.SigItem.Contains(cls_LabelForPX.SigItem) && cls_LabelForPX.Side == text && cls_LabelForPSAC.RackID == cls_LabelForPX.RackID)
							{
								a = "1";
							}
						}
						// A PowerOut entry matches a Left-side PX label of any Sort. Only PowerIn
						// also requires the PX Sort to be PowerPSACIn on the Right side.
						if (cls_LabelForPSAC.Sort == "PowerOut")
						{
							text = "Left";
							if (cls_LabelForPSAC.Signal == cls_LabelForPX.Signal && cls_LabelForPSAC.SigItem.Contains(cls_LabelForPX.SigItem) && cls_LabelForPX.Side == text && cls_LabelForPSAC.RackID == cls_LabelForPX.RackID)
							{
								a = "1";
							}
						}
						if (a == "1")
						{
							string labelContent = cls_LabelForPSAC.LabelContent;
							char[] separator2 = separator;
							array = labelContent.Split(separator2);
							string labelContent2 = cls_LabelForPX.LabelContent;
							char[] separator3 = separator;
							array2 = labelContent2.Split(separator3);
							if (array.Length > 1)
							{
								// Example: "X,Y,Z" with PX Tag "T5" becomes "X,Y,T5". The PSAC
								// label is rebuilt on every match, so the last matching PX entry
								// in list order decides its third field.
								cls_LabelForPSAC.LabelContent = array[0] + "," + array[1] + "," + cls_LabelForPX.Tag;
								cls_LabelForPSAC.LabelContent = this.strRelace_Fun(cls_LabelForPSAC.LabelContent);
							}
							// A PX label whose Flag is already "YES" is skipped. Each PX label
							// therefore takes the PosID.Tag of only the first matching PSAC entry.
							if (array2.Length > 1 && cls_LabelForPX.Flag != "YES")
							{
								cls_LabelForPX.Flag = "YES";
								cls_LabelForPX.LabelContent = array2[0] + "," + array2[1] + "," + cls_LabelForPSAC.PosID + "." + cls_LabelForPSAC.Tag;
								cls_LabelForPX.LabelContent = this.strRelace_Fun(cls_LabelForPX.LabelContent);
							}
						}
					}
				}
				cls_LabelPSAC.LabelWrite_Fun();
				cls_LabelPX.Write_Fun();
			}
			catch (Exception e)
			{
				// Any exception ends the run, and the handler's string is returned in place of
				// "OK".
				return Cls_Public2.ExceptionHandle_Fun(e);
			}
			return "OK";
		}
	}
}
