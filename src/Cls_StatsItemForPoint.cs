using System;

namespace oneKeyOK
{
    /// <summary>
    /// 点统计信息 Stats: Information it is hoped to draw from a sample 样本用于点分类信息中的I/O统计
    /// </summary>
    [Serializable]
    public class Cls_StatsItemForPoint
    {
        /// <summary>
        /// The signal this statistic row counts points for.
        /// </summary>
        public Cls_SignalInfo Signal = new Cls_SignalInfo();
        public int Count = 0;
        public int MatchCount = 0;
    }
}
