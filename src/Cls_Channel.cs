using System;

namespace oneKeyOK
{
    [Serializable]
    public class Cls_Channel
    {
        //通道类型

        /// <summary>
        /// 本点
        /// </summary>
        public string Order = "";//序号
        /// <summary>
        /// All fields are strings. Order holds a sequence number as text, so sorting on it is by
        /// text, not by number.
        /// </summary>
        public string Sort = "";//类型
        public string SigID = "";//标识
        public string Relation = "";//关系
        public string MatchF = "";
                
        //隔离跟踪点
        public string Point_SigID = "";
        


    }
}
