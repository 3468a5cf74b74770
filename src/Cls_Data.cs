/*
 * Serializable record of four strings (Sort, Unit, Info, Value), each empty by default.
 */
using System;

namespace oneKeyOK
{
    [Serializable]
    public class Cls_Data
    {
        public string Sort = "";
        public string Unit = "";
        public string Info = "";
        public string Value = "";
    }
}
