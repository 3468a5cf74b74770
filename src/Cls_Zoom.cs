/*
 * Rescales the numbers of a drawing XML file in place by a factor. For each element name in
 * Cls_Public.arrLabelList, it selects every element of that name anywhere in the document and
 * rewrites its comma-separated text. Which values are multiplied depends on the element name, and
 * names not listed are left as they are. The file is saved only after every name is processed, so
 * a parse failure returns the handler's text and leaves the file unchanged.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.Drawing;
namespace oneKeyOK
{
	public static class Cls_Zoom
	{
		public static string  Zoom_Fun(string strFileP ,float int1P )//比例放大，
		{
			try
			{
				XmlDocument xdoc_t=new XmlDocument();
				xdoc_t.Load(strFileP);
				
				XmlNodeList xnodelist_t;
				string[] strArr_t;
				string strTemp_t;
				foreach(string strTemp2_t in Cls_Public.arrLabelList)
				{
					// The list entry is joined into the XPath "//name", which matches at any
					// depth.
					xnodelist_t=xdoc_t.SelectNodes("//"+strTemp2_t);
					foreach(XmlNode xnode_t in xnodelist_t)
					{
						// Four values are scaled; for example, "10,20,30,40" with factor 2 becomes
						// "20,40,60,80". Any values after the fourth are dropped.
						if(xnode_t.Name=="BorderLeft"
						   ||xnode_t.Name=="BorderBottom"
						   ||xnode_t.Name=="BorderRight"
						   ||xnode_t.Name=="BorderTop"
						   ||xnode_t.Name=="Line")
						{
							strArr_t=xnode_t.InnerText.Split(',');
							strTemp_t=(Convert.ToDouble(strArr_t[0])*int1P).ToString();
							strTemp_t=strTemp_t+","+(Convert.ToDouble(strArr_t[1])*int1P).ToString();
							strTemp_t=strTemp_t+","+(Convert.ToDouble(strArr_t[2])*int1P).ToString();
							strTemp_t=strTemp_t+","+(Convert.ToDouble(strArr_t[3])*int1P).ToString();
							xnode_t.InnerText=strTemp_t;
						}
						// Only the first two values are scaled and the third is kept verbatim; for
						// example, "5,8,x" with factor 2 becomes "10,16,x". Anything after the
						// third is dropped.
						if(xnode_t.Name=="SN"
						   ||xnode_t.Name=="Name"
						   ||xnode_t.Name=="Size"
						   ||xnode_t.Name=="Text1"
						   ||xnode_t.Name=="Text2"
						   ||xnode_t.Name=="Text3"
						   ||xnode_t.Name=="Text4")
						{
							strArr_t=xnode_t.InnerText.Split(',');
							strTemp_t=(Convert.ToDouble(strArr_t[0])*int1P).ToString();
							strTemp_t=strTemp_t+","+(Convert.ToDouble(strArr_t[1])*int1P).ToString();
							strTemp_t=strTemp_t+","+strArr_t[2];
							xnode_t.InnerText=strTemp_t;
						}
						if(xnode_t.Name=="Text5"
						   ||xnode_t.Name=="Text6"
						   ||xnode_t.Name=="Text6"
						   ||xnode_t.Name=="Text7"
						   ||xnode_t.Name=="Text8"
						   ||xnode_t.Name=="Text9")
						{
							strArr_t=xnode_t.InnerText.Split(',');
							strTemp_t=(Convert.ToDouble(strArr_t[0])*int1P).ToString();
							strTemp_t=strTemp_t+","+(Convert.ToDouble(strArr_t[1])*int1P).ToString();
							strTemp_t=strTemp_t+","+strArr_t[2];
							xnode_t.InnerText=strTemp_t;
						}
						
						if(xnode_t.Name=="TerminalText"
						   ||xnode_t.Name=="Label"
						   ||xnode_t.Name=="LeftLabel"
						   ||xnode_t.Name=="RightLabel"
						   ||xnode_t.Name=="NumLabel")
						{
							strArr_t=xnode_t.InnerText.Split(',');
							strTemp_t=(Convert.ToDouble(strArr_t[0])*int1P).ToString();
							strTemp_t=strTemp_t+","+(Convert.ToDouble(strArr_t[1])*int1P).ToString();
							strTemp_t=strTemp_t+","+strArr_t[2];
							xnode_t.InnerText=strTemp_t;
						}
						// All three values are scaled, so the centre and the third value grow
						// together.
						if(xnode_t.Name=="Circle")
						{
							strArr_t=xnode_t.InnerText.Split(',');
							strTemp_t=(Convert.ToDouble(strArr_t[0])*int1P).ToString();
							strTemp_t=strTemp_t+","+(Convert.ToDouble(strArr_t[1])*int1P).ToString();
							strTemp_t=strTemp_t+","+(Convert.ToDouble(strArr_t[2])*int1P).ToString();
							xnode_t.InnerText=strTemp_t;
						}
						// Only the first two values are kept and scaled.
						if(xnode_t.Name=="ShortCircle"
						   ||xnode_t.Name=="Terminal")
						{
							strArr_t=xnode_t.InnerText.Split(',');
							strTemp_t=(Convert.ToDouble(strArr_t[0])*int1P).ToString();
							strTemp_t=strTemp_t+","+(Convert.ToDouble(strArr_t[1])*int1P).ToString();
							xnode_t.InnerText=strTemp_t;
						}
					}
				}
				xdoc_t.Save(strFileP);
			}
			catch(Exception ex)
			{
				return Cls_Public2.ExceptionHandle_Fun(ex);
			}
			return "OK";
		}
		
	}
}
