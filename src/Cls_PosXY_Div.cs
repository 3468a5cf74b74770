/*
 * Serializable rectangle: corner coordinates, the shift placers set to the chosen point, and the
 * length and width used for spacing.
 */
using System;

namespace oneKeyOK
{
    [Serializable]
    public class Cls_PosXY_Div
    {
        public float X1 = 0;
        public float X2 = 0;
        public float Y1 = 0;
        public float Y2 = 0;
        public float ShiftX = 0;
        public float ShiftY = 0;
        public float Length = 0;
        public float Width = 0;
        public Cls_PosXY_Div()
        {
        }
    }
}
