using System;

namespace oneKeyOK
{
    /// <summary>
    /// One PlcSortList entry: which maker and category use which library folder, and how its
    /// modules are selected.
    /// </summary>
    [Serializable]
    public class Cls_PlcSortIndex
    {
        public string ID = "";
        public string MFR = "";
        public string Dir = "";
        public string Name = "";
        public string PlcSelectWay = "";

        public Cls_PlcSortIndex()
        {
        }
    }
}
