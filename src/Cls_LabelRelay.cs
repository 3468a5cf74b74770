/*
 * Gathers every label in the project's relay module files into
 * Cls_Public.arrProLabelFromRelayList, then writes edited label text back to those files. Read_Fun
 * first refreshes arrProRelayModuleList through Cls_Relay.GetProRelayList_Fun. It then opens each
 * module's XML file and reads labels from two places: the Option child of each ChannelList
 * channel, and each Power channel. Every entry keeps its file path and label ID, which Write_Fun
 * uses to find the Label element again, so Read_Fun must run before Write_Fun.
 */
using System;
using System.Xml;
using System.Windows.Forms;
namespace oneKeyOK
{
	public class Cls_LabelRelay:Cls_Label
	{
		public Cls_LabelRelay()
		{
		}
		/// <summary>
		/// 读取继电器入Cls_Public.arrProLabelFromRelayList
		/// </summary>
		public string Read_Fun()
		{
			//新建label列表
			try
			{
				Cls_Public.arrProLabelFromRelayList.Clear();
				
				
				//以下确保了arrProRelayModuleList存在
				Cls_Relay class_t=new Cls_Relay();
				// The result string is not checked, so the loop below runs over whatever
				// arrProRelayModuleList holds after this call.
				class_t.GetProRelayList_Fun();
				string strRelayFileFullName_t;
				XmlDocument xdoc_t;
				XmlNodeList xnodelist1_t,xnodelist2_t,xnodelist22_t;
				XmlElement xeChannel_t,xeLabel_t;
				XmlNode xnodeOption_t;
				
				Cls_LabelForRelay class_Label_t;
				
				
				foreach(Cls_ProRelayIndex cls_t in Cls_Public.arrProRelayModuleList)
				{
					// Each module's file sits in the relay output folder and is named by its PosID
					// plus ".xml".
					strRelayFileFullName_t=Cls_Path.ProOutputRelayPathFinal+cls_t.PosID+".xml";
					
					xdoc_t=new XmlDocument();
					xdoc_t.Load(strRelayFileFullName_t);
					xnodelist1_t=xdoc_t.SelectNodes("Module/ChannelList/Channel");//获取所有节点
					foreach(object objTemp1_t in xnodelist1_t)
					{
						xeChannel_t=(XmlElement)objTemp1_t;
						// A channel without an Option child adds no labels.
						xnodeOption_t=xeChannel_t.SelectSingleNode("Option");
						if(xnodeOption_t!=null)
						{
							xnodelist2_t=xnodeOption_t.SelectNodes("Label");
							foreach(object objTemp2_t in xnodelist2_t)
							{
								xeLabel_t=(XmlElement)objTemp2_t;
								class_Label_t=new Cls_LabelForRelay();
								class_Label_t.FilePath=strRelayFileFullName_t;
								class_Label_t.PosID=cls_t.PosID;
								class_Label_t.ChannelID=xeChannel_t.GetAttribute("Order");
								class_Label_t.Sort=xeChannel_t.GetAttribute("Sort");
								// Signal comes from the Option element. If that attribute is
								// missing, Attributes returns null, and the exception ends the
								// whole read through the catch.
								class_Label_t.Signal=xnodeOption_t.Attributes["Signal"].Value;
								class_Label_t.LabelID=xeLabel_t.GetAttribute("ID");
								class_Label_t.SigItem=xeLabel_t.GetAttribute("SigItem");
								class_Label_t.Tag=xeLabel_t.GetAttribute("Tag");
								class_Label_t.LabelContent=xeLabel_t.InnerText;
								class_Label_t.RackID=cls_t.RackID;
								Cls_Public.arrProLabelFromRelayList.Add(class_Label_t);
							}
						}
					}
					
					xnodelist22_t=xdoc_t.SelectNodes("Module/Power/Channel");//获取所有节点
					foreach(object objTemp1_t in xnodelist22_t)
					{
						xeChannel_t=(XmlElement)objTemp1_t;
						if(xeChannel_t!=null)
						{
							xnodelist2_t=xeChannel_t.SelectNodes("Label");
							foreach(object objTemp2_t in xnodelist2_t)
							{
								xeLabel_t=(XmlElement)objTemp2_t;
								class_Label_t=new Cls_LabelForRelay();
								class_Label_t.FilePath=strRelayFileFullName_t;
								class_Label_t.PosID=cls_t.PosID;
								class_Label_t.ChannelID=xeChannel_t.GetAttribute("Order");
								class_Label_t.Sort=xeChannel_t.GetAttribute("Sort");
								// Here Signal is read from the channel element itself rather than
								// from an Option child.
								class_Label_t.Signal=xeChannel_t.GetAttribute("Signal");
								class_Label_t.LabelID=xeLabel_t.GetAttribute("ID");
								class_Label_t.SigItem=xeLabel_t.GetAttribute("SigItem");
								class_Label_t.Tag=xeLabel_t.GetAttribute("Tag");
								class_Label_t.LabelContent=xeLabel_t.InnerText;
								Cls_Public.arrProLabelFromRelayList.Add(class_Label_t);
							}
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
		
		public string Write_Fun()
		{
			//将信息写入到输出文件
			try
			{
				string filePathTemp_t="";
				
				XmlDocument xdoc_t=new XmlDocument();
				XmlElement root_t,xe_t;
				foreach(Cls_LabelForRelay cls in Cls_Public.arrProLabelFromRelayList)
				{
					// Read_Fun adds entries file by file, so one file's labels are consecutive; a
					// file is loaded again only when the path changes.
					if(filePathTemp_t!=cls.FilePath)
					{
						filePathTemp_t=cls.FilePath;
						xdoc_t.Load(filePathTemp_t);
						root_t=xdoc_t.DocumentElement;
					}
					
					// The XPath searches the whole document, and only the first Label with this ID
					// is updated. An ID that contains an apostrophe breaks the quoted expression
					// and goes to the catch.
					xe_t= (XmlElement)xdoc_t.SelectSingleNode("//Label[@ID='"+cls.LabelID+"']");
					xe_t.InnerText=cls.LabelContent;
					// The file is saved after each label, so a failure partway leaves the earlier
					// labels already written.
					xdoc_t.Save(filePathTemp_t);
					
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
