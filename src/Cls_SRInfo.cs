/*
 * Two serializable records: the first pairs a sort with a path string, and the second holds a
 * sort, signal ID, type, SX string and an untyped item list.
 */
using System;
using System.Collections;

namespace oneKeyOK
{
    /// <summary>
    /// 设备标识库对象
    /// </summary>
    [Serializable]
    public class Cls_SRFileIndex
    {
        public string Sort = "";
        public string Path = "";
    }

    /// <summary>
    /// 设备标识库对象
    /// </summary>
    [Serializable]
    public class Cls_SRInfo
    {
        public string Sort = "";
        public string SigID = "";
        public string Type = "";
        public string SX = "";
        public ArrayList ItemList = new ArrayList();
    }
}
