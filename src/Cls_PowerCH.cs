/*
 * One power channel entry in Cls_Public.arrPowerList. Module entries use Sort and Signal, and
 * measuring point entries also carry InitSigID, LastSigID and Type.
 */
using System;
using System.Windows.Forms;

namespace oneKeyOK
{
    [Serializable]
    public class Cls_PowerCH
    {
        public string Sort = ""; // 类型
        public string Signal = ""; // 信号类型

        public string CH_A = ""; // A通道
        public string CH_B = ""; // B通道
        public string CH_C = ""; // C通道

        public string CH_G = ""; // 直流地通道

        public string InitSigID = "";
        public string LastSigID = "";
        public string Type = "";
    }
}
