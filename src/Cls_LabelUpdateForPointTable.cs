/*
 * Fills in the point-table XML files, one per cell in Cls_Public.arrProPointTableCellList, each
 * named from the output folder plus the cell's PosID. In each file, every child element of
 * Module/Shape has $x2$, $y2$ and $Text$ replaced by the cell's Length, Width and Point_Content,
 * then the label placeholders are replaced. The file is then saved over itself. Run ignores each
 * file's result, so a failure in one file does not stop the others.
 */
using System;
using System.Windows.Forms;
using System.Xml;

namespace oneKeyOK
{
    //点表生成
    //这个作为通用类
    public class Cls_LabelUpdateForPointTable:Cls_LabelUpdate
    {
        public Cls_LabelUpdateForPointTable()
        {
        }
        public string strRelacePara_Fun(string strPara, string strX2, string strY2,string strText)
        {
            string strRet = "";
            try
            {
                strPara = strPara.Replace("$x2$", strX2);
                strPara = strPara.Replace("$y2$", strY2);
                strPara = strPara.Replace("$Text$", strText);
                strPara = strRelace_Fun(strPara);
                strRet = strPara;
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);

            }
            return strRet;

        }
        public string SetPointTablePara_Fun(string strFilePath, Cls_ProPointTableCellIndex ClsPara)
        {
            try
            {
                XmlDocument xmldoc = new XmlDocument();
                // With no resolver, external entities and DTDs are not fetched while loading.
                xmldoc.XmlResolver = null;

                xmldoc.Load(strFilePath);

                XmlElement xmlele = xmldoc.DocumentElement;

                // The path is relative to the document, so the root element must be Module.
                // Assigning InnerText replaces any child markup with plain text.
                XmlNodeList xnl = xmldoc.SelectNodes("Module/Shape/*");
                string strText = "";
                foreach (XmlElement xe in xnl)
                {
                    strText = xe.InnerText;
                    strText = strRelacePara_Fun(strText, ClsPara.Length,
                        ClsPara.Width, ClsPara.Point_Content);
                    xe.InnerText = strText;

                }
                xmldoc.Save(strFilePath);

            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);

            }
            return "OK";

        }
        //点表生成 刷新Module模块
        public string Run()
        {
            try
            {
                string strModelPath;
                foreach (Cls_ProPointTableCellIndex ls in Cls_Public.arrProPointTableCellList)
                {
                    strModelPath = Cls_Path.ProOutputPointTablePathFinal+ls.PosID+".xml";
                    SetPointTablePara_Fun(strModelPath, ls);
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
