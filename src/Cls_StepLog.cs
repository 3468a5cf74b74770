using System;

namespace oneKeyOK
{
    /// <summary>
    /// 记录步骤
    /// </summary>
    [Serializable]
    public class Cls_StepLog
    {
        /// <summary>
        /// 步骤内容
        /// </summary>
        public string Content = "";
        /// <summary>
        /// 标记
        /// </summary>
        public string strFlag = "No";
    }

}
