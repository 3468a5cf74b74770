/*
 * Serializable holders for safe-related data. GetSafePath_Fun matches Cls_SafeSortIndex rows by
 * MFR and Name to pick a directory. Cls_ProSafeIndex keeps a project's chosen safe settings, and
 * Cls_SafeInfo groups kind, sort, SN, file, the FsSig/SsSig strings with their integer counts, a
 * data list and device info.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;



namespace oneKeyOK
{
    [Serializable]
	public class Cls_SafeSortIndex
    {

        public Cls_SafeSortIndex()
        {
        }
        public string  ID="";
        public string  MFR="";
        public string  Dir="";
        public string  Name="";
    }

    // when config ,keep these para in project file
    [Serializable]
	public class Cls_ProSafeIndex
    {

        public Cls_ProSafeIndex()
        {
        }
        public string Kind = "";
        public string MFR = "";
        public string Sort = "";
        public string Path = "";
        public string SN = "";
        public string File = "";
        
        public string PosID = "";
        public string RackID = ""; // for SafeBoard
    }
    [Serializable]
	public class Cls_SafeInfo
    {
     

        public Cls_SafeInfo()
        {

        }

        public string Kind = "";
        public string Sort = "";
        public string SN = "";
        public string File = "";
        public string FsSig = "";
        public int FsChNum = 0;
        public string SsSig = "";
        public int SsChNum = 0;
        public string SigRule = "";
        /// <summary>
        /// Starts empty and untyped, so code reading it must cast each item to the type it expects.
        /// </summary>
        public ArrayList DataList = new ArrayList();
        public Cls_DeviceInfo Info = new Cls_DeviceInfo();
     }
}
