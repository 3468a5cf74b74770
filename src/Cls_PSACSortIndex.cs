/*
 * One PSAC sort catalogue entry: the ID, MFR and Dir attributes, with the element text as Name.
 */
namespace oneKeyOK
{
    [System.Serializable]
    public class Cls_PSACSortIndex
    {
        public string ID = "";
        public string MFR = "";
        public string Dir = "";
        public string Name = "";

        public Cls_PSACSortIndex()
        {
        }
    }
}
