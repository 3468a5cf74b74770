/*
 * Resolves the equipment directories kept in the project parameters. Each per-device method (CT,
 * socket, safe, relay, PLC, PSDC, PSAC, QF, cabinet) reads an "Equip" selection of the form
 * MFR/Sort[/SN] and stores its parts as separate parameters. It then sets the matching Path
 * parameter from the entry with the same MFR and name in a shared Cls_Public sort list, and calls
 * Write_Equip_Fun with the project's ProInfo.xml path. GetFrameInfo_Fun and GetCoverInfo_Fun
 * instead copy a matched entry into shared selection objects in Cls_Public, and GetProFilePath_Fun
 * runs them all in a fixed order. Each method returns "OK" on success, or the string from
 * Cls_Public2.ExceptionHandle_Fun when it catches an exception.
 */
using System;
using System.IO;
using System.Windows.Forms;


namespace oneKeyOK
{
	/// <summary>
	/// Derives from Cls_Project so that Write_Equip_Fun is called on this object, while parameter
	/// reads and writes go through a separate Cls_Project created inside each method.
	/// </summary>
	public class Cls_ProjectPathHandle:Cls_Project
	{   
		public Cls_ProjectPathHandle()
		{
		}


        //Functions = = = = = = = = = = = = = = = = = = = = = = = =
        public string  GetCTPath_Fun()
        {
           // Errors from the read, split or write are not thrown to the caller; they end in the
           // catch below and come back as the returned string.
           try
           {
               Cls_Project ClsProject=new Cls_Project();
               // ProInfo.xml sits directly in the project folder: a Path value of C:\Work gives
               // C:\Work\ProInfo.xml.
               string strPath=ClsProject.GetParaValue_Fun("UserInfo","Path")+@"\ProInfo.xml";
               
               //---- Path for CT 2009-7-26----
               string str0=ClsProject.GetParaValue_Fun("Equip","CTMS");
               string[] sResult;
               // CTMS must hold at least three '/'-separated parts: "A/B/C" gives CTMFR=A,
               // CTSort=B, CTSN=C, and further parts are ignored. With fewer parts, or an empty
               // value, an index below throws IndexOutOfRangeException before Write_Equip_Fun is
               // reached.
               sResult=str0.Split('/');
               ClsProject.SetParaValue_Fun("Equip","CTMFR",sResult[0]);
               ClsProject.SetParaValue_Fun("Equip","CTSort",sResult[1]);
               ClsProject.SetParaValue_Fun("Equip","CTSN",sResult[2]);

               // The loop has no break, so when several entries share the same MFR and name the
               // last one sets CTPath; with no match CTPath keeps its previous value.
               foreach(Cls_CTSortIndex i in Cls_Public.arrCTSortList)
               {
                    if(i.MFR==sResult[0] && i.Name==sResult[1])
                   ClsProject.SetParaValue_Fun("Equip","CTPath",i.Dir);
               }

                //下面临时解决路径问题
                Write_Equip_Fun(strPath);
           }
           catch(Exception e)
           {
               return Cls_Public2.ExceptionHandle_Fun(e);
           }

           return "OK";
        }

        /// <summary>
        /// Same steps as the CT lookup for the socket selection: SocketMS also needs three parts,
        /// and SocketPath comes from the last matching entry of arrSocketSortList.
        /// </summary>
        public string GetSocketPath_Fun()
        {
            try
            {
                Cls_Project ClsProject = new Cls_Project();
                string strPath = ClsProject.GetParaValue_Fun("UserInfo", "Path") + @"\ProInfo.xml";

                string str0 = ClsProject.GetParaValue_Fun("Equip", "SocketMS");
                string[] sResult;
                sResult = str0.Split('/');
                ClsProject.SetParaValue_Fun("Equip", "SocketMFR", sResult[0]);
                ClsProject.SetParaValue_Fun("Equip", "SocketSort", sResult[1]);
                ClsProject.SetParaValue_Fun("Equip", "SocketSN", sResult[2]);
                foreach (Cls_SocketSortIndex i in Cls_Public.arrSocketSortList)
                {
                    if (i.MFR == sResult[0] && i.Name == sResult[1])
                        ClsProject.SetParaValue_Fun("Equip", "SocketPath", i.Dir);
                }

                //下面临时解决路径问题
                Write_Equip_Fun(strPath);
            }
            catch (Exception e)
            {
                return Cls_Public2.ExceptionHandle_Fun(e);
            }

            return "OK";
        }

        public string GetSafePath_Fun()
        {
            try
            {
                Cls_Project ClsProject = new Cls_Project();
                string strPath = ClsProject.GetParaValue_Fun("UserInfo", "Path") + @"\ProInfo.xml";
                string str0 = ClsProject.GetParaValue_Fun("Equip", "SafeMS");
                string[] sResult;
                // Only two parts are used here, so "A/B" is enough and no SafeSN parameter is
                // written; a single-part value still throws at sResult[1].
                sResult = str0.Split('/');
                ClsProject.SetParaValue_Fun("Equip", "SafeMFR", sResult[0]);
                ClsProject.SetParaValue_Fun("Equip", "SafeSort", sResult[1]);

                foreach (Cls_SafeSortIndex i in Cls_Public.arrSafeSortList)
                {
                    if (i.MFR == sResult[0] && i.Name == sResult[1])
                        ClsProject.SetParaValue_Fun("Equip", "SafePath", i.Dir);
                }

                //下面临时解决路径问题
                Write_Equip_Fun(strPath);
            }
            catch (Exception e)
            {
                return Cls_Public2.ExceptionHandle_Fun(e);
            }

            return "OK";
        }

        public string GetRelayPath_Fun()
        {
            try
            {
                Cls_Project ClsProject = new Cls_Project();
                string strPath = ClsProject.GetParaValue_Fun("UserInfo", "Path") + @"\ProInfo.xml";
                // Relay follows the same two-part rule as the safe lookup.
                string str0 = ClsProject.GetParaValue_Fun("Equip", "RelayMS");
                string[] sResult;
                sResult = str0.Split('/');
                ClsProject.SetParaValue_Fun("Equip", "RelayMFR", sResult[0]);
                ClsProject.SetParaValue_Fun("Equip", "RelaySort", sResult[1]);

                foreach (Cls_RelaySortIndex i in Cls_Public.arrRelaySortList)
                {
                    if (i.MFR == sResult[0] && i.Name == sResult[1])
                        ClsProject.SetParaValue_Fun("Equip", "RelayPath", i.Dir);
                }

                //下面临时解决路径问题
                Write_Equip_Fun(strPath);
            }
            catch (Exception e)
            {
                return Cls_Public2.ExceptionHandle_Fun(e);
            }

            return "OK";
        }

        public string GetPlcPath_Fun()
        {
            try
            {
                Cls_Project ClsProject = new Cls_Project();
                string strPath = ClsProject.GetParaValue_Fun("UserInfo", "Path") + @"\ProInfo.xml";
                string str0 = ClsProject.GetParaValue_Fun("Equip", "PlcMS");
                string[] sResult;
                sResult = str0.Split('/');
                ClsProject.SetParaValue_Fun("Equip", "PlcMFR", sResult[0]);
                ClsProject.SetParaValue_Fun("Equip", "PlcSort", sResult[1]);

                foreach (Cls_PlcSortIndex i in Cls_Public.arrPlcSortList)
                {
                    // A match sets PlcPath and PlcSelectWay from the same entry, so the two stay
                    // paired; as in the other loops, the last match wins.
                    if (i.MFR == sResult[0] && i.Name == sResult[1])
                    {                       
                        ClsProject.SetParaValue_Fun("Equip", "PlcPath", i.Dir);
                        ClsProject.SetParaValue_Fun("Equip", "PlcSelectWay", i.PlcSelectWay);
                    }
                }

                //下面临时解决路径问题
                Write_Equip_Fun(strPath);
            }
            catch (Exception e)
            {
                return Cls_Public2.ExceptionHandle_Fun(e);
            }

            return "OK";
        }

        public string GetPSDCPath_Fun()
        {
            try
            {
                Cls_Project ClsProject = new Cls_Project();
                string strPath = ClsProject.GetParaValue_Fun("UserInfo", "Path") + @"\ProInfo.xml";

                // PSDC, PSAC and QF selections each use the two-part form and set only their MFR,
                // Sort and Path parameters.
                string str0 = ClsProject.GetParaValue_Fun("Equip", "PSDCMS");
                string[] sResult;
                sResult = str0.Split('/');
                ClsProject.SetParaValue_Fun("Equip", "PSDCMFR", sResult[0]);
                ClsProject.SetParaValue_Fun("Equip", "PSDCSort", sResult[1]);

                foreach (Cls_PSDCSortIndex i in Cls_Public.arrPSDCSortList)
                {
                    if (i.MFR == sResult[0] && i.Name == sResult[1])
                        ClsProject.SetParaValue_Fun("Equip", "PSDCPath", i.Dir);
                }

                //下面临时解决路径问题
                Write_Equip_Fun(strPath);
            }
            catch (Exception e)
            {
                return Cls_Public2.ExceptionHandle_Fun(e);
            }

            return "OK";
        }

        public string GetPSACPath_Fun()
        {
            try
            {
                Cls_Project ClsProject = new Cls_Project();
                string strPath = ClsProject.GetParaValue_Fun("UserInfo", "Path") + @"\ProInfo.xml";                
                string str0 = ClsProject.GetParaValue_Fun("Equip", "PSACMS");
                string[] sResult;
                sResult = str0.Split('/');
                ClsProject.SetParaValue_Fun("Equip", "PSACMFR", sResult[0]);
                ClsProject.SetParaValue_Fun("Equip", "PSACSort", sResult[1]);

                foreach (Cls_PSACSortIndex i in Cls_Public.arrPSACSortList)
                {
                    if (i.MFR == sResult[0] && i.Name == sResult[1])
                        ClsProject.SetParaValue_Fun("Equip", "PSACPath", i.Dir);
                }

                //下面临时解决路径问题
                Write_Equip_Fun(strPath);
            }
            catch (Exception e)
            {
                return Cls_Public2.ExceptionHandle_Fun(e);
            }

            return "OK";
        }

        public string GetQFPath_Fun()
        {
            try
            {
                Cls_Project ClsProject = new Cls_Project();
                string strPath = ClsProject.GetParaValue_Fun("UserInfo", "Path") + @"\ProInfo.xml";
                string str0 = ClsProject.GetParaValue_Fun("Equip", "QFMS");
                string[] sResult;
                sResult = str0.Split('/');
                ClsProject.SetParaValue_Fun("Equip", "QFMFR", sResult[0]);
                ClsProject.SetParaValue_Fun("Equip", "QFSort", sResult[1]);

                foreach (Cls_QFSortIndex i in Cls_Public.arrQFSortList)
                {
                    if (i.MFR == sResult[0] && i.Name == sResult[1])
                        ClsProject.SetParaValue_Fun("Equip", "QFPath", i.Dir);
                }

                //下面临时解决路径问题
                Write_Equip_Fun(strPath);
            }
            catch (Exception e)
            {
                return Cls_Public2.ExceptionHandle_Fun(e);
            }

            return "OK";
        }

        public string GetCabinetPath_Fun()
        {
            try
            {
                Cls_Project ClsProject = new Cls_Project();
                string strPath = ClsProject.GetParaValue_Fun("UserInfo", "Path") + @"\ProInfo.xml";

                // Cabinet, like CT and socket, needs three parts and also stores CabinetSN.
                string str0 = ClsProject.GetParaValue_Fun("Equip", "CabinetMS");
                string[] sResult;
                sResult = str0.Split('/');
                ClsProject.SetParaValue_Fun("Equip", "CabinetMFR", sResult[0]);
                ClsProject.SetParaValue_Fun("Equip", "CabinetSort", sResult[1]);
                ClsProject.SetParaValue_Fun("Equip", "CabinetSN", sResult[2]);
                foreach (Cls_CabinetSortIndex i in Cls_Public.arrCabinetSortList)
                {
                    if (i.MFR == sResult[0] && i.Name == sResult[1])
                        ClsProject.SetParaValue_Fun("Equip", "CabinetPath", i.Dir);
                }

                //下面临时解决路径问题
                Write_Equip_Fun(strPath);
            }
            catch (Exception e)
            {
                return Cls_Public2.ExceptionHandle_Fun(e);
            }

            return "OK";
        }

        public string GetFrameInfo_Fun()
        {
            try
            {
                Cls_Project ClsProject = new Cls_Project();
                // Frames are matched by serial number alone, against the whole FrameMS value with
                // no split.
                string strSN = ClsProject.GetParaValue_Fun("Equip", "FrameMS");
                foreach (Cls_FrameInfo i in Cls_Public.arrFrameList)
                {
                    if (i.SN == strSN)
                    {
                        Cls_Public.FrameSelected.Kind = i.Kind;
                        Cls_Public.FrameSelected.SN = i.SN;
                        // The stored file name is appended directly to Cls_Path.SysBasicPath with
                        // no separator inserted, so any separator has to be part of one of the two
                        // strings.
                        Cls_Public.FrameSelected.File = Cls_Path.SysBasicPath + i.File;
                        Cls_Public.FrameSelected.Name = i.Name;
                        // Stops at the first matching serial number; with no match FrameSelected
                        // keeps its previous fields, and nothing is written to ProInfo.xml here.
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                return Cls_Public2.ExceptionHandle_Fun(e);
            }

            return "OK";
        }

        public string GetCoverInfo_Fun()
        {
            try
            {
                Cls_Project ClsProject = new Cls_Project();
                // Cover selection works like the frame lookup, filling Cls_Public.CoverSelected
                // from the first entry whose SN equals CoverMS.
                string strSN = ClsProject.GetParaValue_Fun("Equip", "CoverMS");
                foreach (Cls_CoverInfo i in Cls_Public.arrCoverList)
                {
                    if (i.SN == strSN)
                    {
                        Cls_Public.CoverSelected.Kind = i.Kind;
                        Cls_Public.CoverSelected.SN = i.SN;
                        Cls_Public.CoverSelected.File = Cls_Path.SysBasicPath + i.File;
                        Cls_Public.CoverSelected.Name = i.Name;
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                return Cls_Public2.ExceptionHandle_Fun(e);
            }

            return "OK";
        }

        public string GetProFilePath_Fun()
        {
           try
           {
               Cls_Project ClsProject=new Cls_Project();
               //--- 2009-6-8 Path for CT
               string strPath = ClsProject.GetParaValue_Fun("UserInfo", "Path") + @"\ProInfo.xml";               
               // These three MS values are copied unchanged into their Path parameters, with no
               // split or list lookup, and written out before the per-device lookups run.
               ClsProject.SetParaValue_Fun("Equip", "CTHatPath", ClsProject.GetParaValue_Fun("Equip", "CTHatMS"));
               ClsProject.SetParaValue_Fun("Equip", "CTPosIDPath", ClsProject.GetParaValue_Fun("Equip", "CTPosIDMS"));
               ClsProject.SetParaValue_Fun("Equip", "CTShapePath", ClsProject.GetParaValue_Fun("Equip", "CTShapeMS"));
               Write_Equip_Fun(strPath);

               // The return strings of these calls are not checked, so each one runs even if an
               // earlier one failed; because each catches its own exceptions, this method's result
               // reflects only the copying and writing above.
               GetCTPath_Fun();
               GetSocketPath_Fun();
               GetSafePath_Fun();
               GetRelayPath_Fun();
               GetPlcPath_Fun();
               GetPSDCPath_Fun();  
               GetPSACPath_Fun();
               GetQFPath_Fun();
               GetCabinetPath_Fun();
               // Unlike the path lookups, frame and cover resolution fill Cls_Public selection
               // objects and write no parameters.
               GetFrameInfo_Fun();
               GetCoverInfo_Fun();
           }
           catch(Exception e)
           {
               return Cls_Public2.ExceptionHandle_Fun(e);
           }

           return "OK";
        }
	}
}
