/*
 * Links PX labels that are not on the Right side with QF breaker labels. Here PX is the outer loop
 * and QF the inner one. QF entries with Sort "PowerIn" are skipped. A match needs equal Signal and
 * RackID, and the QF SigItem contained in the PX SigItem. The PX label takes PosID.Tag of the QF
 * entry, and the QF label takes the PX Tag. PX is written before QF.
 */
using System;
using System.Windows.Forms;
using System.Xml.XPath;

namespace oneKeyOK
{
	public class Cls_LabelUpdateForQF : Cls_LabelUpdate
	{
		public Cls_LabelUpdateForQF()
		{
		}

		public string Run()
		{
			try
			{
				Cls_LabelPX cls_LabelPX = new Cls_LabelPX();
				cls_LabelPX.Read_Fun();
				Cls_LabelQF cls_LabelQF = new Cls_LabelQF();
				cls_LabelQF.LabelRead_Fun();
				char[] separator = new char[]
				{
					','
				};
				string[] array = null;
				string[] array2 = null;
				foreach (object obj in Cls_Public.arrProLabelFromPXList)
				{
					Cls_LabelForPX cls_LabelForPX = (Cls_LabelForPX)obj;
					// Right-side PX labels belong to the power passes and are skipped, so any
					// other Side value, including empty, is processed.
					if (!(cls_LabelForPX.Side == "Right"))
					{
						foreach (Cls_LabelForQF cls_LabelForQF in Cls_Public.arrProLabelFromQFList)
						{
							if (!(cls_LabelForQF.Sort == "PowerIn") && cls_LabelForPX.Signal == cls_LabelForQF.Signal && cls_LabelForPX.SigItem.Contains(cls_LabelForQF.SigItem) && cls_LabelForPX.RackID == cls_LabelForQF.RackID)
							{
								string labelContent = cls_LabelForPX.LabelContent;
								char[] separator2 = separator;
								array = labelContent.Split(separator2);
								string labelContent2 = cls_LabelForQF.LabelContent;
								char[] separator3 = separator;
								array2 = labelContent2.Split(separator3);
								if (array.Length > 1)
								{
									// The PX label is rebuilt on every matching QF entry, so the
									// last match in QF list order decides its third field.
									cls_LabelForPX.LabelContent = array[0] + "," + array[1] + "," + cls_LabelForQF.PosID + "." + cls_LabelForQF.Tag;
									cls_LabelForPX.LabelContent = this.strRelace_Fun(cls_LabelForPX.LabelContent);
								}
								// Here the Flag guard sits on the QF label. Each QF label takes
								// the Tag of only the first matching PX label.
								if (array2.Length > 1 && cls_LabelForQF.Flag != "YES")
								{
									cls_LabelForQF.Flag = "YES";
									cls_LabelForQF.LabelContent = array2[0] + "," + array2[1] + "," + cls_LabelForPX.Tag;
									cls_LabelForQF.LabelContent = this.strRelace_Fun(cls_LabelForQF.LabelContent);
								}
							}
						}
					}
				}
				cls_LabelPX.Write_Fun();
				cls_LabelQF.LabelWrite_Fun();
			}
			catch (Exception e)
			{
				return Cls_Public2.ExceptionHandle_Fun(e);
			}
			return "OK";
		}
	}
}
