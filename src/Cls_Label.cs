/*
 * Loads the label list and the complex label format list from XML into shared Cls_Public lists,
 * and rewrites label text inside other XML files. Both loaders act as caches. Once their shared
 * list holds any entry, they return "OK" without reading the file again. The update methods each
 * load a file, edit one element and save it back to the same path. Every method returns "OK" on
 * success, or on any exception whatever Cls_Public2.ExceptionHandle_Fun returns for it.
 */
using System.Xml;
using System.IO;
using System;
using System.Windows.Forms;
using System.Drawing;

namespace oneKeyOK
{
    public class Cls_Label
    {
        /*
         * <?xml version="1.0" encoding="utf-8"?>
         * <LabelList>
         *   <LabelOne Sort="" Format="">Red,XXX#XXX,Yes</LabelOne>
         *   <LabelTwo Sort="" Format="">Green,XXX#XXX,Yes</LabelTwo>
         * </LabelList>
         * 
        */

        public Cls_Label()
        {

        }

        /// <summary>
        /// Fills Cls_Public.arrLabelList from the file at Cls_Path.LabelListPathFinal, with one
        /// Cls_LabelInfo per child element of the LabelList root and the element name kept as Name.
        /// </summary>
        public string GetLabelList_Fun()
        {
            //获取最新标注绘制文字类型来源信息 2022-09-13，减少读取配置次数

            if (Cls_Public.arrLabelList.Count > 0)
            {
                return "OK";
            }

            try
            {
                //获取标注绘制文字类型列表

                string strFilePath = Cls_Path.LabelListPathFinal; // 列表文件路径

                //初始化数组

                Cls_Public.arrLabelList.Clear(); // 绘标注文字方式列表

                //加载XML文件路径

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(strFilePath);

                // The path is relative to the document, so the root must be named LabelList. Any
                // child element name is accepted, and a missing Sort or Format attribute comes
                // back as an empty string.
                XmlNodeList xmlNodeOneList = xmlDoc.SelectNodes("LabelList/*");

                foreach (XmlElement xmlNodeOne in xmlNodeOneList)
                {
                    Cls_LabelInfo oLabelInfo = new Cls_LabelInfo();

                    oLabelInfo.Name = xmlNodeOne.Name;
                    oLabelInfo.Sort = xmlNodeOne.GetAttribute("Sort");
                    oLabelInfo.Format = xmlNodeOne.GetAttribute("Format");

                    // 获取文字信息及标识

                    string strInnerText = xmlNodeOne.InnerText;

                    // Only the first three comma-separated parts are used, by position:
                    // "Red,XXX#XXX,Yes" gives Color "Red", Value "XXX#XXX" and Visible "Yes".
                    // Extra parts are ignored, and fewer parts leave the remaining fields empty.
                    string[] strArr = strInnerText.Split(',');

                    int intCountNo = 0; // 计数器

                    for (intCountNo = 0; intCountNo <= strArr.Length - 1; intCountNo++)
                    {
                        if (intCountNo == 0)
                        {
                            oLabelInfo.Color = strArr[intCountNo];
                        }

                        if (intCountNo == 1)
                        {
                            oLabelInfo.Value = strArr[intCountNo];
                        }

                        if (intCountNo == 2)
                        {
                            oLabelInfo.Visible = strArr[intCountNo];
                        }
                    }

                    Cls_Public.arrLabelList.Add(oLabelInfo);
                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return "OK";
        }

        /// <summary>
        /// Sets the text of the first Label element anywhere in the file whose ID attribute equals
        /// strLabelID, then saves in place. With no match the cast yields null and the assignment
        /// throws, so the handler result is returned and nothing is saved.
        /// </summary>
        public string UpdateByID_Fun(string strXmlPath, string strLabelID, string strLabelText)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(strXmlPath);

                XmlElement xmlroot = xmlDoc.DocumentElement; //获取根节点

                XmlElement xmlNode = (XmlElement)xmlDoc.SelectSingleNode("//Label[@ID='" + strLabelID + "']");

                xmlNode.InnerText = strLabelText;

                xmlDoc.Save(strXmlPath);
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return "OK";

        }

        /// <summary>
        /// Targets the LeftLabel or RightLabel child of the CT with the given ID. strSide is
        /// compared case-sensitively. Any other value changes nothing, but the file is still loaded
        /// and saved again.
        /// </summary>
        public string UpdateByID2_Fun(string xmlPath, string strLabelID, string strSide, string strLabelText)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(xmlPath);

                XmlElement xmlroot = xmlDoc.DocumentElement; //获取根节点

                XmlElement xmlNode;

                if (strSide == "Left")
                {
                    xmlNode = (XmlElement)xmlDoc.SelectSingleNode("//CT[@ID='" + strLabelID + "']/LeftLabel");
                    xmlNode.InnerText = strLabelText;
                }

                if (strSide == "Right")
                {
                    xmlNode = (XmlElement)xmlDoc.SelectSingleNode("//CT[@ID='" + strLabelID + "']/RightLabel");
                    xmlNode.InnerText = strLabelText;
                }

                xmlDoc.Save(xmlPath);
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return "OK";

        }

        /// <summary>
        /// Builds Cls_Public.arrComplexLabelFormatList from each ComplexLabelFormat element,
        /// reading the item's text through GetComplexLabelFormatInfoFromFile_Fun. The list is not
        /// cleared first, so it depends on the empty check.
        /// </summary>
        public string GetComplexLabelFormatList_Fun()
        {
            //获取最新标注绘制文字类型来源信息 2022-09-13，减少读取配置次数


            try
            {
                //获取标注绘制文字类型列表

                string strFilePath;

                strFilePath = Cls_Path.ComplexLabelFormatListPathFinal; // 列表文件路径

                if (Cls_Public.arrComplexLabelFormatList.Count > 0)
                {
                    return "OK";
                }

                //加载XML文件路径

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(strFilePath);

                XmlNodeList xmlNodeOneList = xmlDoc.SelectNodes("ComplexLabelFormatList/ComplexLabelFormat");

                foreach (XmlElement xmlNodeOne in xmlNodeOneList)
                {
                    Cls_ComplexLabelFormatItem oItem = new Cls_ComplexLabelFormatItem();

                    oItem.Sort = xmlNodeOne.GetAttribute("Sort");
                    oItem.Path = xmlNodeOne.GetAttribute("Path");

                    // Path is appended with no separator added, so it must carry any leading
                    // separator itself.
                    string strFilePath2 = Cls_Path.SysBasicPath + oItem.Path;

                    string strRet2 = GetComplexLabelFormatInfoFromFile_Fun(strFilePath2);

                    // A missing file leaves ComplexLabelFormatInfo empty. Any other return,
                    // including a handler result from the reader, is stored as the text.
                    if (strRet2 != "No")
                    {
                        oItem.ComplexLabelFormatInfo = strRet2;
                    }

                    Cls_Public.arrComplexLabelFormatList.Add(oItem);
                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return "OK";
        }

        /// <summary>
        /// Returns "No" when the file does not exist; otherwise it joins every trimmed line with
        /// ";". Lines " A ", "", "B" give "A;;B". A leading empty line is dropped, because the
        /// result is still empty when the next line arrives: "", "A" gives "A".
        /// </summary>
        public string GetComplexLabelFormatInfoFromFile_Fun(string strFilePath)
        {
            string strRet = "";

            try
            {
                if (System.IO.File.Exists(strFilePath) == false)
                {
                    return "No";
                }

                StreamReader srFile = new StreamReader(strFilePath);

                string Line;

                while ((Line = srFile.ReadLine()) != null)
                {
                    if (strRet == "")
                    {
                        strRet = Line.ToString().Trim();
                    }
                    else
                    {
                        strRet = strRet + ";" + Line.ToString().Trim();
                    }
                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return strRet;
        }

    }
}
