/*
 * Draws XML-described labels into a DXF file by filling text templates. The constructor loads the
 * templates named Head, Tables, Line, Text and Circle into the shared Cls_Public.arrDxfFormatList,
 * storing each template file as its trimmed lines joined by commas. The readers (ReadXmlFromDir,
 * ReadXml_Fun, ReadXmlForSX_Fun) pass each XML element whose name is a known label to
 * DrawToDxf_Fun. That method sends complex labels through ComplexLabelHandle_Fun, which breaks
 * them into basic labels; BasicLabelHandle_Fun fills a template's placeholders with offset
 * coordinates and appends the block to arrDxfOutputList. A writer method must then run after the
 * drawing calls: it splits every stored block on commas and writes one DXF line per value, wrapped
 * in the header, the tables, an ENTITIES section, ENDSEC and EOF.
 */
using System;
using System.Text;
using System.Xml;
using System.Reflection;
using System.IO;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Collections;

namespace oneKeyOK
{
    /// <summary>
    /// 生成Dxf图纸
    /// </summary>
    public class  Cls_ToDxf
    {
        /// <summary>
        /// Each element is one filled entity block, a comma-joined run of DXF group codes and
        /// values that may still contain "IDPara" tokens; the writers turn those tokens into
        /// handles.
        /// </summary>
        public ArrayList arrDxfOutputList = new ArrayList();
        /// <summary>
        /// Staging list for the header and footer lines in the fast writer; the line-by-line writer
        /// adds to it but never clears or reads it.
        /// </summary>
        public ArrayList arrAdditionalOutputList = new ArrayList();

        /// <summary>
        /// 构造函数
        /// </summary>
        public Cls_ToDxf()
        {
            // Templates must be loaded before any drawing, because every handler looks its
            // template up in the shared list.
            this.GetDxfFormatList_Fun();
        }

        /// <summary>
        /// 获取Dxf格式列表
        /// </summary>
        /// <returns></returns>
        public string GetDxfFormatList_Fun()
        {
            try
            {
                string filePath = Cls_Path.DxfFormatListPathFinal;
                // The template list is shared by all instances, so after the first load later
                // instances reuse it and template files are not read again.
                if (Cls_Public.arrDxfFormatList.Count > 0)
                {
                    return "OK";
                }
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(filePath);
                // Expects a DxfFormatList root whose DxfFormat children carry a Sort name and a
                // Path relative to SysBasicPath.
                XmlNodeList nodeList = xmlDoc.SelectNodes("DxfFormatList/DxfFormat");
                foreach (XmlElement nodeDf in nodeList)
                {
                    Cls_DxfFormatItem dxfFormat = new Cls_DxfFormatItem();
                    dxfFormat.Sort = nodeDf.GetAttribute("Sort");
                    dxfFormat.Path = nodeDf.GetAttribute("Path");
                    string dxfFormatFilePath = Cls_Path.SysBasicPath + dxfFormat.Path;
                    string strDxfFormatInfo = this.GetDxfFormatInfoFromFile_Fun(dxfFormatFilePath);
                    // "No" marks a missing template file; the entry is still added with empty
                    // DxfFormatInfo, so looking up that Sort returns an empty string.
                    if (strDxfFormatInfo != "No")
                    {
                        dxfFormat.DxfFormatInfo = strDxfFormatInfo;
                    }
                    Cls_Public.arrDxfFormatList.Add(dxfFormat);
                }
            }
            catch(Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }

        /// <summary>
        /// 从文件获取Dxf格式信息
        /// </summary>
        /// <returns></returns>
        public string GetDxfFormatInfoFromFile_Fun(string strFilePath)
        {
            string strDxfFormatInfo = "";
            try
            {
                if(!File.Exists(strFilePath))
                {
                    return "No";
                }
                //读取文件
                StreamReader sr = new StreamReader(strFilePath);

                string sLine = "";                
                // Each line is trimmed and comma-joined. Example: lines "0", " LINE", "8" become
                // "0,LINE,8"; an empty file gives "".
                while ((sLine = sr.ReadLine()) != null)
                {
                    if (strDxfFormatInfo == "")
                    {
                        strDxfFormatInfo = sLine.ToString().Trim();
                    }
                    else
                    {
                        strDxfFormatInfo = strDxfFormatInfo + "," + sLine.ToString().Trim();
                    }
                }
            }
            catch(Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return strDxfFormatInfo;
        }

        /// <summary>
        /// Dxf信息写入到文件
        /// </summary>
        /// <returns></returns>
        public string DxfFormatInfoToFile_Fun()
        {
            string strResult = "";
            try
            {
                if (!Directory.Exists(Cls_Path.ProOutputFilePathFinal))
                {
                    Directory.CreateDirectory(Cls_Path.ProOutputFilePathFinal);
                }
                string filePath = Cls_Path.ProOutputFilePathFinal + "接线图纸CAD格式.dxf";
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
                // The writer splits each template back on commas and writes one value per call, so
                // the lines come out in their original order.
                string strHead = GetDxfFormatInfoFromArr_Fun("Head");
                string[] arrHead = strHead.Split(',');
                for (int i = 0; i <= arrHead.Length - 1; i++)
                {
                    Cls_ToCSV.Write_Fun(filePath, arrHead[i]);
                }
                string strTable = GetDxfFormatInfoFromArr_Fun("Tables");
                string[] arrTable = strTable.Split(',');
                for (int i = 0; i <= arrTable.Length - 1; i++)
                {
                    Cls_ToCSV.Write_Fun(filePath, arrTable[i]);
                }
                arrAdditionalOutputList.Add("0");
                arrAdditionalOutputList.Add("SECTION");
                arrAdditionalOutputList.Add("2");
                arrAdditionalOutputList.Add("ENTITIES");

                // In DXF, group code 0 begins a SECTION and group code 2 names it, so these four
                // lines open the ENTITIES section that the drawn blocks go into.
                Cls_ToCSV.Write_Fun(filePath, "0");
                Cls_ToCSV.Write_Fun(filePath, "SECTION");
                Cls_ToCSV.Write_Fun(filePath, "2");
                Cls_ToCSV.Write_Fun(filePath, "ENTITIES");
                // The handle counter starts fresh on each call and runs across all blocks, so the
                // first "IDPara" becomes 1.
                int iID = 0;
                foreach (string strOutput in this.arrDxfOutputList)
                {
                    string[] strArrOutput = strOutput.Split(',');
                    for (int i = 0; i <= strArrOutput.Length - 1; i++)
                    {
                        // Each "IDPara" token becomes the next handle in lowercase hex: the 10th
                        // is "a" and the 16th is "10".
                        if (strArrOutput[i] == "IDPara")
                        {
                            iID += 1;
                            strArrOutput[i] = Convert.ToString(iID, 16);                            
                        }
                        Cls_ToCSV.Write_Fun(filePath, strArrOutput[i]);
                    }
                }
                // These four lines close the ENTITIES section and end the file.
                Cls_ToCSV.Write_Fun(filePath, "0");
                Cls_ToCSV.Write_Fun(filePath, "ENDSEC");
                Cls_ToCSV.Write_Fun(filePath, "0");
                Cls_ToCSV.Write_Fun(filePath, "EOF");
            }
            catch(Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            // Returns an empty string on success, not "OK" as the other methods do.
            return strResult;
        }

        /// <summary>
        /// Dxf信息写入到文件-快速版本
        /// </summary>
        /// <returns></returns>
        public string DxfFormatInfoToFile2_Fun()
        {
            string strResult = "";
            try
            {               
                // This writer does not create the output folder; it relies on it existing already.
                string filePath = Cls_Path.ProOutputFilePathFinal + "接线图纸CAD格式.dxf";
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
                string strHead = GetDxfFormatInfoFromArr_Fun("Head");
                string[] arrHead = strHead.Split(',');
                // Cleared first so entries left over from an earlier call are not written again.
                arrAdditionalOutputList.Clear();
                for (int i = 0; i <= arrHead.Length - 1; i++)
                {
                    arrAdditionalOutputList.Add(arrHead[i]);
                }
                string strTable = GetDxfFormatInfoFromArr_Fun("Tables");
                string[] arrTable = strTable.Split(',');
                for (int i = 0; i <= arrTable.Length - 1; i++)
                {
                    arrAdditionalOutputList.Add(arrTable[i]);
                }
                arrAdditionalOutputList.Add("0");
                arrAdditionalOutputList.Add("SECTION");
                arrAdditionalOutputList.Add("2");
                arrAdditionalOutputList.Add("ENTITIES");
                // Writes the staged header, tables and section opening as one batch; the list is
                // then reused for the footer.
                Cls_ToCSV.Write4_Fun(filePath, arrAdditionalOutputList);               
                // Write3_Fun turns each "IDPara" in the entity blocks into a hex handle, as the
                // line-by-line version does.
                Cls_ToCSV.Write3_Fun(filePath, arrDxfOutputList);
                // Emptied so the footer batch holds only the four closing lines.
                arrAdditionalOutputList.Clear();
                arrAdditionalOutputList.Add("0");
                arrAdditionalOutputList.Add("ENDSEC");
                arrAdditionalOutputList.Add("0");
                arrAdditionalOutputList.Add("EOF");                
                Cls_ToCSV.Write4_Fun(filePath, arrAdditionalOutputList);
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return strResult;
        }

        /// <summary>
        /// 从数组中获取Dxf格式信息
        /// </summary>
        /// <param name="strFormatSort"></param>
        /// <returns></returns>
        public string GetDxfFormatInfoFromArr_Fun(string strFormatSort)
        {
            string strResult = "";
            try
            {
                // There is no break, so if several entries share a Sort the last one wins; no
                // match returns "".
                foreach(Cls_DxfFormatItem DxfFormat in Cls_Public.arrDxfFormatList)
                {
                    if(DxfFormat.Sort == strFormatSort)
                    {
                        strResult = DxfFormat.DxfFormatInfo;
                    }
                }
            }
            catch(Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }        
            return strResult;
        }

        /// <summary>
        /// 更新Line格式信息
        /// </summary>
        /// <param name="strDxfFormat"></param>
        /// <param name="x1Pos"></param>
        /// <param name="y1Pos"></param>
        /// <param name="x2Pos"></param>
        /// <param name="y2Pos"></param>
        /// <returns></returns>
        public string UpdateLineFormatInfo_Fun(string strDxfFormat, string x1Pos, string y1Pos, string x2Pos, string y2Pos)
        {
            string strResult = "";
            try
            {
                // Each placeholder name is matched as plain letters in the template and replaced
                // at every place it occurs; a template without a placeholder comes back unchanged.
                strResult = Regex.Replace(strDxfFormat, "x1Pos", x1Pos);
                strResult = Regex.Replace(strResult, "y1Pos", y1Pos);
                strResult = Regex.Replace(strResult, "x2Pos", x2Pos);
                strResult = Regex.Replace(strResult, "y2Pos", y2Pos);
            }
            catch(Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return strResult;
        }

        /// <summary>
        /// 更新Circle格式信息
        /// </summary>
        /// <param name="strDxfFormat"></param>
        /// <param name="x1Pos"></param>
        /// <param name="y1Pos"></param>
        /// <param name="radiusPara"></param>
        /// <returns></returns>
        public string UpdateCircleFormatInfo_Fun(string strDxfFormat, string x1Pos, string y1Pos, string radiusPara)
        {
            string strResult = "";
            try
            {
                strResult = Regex.Replace(strDxfFormat, "x1Pos", x1Pos);
                strResult = Regex.Replace(strResult, "y1Pos", y1Pos);
                // The radius replaces "radiusPara" in the same way the coordinates replace x1Pos
                // and y1Pos.
                strResult = Regex.Replace(strResult, "radiusPara", radiusPara);
            }
            catch(Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return strResult;
        }

        /// <summary>
        /// 更新Text格式信息
        /// </summary>
        /// <param name="strDxfFormat"></param>
        /// <param name="x1Pos"></param>
        /// <param name="y1Pos"></param>
        /// <param name="z1Pos"></param>
        /// <param name="textPara"></param>
        /// <param name="sizePara"></param>
        /// <returns></returns>
        public string UpdateTextFormatInfo_Fun(string strDxfFormat, string x1Pos, string y1Pos, string z1Pos ,string textPara, string sizePara)
        {
            string strResult = "";
            try
            {
                strResult = Regex.Replace(strDxfFormat, "x1Pos", x1Pos);
                strResult = Regex.Replace(strResult, "y1Pos", y1Pos);
                strResult = Regex.Replace(strResult, "z1Pos", z1Pos);
                // The text is turned into escape sequences by StringToUnicode before it goes in,
                // and sizePara receives the height passed by the caller.
                strResult = Regex.Replace(strResult, "textPara", StringToUnicode(textPara));
                strResult = Regex.Replace(strResult, "sizePara", sizePara);

            }
            catch(Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return strResult;
        }

        /// <summary>
        /// 基本标签信息
        /// </summary>
        /// <param name="strLabel"></param>
        /// <param name="strContnt"></param>
        /// <returns></returns>
        public string BasicLabelHandle_Fun(string strLabel, string strContnt, float xPos, float yPos)
        {
            try
            {
                // If no label has this name, the branches below test a freshly constructed
                // Cls_LabelInfo.
                Cls_LabelInfo labelInfo = new Cls_LabelInfo();
                foreach(Cls_LabelInfo eachLabel in Cls_Public.arrLabelList)
                {
                    if(eachLabel.Name == strLabel)
                    {
                        labelInfo = eachLabel;
                        break;
                    }
                }
                if(labelInfo.Sort == "Line"
                    && labelInfo.Visible == "Yes")
                {
                    // Line content is "x1,y1,x2,y2", relative to the module. Example: "0,0,10,5"
                    // with offset (150,100) draws from (150,100) to (160,105), with z fixed at 0.
                    string[] strArr = strContnt.Split(',');
                    double[] p1 = new double[3];
                    double[] p2 = new double[3];
                    p1[0] = Convert.ToDouble(strArr[0]) + xPos;
                    p1[1] = Convert.ToDouble(strArr[1]) + yPos;
                    p1[2] = 0;
                    p2[0] = Convert.ToDouble(strArr[2]) + xPos;
                    p2[1] = Convert.ToDouble(strArr[3]) + yPos;
                    p2[2] = 0;
                    string strDxfFormatInfo = this.GetDxfFormatInfoFromArr_Fun("Line");
                    string strLine = this.UpdateLineFormatInfo_Fun(strDxfFormatInfo,                                        
                                        p1[0].ToString(), 
                                        p1[1].ToString(), 
                                        p2[0].ToString(), 
                                        p2[1].ToString());
                    this.arrDxfOutputList.Add(strLine);
                }
                if(labelInfo.Sort == "Text"
                    && labelInfo.Visible == "Yes")
                {                    
                    // Text content is "x,y,text"; the text height comes from the label's Value,
                    // not from the content.
                    string[] strArr = strContnt.Split(',');                    
                    double[] p1 = new double[3];
                    p1[0] = Convert.ToDouble(strArr[0]) + xPos;
                    p1[1] = Convert.ToDouble(strArr[1]) + yPos;
                    p1[2] = 0;
                    string strDxfFormatInfo = this.GetDxfFormatInfoFromArr_Fun("Text");
                    string strText = this.UpdateTextFormatInfo_Fun(strDxfFormatInfo,
                                        p1[0].ToString(), 
                                        p1[1].ToString(), 
                                        p1[2].ToString(),
                                        strArr[2].ToString(),
                                        labelInfo.Value.ToString()
                                        );
                    this.arrDxfOutputList.Add(strText);
                }
                // The label named "Circle" takes its radius from the third content value; the next
                // branch covers every other label of Sort "Circle" and takes a fixed radius from
                // Value, so only one of the two runs.
                if(labelInfo.Name == "Circle"
                    && labelInfo.Visible == "Yes")
                {                   
                    string[] strArr = strContnt.Split(',');                  
                    double[] p1 = new double[3];
                    p1[0] = Convert.ToDouble(strArr[0]) + xPos;
                    p1[1] = Convert.ToDouble(strArr[1]) + yPos;
                    p1[2] = 0;
                    string strDxfFormatInfo = this.GetDxfFormatInfoFromArr_Fun("Circle");
                    string strCircle = this.UpdateCircleFormatInfo_Fun(strDxfFormatInfo,
                                        p1[0].ToString(), 
                                        p1[1].ToString(), 
                                        strArr[2].ToString());
                    this.arrDxfOutputList.Add(strCircle);
                }
                if (labelInfo.Name != "Circle"
                   && labelInfo.Sort == "Circle"
                   && labelInfo.Visible == "Yes")
                {
                    string[] strArr = strContnt.Split(',');
                    double[] p1 = new double[3];
                    p1[0] = Convert.ToDouble(strArr[0]) + xPos;
                    p1[1] = Convert.ToDouble(strArr[1]) + yPos;
                    p1[2] = 0;
                    string strDxfFormatInfo = this.GetDxfFormatInfoFromArr_Fun("Circle");
                    string strCircle = this.UpdateCircleFormatInfo_Fun(strDxfFormatInfo,
                                        p1[0].ToString(),
                                        p1[1].ToString(),
                                        labelInfo.Value.ToString());
                    this.arrDxfOutputList.Add(strCircle);
                }
            }
            catch(Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }

        /// <summary>
        /// 复杂标签处理
        /// </summary>
        /// <param name="strLabel"></param>
        /// <param name="strContnt"></param>
        /// <returns></returns>
        public string ComplexLabelHandle_Fun(string strLabel, string strContent, float xPos, float yPos)
        {
            try
            {                
                // The complex label's first two content values give an anchor that is added to the
                // module offset.
                float funcXPos = 0, funcYPos = 0;
                float xPos1 = 0, yPos1 = 0;
                string Flag = "0";
                Cls_ComplexLabelFormatItem dxfFormatTemp = new Cls_ComplexLabelFormatItem();               
                foreach(Cls_ComplexLabelFormatItem eachDxfFormat in Cls_Public.arrComplexLabelFormatList)
                {
                    if(eachDxfFormat.Sort == strLabel)
                    {
                        // The matching format entry is cloned, and because the loop has no break
                        // the last match is used; with no match the label is skipped and "OK" is
                        // returned.
                        dxfFormatTemp = (Cls_ComplexLabelFormatItem)(Cls_Public2.Clone_Fun(eachDxfFormat));
                        Flag = "1";
                    }
                }
                if (Flag == "0")
                {
                    return "OK";
                }
                string[] strArrContent = strContent.Split(',');
                if (strArrContent.Length > 0)
                {
                    funcXPos = Convert.ToSingle(strArrContent[0]);
                    funcYPos = Convert.ToSingle(strArrContent[1]);
                }
                xPos1 = funcXPos + xPos;
                yPos1 = funcYPos + yPos;
                string label = "";
                string content = "";
                // The format string has the form "label:content;label:content". Example:
                // "L1:0,0,10,0;T1:2,2,AB" with anchor (5,5) draws a line from (5,5) to (15,5) and
                // the text at (7,7).
                string[] arrComplexLabel = dxfFormatTemp.ComplexLabelFormatInfo.Split(';');
                for (int i = 0; i <= arrComplexLabel.Length - 1; i++)
                {
                    string[] strComplexLabelDetail = arrComplexLabel[i].Split(':');
                    if (strComplexLabelDetail.Length > 0)
                    {
                        label = strComplexLabelDetail[0];
                        content = strComplexLabelDetail[1];
                    }
                    // Parts go straight to BasicLabelHandle_Fun, so a complex label listed inside
                    // another is not expanded.
                    this.BasicLabelHandle_Fun(label, content, xPos1, yPos1);
                }
            }
            catch(Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }

        /// <summary>
        /// 生成Dxf图形
        /// </summary>
        /// <param name="strLabel"></param>
        /// <param name="strContnt"></param>
        /// <returns></returns>
        public string DrawToDxf_Fun(string strLabel, string strContnt, float xPos, float yPos)
        {
            try
            {
                Cls_LabelInfo labelInfo = new Cls_LabelInfo();
                foreach (Cls_LabelInfo eachLabel in Cls_Public.arrLabelList)
                {
                    if (eachLabel.Name == strLabel)
                    {
                        labelInfo = eachLabel;
                        break;
                    }
                }
                // The label's Sort decides the route: "ComplexLabel" is expanded into its parts,
                // and every other label is drawn directly.
                if (labelInfo.Sort == "ComplexLabel")
                {
                    this.ComplexLabelHandle_Fun(strLabel, strContnt, xPos, yPos);
                }
                else
                {
                    this.BasicLabelHandle_Fun(strLabel, strContnt, xPos, yPos);
                }
            }
            catch(Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }

        /// <summary>
        /// 读取xml文件
        /// </summary>
        /// <param name="strFileP"></param>
        /// <returns></returns>
        public string ReadXml_Fun(string strFileP, float xPos, float yPos)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(strFileP);
                //获取Label信息
                XmlNodeList nodeList;
                // Output is grouped by the order of arrLabelList, not by document order; "//"
                // finds each label's elements at any depth, and the element name itself is used as
                // the label.
                foreach(Cls_LabelInfo eachLabel in Cls_Public.arrLabelList)
                {
                    nodeList = xmlDoc.SelectNodes("//" + eachLabel.Name);
                    foreach (XmlNode nodeLabel in nodeList)
                    {
                        this.DrawToDxf_Fun(nodeLabel.Name, nodeLabel.InnerText,xPos,yPos);
                    }
                }                               
            }
            catch(Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }

        /// <summary>
        /// 读取Xml，生成dxf-针对孔点
        /// </summary>
        /// <param name="strFilePara"></param>
        /// <param name="strIDPara"></param>
        /// <param name="xPos"></param>
        /// <param name="yPos"></param>
        /// <returns></returns>
        public string ReadXmlForSX_Fun(string strFilePara, string strIDPara, float xPos, float yPos)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(strFilePara);
                //获取Label信息
                XmlNodeList nodeList;
                // Draws every descendant of the Region whose ID matches, then every descendant of
                // the Channel whose Order matches; both use the same ID value and the same offset.
                nodeList = xmlDoc.SelectNodes("Module/Shape/Region[@ID='" + strIDPara + "']//*");
                foreach (XmlNode nodeLabel in nodeList)
                {
                    this.DrawToDxf_Fun(nodeLabel.Name, nodeLabel.InnerText, xPos, yPos);
                }
                XmlNodeList nodeList2;
                nodeList2 = xmlDoc.SelectNodes("Module/ChannelList/Channel[@Order='" + strIDPara + "']//*");
                foreach (XmlNode nodeLabel in nodeList2)
                {
                    this.DrawToDxf_Fun(nodeLabel.Name, nodeLabel.InnerText, xPos, yPos);
                }                
            }
            catch(Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }

        /// <summary>
        /// 读取长度不明确的xml文件
        /// </summary>
        /// <param name="strXmlPathP"></param>
        /// <returns></returns>
        public string ReadXmlFromDir(string strXmlPathP)
        {
            try
            {
                // Files are placed in the order GetFiles returns them.
                DirectoryInfo d = new DirectoryInfo(strXmlPathP);
                FileInfo[] fileInfo = d.GetFiles();
                float xPos = 0;
                float yPos = 0;
                foreach (FileInfo fInfo in fileInfo)
                {
                    // The comparison is case-sensitive, so a file ending ".XML" is skipped and
                    // takes no grid slot.
                    if (fInfo.Extension == ".xml")
                    {
                        // Modules are laid out on a grid 150 wide and 100 high, ten per row.
                        if (xPos < 10)
                        {
                            // The offset is the grid cell times its size. Example: the 11th XML
                            // file has xPos 0 and yPos 1, so it is drawn at (0,100).
                            this.ReadXml_Fun(strXmlPathP + fInfo.Name, xPos * 150, yPos * 100);                           
                        }
                        // After the tenth column (index 9) the column resets and the row advances.
                        if (xPos >= 9)
                        {
                            xPos = 0;
                            yPos++;
                        }
                        else
                        {
                            xPos++;
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }

        /// <summary>
        /// 字符串转Unicode编码
        /// </summary>
        /// <param name="s"></param>
        public string StringToUnicode(string s)
        {
            char[] charbuffers = s.ToCharArray();//转换为字符
            byte[] buffer;
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < charbuffers.Length; i++)
            {
                buffer = System.Text.Encoding.Unicode.GetBytes(charbuffers[i].ToString());
                sb.Append(string.Format("\\u+{0:X2}{1:X2}",buffer[1],buffer[0]));
            }
            return sb.ToString();
        }      
    }

    /// <summary>
    /// Dxf格式项
    /// </summary>
    [Serializable]
    public  class Cls_DxfFormatItem
    {
        /// <summary>
        /// Sort is the key used by GetDxfFormatInfoFromArr_Fun, Path is relative to SysBasicPath,
        /// and DxfFormatInfo holds the template file's lines joined by commas.
        /// </summary>
        public string Sort = "";
        public string Path = "";
        public string DxfFormatInfo = "";

        /// <summary>
        ///构造函数 
        /// </summary>
        public Cls_DxfFormatItem()
        {
            
        }
    }
}
