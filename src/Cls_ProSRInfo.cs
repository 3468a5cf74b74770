/*
 * Serializable record tying one project point's ID, initial and last signal IDs, sort, type and
 * rack to an untyped ItemList of entries.
 */
using System;
using System.Collections;

namespace oneKeyOK
{
    /// <summary>
    /// 工程设备标识内容库对象
    /// </summary>
    [Serializable]
    public class Cls_ProSRInfo
    {
        public string ProPoint_ID = "";
        public string ProPoint_InitSigID = "";
        public string ProPoint_LastSigID = "";
        public string Sort = "";
        public string Type = "";//与Cls_ProPointInfo.Type是不同的！
        public string RackID = "";
        public ArrayList ItemList = new ArrayList();
    }
}
