/*
 * Cls_ProjectIndex is a serializable record of a project's descriptive text fields, all starting
 * empty. Cls_ProjectInfoFromSysPara.Run seeds the current project's parameter list from the system
 * parameter list.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace oneKeyOK
{
    [Serializable]
    public class Cls_ProjectIndex
    {
        public String ID = "";          
        public String Name = "";	 
        public String Desc = "";	 
        public String Time = "";	 
        public String Path = "";
        public String PathShow = "";
        public String Author = "";
        public String Company = "";
        public String Tel = "";
    }


    public class Cls_ProjectInfoFromSysPara
    {
        public Cls_ProjectInfoFromSysPara()
        {
  
        }

        public String Run()
        {
            try
            {
                Cls_ParaInfo parainfoTmp1;
                foreach (Cls_ParaInfo parainfo1 in Cls_Public.arrSysParaList)
                {
                    // Each entry is a new object carrying only Sort, ID and Value, so later edits
                    // to the project entries leave the system entries alone. The list is appended
                    // to, not cleared, so a second run adds every entry again.
                    parainfoTmp1 = new Cls_ParaInfo();
                    parainfoTmp1.Sort = parainfo1.Sort;
                    parainfoTmp1.ID = parainfo1.ID;
                    parainfoTmp1.Value = parainfo1.Value;
                    Cls_Public.arrCurrentProParaList.Add(parainfoTmp1);
             
                }
            }
            catch (Exception ex)
            {

                // On failure the exception text is returned instead of 'OK', and any entries added
                // before the failure stay in the list.
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return "OK";
        }

    }





}
