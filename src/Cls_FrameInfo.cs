using System.Windows.Forms;
using System.IO;

namespace oneKeyOK
{
    /// <summary>
    /// Carries frame border, size and file values as plain fields; none of them is checked or
    /// filled here.
    /// </summary>
    public class Cls_FrameInfo
    {
        /// <summary>
        /// 图框边界 -左
        /// </summary>
        public string strBorderLeft;
       
        /// <summary>
        /// 图框边界 -下
        /// </summary>
        public string strBorderBottom;

        /// <summary>
        /// 图框图纸尺寸
        /// </summary>
        public string strDrawingSize;
        
        /// <summary>
        /// 图框边界 -上
        /// </summary>
        public string strBorderTop;
        
        /// <summary>
        /// 图框边界 -右
        /// </summary>
        public string strBorderRight;

        /// <summary>
        /// 图框图纸长度
        /// </summary>
        public float FrameDrawingSize_Length;

        /// <summary>
        /// 图框图纸宽度
        /// </summary>
        public float FrameDrawingSize_Width;

        /// <summary>
        /// 图框图纸高度
        /// </summary>
        public float FrameDrawingSize_Height;

        /// <summary>
        /// 类型
        /// </summary>
        public string Kind = "";

        /// <summary>
        /// 序号
        /// </summary>
        public string SN = "";

        /// <summary>
        /// 文件
        /// </summary>
        public string File = "";

        /// <summary>
        /// 名字
        /// </summary>
        public string Name = "";
    }
}
