/*
 * Serializable record of one factory entry: the Name, Info and ShowPlace attributes read from the
 * factory list XML.
 */
namespace oneKeyOK
{
    [System.Serializable]
    public class Cls_FactoryInfo
    {
        //Factory List

        public string Name = "";
        public string Info = "";
        public string ShowPlace = "";
        
        public Cls_FactoryInfo()
        {
        }
    }
}
