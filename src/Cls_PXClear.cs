/*
 * Removes, in every PX file on the PX list, each RightLabel whose text contains "#CT2#", together
 * with all RightLine elements of the same CT. The list is refreshed by the inherited
 * GetProPXList_Fun. Its return value is ignored, so whatever list it leaves behind is processed.
 */
using System.Xml;
using System;
using System.Linq;
using System.Windows.Forms;

namespace oneKeyOK
{
    public class Cls_PXClear : Cls_PX
    {
        public Cls_PXClear()
        {
        }

        public string Run()
        {
            try
            {
                //获取端子排定义文件

                GetProPXList_Fun();

                foreach (Cls_ProPXIndex item in Cls_Public.arrProPXList)
                {
                    string strTemplateFilePath = "";

                    strTemplateFilePath = Cls_Path.ProOutputPXPathFinal + item.PosID + ".xml";

                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.Load(strTemplateFilePath);

                    //执行删除操作

                    XmlElement xmlRoot = xmlDoc.DocumentElement;

                    XmlNodeList xmlNodeList_CT = xmlDoc.SelectNodes("//CT");

                    foreach (XmlElement xmlCT in xmlNodeList_CT)
                    {

                        XmlNodeList xmlNodeList_One = xmlCT.SelectNodes("RightLabel");

                        // Both node lists are copied with ToList before any removal, so removing
                        // elements does not disturb the loops. If one CT holds two matching
                        // RightLabels, its RightLine elements go with the first, and the second
                        // finds none.
                        foreach (XmlElement item_One in xmlNodeList_One.Cast<XmlElement>().ToList())
                        {
                            string strPowerInfo = item_One.InnerText;

                            if (strPowerInfo.Contains("#CT2#"))
                            {
                                XmlNodeList xmlNodeList_Two = xmlCT.SelectNodes("RightLine");

                                foreach (XmlElement item_Two in xmlNodeList_Two.Cast<XmlElement>().ToList())
                                {
                                    item_Two.ParentNode.RemoveChild(item_Two);
                                    // Saving after every removal means a failure part way leaves
                                    // the earlier removals on disk.
                                    xmlDoc.Save(strTemplateFilePath);
                                }

                                item_One.ParentNode.RemoveChild(item_One);
                                xmlDoc.Save(strTemplateFilePath);

                            }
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
