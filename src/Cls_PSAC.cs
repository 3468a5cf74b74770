/*
 * Manages parent power-supply access (PSAC) data in three Cls_Public lists: the sort catalogue
 * (arrPSACSortList), the library of available modules (arrPSACModuleList), and the modules chosen
 * for the project (arrProPSACModuleList). GetPSACInfoList_Fun fills the library from PSACList.xml
 * in the directory given by the project parameter Equip/PSACPath, and opens each module's own file
 * through GetInfoForPSAC_Fun. The SN lookups read only that library, so it must be loaded first.
 * CreateProPSACList_Fun writes the project list to the project PSAC list file and
 * GetProPSACList_Fun reads it back. CreateAllPorjectPSAC_Fun copies each chosen module file into
 * the output folder under its PosID.
 */
using System;
using System.IO;//用来获取文件信息
using System.Xml;//XmlNode
using System.Collections;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace oneKeyOK
{
    public class Cls_PSAC
    {
        //价值：用于提供父电源接入查询相关的方法

        //成员：

        //package
        public ArrayList PSACItemList = new ArrayList();

        public Cls_PSAC()
        {
        }

        //GetPSACSortList_Fun
        //从xml文件中获取PSAC厂家系列

        public string GetPSACSortList_Fun()
        {
            string strR = "OK";

            // Loaded once, like the cover list: a non-empty catalogue is returned as it is,
            // without reading the file again.
            if (Cls_Public.arrPSACSortList.Count > 0) return strR;

            try
            {
                //从xml文件中获取PSAC数量信息
                string strPSACSortListPath = Cls_Path.PSACSortListPathFinal;
                //清空全局变量数据 
                Cls_Public.arrPSACSortList.Clear();

                //定义加载XML所需的变量
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();

                doc.Load(strPSACSortListPath);
                //将PSACList所有节点剥离出来
                System.Xml.XmlNodeList nodeS = doc.SelectNodes("PSACSortList/PSACSort");

                //将该节点下所有子节点进行循环查询
                foreach (System.Xml.XmlElement nodeE in nodeS)
                {
                    Cls_PSACSortIndex clsPSACSortIndex = new Cls_PSACSortIndex();

                    clsPSACSortIndex.ID = nodeE.GetAttribute("ID");
                    clsPSACSortIndex.MFR = nodeE.GetAttribute("MFR");
                    clsPSACSortIndex.Dir = nodeE.GetAttribute("Dir");
                    clsPSACSortIndex.Name = nodeE.InnerText;

                    Cls_Public.arrPSACSortList.Add(clsPSACSortIndex);

                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return strR;
        }

        //GetInfoForPSAC_Fun
        //获取父电源接入文件相关的信息

        public string GetInfoForPSAC_Fun(Cls_PSACInfo PSACPara)
        {
            try
            {
                //计算出文件名
                Cls_Project ClsProject = new Cls_Project();
                // The directory comes from the project parameter Equip/PSACPath. It is joined to
                // SysBasicPath and the module's File name with no separator inserted.
                string strDir = ClsProject.GetParaValue_Fun("Equip","PSACPath");

                string strFile = Cls_Path.SysBasicPath + strDir + PSACPara.File + ".xml";
                //打开PSAC模块文件
                XmlDocument pcsDoc = new XmlDocument();
                pcsDoc.Load(strFile);

                // Each child of /Module/Info is matched by element name. Unknown children are
                // ignored, and a missing child leaves the matching Info field unchanged.
                XmlNodeList nodeList = pcsDoc.SelectNodes("/Module/Info/*");
                foreach (XmlNode node in nodeList)
                {
                    if (node.Name == "PosID")
                    {
                        PSACPara.Info.PosID = node.InnerText;
                    }

                    if (node.Name == "SN")
                    {
                        PSACPara.Info.SN = node.InnerText;
                    }
                    if (node.Name == "Name")
                    {
                        PSACPara.Info.Name = node.InnerText;
                    }
                    if (node.Name == "Size")
                    {
                        PSACPara.Info.Size = node.InnerText;
                    }
                    if (node.Name == "DrawingSize")
                    {
                        PSACPara.Info.DrawingSize = node.InnerText;
                    } 

                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return "OK";
        }


        //GetPSACInfoList_Fun
        public string GetPSACInfoList_Fun()
        {
            try
            {
                //从xml文件中获取PSAC数量信息
                Cls_Project ClsProject = new Cls_Project();
                string strDir = ClsProject.GetParaValue_Fun("Equip", "PSACPath");


                string strFilePath = Cls_Path.SysBasicPath + strDir + "PSACList.xml";

                if (strFilePath == "")
                {
                    return "PSACList.xml路径为空！";
                }
                // The library is cleared before the existence check. A missing file therefore
                // leaves it empty and returns the message text instead of "OK".
                Cls_Public.arrPSACModuleList.Clear();

                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();

                //防护当xml文件不存在时程序返回的错误
                //设置当xml不存在时，程序不报错，而是返回提示信息
                if (!System.IO.File.Exists(strFilePath))
                {
                    return "PSACList.xml路径错误！";
                }
                else
                {
                    doc.Load(strFilePath);
                    //将PSACList所有节点剥离出来
                    System.Xml.XmlNodeList nodeS = doc.SelectNodes("PSACList/PS");

                    //将该节点下所有子节点进行循环查询
                    foreach (System.Xml.XmlNode nodeE in nodeS)
                    {
                        Cls_PSACInfo clsPSACInfo = new Cls_PSACInfo();

                        // An absent attribute makes Attributes[...] return null and this line
                        // throw. The catch then returns the error text, and the library keeps only
                        // the entries added before that node.
                        clsPSACInfo.Kind = nodeE.Attributes["Kind"].Value;
                        clsPSACInfo.SN = nodeE.Attributes["SN"].Value;
                        clsPSACInfo.File = nodeE.Attributes["File"].Value;
                        clsPSACInfo.In = nodeE.Attributes["In"].Value;
                        clsPSACInfo.Out = nodeE.Attributes["Out"].Value;
                        clsPSACInfo.LimitC = nodeE.Attributes["LimitC"].Value;

                        // The result is ignored: if the module file cannot be loaded, the entry is
                        // still added with whatever Info fields were set before the failure.
                        GetInfoForPSAC_Fun(clsPSACInfo);

                        Cls_Public.arrPSACModuleList.Add(clsPSACInfo);
                    }
                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return "OK";
        }

        //CreateProPSACList_Fun
        //将具体工程中的PSAC信息写xml文件中

        public string CreateProPSACList_Fun()
        {
            string strFilePath = Cls_Path.ProPSACListPathFinal;
            try
            {

                // A missing file is first created with a PSACList root. An existing file keeps its
                // elements and the new ones are appended after them, which is why
                // Cls_PSACForSelect.Run deletes the file before calling this.
                if (!System.IO.File.Exists(strFilePath))
                {
                    Cls_XML.CreateXML_Fun(strFilePath, "PSACList");
                }

                //定义加载XML
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.Load(strFilePath);
                //建立操作xml文件所需的根节点对象
                System.Xml.XmlElement root = doc.DocumentElement;


                System.Xml.XmlElement nodeE;

                foreach (Cls_ProPSACIndex data in Cls_Public.arrProPSACModuleList)
                {
                    nodeE = doc.CreateElement("element", "PSAC", "");

                    nodeE.SetAttribute("Kind", data.Kind);
                    nodeE.SetAttribute("MFR", data.MFR);
                    nodeE.SetAttribute("Sort", data.Sort);
                    nodeE.SetAttribute("Path", data.Path);
                    nodeE.SetAttribute("Signal", data.Signal);
                    nodeE.SetAttribute("PosID", data.PosID);
                    nodeE.SetAttribute("RackID", data.RackID);
                    nodeE.SetAttribute("SN", data.SN);

                    // The file name is stored as the element text and the other fields as
                    // attributes, which is the layout GetProPSACList_Fun reads back.
                    nodeE.InnerText = data.File;

                    root.AppendChild(nodeE);
                }

                // Nothing is saved if any step above throws, so a failure leaves the file as it
                // was loaded.
                doc.Save(strFilePath);
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return "OK";
        }

        //GetPSACInfo_Fun
        //根据SN号查询相关信息

        public string GetPSACInfo_Fun(string strSN, Cls_PSACInfo ClsPara)
        {
            // Returns "1" when a library entry has this SN; the first match wins, and its Kind,
            // SN, File, In, Out and LimitC are copied into ClsPara, but not Info. Returns "0" when
            // nothing matches, leaving ClsPara untouched.
            string strR = "0";
            try
            {
                foreach (Cls_PSACInfo data in Cls_Public.arrPSACModuleList)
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

        //GetPSACInfoOnSN_Fun
        //根据SN获取父电源接入信息
        public Cls_PSACInfo GetPSACInfoOnSN_Fun(string strSN)
        {
            // Without a match, a new empty Cls_PSACInfo is returned. The loop has no break, so
            // with duplicate SNs the result comes from Clone_Fun applied to the last match.
            Cls_PSACInfo RetC = new Cls_PSACInfo();

            if (Cls_Public.arrPSACModuleList.Count > 0)
            {
                foreach (Cls_PSACInfo data in Cls_Public.arrPSACModuleList)
                {
                    if (data.SN == strSN)
                    {
                        RetC = (Cls_PSACInfo)Cls_Public2.Clone_Fun(data);

                        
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
                // Only "AC24V" is recognised, giving Cls_Public.PCS_All.C_AC24V as text. Any other
                // signal returns "", which Convert.ToSingle in SelectBest_Fun rejects with a
                // FormatException.
                if (strSort == "AC24V")
                {
                    strR = Cls_Public.PCS_All.C_AC24V.ToString();
                }

            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return strR;
        }

        //GetProPSACList_Fun
        //从工程文件中获取PSAC列表

        public string GetProPSACList_Fun()
        {
            try
            {
                //从ProPSACList.xml文件中获取相关信息
                if (Cls_ProjectPara.ProgramControl_ListFileOutputFlag == "0")
                {
                    return "OK";
                }

                string strFilePath = Cls_Path.ProPSACListPathFinal;

                Cls_Public.arrProPSACModuleList.Clear();

                //定义加载XML所需的变量
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                if (System.IO.File.Exists(strFilePath) == false)
                {
                    return "OK";
                }

                doc.Load(strFilePath);
                //将PSACList所有节点剥离出来
                System.Xml.XmlNodeList nodeS = doc.SelectNodes("PSACList/PSAC");

                //将该节点下所有子节点进行循环查询
                foreach (System.Xml.XmlElement nodeE in nodeS)
                {
                    Cls_ProPSACIndex clsInfo = new Cls_ProPSACIndex();

                    clsInfo.Kind = nodeE.GetAttribute("Kind");
                    clsInfo.MFR = nodeE.GetAttribute("MFR");
                    clsInfo.Sort = nodeE.GetAttribute("Sort");
                    clsInfo.Path = nodeE.GetAttribute("Path");
                    clsInfo.Signal = nodeE.GetAttribute("Signal");
                    clsInfo.PosID = nodeE.GetAttribute("PosID");
                    clsInfo.RackID = nodeE.GetAttribute("RackID");
                    clsInfo.SN = nodeE.GetAttribute("SN");
                    clsInfo.File = nodeE.InnerText;

                    Cls_Public.arrProPSACModuleList.Add(clsInfo);

                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }

        //CreateAllPorjectPSAC_Fun
        //生成完整的PSAC列表
        public string CreateAllPorjectPSAC_Fun()
        {
            try
            {
                // Refreshes the project list first, subject to the same output flag; its result is
                // not checked.
                GetProPSACList_Fun();

                //获取模块文件
                foreach (Cls_ProPSACIndex data in Cls_Public.arrProPSACModuleList)
                {
                    // For example, Path "Lib", File "M1" and PosID "$PSAC$1" copy SysBasicPath +
                    // "Lib\M1.xml" to "$PSAC$1.xml" in the output folder, overwriting it. A failed
                    // copy stops the loop, and earlier copies stay in place.
                    string strO = Cls_Path.SysBasicPath + data.Path + "\\" + data.File + ".xml";
                    string strP = Cls_Path.ProOutputPSACPathFinal + data.PosID + ".xml";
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
