/*
 * Writes one layout XML file per device and an XML index of those files.
 * CreateDeviceArrangeFile_Fun wraps the caller's lines in a fixed Module/Shape frame, writes the
 * file and appends an entry to the shared Cls_Public.arrProDeviceArrangeList.
 * ProDeviceArrangeListToFile_Fun rebuilds the index file from that list, so entries added after it
 * runs are missing from the file until it runs again.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Collections;


namespace oneKeyOK
{
    public class Cls_DeviceArrange
    {
        public Cls_DeviceArrange()
        {
        
        }



        
        /// <summary>
        /// Rebuilds the index from scratch. It deletes the file, recreates an empty document with
        /// the root DeviceArrangeList, appends one element per list entry in list order and saves.
        /// It returns "OK" on success or when the output flag is "0", and otherwise returns the
        /// exception handler's string.
        /// </summary>
        public string ProDeviceArrangeListToFile_Fun()
        {
            String strFilePath = Cls_Path.ProDeviceArrangeListPathFinal;
            try
            {
                

                // A flag of "0" skips output entirely and leaves any earlier index file in place.
                if (Cls_ProjectPara.ProgramControl_ListFileOutputFlag == "0")
                {
                    return "OK";
                }
                Cls_Public2.FileDelete_Fun(strFilePath);

                if (!File.Exists(strFilePath))
                {
                    Cls_XML.CreateXML_Fun(strFilePath, "DeviceArrangeList");
                }

                XmlDocument xmlListDoc = new XmlDocument();
                xmlListDoc.Load(strFilePath);
                XmlElement xmllistroot = xmlListDoc.DocumentElement;

                XmlElement xmlsonEle;
                foreach (Cls_ProDeviceArrangeIndex o in Cls_Public.arrProDeviceArrangeList)
                {
                    xmlsonEle = xmlListDoc.CreateElement("element", "DeviceArrange", "");
                    xmlsonEle.SetAttribute("Order", o.Order);
                    xmlsonEle.SetAttribute("Sort", o.Sort);
                    // The Rack field is written under the attribute name RackOrder, so readers of
                    // the file must use that name.
                    xmlsonEle.SetAttribute("RackOrder", o.Rack);
                    xmlsonEle.SetAttribute("ArrangeType", o.ArrangeType);
                    xmlsonEle.SetAttribute("PosID", o.PosID);
                    xmllistroot.AppendChild(xmlsonEle);

                }
            
                xmlListDoc.Save(strFilePath);
                
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";

        }


        /// <summary>
        /// Frames the caller's lines as a file named after the device order and registers the file
        /// in the index list. Lines are inserted unescaped and in order, so each must already be a
        /// fragment that is valid inside Shape. A non-string item or a null list throws, and the
        /// exception is caught before any file is written. Success returns an empty string, not
        /// "OK".
        /// </summary>
        public string CreateDeviceArrangeFile_Fun(String strDeviceOrder, String strRackOrder, String strArrangeType, ArrayList arrXmlTextListPara)
        {
            String strRetMessage = "";
            try
            {

                ArrayList arrXmlLayoutHeaderTextList = new ArrayList();
                ArrayList arrXmlLayoutTailerTextList = new ArrayList();
                ArrayList arrXmlTextList = new ArrayList();


                arrXmlLayoutHeaderTextList.Add("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
                arrXmlLayoutHeaderTextList.Add("<Module>");
                arrXmlLayoutHeaderTextList.Add("<Shape>");

                arrXmlLayoutTailerTextList.Add("</Shape>");
                arrXmlLayoutTailerTextList.Add("</Module>");


                String strtempsing;


                foreach (Object o in arrXmlLayoutHeaderTextList)
                {
                    strtempsing = (String)o;
                    arrXmlTextList.Add(strtempsing);
                }



                foreach (Object o in arrXmlTextListPara)
                {
                    strtempsing = (String)o;
                    arrXmlTextList.Add(strtempsing);

                }


                foreach (Object o in arrXmlLayoutTailerTextList)
                {
                    strtempsing = (String)o;
                    arrXmlTextList.Add(strtempsing);
                }


                // For order "3", the file is $DeviceArrange$3.xml in the output folder and the
                // entry's PosID is $DeviceArrange$3. Repeating an order overwrites the file but
                // adds a second index entry.
                String strFilePath = Cls_Path.ProOutputDeviceArrangePathFinal + "$DeviceArrange$" + strDeviceOrder + ".xml";

                Cls_Public2.FileDelete_Fun(strFilePath);

                Cls_ToCSV.Write4_Fun(strFilePath, arrXmlTextList);

                Cls_ProDeviceArrangeIndex o1 = new Cls_ProDeviceArrangeIndex();

                o1.Order = strDeviceOrder;
                o1.Sort = "Plc";
                o1.Rack = strRackOrder;
                o1.ArrangeType = strArrangeType;
                o1.PosID = "$DeviceArrange$" + strDeviceOrder;
                Cls_Public.arrProDeviceArrangeList.Add(o1);

            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return strRetMessage;
        }





    }

    /// <summary>
    /// Holds one index entry per device file. Every field defaults to an empty string, and the
    /// index writer emits each field as an attribute.
    /// </summary>
    [Serializable]
    public class Cls_ProDeviceArrangeIndex
    {
        public String Order = "";
        public String Sort = "";
        public String Rack = "";
        public String ArrangeType = "";
        public String PosID = "";

        public Cls_ProDeviceArrangeIndex()
        { 
        
        }
    
    }
}
