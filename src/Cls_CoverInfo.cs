/*
 * Holds one cover's catalogue attributes from the cover list, plus the DrawingSize text and the
 * three sizes that Cls_Cover.GetCoverInfo_Fun parses from it.
 */
namespace oneKeyOK
{
    public class Cls_CoverInfo
    {
        public string Kind = "";
        public string SN = "";
        public string File = "";
        public string Name = "";

        public string strDrawingSize;
        public string strBorderLeft;
        public string strBorderBottom;
        public string strBorderTop;
        public string strBorderRight;

        public float CoverDrawingSize_Length;
        public float CoverDrawingSize_Width;
        public float CoverDrawingSize_Height;
        

        public Cls_CoverInfo()
        {
        }
    }
}
