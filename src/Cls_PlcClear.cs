/*
 * Prunes each generated PLC module file so that it keeps only what the project point list still
 * uses. Run reloads the shared point list and PLC module list, then opens each module's output XML
 * that exists. A channel with no point mapped to "PosID.Ch<Order>" is removed, and a mapped
 * channel keeps only the children whose Signal attribute contains that point's LastSigID. Public
 * items are removed when none of the channels in their Scope is mapped. The file is saved after
 * every removal, so an exception partway through leaves the earlier removals on disk.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using System.IO;
using System.Xml;
using System.Linq;


namespace oneKeyOK
{
    public class Cls_PlcClear : Cls_Plc
    {
        public Cls_PlcClear()
        {

        }

        public string Run()
        {
            try
            {
                // Both loads must run first, because the loops below read only arrProPointList and
                // arrProPlcModuleList.
                Cls_Point.GetProPointList_Fun();

                GetProPlcList_Fun();

                foreach (Cls_ProPlcIndex C1 in Cls_Public.arrProPlcModuleList)
                {
                    string strPath = Cls_Path.ProOutputPlcPathFinal + C1.PosID + ".xml";

                    // A module whose output file was never generated is skipped and is not treated
                    // as an error.
                    if ( ! File.Exists(strPath))
                    {
                        continue;
                    }

                    XmlDocument myDoc = new XmlDocument();
                    myDoc.Load(strPath);
                    XmlElement tempEle = myDoc.DocumentElement;

                    XmlNodeList Ele1 = myDoc.SelectNodes("Module/ChannelList/Channel");
                    // ToList copies the channels, so removing a channel from the document does not
                    // disturb the loop.
                    foreach (XmlElement Ele11 in Ele1.Cast<XmlElement>().ToList())
                    {
                        string strOrder = Ele11.GetAttribute("Order");
                        string strSort = Ele11.GetAttribute("Sort");

                        // For example, PosID "A1" and Order "3" give "A1.Ch3", the form stored in
                        // a point's Plc_Ch.
                        string strKey = C1.PosID + ".Ch" + strOrder;

                        string tag1 = "";
                        string strID = "";

                        // The scan does not stop at a match, so when several points share the key,
                        // the last point's LastSigID is used.
                        foreach (object obj1 in Cls_Public.arrProPointList)
                        {
                            Cls_PointInfo C2 = (Cls_PointInfo)obj1;
                            if (C2.Plc_Ch == strKey)
                            {
                                strID = C2.LastSigID;
                                tag1 = "OK";
                            }
                        }

                        if (tag1 == "OK")
                        {
                            // The loop walks backwards so that removing a child does not shift the
                            // indexes still to be visited. An empty strID matches every Signal,
                            // since Contains("") is true, and then nothing is removed.
                            for (int i = Ele11.ChildNodes.Count - 1; i >= 0; i--)
                            {
                                XmlNode xmlnode = Ele11.ChildNodes[i];
                                string strSignal = xmlnode.Attributes["Signal"].Value;
                                if ( ! (strSignal.Contains(strID)))
                                {
                                    xmlnode.ParentNode.RemoveChild(xmlnode);
                                    myDoc.Save(strPath);
                                }

                            }
                        }

                        if (tag1 == "")
                        {
                            Ele11.ParentNode.RemoveChild(Ele11);
                            myDoc.Save(strPath);
                        }

                    }

                    XmlNodeList Ele2 = myDoc.SelectNodes("Module/ChannelList/Public");

                    foreach (XmlElement Ele21 in Ele2)
                    {
                        XmlNodeList Ele3 = Ele21.SelectNodes("Item");
                        foreach (XmlElement Ele31 in Ele3.Cast<XmlElement>().ToList())
                        {
                            string PosID = C1.PosID;
                            string strScope = Ele31.Attributes["Scope"].Value;

                            string[] strScope2 = strScope.Split(',');

                            if (strScope2.Length <= 0)
                            {
                                continue;
                            }

                            string tag2 = "";

                            foreach (string strScope3 in strScope2)
                            {
                                // With Scope "1,3" the keys tried are "A1.Ch1" and "A1.Ch3", and a
                                // single mapped key is enough to keep the item.
                                string strKey = C1.PosID + ".Ch" + strScope3;

                                foreach (object obj1 in Cls_Public.arrProPointList)
                                {
                                    Cls_PointInfo C2 = (Cls_PointInfo)obj1;
                                    
                                        if (C2.Plc_Ch == strKey)
                                        {
                                            tag2 = "OK";
                                        }
                          
                                }
                            }

                            if (tag2 == "")
                            {
                                Ele21.RemoveChild(Ele31);
                                myDoc.Save(strPath);
                            }

                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // An error comes back as the handler's string instead of "OK".
                return Cls_Public2.ExceptionHandle_Fun(ex); ;
            }



            return "OK";

        }
    }
}
