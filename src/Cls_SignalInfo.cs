/*
 * Serializable record of one signal definition, with every field stored as text. All fields start
 * empty except Supported, which starts at '0'. Cls_Public2 counts project points against its ID.
 */
using System;
using System.Windows.Forms;

namespace oneKeyOK
{
    [Serializable]
    public class Cls_SignalInfo
    {
        public String Sort = "";
        public String ID = "";
        public String Type = "";
        public String Signal = "";
        public String Source = "";
        public String Power = "";
        public String PowerConsumption = "";
        public String CableNum = "";
        public String AssistInfo = "";
        public String Desc = "";
        public String Supported = "0";
    }

 
}
