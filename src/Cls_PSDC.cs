/*
 * Manages child power-supply access (PSDC) data in three Cls_Public lists: the sort catalogue
 * (arrPSDCSortList), the library of available modules (arrPSDCModuleList), and the project's
 * chosen modules (arrProPSDCModuleList). GetPSDCInfoList_Fun fills the library from PSDCList.xml
 * in the directory named by project parameter Equip/PSDCPath, and reads each module's own file
 * through GetInfoForPSDC_Fun. The SN lookups search only that library. The project list is written
 * by CreateProPSDCList_Fun and read back by GetProPSDCList_Fun. CreateAllPorjectPSDC_Fun copies
 * the chosen module files into the PSDC output folder, using whatever the project list already
 * holds.
 */
using System;
using System.IO;//用来获取文件信息
using System.Xml;//XmlNode
using System.Collections;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace oneKeyOK
{
    public class Cls_PSDC
    {
        //价值： 提供子电源接入方法

        //成员：

        //package
        public ArrayList PSDCItemList = new ArrayList();

        public Cls_PSDC()
        {
        }

        //GetPSDCSortList_Fun
        //从xml文件中获取PSDC厂家系列

        public string GetPSDCSortList_Fun()
        {
            string strR = "OK";

            // A catalogue that already has entries is kept, so the file is read only on the first
            // successful call.
            if (Cls_Public.arrPSDCSortList.Count > 0) return strR;

            try
            {
                //从xml文件中获取PSDC数量信息
                string strPSDCSortListPath = Cls_Path.PSDCSortListPathFinal;
                //清空全局变量数据 
                Cls_Public.arrPSDCSortList.Clear();

                //定义加载XML所需的变量
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();

                doc.Load(strPSDCSortListPath);
                //将PSDCList所有节点剥离出来
                System.Xml.XmlNodeList nodeS = doc.SelectNodes("PSDCSortList/PSDCSort");

                //将该节点下所有子节点进行循环查询
                foreach (System.Xml.XmlElement nodeE in nodeS)
                {
                    Cls_PSDCSortIndex clsPSDCSortIndex = new Cls_PSDCSortIndex();

                    clsPSDCSortIndex.ID = nodeE.GetAttribute("ID");
                    clsPSDCSortIndex.MFR = nodeE.GetAttribute("MFR");
                    clsPSDCSortIndex.Dir = nodeE.GetAttribute("Dir");
                    clsPSDCSortIndex.Name = nodeE.InnerText;

                    Cls_Public.arrPSDCSortList.Add(clsPSDCSortIndex);

                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return strR;
        }
        //GetInfoForPSDC_Fun
        //获取子电源接入文件相关的信息

        public string GetInfoForPSDC_Fun(Cls_PSDCInfo PSDCPara)
        {
            try
            {
                //计算出文件名
                Cls_Project ClsProject = new Cls_Project();
                string strDir = ClsProject.GetParaValue_Fun("Equip","PSDCPath");

                // SysBasicPath, the Equip/PSDCPath parameter and the File name are joined
                // directly, with nothing inserted between them.
                string strFile = Cls_Path.SysBasicPath + strDir + PSDCPara.File + ".xml"; 
                //打开PSDC模块文件
                XmlDocument pcsDoc = new XmlDocument();
                pcsDoc.Load(strFile);

                // Children of /Module/Info are matched by name. Unknown ones are ignored, and an
                // absent one leaves its Info field as it was.
                XmlNodeList nodeList = pcsDoc.SelectNodes("/Module/Info/*");
                foreach (XmlNode node in nodeList)
                {
                    if (node.Name == "PosID")
                    {
                        PSDCPara.Info.PosID = node.InnerText;
                    }

                    if (node.Name == "SN")
                    {
                        PSDCPara.Info.SN = node.InnerText;
                    }
                    if (node.Name == "Name")
                    {
                        PSDCPara.Info.Name = node.InnerText;
                    }
                    if (node.Name == "Size")
                    {
                        PSDCPara.Info.Size = node.InnerText;
                    }
                    if (node.Name == "DrawingSize")
                    {
                        PSDCPara.Info.DrawingSize = node.InnerText;
                    }

                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return "OK";
        }


        //GetPSDCInfoList_Fun
        public string GetPSDCInfoList_Fun()
        {
            try
            {
                //从xml文件中获取PSDC数量信息
                Cls_Project ClsProject = new Cls_Project();
                string strDir = ClsProject.GetParaValue_Fun("Equip", "PSDCPath");


                string strFilePath = Cls_Path.SysBasicPath + strDir + "PSDCList.xml";

                if (strFilePath == "")
                {
                    return "PSDCList.xml路径为空！";
                }
                // Cleared before the file is checked, so a missing PSDCList.xml leaves the library
                // empty and returns the message text.
                Cls_Public.arrPSDCModuleList.Clear();

                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();

                //防护当xml文件不存在时程序返回的错误
                //设置当xml不存在时，程序不报错，而是返回提示信息
                if (!System.IO.File.Exists(strFilePath))
                {
                    return "PSDCList.xml路径错误！";
                }
                else
                {
                    doc.Load(strFilePath);
                    //将PSDCList所有节点剥离出来
                    System.Xml.XmlNodeList nodeS = doc.SelectNodes("PSDCList/PS");

                    //将该节点下所有子节点进行循环查询
                    foreach (System.Xml.XmlNode nodeE in nodeS)
                    {
                        Cls_PSDCInfo clsPSDCInfo = new Cls_PSDCInfo();

                        // A missing attribute throws here. The catch returns the error text, and
                        // the library keeps only the modules read before that node.
                        clsPSDCInfo.Kind = nodeE.Attributes["Kind"].Value;
                        clsPSDCInfo.SN = nodeE.Attributes["SN"].Value;
                        clsPSDCInfo.File = nodeE.Attributes["File"].Value;
                        clsPSDCInfo.In =   nodeE.Attributes["In"].Value;
                        clsPSDCInfo.Out =  nodeE.Attributes["Out"].Value;
                        clsPSDCInfo.LimitC = nodeE.Attributes["LimitC"].Value;

                        // Its result is not checked, so a module whose file fails to load is still
                        // added with partly filled Info.
                        GetInfoForPSDC_Fun(clsPSDCInfo);

                        Cls_Public.arrPSDCModuleList.Add(clsPSDCInfo);
                    }
                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return "OK";
        }

        //CreateProPSDCList_Fun
        //将具体工程中的PSDC信息写xml文件中

        public string CreateProPSDCList_Fun()
        {
            string strFilePath = Cls_Path.ProPSDCListPathFinal;
            try
            {
                // A missing file is created with a PSDCList root. An existing one keeps its PSDC
                // elements and the new ones are appended after them.
                if (!System.IO.File.Exists(strFilePath))
                {
                    Cls_XML.CreateXML_Fun(strFilePath, "PSDCList");
                }

                //定义加载XML
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.Load(strFilePath);
                //建立操作xml文件所需的根节点对象
                System.Xml.XmlElement root = doc.DocumentElement;

                System.Xml.XmlElement nodeE;

                foreach (Cls_ProPSDCIndex data in Cls_Public.arrProPSDCModuleList)
                {
                    nodeE = doc.CreateElement("element", "PSDC", "");

                    nodeE.SetAttribute("Kind", data.Kind);
                    nodeE.SetAttribute("MFR", data.MFR);
                    nodeE.SetAttribute("Sort", data.Sort);
                    nodeE.SetAttribute("Path", data.Path);
                    nodeE.SetAttribute("Signal", data.Signal);
                    nodeE.SetAttribute("PosID", data.PosID);
                    nodeE.SetAttribute("RackID", data.RackID);
                    nodeE.SetAttribute("SN", data.SN);

                    // The file name goes into the element text, matching what GetProPSDCList_Fun
                    // reads into File.
                    nodeE.InnerText = data.File;

                    root.AppendChild(nodeE);
                }

                // Saved only after every entry is appended; an exception earlier leaves the file
                // as it was.
                doc.Save(strFilePath);
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return "OK";
        }

        //GetPSDCInfo_Fun
        //根据SN号查询相关信息

        public string GetPSDCInfo_Fun(string strSN, Cls_PSDCInfo ClsPara)
        {
            // Returns "1" and copies Kind, SN, File, In, Out and LimitC (not Info) from the first
            // library entry with this SN. Returns "0" if none matches, leaving ClsPara untouched.
            string strR = "0";
            try
            {
                foreach (Cls_PSDCInfo data in Cls_Public.arrPSDCModuleList)
                {
                    if (data.SN == strSN)
                    {
                        ClsPara.Kind = data.Kind;
                        ClsPara.SN = data.SN;
                        ClsPara.File = data.File;

                        ClsPara.In = data.In;
                        ClsPara.Out = data.Out;
                        ClsPara.LimitC = data.LimitC;

                        strR = "1";
                        break;
                        
                    }
                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return strR;

        }

        //GetPSDCInfoOnSN_Fun
        //根据SN获取子电源接入信息
        public Cls_PSDCInfo GetPSDCInfoOnSN_Fun(string strSN)
        {
            // An unmatched SN gives a new empty Cls_PSDCInfo. Without a break, duplicate SNs make
            // the last match the one passed to Clone_Fun.
            Cls_PSDCInfo RetC = new Cls_PSDCInfo();

            if (Cls_Public.arrPSDCModuleList.Count > 0)
            {
                foreach(Cls_PSDCInfo data in Cls_Public.arrPSDCModuleList)
                {
                    if (data.SN == strSN)
                    {
                        RetC = (Cls_PSDCInfo)Cls_Public2.Clone_Fun(data);

                        
                    }
                }
            }

            return RetC;
        }
        //GetValueC_Fun
        public string GetValueC_Fun(string strSort)
        {
            string strR="";
            try
            {
                // Only "DC24V" maps to a value, Cls_Public.PCS_All.C_DC24V; every other signal
                // gives an empty string.
                if (strSort == "DC24V")
                {
                    strR = Cls_Public.PCS_All.C_DC24V.ToString();
                }

            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return strR;
        }
        //GetProPSDCList_Fun
        //从工程文件中获取PSDC列表

        public string GetProPSDCList_Fun()
        {
            try
            {
                //从ProPSDCList.xml文件中获取相关信息
                if (Cls_ProjectPara.ProgramControl_ListFileOutputFlag == "0")
                {
                    return "OK";
                }

                string strFilePath = Cls_Path.ProPSDCListPathFinal;

                Cls_Public.arrProPSDCModuleList.Clear();

                //定义加载XML所需的变量
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                if (System.IO.File.Exists(strFilePath) == false)
                {
                    return "OK";
                }

                doc.Load(strFilePath);
                //将PSDCList所有节点剥离出来
                System.Xml.XmlNodeList nodeS = doc.SelectNodes("PSDCList/PSDC");

                //将该节点下所有子节点进行循环查询
                foreach (System.Xml.XmlElement nodeE in nodeS)
                {
                    Cls_ProPSDCIndex clsInfo = new Cls_ProPSDCIndex();

                    clsInfo.Kind = nodeE.GetAttribute("Kind");
                    clsInfo.MFR = nodeE.GetAttribute("MFR");
                    clsInfo.Sort = nodeE.GetAttribute("Sort");
                    clsInfo.Path = nodeE.GetAttribute("Path");
                    clsInfo.Signal = nodeE.GetAttribute("Signal");
                    clsInfo.PosID = nodeE.GetAttribute("PosID");
                    clsInfo.SN = nodeE.GetAttribute("SN");
                    clsInfo.RackID = nodeE.GetAttribute("RackID");
                    clsInfo.File = nodeE.InnerText;

                    Cls_Public.arrProPSDCModuleList.Add(clsInfo);

                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }

        //CreateAllPorjectPSDC_Fun
        //生成完整的PSDC列表
        public string CreateAllPorjectPSDC_Fun()
        {
            try
            {
                //获取模块文件
                foreach (Cls_ProPSDCIndex data in Cls_Public.arrProPSDCModuleList)
                {
                    // Source is SysBasicPath + Path + "\" + File + ".xml" and target is the PosID
                    // plus ".xml", overwritten if present. The first failed copy stops the loop.
                    string strO = Cls_Path.SysBasicPath + data.Path + "\\" + data.File + ".xml";
                    string strP = Cls_Path.ProOutputPSDCPathFinal + data.PosID + ".xml";
                    Boolean rewrite = true;
                    System.IO.File.Copy(strO, strP, rewrite);
                    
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
