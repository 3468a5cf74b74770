/*
 * Builds the terminal-label CSV list. Run deletes the old output file. It then walks the module
 * lists of each device group (PLC, safe, relay, DC and AC supplies, QF, socket, SX, PX), loads
 * each module's XML from that group's output directory and gathers its labels into
 * arrProAllLabeList. SX and PX modules give their LeftLabel and RightLabel elements; the others
 * give Label elements. Each entry is the PosID plus the third comma field of the label text, and
 * it is passed through Cls_LabelUpdate.strRelace_Fun before being written as one CSV line.
 */
using System;
using System.IO;
using System.Collections;
using System.Xml;

namespace oneKeyOK
{
    public  class Cls_OutputLabel
    {
        /// <summary>
        /// Shared buffer of "PosID,label" strings that both reader methods fill. Run clears it
        /// first, but direct calls to the readers keep appending to whatever is already there.
        /// </summary>
        public ArrayList arrProAllLabeList = new ArrayList();  //20150722---14:28

        public Cls_OutputLabel() { }

        /// <summary>
        /// 获取某个元件模块已端子标签
        /// </summary>
        /// <param name="strPath"></param>
        /// <param name="strPosID"></param>
        /// <returns></returns>
        public string GetAllLabelFromFile_Fun(string strPath, string strPosID)
        {
            // Loads the XML at strPath and, for every Label element at any depth, splits its text
            // on commas and appends strPosID plus the third field. Returns "OK" when all elements
            // are read, or the shared handler's string on any exception, such as a missing file or
            // malformed XML.
            try
            {
                XmlDocument xdoc1 = new XmlDocument();
                xdoc1.Load(strPath);
                XmlNodeList listNode;
                listNode = xdoc1.SelectNodes("//Label");

                string strLabel;
                string[] separator1 = new string[] { "," };
                string[] dataArray;

                foreach (System.Xml.XmlElement el in listNode)
                {
                    strLabel = el.InnerText;
                    dataArray = strLabel.Split(separator1, StringSplitOptions.None);
                    // Split always returns at least one element, so this test holds for every
                    // label. A text with fewer than two commas reaches dataArray[2] and throws
                    // into the catch below.
                    if(dataArray.Length > 0)
                    {
                        // Example: strPosID "P1" and label text "a,b,X12" give the entry "P1,X12";
                        // the first two fields are dropped.
                        arrProAllLabeList.Add(strPosID + "," + dataArray[2]);       //20150722---14:45
                    }
                }
            }
            catch (Exception exc)
            {
                // Entries appended before the exception stay in arrProAllLabeList, and the rest of
                // this file's elements are not read.
                return (Cls_Public2.ExceptionHandle_Fun(exc));
            }
            return ("OK");
        }

        /// <summary>
        /// 获取某个SX模块接线端子标签
        /// </summary>
        /// <param name="strPath"></param>
        /// <param name="strPosID"></param>
        /// <returns></returns>
        public string GetAllLabelFromSXFile_Fun(string strPath, string strPosID)
        {
            // Same extraction as GetAllLabelFromFile_Fun, but all LeftLabel elements are appended
            // first and then all RightLabel elements, so within one PosID the left entries come
            // before the right ones.
            try
            {
                XmlDocument xdoc1 = new XmlDocument();
                xdoc1.Load(strPath);
                XmlNodeList listNode;
                listNode = xdoc1.SelectNodes("//LeftLabel");

                System.Xml.XmlElement el;
                string strLabel;
                string[] separator1 = new string[] { "," };
                string[] dataArray;

                foreach (object variable1 in listNode)
                {
                    el = (XmlElement)variable1;
                    strLabel = el.InnerText;
                    dataArray = strLabel.Split(separator1, StringSplitOptions.None);
                    if (dataArray.Length > 0)
                    {
                        arrProAllLabeList.Add(strPosID + "," + dataArray[2]);
                    }
                }

                XmlNodeList listNode2;
                listNode2 = xdoc1.SelectNodes("//RightLabel");

                foreach (object variable2 in listNode2)
                {
                    el = (XmlElement)variable2;
                    strLabel = el.InnerText;
                    dataArray = strLabel.Split(separator1, StringSplitOptions.None);
                    if (dataArray.Length > 0)
                    {
                        arrProAllLabeList.Add(strPosID + "," + dataArray[2]);
                    }
                }
            }
            catch (Exception exc)
            {
                return (Cls_Public2.ExceptionHandle_Fun(exc));
            }
            return ("OK");
        }
 
        /// <summary>
        /// 接线端子标签
        /// </summary>
        /// <returns></returns>
        public string Run()
        {
            // Each device group follows the same two steps: call the group's list-loading method,
            // then iterate the matching Cls_Public list and read <group output dir><PosID>.xml.
            // The readers' return values are ignored, so one unreadable module file does not stop
            // the others.
            try
            {

                string strOutputFile = Cls_Path.ProOutputFilePathFinal + "接线端子标签清单.csv";        //接线端子标签初始化
                // Deleting first means only rows from this run end up in the file after the writes
                // below.
                if (File.Exists(strOutputFile))
                {
                    File.Delete(strOutputFile);
                }

                // Needed because the list is an instance field; a second Run on the same object
                // would otherwise repeat every earlier entry.
                arrProAllLabeList.Clear();

                /*PM*/
                Cls_Plc cls_PMPro = new Cls_Plc();
                // The loop reads Cls_Public.arrProPlcModuleList right after this call, and every
                // group below pairs its loader call with its list in the same way.
                cls_PMPro.GetProPlcList_Fun();

                string strInputPath;                                   //输入文件名
                foreach (Cls_ProPlcIndex variable in Cls_Public.arrProPlcModuleList)
                {
                    // Example: PosID "A1" gives ProOutputPlcPathFinal + "A1.xml", and "A1" becomes
                    // the first CSV field of every label from that file.
                    strInputPath = Cls_Path.ProOutputPlcPathFinal + variable.PosID + ".xml";
                    this.GetAllLabelFromFile_Fun(strInputPath, variable.PosID);
                }


                /*SF*/
                Cls_Safe cls_SFpro = new Cls_Safe();
                cls_SFpro.GetProSafeList_Fun();

                foreach (Cls_ProSafeIndex variable in Cls_Public.arrProSafeModuleList)
                {
                    strInputPath = Cls_Path.ProOutputSafePathFinal + variable.PosID + ".xml";
                    this.GetAllLabelFromFile_Fun(strInputPath, variable.PosID);
                }

                /*RL*/
                Cls_Relay cls_RLpro = new Cls_Relay();
                cls_RLpro.GetProRelayList_Fun();

                foreach (Cls_ProRelayIndex variable in Cls_Public.arrProRelayModuleList)
                {
                    strInputPath = Cls_Path.ProOutputRelayPathFinal + variable.PosID + ".xml";
                    this.GetAllLabelFromFile_Fun(strInputPath, variable.PosID);
                }

                /*PSDC*/
                Cls_PSDC cls_PSDCpro = new Cls_PSDC();
                cls_PSDCpro.GetProPSDCList_Fun();

                foreach (Cls_ProPSDCIndex variable in Cls_Public.arrProPSDCModuleList)
                {
                    strInputPath = Cls_Path.ProOutputPSDCPathFinal + variable.PosID + ".xml";
                    this.GetAllLabelFromFile_Fun(strInputPath, variable.PosID);
                }

                /*PSAC*/
                Cls_PSAC cls_PSACpro = new Cls_PSAC();
                cls_PSACpro.GetProPSACList_Fun();

                foreach (Cls_ProPSACIndex variable in Cls_Public.arrProPSACModuleList)
                {
                    strInputPath = Cls_Path.ProOutputPSACPathFinal + variable.PosID + ".xml";
                    this.GetAllLabelFromFile_Fun(strInputPath, variable.PosID);
                }

                /*QF*/
                Cls_QF cls_QFpro = new Cls_QF();
                cls_QFpro.GetProQFList_Fun();

                foreach (Cls_ProQFIndex variable in Cls_Public.arrProQFModuleList)
                {
                    strInputPath = Cls_Path.ProOutputQFPathFinal + variable.PosID + ".xml";
                    this.GetAllLabelFromFile_Fun(strInputPath, variable.PosID);
                }


                /*Socket*/
                Cls_Socket cls_Socketpro = new Cls_Socket();
                cls_Socketpro.GetProSocketList_Fun();

                foreach (Cls_ProSocketIndex variable in Cls_Public.arrProSocketModuleList)
                {
                    strInputPath = Cls_Path.ProOutputSocketPathFinal + variable.PosID + ".xml";
                    this.GetAllLabelFromFile_Fun(strInputPath, variable.PosID);
                }


                /*SX*/
                Cls_SX cls_SXpro = new Cls_SX();
                cls_SXpro.GetProSXList_Fun();

                // SX and PX module files keep labels in LeftLabel/RightLabel elements, so these
                // two groups use GetAllLabelFromSXFile_Fun.
                foreach (Cls_ProSXIndex variable in Cls_Public.arrProSXList)
                {
                    strInputPath = Cls_Path.ProOutputSXPathFinal + variable.PosID + ".xml";
                    this.GetAllLabelFromSXFile_Fun(strInputPath, variable.PosID);
                }

                /*PX*/
                Cls_PX cls_PXpro = new Cls_PX();
                cls_PXpro.GetProPXList_Fun();

                foreach (Cls_ProPXIndex variable in Cls_Public.arrProPXList)
                {
                    strInputPath = Cls_Path.ProOutputPXPathFinal + variable.PosID + ".xml";
                    this.GetAllLabelFromSXFile_Fun(strInputPath, variable.PosID);

                }

                /*标签替换*/
                string strTemp ="";
          
                Cls_LabelUpdate cls_labelUpdate = new Cls_LabelUpdate();
                // Rows come out in collection order: all PLC entries, then safe, relay, DC, AC,
                // QF, socket, SX and PX, each group in its list's order.
                foreach (string variable in arrProAllLabeList)
                {
                    strTemp = cls_labelUpdate.strRelace_Fun(variable);
                    Cls_ToCSV.Write_Fun(strOutputFile,strTemp);              //输出
                }
            }
            catch (Exception exc)
            {

                // An exception while rewriting or writing ends the loop; lines already written
                // stay in the file.
                return (Cls_Public2.ExceptionHandle_Fun(exc));
            }
            return ("OK");
        }
    }
}
