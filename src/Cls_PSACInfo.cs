/*
 * Serializable record of one library PSAC module: the attributes from PSACList.xml plus device
 * details filled by GetInfoForPSAC_Fun. In, Out and LimitC are slash-separated lists whose
 * positions correspond.
 */
namespace oneKeyOK
{
    [System.Serializable]
    public class Cls_PSACInfo
    {
        public string Kind = "";
        public string SN = "";
        public string File = "";
        public string In = "";
        public string Out = "";
        public string LimitC = "";
        public Cls_DeviceInfo Info = new Cls_DeviceInfo();

        public Cls_PSACInfo()
        {
        }
    }
}
