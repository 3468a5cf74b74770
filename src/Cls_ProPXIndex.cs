/*
 * One PX list entry, added by CreateProPXList_Fun or read back by GetProPXList_Fun.
 */
using System;

namespace oneKeyOK
{
    [Serializable]
    public class Cls_ProPXIndex
    {
        public string Order = "";
        public string Num = "";
        public string PosID = "";

        public string Sort = "";
        public string Signal = "";

        public string RackID = "";
    }
}
