/*
 * Loads the frame catalogue and the project's frame list from XML into shared lists on Cls_Public.
 * It also reads the selected frame's drawing size, copies the selected frame file into the project
 * output folder, and appends frame records to the project frame list. Each method catches its
 * exceptions and returns the text from Cls_Public2.ExceptionHandle_Fun, or "OK" otherwise, so
 * callers compare the result with "OK". CreateFrameFile_Fun needs Cls_Public.FrameSelected.File to
 * be set beforehand. GetProFrameList_Fun reads back the Frame elements that CreateProFrameList_Fun
 * writes.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace oneKeyOK
{
    public class Cls_Frame
    {
    	public Cls_FrameInfo ClsFrameInfo1=new Cls_FrameInfo();
        public Cls_Frame()
        {
        }
        /// <summary>
        /// 从图框列表文件中读取图框信息
        /// </summary>
        public string  GetFrameList_Fun()
        {
        	// A non-empty arrFrameList works as a cache: the list file is read only while the list
        	// is still empty.
        	if(Cls_Public.arrFrameList.Count>0)
        	{
        		return "OK";
        	}
        	try
        	{
    			string moduleFile_t=Cls_Path.FrameListPathFinal;
    			Cls_Public.arrFrameList.Clear();
    			XmlDocument xdoc_t=new XmlDocument();
    			xdoc_t.Load(moduleFile_t);
    			
    			XmlNodeList xnodelist_t=xdoc_t.SelectNodes("FrameList/Frame");
    			Cls_FrameInfo class_t;
    			// Each FrameList/Frame element becomes one Cls_FrameInfo; GetAttribute gives an
    			// empty string for a missing attribute, so an absent attribute does not throw.
    			foreach(XmlElement xnode_t in xnodelist_t)
    			{
    				class_t=new Cls_FrameInfo();
    				class_t.Kind=xnode_t.GetAttribute("Kind");
    				class_t.SN=xnode_t.GetAttribute("SN");
    				class_t.File=xnode_t.GetAttribute("File");
    				class_t.Name=xnode_t.GetAttribute("Name");
    				Cls_Public.arrFrameList.Add(class_t);
    			}   		
        	}
        	catch(Exception ex)
        	{
        		return Cls_Public2.ExceptionHandle_Fun(ex);
        	}
        	return "OK";
        	
        }
        /// <summary>
        /// 获取frame文件的信息
        /// </summary>
        /// <param name="strFileP">待获取信息的frame文件</param>
        public string GetFrameInfo_Fun(string strFileP)
        {
        	try
        	{
        		XmlDocument xdoc_t=new XmlDocument();
        		xdoc_t.Load(strFileP);
        		// If the file has no Module/Info/DrawingSize node, FrameSelected keeps its
        		// previous values and the method still returns "OK".
        		XmlNode xnode_t=xdoc_t.SelectSingleNode("/Module/Info/DrawingSize");
        		if(xnode_t!=null)
        		{
        			Cls_Public.FrameSelected.strDrawingSize=xnode_t.InnerText;
    				//标准图框的大小
    				string[] strTemp_t;
    				// The text holds three numbers joined by '*'; for example "420*297*10" gives
    				// Length 420, Width 297 and Height 10. Fewer than three parts throws, and the
    				// catch handles it.
    				strTemp_t=Cls_Public.FrameSelected.strDrawingSize.Split('*');
    				Cls_Public.FrameSelected.FrameDrawingSize_Length=Convert.ToSingle(strTemp_t[0]);
    				Cls_Public.FrameSelected.FrameDrawingSize_Width=Convert.ToSingle(strTemp_t[1]);
    				Cls_Public.FrameSelected.FrameDrawingSize_Height=Convert.ToSingle(strTemp_t[2]);
        		}
        	}
        	catch(Exception ex)
        	{
        		return Cls_Public2.ExceptionHandle_Fun(ex);
        	}
        	
        	return "OK";
        }
        
        public string CreateFrameFile_Fun(string strFileP)
        {
        	try
        	{
        		//复制图框文件
        		bool curResolve_t=true;
    			string strFileSrc_t=Cls_Public.FrameSelected.File;
    			// ProOutputFramePathFinal is joined by plain concatenation, so it must end with
    			// its own path separator.
    			string strFileDes_t=Cls_Path.ProOutputFramePathFinal+strFileP+".xml";
    			// The true argument lets the copy overwrite an existing output file of the same
    			// name.
    			System.IO.File.Copy(strFileSrc_t,strFileDes_t,curResolve_t);
        	}
        	catch(Exception ex)
        	{
        		return Cls_Public2.ExceptionHandle_Fun(ex);
        	}
        	return "OK";
        }
        
        //创建图框列表，并添加的节点，返回。如果xml文件存在，添加节点，如果不存在，则先创建一个xml文件，再添加节点。
        public string CreateProFrameList_Fun(string posXP,string posYP,string lengthP,
                                             string widthP,string typeP,string innerTextP,
                                             string descP)
        {
        	try
        	{
        		string strPath_t=Cls_Path.ProFrameListPathFinal;
        		// A missing list file is first created with an empty FrameList root, so the load
        		// below has a document to read.
        		if(!File.Exists(strPath_t))
        		{
        			Cls_XML.CreateXML_Fun(strPath_t,"FrameList");
        		}
        		
    			int int1_t=0;
    			XmlDocument xdoc_t=new XmlDocument();
    			xdoc_t.Load(strPath_t);
    			// The new Order is the last Frame's Order plus one; for example, a last Order of
    			// "3" gives 4, and no Frame gives 1. Only the last element is read, so the
    			// numbering relies on Orders rising in document order.
    			XmlNode xnode_t=xdoc_t.SelectSingleNode("FrameList/Frame[last()]");
    			if(xnode_t==null)
    			{
    				int1_t=1;
    			}
    			else
    			{
    				//从最后一个节点开始，获取已有的Frame节点的Order信息；获得最大编号
    				int1_t=Convert.ToInt32((xnode_t.Attributes["Order"].Value)) + 1;
    			}
    			
    			//添加新元素
    			XmlElement root_t=xdoc_t.DocumentElement;
    			XmlElement xeFrame_t=xdoc_t.CreateElement("element","Frame","");
    			xeFrame_t.SetAttribute("Order", int1_t.ToString());
    			xeFrame_t.SetAttribute("PosX", posXP);
    			xeFrame_t.SetAttribute("PosY", posYP);
    			xeFrame_t.SetAttribute("Length", lengthP);
    			xeFrame_t.SetAttribute("Width", widthP);
    			xeFrame_t.SetAttribute("Type", typeP);
				xeFrame_t.SetAttribute("Desc", descP);
				xeFrame_t.InnerText=innerTextP;
    			root_t.AppendChild(xeFrame_t);
    			// Save rewrites the whole file, including the appended element.
    			xdoc_t.Save(strPath_t);
        	}
        	catch(Exception ex)
        	{
        		return Cls_Public2.ExceptionHandle_Fun(ex);
        	}
        	return "OK";
        }
        
        //读取工程图框列表文件，存入arrProFrameList中
        public string GetProFrameList_Fun()
        {
        	try
        	{
        		string strPath_t=Cls_Path.ProFrameListPathFinal;
        		// Unlike GetFrameList_Fun, this method clears and rereads the list on every call.
        		Cls_Public.arrProFrameList.Clear();
    			XmlDocument xdoc_t=new XmlDocument();
    			xdoc_t.Load(strPath_t);
    			XmlNodeList xnodelist_t=xdoc_t.SelectNodes("FrameList/Frame");
    			Cls_ProFrameIndex cls_t;
    			foreach(XmlElement xe_t in xnodelist_t)
    			{
    				cls_t=new Cls_ProFrameIndex();
    				cls_t.Order=xe_t.GetAttribute("Order");
    				cls_t.PosX=xe_t.GetAttribute("PosX");
    				cls_t.PosY=xe_t.GetAttribute("PosY");
    				cls_t.Type=xe_t.GetAttribute("Type");
    				cls_t.Desc=xe_t.GetAttribute("Desc");
    				// Width and Length are parsed with Convert.ToSingle. An empty or non-numeric
    				// attribute throws, which leaves the list holding only the frames read before
    				// it.
    				cls_t.Width=Convert.ToSingle(xe_t.GetAttribute("Width"));
    				cls_t.Length=Convert.ToSingle(xe_t.GetAttribute("Length"));
    				// FileName comes from the element text, the value passed as innerTextP to
    				// CreateProFrameList_Fun.
    				cls_t.FileName=xe_t.InnerText;
    				Cls_Public.arrProFrameList.Add(cls_t);
    			}
        	}
        	catch(Exception ex)
        	{
        		return Cls_Public2.ExceptionHandle_Fun(ex);
        	}
        	return "OK";
        }
        
        
    }
}
