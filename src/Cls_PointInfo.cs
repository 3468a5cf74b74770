/*
 * Serializable data holders: Cls_ParaInfo keeps a sort, ID and value as strings, and Cls_PointInfo
 * describes one point through string IDs, channel fields and flags plus a nested Cls_SignalInfo.
 */
using System;
using System.Windows.Forms;

namespace oneKeyOK
{
    [Serializable]
	public class Cls_ParaInfo
    {
        public Cls_ParaInfo()
        {
        }

        public string Sort="";
        public string ID="";
        public string Value="";
    }
    [Serializable]
	public class Cls_PointInfo
    {

        public Cls_PointInfo()
        {
        }

        public string  ID="";
        public string  Name="";
        public string  InitSigID="";
        public string  LastSigID="";
        public string  Type="";
        public string  SX="";
        /// <summary>
        /// Created together with the point, so every new instance starts with its own non-null
        /// signal object.
        /// </summary>
        public Cls_SignalInfo  SignalInfo=new Cls_SignalInfo();
        public string  SX_Ch="";
        public string  Safe_Ch = "";
        public string  Relay_Ch="";
        public string Plc_Ch = "";
        public string RackID = "";    //0203&0204
        
        public string Flag1 = "0";  // Cabiniet 2010-01-12
        public string Flag2 = "0";  // Module  1:remove
        public string Flag3 = "Single";  // Cabiniet 2010-01-12
        public string PLCSupported = "0";  //production program {0,1} 2010-10-18
    }
}
