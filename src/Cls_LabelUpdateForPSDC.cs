/*
 * Does the same two-way label exchange as the PSAC pass, but between PSDC labels in
 * Cls_Public.arrProLabelFromPSDCList and PX labels. Each PSDC entry is compared with each PX entry
 * on Signal, RackID, SigItem containment and Side. A PowerIn entry also needs a PX Sort of
 * PowerPSDCIn. On a match, the PSDC label's third field becomes the PX Tag, and the PX label's
 * third field becomes PosID.Tag of the PSDC entry. Reads happen before the loops and both writes
 * after them.
 */
using System;
using System.Windows.Forms;
using System.Xml.XPath;

namespace oneKeyOK
{
	public class Cls_LabelUpdateForPSDC : Cls_LabelUpdate
	{
		public Cls_LabelUpdateForPSDC()
		{
		}

		public string Run()
		{
			try
			{
				Cls_LabelPX cls_LabelPX = new Cls_LabelPX();
				cls_LabelPX.Read_Fun();
				Cls_LabelPSDC cls_LabelPSDC = new Cls_LabelPSDC();
				cls_LabelPSDC.LabelRead_Fun();
				string text = "";
				string t = "";
				string a = "0";
				char[] separator = new char[]
				{
					','
				};
				string[] array = null;
				string[] array2 = null;
				foreach (Cls_LabelForPSDC cls_LabelForPSDC in Cls_Public.arrProLabelFromPSDCList)
				{
					foreach (Cls_LabelForPX cls_LabelForPX in Cls_Public.arrProLabelFromPXList)
					{
						// Cleared for each PSDC/PX pair. Only the two Sort branches below can set
						// it.
						a = "0";
						if (cls_LabelForPSDC.Sort == "PowerIn")
						{
							text = "Right";
							t = "PowerPSDCIn";
							if (cls_LabelForPX.Sort == t && cls_LabelForPSDC.Signal == cls_LabelForPX.Signal && cls_LabelForPSDC.SigItem.Contains(cls_LabelForPX.SigItem) && cls_LabelForPX.Side == text && cls_LabelForPSDC.RackID == cls_LabelForPX.RackID)
							{
								a = "1";
							}
						}
						// PowerOut ignores the PX Sort and looks for Left-side labels. A PSDC
						// entry with any other Sort never matches.
						if (cls_LabelForPSDC.Sort == "PowerOut")
						{
							text = "Left";
							if (cls_LabelForPSDC.Signal == cls_LabelForPX.Signal && cls_LabelForPSDC.SigItem.Contains(cls_LabelForPX.SigItem) && cls_LabelForPX.Side == text && cls_LabelForPSDC.RackID == cls_LabelForPX.RackID)
							{
								a = "1";
							}
						}
						if (a == "1")
						{
							string labelContent = cls_LabelForPSDC.LabelContent;
							char[] separator2 = separator;
							array = labelContent.Split(separator2);
							string labelContent2 = cls_LabelForPX.LabelContent;
							char[] separator3 = separator;
							array2 = labelContent2.Split(separator3);
							if (array.Length > 1)
							{
								// A label with fewer than two comma fields is left as it is.
								cls_LabelForPSDC.LabelContent = array[0] + "," + array[1] + "," + cls_LabelForPX.Tag;
								cls_LabelForPSDC.LabelContent = this.strRelace_Fun(cls_LabelForPSDC.LabelContent);
							}
							// Flag "YES" marks a PX label as already linked, so the first matching
							// PSDC entry wins. The PSDC label itself is rebuilt again on each
							// later match.
							if (array2.Length > 1 && cls_LabelForPX.Flag != "YES")
							{
								cls_LabelForPX.Flag = "YES";
								// Example: PX "A,B,C" with PSDC PosID "P2" and Tag "X1" becomes
								// "A,B,P2.X1" before strRelace_Fun is applied.
								cls_LabelForPX.LabelContent = array2[0] + "," + array2[1] + "," + cls_LabelForPSDC.PosID + "." + cls_LabelForPSDC.Tag;
								cls_LabelForPX.LabelContent = this.strRelace_Fun(cls_LabelForPX.LabelContent);
							}
						}
					}
				}
				// The PSDC write comes before the PX write. If the first write throws, the second
				// one does not run.
				cls_LabelPSDC.LabelWrite_Fun();
				cls_LabelPX.Write_Fun();
			}
			catch (Exception e)
			{
				return Cls_Public2.ExceptionHandle_Fun(e);
			}
			return "OK";
		}
	}
}
