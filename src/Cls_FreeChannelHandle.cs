/*
 * Removes, from each project PLC module's XML file, the FreeChannelHandle entries whose Order
 * matches any Channel Order in the same file. Modules are handled in list order. A missing or
 * malformed file throws and is caught, which leaves later modules untouched while earlier removals
 * stay saved.
 */
using System;
using System.Xml;
using System.Linq;
using System.Collections;
using System.Windows.Forms;

namespace oneKeyOK
{
    public class Cls_FreeChannelHandle
    {
        public Cls_FreeChannelHandle()
        { 


        }

        public string Run()
        {
            try
            {

                System.Collections.ArrayList arrTempOrder = new System.Collections.ArrayList();
                String strPlcXMLPath;
                XmlDocument docPlc =null;
                XmlElement xmlPlcElement;
                XmlNodeList nodechannellist;
                String stroder;
                XmlNodeList nodeFreechannellist;
                foreach (Cls_ProPlcIndex m in Cls_Public.arrProPlcModuleList)
                {
                    strPlcXMLPath = Cls_Path.ProOutputPlcPathFinal + m.PosID + ".xml";
                    docPlc = new XmlDocument();
                    docPlc.Load(strPlcXMLPath);
                    xmlPlcElement = docPlc.DocumentElement;

                    // Orders are collected per file and cleared here, so one module's channels
                    // never remove another module's entries.
                    arrTempOrder.Clear();
                    nodechannellist = docPlc.SelectNodes("Module/ChannelList/Channel");
                    foreach (XmlElement xmlchannelEle in nodechannellist)
                    {
                        stroder = xmlchannelEle.GetAttribute("Order");
                        arrTempOrder.Add(stroder);
                    
                    }
                    nodeFreechannellist = docPlc.SelectNodes("Module/FreeChannelHandleList/FreeChannelHandle");
                    foreach (XmlElement xmlFreechannelEle in nodeFreechannellist.Cast<XmlElement>().ToList())
                    {
                        foreach (String strO in arrTempOrder)
                        {
                            stroder = xmlFreechannelEle.GetAttribute("Order");
                            // Example: channel orders 1 and 2 with free handles 2 and 5 remove the
                            // handle with Order 2 and keep the one with Order 5.
                            if (stroder == strO)
                            {
                                // The element is removed from a copied list of the nodes, and the
                                // file is saved for every removed element.
                                xmlFreechannelEle.ParentNode.RemoveChild(xmlFreechannelEle);
                                docPlc.Save(strPlcXMLPath);
                                // Leaving the inner loop here means a duplicated channel order
                                // does not try to remove the already detached element. Files with
                                // no match are never saved.
                                break;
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
