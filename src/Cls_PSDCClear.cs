/*
 * Removes unused channels from the copied PSDC module files. For each project PSDC entry, it loads
 * the file named by its PosID from the PSDC output folder. It then deletes every
 * Module/Power/Channel element whose Signal is not a substring of the entry's Signal, except
 * channels of Sort "PowerIn". It needs the project list and the copied files to be in place; a
 * file that cannot be loaded stops the run with the error text.
 */
using System;
using System.Linq;
using System.IO;//用来获取文件信息
using System.Xml;//XmlNode

namespace oneKeyOK
{
    public class Cls_PSDCClear:Cls_PSDC
    {
        public Cls_PSDCClear()
        {
        }

        public string Run()
        {
            try 
	        {	        
		        //调用PSDC列表
                GetProPSDCList_Fun();

                foreach (Cls_ProPSDCIndex data in Cls_Public.arrProPSDCModuleList)
                {
                    //调用PSDC文件
                    string strF = Cls_Path.ProOutputPSDCPathFinal + data.PosID + ".xml";
                    XmlDocument doc = new XmlDocument();
                    doc.Load(strF);
                    XmlElement root = doc.DocumentElement;

                    XmlNodeList nodeList = doc.SelectNodes("Module/Power/Channel");

                    // Copying the matches to a List first means the removals below cannot change
                    // the set of nodes being looped over.
                    foreach (XmlElement node in nodeList.Cast<XmlElement>().ToList())//XmlElement可以调用GetAttribute方法，XmlNode不行
                    {
                        //读取节点中的数据
                        string strOrder=node.GetAttribute("Order");
                        string strSort = node.GetAttribute("Sort");
                        string strSignal=node.GetAttribute("Signal");

                        //电源输入通道不处理
                        if (strSort == "PowerIn")
                        {
                            continue;
                        }

                        //如果该信号不在该子电源中，则删除
                        if (data.Signal.Contains(strSignal)==false)
                        {
                            node.ParentNode.RemoveChild(node);
                            // Saving after every removal writes each change at once, so a later
                            // exception does not undo earlier removals.
                            doc.Save(strF);
                        }

                    }
                }
	        }
	        catch (Exception ex)
	        {
                return Cls_Public2.ExceptionHandle_Fun(ex);
	        }

            return "OK";
        }
    }
}
