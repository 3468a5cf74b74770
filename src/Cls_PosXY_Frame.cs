/*
 * Serializable frame record: identity, backing file path, bounds and size, and an ArrayList of
 * Cls_PosXY_Device entries; the SX placer treats an empty FilePath as no open frame.
 */
using System;
using System.Collections;
using System.Xml.Serialization;

namespace oneKeyOK
{
    [Serializable]
    public class Cls_PosXY_Frame
    {
        public string Order = "";
        public string Type = "";
        public string FrameID = "";
        public string FilePath = "";
        public float X1 = 0;
        public float X2 = 0;
        public float Y1 = 0;
        public float Y2 = 0;
        public float Length = 0;
        public float Width = 0;
        public ArrayList arrDeviceList = new ArrayList();

        public Cls_PosXY_Frame()
        {
        }
    }
}
