/*
 * Declares an empty class that has only a parameterless constructor and no members.
 */
namespace oneKeyOK
{
    public class Cls_30DrawingDesc
    {
        public Cls_30DrawingDesc()
        {
        }
    }
}
