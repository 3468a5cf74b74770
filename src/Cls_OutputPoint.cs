/*
 * Exports the point list as a CSV. Cls_Point.GetProPointList_Fun is called first, the old file is
 * deleted, and each entry of Cls_Public.arrProPointList becomes one line of ID, name, signal sort
 * and signal description.
 */
using System;
using System.IO;

namespace oneKeyOK
{
    public class Cls_OutputPoint
    {
        public Cls_OutputPoint() { }

        public string Run()
        {
            try
            {
                Cls_Point.GetProPointList_Fun();
               
                string strOutputFile = Cls_Path.ProOutputFilePathFinal + "点表清单.csv";

                if (File.Exists(strOutputFile))
                {
                    File.Delete(strOutputFile);
                }

                string strTemp;
                foreach (Cls_PointInfo variable in Cls_Public.arrProPointList)
                {
                    // Fields are joined without quoting, so a comma inside any of them adds an
                    // extra column.
                    strTemp = variable.ID + "," + variable.Name + "," + variable.SignalInfo.Sort + "," + variable.SignalInfo.Desc;  //20150709---16:50 导出增加了信号描述

                    Cls_ToCSV.Write_Fun(strOutputFile,strTemp);             
                }
            }
            catch (Exception exc)
            {
                return (Cls_Public2.ExceptionHandle_Fun(exc));
            }
            return ("OK");
        }
    }
}
