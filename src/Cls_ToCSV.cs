using System;
using System.IO;
using System.Collections;
namespace oneKeyOK
{
	/// <summary>
	/// Helpers that write text lines to a file. Each returns "OK" or the handler's text.
	/// </summary>
	public static class Cls_ToCSV
	{

		public static string Write_Fun(string strFileP,string strContent)
		{
			// Create an instance of StreamWriter to write text to a file.
			try
			{
				// true means append, and the file is created if it does not exist.
				using (StreamWriter sw = new StreamWriter(strFileP,true))
				{
					sw.WriteLine(strContent);
					sw.Close();
				}
			}
			catch(Exception ex)
			{
				return Cls_Public2.ExceptionHandle_Fun(ex);
			}
			return "OK";
		}
		
		public static string Write2_Fun(string strFileP,string strContent)
		{
			// Create an instance of StreamWriter to write text to a file.
			try
			{
				// Deleted first, so the file ends up holding only this content.
				Cls_Public2.FileDelete_Fun(strFileP);
				using (StreamWriter sw = new StreamWriter(strFileP,true))
				{
					sw.WriteLine(strContent);
					sw.Close();
				}
			}
			catch(Exception ex)
			{
				return Cls_Public2.ExceptionHandle_Fun(ex);
			}
			return "OK";
		}
		/// <summary>
		/// 送进头文件到文本，并添加IDPara
		/// </summary>
		public static string Write3_Fun(string strFileP,ArrayList arrPara)
		{
			// Create an instance of StreamWriter to write text to a file.
			try
			{
				using (StreamWriter sw = new StreamWriter(strFileP,true))
				{
					int int1_t=0;
					string[] strArr_t;
					foreach(string strTemp_t in arrPara)
					{
						
						// Each comma-separated field goes on its own line.
						strArr_t=strTemp_t.Split(',');
						for(int i=0;i<=strArr_t.Length-1;i++)
						{
							// Each "IDPara" is replaced by a counter that runs across all entries,
							// starts at 1 and is written in lowercase hex. The 10th becomes "a"
							// and the 16th becomes "10".
							if(strArr_t[i]=="IDPara")
							{
								int1_t+=1;
								strArr_t[i]=Convert.ToString(int1_t,16);
							}
							sw.WriteLine(strArr_t[i]);
						}
					}
					sw.Close();
				}
			}
			catch(Exception ex)
			{
				return Cls_Public2.ExceptionHandle_Fun(ex);
			}
			return "OK";
		}
		/// <summary>
		/// 送进头文件到文本
		/// </summary>
		public static string Write4_Fun(string strFileP,ArrayList arrPara)
		{
			// Create an instance of StreamWriter to write text to a file.
			try
			{
				using (StreamWriter sw = new StreamWriter(strFileP,true))
				{
					// Entries are appended verbatim, one per line.
					foreach(string strTemp_t in arrPara)
					{
						sw.WriteLine(strTemp_t);
					}
					sw.Close();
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
