/*
 * Serializable device record: order, type, ID, a protect rectangle the placers shift into
 * position, a body rectangle, and a flag.
 */
using System;

namespace oneKeyOK
{
    [Serializable]
    public class Cls_PosXY_Device
    {
        public string Order = "";
        public string Type = "";
        public string DeviceID = "";

        public Cls_PosXY_Div ProtectDiv = new Cls_PosXY_Div();
        public Cls_PosXY_Div BodyDiv = new Cls_PosXY_Div();
        public string Flag1 = "";

        public Cls_PosXY_Device()
        {
        }
    }
}
