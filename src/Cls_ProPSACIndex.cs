/*
 * Serializable record of one PSAC module chosen for the project, as written to and read from the
 * project PSAC list. PosID names the module's copied file, and RackID ties the module to its rack.
 */
using System;

namespace oneKeyOK
{
    [Serializable]
    public class Cls_ProPSACIndex
    {
        public string Kind = "";
        public string MFR = "";
        public string Sort = "";
        public string Signal = "";
        public string Path = "";
        public string SN = "";
        public string File = "";
        public string PosID = "";
        public string RackID = "";

        public Cls_ProPSACIndex()
        {
        }
    }
}
