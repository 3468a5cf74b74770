using System;
using System.Windows.Forms;

namespace oneKeyOK
{
    /// <summary>
    /// 机架系统序号
    /// </summary>
    [Serializable()]
    public class Cls_RackSysIndex
    {
        /// <summary>
        /// 编号
        /// </summary>
        public string SN = "";
    }
}
