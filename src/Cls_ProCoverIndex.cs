/*
 * Plain record for a cover placed in a project: order, length and width, X and Y position text,
 * type and file name.
 */
namespace oneKeyOK
{
    public class Cls_ProCoverIndex
    {
        public string Order = "";
        public double Length;
        public double Width;
        public string PosX = "";
        public string PosY = "";
        public string Type = "";
        public string FileName = "";

        public Cls_ProCoverIndex()
        {
        }
    }
}
