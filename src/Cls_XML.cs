/*
 * Helpers that create an XML file, or open one to add, remove, change or read a single element.
 * Nothing is cached between calls, so each call works on the current file on disk. Except
 * GetNodeText_Fun, which returns the element text, each returns OK or the text from
 * Cls_Public2.ExceptionHandle_Fun. Other code uses CreateXML_Fun to start an empty document, such
 * as the point file with its PointList root.
 */
using System;
using System.Xml;

namespace oneKeyOK
{
    public static class Cls_XML
    {
        /// <summary>
        /// Writes a document holding only a utf-8 declaration and an empty root named rootName.
        /// XmlDocument.Save replaces any file already at Path.
        /// </summary>
        public static string CreateXML_Fun(string Path, string rootName)
        {
            try
            {
                //1.创建一个XML对象
                XmlDocument xmldoc = new XmlDocument();
                //2.创建XML声明
                XmlDeclaration xmldecl = xmldoc.CreateXmlDeclaration("1.0", "utf-8", null);
                //3.添加节点
                xmldoc.AppendChild(xmldecl);
                //4.创建根节点
                XmlElement root = xmldoc.CreateElement(rootName);
                xmldoc.AppendChild(root);
                //5.保存
                xmldoc.Save(Path);
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }
        /// <summary>
        /// 创建新节点
        /// </summary>
        /// <param name="xmlPath"></param>
        /// <param name="nodeName"></param>
        /// <param name="nodeText"></param>
        /// <returns></returns>
        public static string CreateNode_Fun(string xmlPath, string nodeName, string nodeText)
        {
            try
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(xmlPath);

                XmlElement root = xmldoc.DocumentElement;
                // CreateNode with the type string "element" makes an element named nodeName in no
                // namespace. It is appended as the last child of the root, with nodeText as its
                // content.
                XmlNode node = xmldoc.CreateNode("element", nodeName, "");
                node.InnerText = nodeText;
                root.AppendChild(node);

                xmldoc.Save(xmlPath);
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }

        /// <summary>
        /// 删除节点
        /// </summary>
        /// <param name="xmlPath"></param>
        /// <param name="nodePath"></param>
        /// <returns></returns>
        public static string DeleteNode_Fun(string xmlPath, string nodePath)
        {
            try
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(xmlPath);
                XmlElement root = xmldoc.DocumentElement;
                // nodePath is evaluated as given, from the document node. If nothing matches,
                // RemoveChild receives null and throws. A match that is not a direct child of the
                // root also throws. Both cases end in the catch.
                XmlNode node = xmldoc.SelectSingleNode(nodePath);
                root.RemoveChild(node);
                xmldoc.Save(xmlPath);
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }

        /// <summary>
        /// 修改节点
        /// </summary>
        /// <param name="xmlPath"></param>
        /// <param name="nodePath"></param>
        /// <param name="nodeText"></param>
        /// <returns></returns>
        public static string ModNode_Fun(string xmlPath, string nodePath, string nodeText)
        {
            try
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(xmlPath);
                XmlElement root = xmldoc.DocumentElement;
                // A // is put in front of nodePath, so a bare name matches the first such element
                // anywhere in the document. No match makes the cast yield null and the InnerText
                // assignment throw.
                XmlElement node = (XmlElement)xmldoc.SelectSingleNode("//" + nodePath);
                node.InnerText = nodeText;
                xmldoc.Save(xmlPath);
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }

        /// <summary>
        /// 获取节点值
        /// </summary>
        /// <param name="xmlPath"></param>
        /// <param name="nodeID"></param>
        /// <returns></returns>
        public static string GetNodeText_Fun(string xmlPath, string nodeID)
        {
            string strText = "";
            try
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(xmlPath);
                XmlElement root = xmldoc.DocumentElement;
                XmlElement node = (XmlElement)xmldoc.SelectSingleNode("//" + nodeID);
                // An absent element gives an empty string, which callers cannot tell apart from an
                // element with empty text.
                if (node != null)
                {
                    strText = node.InnerText;
                }
                xmldoc.Save(xmlPath);
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return strText;
        }
    }
}
