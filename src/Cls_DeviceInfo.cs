/*
 * Serializable record of five device strings (PosID, SN, Name, Size, DrawingSize), all empty by
 * default.
 */
using System;


namespace oneKeyOK
{
    [Serializable]
    public class Cls_DeviceInfo
    {
        public string PosID = "";
        public string SN = "";
        public string Name = "";
        public string Size = "";
        public string DrawingSize = "";
    }
}
