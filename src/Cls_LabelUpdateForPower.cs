/*
 * Links power labels from PLC and safety modules with Right-side PX labels in both directions. The
 * PX labels are read first, then the PLC and safety power labels. Each Plc entry in
 * arrProPowerLabelFromPlcList, then each Safe entry in arrProPowerLabelFromSafeList, is compared
 * with every PX entry. A match needs equal Sort, Signal and RackID, and the PX SigItem contained
 * in the module's SigItem. On a match, the module label gets the PX Tag as its third field, and
 * the PX label gets PosID.Tag. All three writes happen after both passes.
 */
using System;
using System.Windows.Forms;
using System.Xml.XPath;

namespace oneKeyOK
{
	public class Cls_LabelUpdateForPower : Cls_LabelUpdate
	{
		public Cls_LabelUpdateForPower()
		{
		}

		public string Run()
		{
			try
			{
				Cls_LabelPX cls_LabelPX = new Cls_LabelPX();
				cls_LabelPX.Read_Fun();
				Cls_LabelPlc cls_LabelPlc = new Cls_LabelPlc();
				cls_LabelPlc.PowerLabelRead_Fun();
				Cls_LabelSafe cls_LabelSafe = new Cls_LabelSafe();
				cls_LabelSafe.PowerLabelRead_Fun();
				char[] separator = new char[]
				{
					','
				};
				string[] array = null;
				string[] array2 = null;
				foreach (Cls_LabelForPlc cls_LabelForPlc in Cls_Public.arrProPowerLabelFromPlcList)
				{
					foreach (object obj in Cls_Public.arrProLabelFromPXList)
					{
						// The PX list is walked as objects and cast. A non-PX item throws
						// InvalidCastException, which ends the whole run through the catch.
						Cls_LabelForPX cls_LabelForPX = (Cls_LabelForPX)obj;
						// Unlike the PSAC and PSDC passes, Sort must be equal on both sides, and
						// only Right-side PX labels qualify.
						if (cls_LabelForPlc.Sort == cls_LabelForPX.Sort && cls_LabelForPlc.Signal == cls_LabelForPX.Signal && cls_LabelForPlc.SigItem.Contains(cls_LabelForPX.SigItem) && cls_LabelForPX.Side == "Right" && cls_LabelForPlc.RackID == cls_LabelForPX.RackID)
						{
							string labelContent = cls_LabelForPlc.LabelContent;
							char[] separator2 = separator;
							array = labelContent.Split(separator2);
							string labelContent2 = cls_LabelForPX.LabelContent;
							char[] separator3 = separator;
							array2 = labelContent2.Split(separator3);
							if (array.Length > 1)
							{
								// A label with fewer than two comma fields is left as it is.
								cls_LabelForPlc.LabelContent = array[0] + "," + array[1] + "," + cls_LabelForPX.Tag;
								cls_LabelForPlc.LabelContent = this.strRelace_Fun(cls_LabelForPlc.LabelContent);
							}
							if (array2.Length > 1 && cls_LabelForPX.Flag != "YES")
							{
								cls_LabelForPX.Flag = "YES";
								// Example: PX "A,B,C" with Plc PosID "K1" and Tag "Q0.1" becomes
								// "A,B,K1.Q0.1" before strRelace_Fun.
								cls_LabelForPX.LabelContent = array2[0] + "," + array2[1] + "," + cls_LabelForPlc.PosID + "." + cls_LabelForPlc.Tag;
								cls_LabelForPX.LabelContent = this.strRelace_Fun(cls_LabelForPX.LabelContent);
							}
						}
					}
				}
				// The safety pass runs after the PLC pass on the same PX objects. A PX label
				// already flagged "YES" by a PLC match keeps its PLC address and is not rewritten
				// here.
				foreach (Cls_LabelForSafe cls_LabelForSafe in Cls_Public.arrProPowerLabelFromSafeList)
				{
					foreach (object obj2 in Cls_Public.arrProLabelFromPXList)
					{
						Cls_LabelForPX cls_LabelForPX2 = (Cls_LabelForPX)obj2;
						if (cls_LabelForSafe.Sort == cls_LabelForPX2.Sort && cls_LabelForSafe.Signal == cls_LabelForPX2.Signal && cls_LabelForSafe.SigItem.Contains(cls_LabelForPX2.SigItem) && cls_LabelForPX2.Side == "Right" && cls_LabelForSafe.RackID == cls_LabelForPX2.RackID)
						{
							string labelContent3 = cls_LabelForSafe.LabelContent;
							char[] separator4 = separator;
							array = labelContent3.Split(separator4);
							string labelContent4 = cls_LabelForPX2.LabelContent;
							char[] separator5 = separator;
							array2 = labelContent4.Split(separator5);
							if (array.Length > 1)
							{
								cls_LabelForSafe.LabelContent = array[0] + "," + array[1] + "," + cls_LabelForPX2.Tag;
								cls_LabelForSafe.LabelContent = this.strRelace_Fun(cls_LabelForSafe.LabelContent);
							}
							// The safety label itself is still rebuilt with the PX Tag even when
							// the PX side was already taken.
							if (array2.Length > 1 && cls_LabelForPX2.Flag != "YES")
							{
								cls_LabelForPX2.Flag = "YES";
								cls_LabelForPX2.LabelContent = array2[0] + "," + array2[1] + "," + cls_LabelForSafe.PosID + "." + cls_LabelForSafe.Tag;
								cls_LabelForPX2.LabelContent = this.strRelace_Fun(cls_LabelForPX2.LabelContent);
							}
						}
					}
				}
				// Write order is PLC, safety, then PX. An exception in an earlier write skips the
				// later ones.
				cls_LabelPlc.PowerLabelWrite_Fun();
				cls_LabelSafe.PowerLabelWrite_Fun();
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
