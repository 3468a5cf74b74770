/*
 * Loads and writes the breaker (QF) catalogue and the project breaker list, both held in
 * Cls_Public. GetQFInfoList_Fun reads QFList.xml, from the folder named by the Equip/QFPath
 * project parameter, into arrQFModuleList and fills each entry's Info from its own model file.
 * GetQFInfo_Fun and GetQFInfoOnSN_Fun look entries up there by SN. The project list
 * arrProQFModuleList is written to ProQFList.xml by CreateProQFList_Fun and read back by
 * GetProQFList_Fun. CreateAllPorjectQF_Fun copies each listed model file into the output folder
 * under its PosID. Every method returns "OK" or a message from Cls_Public2.ExceptionHandle_Fun
 * rather than throwing.
 */
using System;
using System.Xml;
using System.IO;

namespace oneKeyOK
{
    /// <summary>
    /// Each row of QFSortList.xml fills one of these: ID, MFR and Dir come from the attributes, and
    /// Name comes from the element text.
    /// </summary>
    [Serializable]
    public class Cls_QFSortIndex
    {
        public string ID = "";
        public string MFR = "";
        public string Dir = "";
        public string Name = "";
    }


    /// <summary>
    /// One catalogue entry, read from a QF element of QFList.xml; Info holds the fields taken from
    /// the model file named by File.
    /// </summary>
    [Serializable]
    public class Cls_QFInfo
    {
        public string Kind = "";
        public string SN = "";
        public string File = "";
        public string RatedV = "";
        public string RatedC = "";
        public string PolNum = "";
        public Cls_DeviceInfo Info = new Cls_DeviceInfo();
    }

    /// <summary>
    /// One breaker chosen for the project, as stored in ProQFList.xml: File is written as the
    /// element text and the other fields as attributes, and PosID names the copied model file.
    /// </summary>
    [Serializable]
    public class Cls_ProQFIndex
    {
        public string Kind = "";
        public string MFR = "";
        public string Sort = "";
        public string Path = "";
        public string SN = "";
        public string File = "";
        public string PosID = "";
        public string RackID = "";
    }

    public class Cls_QF
    {
        public Cls_QF()
        {

        }

        /// <summary>
        /// 获取断路器分类列表信息
        /// </summary>
        /// <returns></returns>
        public string GetQFSortList_Fun()
        {
            // The list works as a cache: once it is filled the file is not read again, so a
            // changed file is seen only after the list is cleared by other code.
            if (Cls_Public.arrQFSortList.Count > 0)
            {
                return "OK";
            }

            try
            {
                string strPara = Cls_Path.QFSortListPathFinal;
                Cls_Public.arrQFSortList.Clear();

                XmlDocument myDoc = new XmlDocument();
                myDoc.Load(strPara);
                XmlNodeList nodelist = myDoc.SelectNodes("QFSortList/QFSort");

                foreach (XmlElement ele1 in nodelist)
                {
                    Cls_QFSortIndex TempPara= new Cls_QFSortIndex();

                    TempPara.ID = ele1.GetAttribute("ID");
                    TempPara.MFR = ele1.GetAttribute("MFR");
                    TempPara.Dir = ele1.GetAttribute("Dir");
                    TempPara.Name = ele1.InnerText;

                    Cls_Public.arrQFSortList.Add(TempPara);
                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }




            return "OK";
        }

        /// <summary>
        /// 依据具体的断路器配置文件，使用其中的信息初始化 Cls_QFInfo 类中的 InfoPara 参数
        /// </summary>
        /// <param name="QFPara"></param>
        /// <returns></returns>
        public string GetInfoForQF_Fun(Cls_QFInfo QFPara)
        {
            try
            {
                Cls_Project C1 = new Cls_Project();
                // Model files sit under SysBasicPath plus the QFPath parameter, and each is named
                // by File plus ".xml".
                string strQFPath = C1.GetParaValue_Fun("Equip", "QFPath");
                string strQFPath2 = Cls_Path.SysBasicPath + strQFPath + QFPara.File + ".xml";

                XmlDocument myDoc = new XmlDocument();
                myDoc.Load(strQFPath2);

                // Only the direct children of Module/Info are read. Unknown element names are
                // ignored, and a missing element leaves its Info field unchanged.
                XmlNodeList nodelist = myDoc.SelectNodes("/Module/Info/*");

                foreach (XmlNode node in nodelist)
                {
                    if (node.Name == "PosID")
                    {
                        QFPara.Info.PosID = node.InnerText;
                    }
                    if (node.Name == "SN")
                    {
                        QFPara.Info.SN=node.InnerText;
                    }
                    if (node.Name == "Name")
                    {
                        QFPara.Info.Name =node.InnerText;
                    }
                    if (node.Name == "Size")
                    {
                        QFPara.Info.Size=node.InnerText;
                    }
                    if (node.Name == "DrawingSize")
                    {
                        QFPara.Info.DrawingSize=node.InnerText;
                    }

                }





            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return "OK";
        }

        /// <summary>
        /// 获取断路器配置列表到栈 Cls_Public.arrQFModuleList中
        /// </summary>
        /// <returns></returns>
        public string GetQFInfoList_Fun()
        {
            try
            {
                Cls_Project C1 = new Cls_Project();
                string strQFPath = C1.GetParaValue_Fun("Equip", "QFPath");
                string StrQFInfoListPath = Cls_Path.SysBasicPath + strQFPath + "QFList.xml";

                if (StrQFInfoListPath == "")
                {
                    return "QFList.xml路径为空！";
                }
                // The list is cleared before the file check, so a missing QFList.xml leaves
                // arrQFModuleList empty.
                Cls_Public.arrQFModuleList.Clear();
                XmlDocument myDoc = new XmlDocument();

                if (!File.Exists(StrQFInfoListPath))
                {
                    return "QFList.xml路径错误！";
                }
                myDoc.Load(StrQFInfoListPath);

                Cls_Public.strMsg3 = "";

                XmlNodeList list = myDoc.SelectNodes("QFList/QF");
                foreach (XmlNode node in list)
                {
                    Cls_QFInfo QFPara = new Cls_QFInfo();
                    // If a QF element lacks any of these six attributes, Value throws; the catch
                    // then returns with only the earlier entries in the list.
                    QFPara.Kind = node.Attributes["Kind"].Value;
                    QFPara.SN = node.Attributes["SN"].Value;
                    QFPara.File = node.Attributes["File"].Value;
                    QFPara.RatedV = node.Attributes["RatedV"].Value;
                    QFPara.RatedC = node.Attributes["RatedC"].Value;
                    QFPara.PolNum = node.Attributes["PolNum"].Value;

                    // Its return value is not checked, so if the model file cannot be read the
                    // entry is still added with whatever Info fields it already had.
                    GetInfoForQF_Fun(QFPara);

                    Cls_Public.arrQFModuleList.Add(QFPara);

                }


            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
                    

            return "OK";
        }

        /// <summary>
        /// 用断路器配置表生成 ProQFList.xml
        /// </summary>
        /// <returns></returns>
        public string CreateProQFList_Fun()
        {
            string strPara = Cls_Path.ProQFListPathFinal;

            try
            {
                // An existing file is loaded and appended to, so the new QF elements follow any
                // already there; Cls_QFForSelect.Run deletes the file before calling this method.
                if (!(File.Exists(strPara)))
                {
                    Cls_XML.CreateXML_Fun(strPara, "QFList");
                }

                XmlDocument myDoc = new XmlDocument();
                myDoc.Load(strPara);
                XmlElement RootEle = myDoc.DocumentElement;


                foreach (Cls_ProQFIndex QFPara in Cls_Public.arrProQFModuleList)
                {
                    XmlElement eleChild = myDoc.CreateElement("element", "QF", "");
                    eleChild.SetAttribute("Kind", QFPara.Kind);
                    eleChild.SetAttribute("MFR", QFPara.MFR);
                    eleChild.SetAttribute("Sort", QFPara.Sort);
                    eleChild.SetAttribute("Path", QFPara.Path);
                    eleChild.SetAttribute("SN", QFPara.SN);
                    eleChild.SetAttribute("PosID", QFPara.PosID);
                    eleChild.SetAttribute("RackID", QFPara.RackID);
                    // The model file name goes into the element text, which GetProQFList_Fun reads
                    // back as File.
                    eleChild.InnerText = QFPara.File;


                    RootEle.AppendChild(eleChild);
                }

                myDoc.Save(strPara);
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return "OK";
        }

        /// <summary>
        /// 给定断路器型号SN值，获取该断路器族相关属性并保存到传入ClsPara中
        /// </summary>
        /// <param name="strSN"></param>
        /// <param name="ClsPara"></param>
        /// <returns></returns>
        public string GetQFInfo_Fun(string strSN, Cls_QFInfo ClsPara)
        {
            // "1" means a catalogue entry with this SN was copied into ClsPara, and "0" means none
            // was found and ClsPara is unchanged. Only the first match is used, and Info is not
            // copied.
            string rtn = "0";

            try
            {
                foreach (Cls_QFInfo qf in Cls_Public.arrQFModuleList)
                {
                    if (qf.SN == strSN)
                    {
                        ClsPara.Kind = qf.Kind;
                        ClsPara.SN = qf.SN;
                        ClsPara.File = qf.File;
                        ClsPara.RatedV = qf.RatedV;
                        ClsPara.RatedC = qf.RatedC;
                        ClsPara.PolNum = qf.PolNum;
                        rtn = "1";
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return rtn;
        }

        public Cls_QFInfo GetQFInfoOnSN_Fun(string strSN)
        {
            // Without a match the caller gets a new, empty Cls_QFInfo rather than null. The loop
            // does not break, so with duplicate SNs the last match is returned, and it is cloned
            // so that changes to it do not reach the shared list.
            Cls_QFInfo rtn = new Cls_QFInfo();

            if (Cls_Public.arrQFModuleList.Count > 0)
            {
                foreach (Cls_QFInfo qf in Cls_Public.arrQFModuleList)
                {
                    if (qf.SN == strSN)
                    {
                        rtn = (Cls_QFInfo)Cls_Public2.Clone_Fun(qf);
                    }
                }
            }
            return rtn;

        }

        /// <summary>
        /// 从ProQFList.xml文件中获取断路器列表
        /// </summary>
        /// <returns></returns>
        public string GetProQFList_Fun()
        {
            try
            {
                // With the flag at "0" the method returns before clearing, so the in-memory list,
                // such as the one Cls_QFForSelect.Run builds, stays in use.
                if (Cls_ProjectPara.ProgramControl_ListFileOutputFlag == "0")
                {
                    return "OK";
                }

                string strPara = Cls_Path.ProQFListPathFinal;

                Cls_Public.arrProQFModuleList.Clear();

                XmlDocument myDoc = new XmlDocument();

                // A missing file is not an error, but the list has already been cleared, so it
                // stays empty.
                if (!(File.Exists(strPara)))
                {
                    return "OK";
                }

                myDoc.Load(strPara);

                XmlNodeList nodelist = myDoc.SelectNodes("QFList/QF");

                foreach (XmlElement ele1 in nodelist)
                {
                    Cls_ProQFIndex QFPara = new Cls_ProQFIndex();

                    QFPara.Kind = ele1.GetAttribute("Kind");
                    QFPara.MFR = ele1.GetAttribute("MFR");
                    QFPara.Sort = ele1.GetAttribute("Sort");
                    QFPara.Path = ele1.GetAttribute("Path");
                    QFPara.PosID = ele1.GetAttribute("PosID");
                    QFPara.RackID = ele1.GetAttribute("RackID");
                    QFPara.SN = ele1.GetAttribute("SN");
                    QFPara.File = ele1.InnerText;

                    Cls_Public.arrProQFModuleList.Add(QFPara);
                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return "OK";
        }


        /// <summary>
        /// 根据ProQFList.xml依次将断路器模型复制至Output子目录下
        /// </summary>
        /// <returns></returns>
        public string CreateAllPorjectQF_Fun()
        {
            try
            {
                // Its result is ignored; the copy loop works on whatever arrProQFModuleList holds
                // afterwards.
                GetProQFList_Fun();

                foreach (Cls_ProQFIndex QFPara in Cls_Public.arrProQFModuleList)
                {
                    // Path holds the stored QFPath parameter, so the source is SysBasicPath + Path
                    // + "\\" + File + ".xml". For PosID "$QF$1" the target is ProOutputQFPathFinal
                    // + "$QF$1.xml".
                    string strSrcFilePath = Cls_Path.SysBasicPath + QFPara.Path + "\\" + QFPara.File + ".xml";
                    string strDstFilePath = Cls_Path.ProOutputQFPathFinal + QFPara.PosID + ".xml";
                    bool strBoolTemp = true;

                    // The true argument lets File.Copy overwrite a target left by an earlier run.
                    // The first failed copy stops the loop, and the copies made before it remain.
                    File.Copy(strSrcFilePath, strDstFilePath, strBoolTemp);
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
