/*
 * Rewrites the content of each left-side PX entry whose SigItem contains "GND" so that its third
 * part reads GND, replaces placeholder tokens, and saves the PX list.
 */
using System;

namespace oneKeyOK
{
    public class Cls_LabelUpdateForGround : Cls_LabelUpdate
    {
        public Cls_LabelUpdateForGround()
        {
        }
        public string Run()
        {
            try
            {
                Cls_LabelPX clsPX = new Cls_LabelPX();
                clsPX.Read_Fun();
                foreach (Cls_LabelForPX ls in Cls_Public.arrProLabelFromPXList)
                {
                    
                    if (ls.SigItem.Contains("GND") && ls.Side=="Left")
                    {
                        // Content with fewer than two comma parts is left as it is.
                        if (ls.LabelContent.Split(',').Length > 1)
                        {
                            string[] DArr = ls.LabelContent.Split(',');
                            // For example, "A,B,C,D" becomes "A,B,GND"; parts after the second are
                            // dropped.
                            ls.LabelContent = DArr[0] + "," + DArr[1] + "," + "GND";
                            ls.LabelContent = strRelace_Fun(ls.LabelContent);
                        }
                    }
                }
                clsPX.Write_Fun();
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }
    }
}
