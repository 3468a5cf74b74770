/*
 * Reads every Item element under the FactoryList root into Cls_Public.arrFactoryList and replaces
 * what the list held before. This loader has no try/catch, so a missing or malformed file throws
 * to the caller instead of returning a message. Because the list is cleared before the load, it
 * stays empty in that case.
 */
using System.IO;//用来获取文件信息
using System.Xml;//XmlNode
using System.Windows.Forms;

namespace oneKeyOK
{
    public class Cls_FactoryShow
    {
        //GetFactoryList_Fun
        //从FactoryList.xml文件中，获取文件列表

        public Cls_FactoryShow()
        {

            
        }
        public string GetFactoryList_Fun()
        {
            string strR = "OK";

            //从xml文件中获取厂家列表信息
            string strFactoryListPath = Cls_Path.FactoryListPathFinal;
            //清空全局变量数据 
            Cls_Public.arrFactoryList.Clear();

            //定义加载XML所需的变量
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();

            doc.Load(strFactoryListPath);
            //将FactoryList所有节点剥离出来
            System.Xml.XmlNodeList nodeS = doc.SelectNodes("FactoryList/Item");

            //将该节点下所有子节点进行循环查询
            foreach (System.Xml.XmlElement nodeE in nodeS)
            {
                Cls_FactoryInfo clsInfo = new Cls_FactoryInfo();

                clsInfo.Name = nodeE.GetAttribute("Name");
                clsInfo.Info = nodeE.GetAttribute("Info");
                clsInfo.ShowPlace = nodeE.GetAttribute("ShowPlace");

                Cls_Public.arrFactoryList.Add(clsInfo);

            }
            // The method returns "OK" in every case where it returns at all; failures surface only
            // as exceptions.
            return strR;
        }
    }
}
