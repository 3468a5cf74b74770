using System;
using System.Windows.Forms;

namespace oneKeyOK
{
    /// <summary>
    /// 图框序号
    /// </summary>
    public class Cls_ProFrameIndex
    {
        /// <summary>
        /// 序号
        /// </summary>
        public string Order = "";

        /// <summary>
        /// 尺寸-长
        /// </summary>
        public double Length;

        /// <summary>
        /// 尺寸-宽
        /// </summary>
        public double Width;

        /// <summary>
        /// 位置X
        /// </summary>
        public string PosX = "";

        /// <summary>
        /// 位置Y
        /// </summary>
        public string PosY = "";

        /// <summary>
        /// 类型
        /// </summary>
        public string Type = "";

        /// <summary>
        /// 文件名
        /// </summary>
        public string FileName = "";

        /// <summary>
        /// 描述
        /// </summary>
        public string Desc = "";
    }
}
