/*
 * Serializable point with float X1 and Y1 plus a type string, used for candidate positions.
 */
using System;
using System.Xml.Serialization;

namespace oneKeyOK
{
    [Serializable]
    public class Cls_PosXY_Point
    {
        public float X1 = 0;
        public float Y1 = 0;
        public string Type = "";
        public Cls_PosXY_Point()
        {
        }
    }
}
