using System;

namespace oneKeyOK
{
    /// <summary>
    /// A PLC module placed in the project, as ProPlcList.xml keeps it; File is the element text.
    /// Serializable so it can be deep-copied.
    /// </summary>
    [Serializable]
    public class Cls_ProPlcIndex
    {
        public string Kind = "";
        public string MFR = "";
        public string Sort = "";
        public string Path = "";
        public string PosID = "";
        public string RackID = "";
        public string SN = "";
        public string File = "";

        public Cls_ProPlcIndex()
        {
        }
    }
}
