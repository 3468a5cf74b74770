/*
 * Loads the cover catalogue from the cover list XML into Cls_Public.arrCoverList, reads the
 * selected cover's drawing size into Cls_Public.CoverSelected, and copies the selected cover file
 * into the project's frame output folder. Run expects CoverSelected to hold a File path and parsed
 * drawing sizes before it is called. It copies that file as "Cover1.xml", reloads the project
 * frame list, and appends a frame entry for the cover at position 0,0 using the cover's length and
 * width. Each method returns "OK" on success and otherwise the string produced by
 * Cls_Public2.ExceptionHandle_Fun.
 */
using System;

namespace oneKeyOK
{
    public class Cls_Cover
    {
        public Cls_FrameInfo ClsFrameInfo1 = new Cls_FrameInfo();

        public Cls_Cover()
        {
        }
        //GetCoverList_Fun
        //从CoverList.xml文件中获取封皮列表至Cls_Public.arrCoverList

        public string GetCoverList_Fun()
        {
            // The list is loaded only once: while it holds any entry the method returns at once,
            // so later edits to the XML file are not read again.
            if (Cls_Public.arrCoverList.Count > 0) return "OK";
            try
            {
                string strF = Cls_Path.CoverListPathFinal;

                Cls_Public.arrCoverList.Clear();
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.Load(strF);
                // Takes every Cover element directly under a CoverList root; an attribute missing
                // on an element comes back from GetAttribute as an empty string.
                System.Xml.XmlNodeList nodeS = doc.SelectNodes("CoverList/Cover");

                foreach (System.Xml.XmlElement nodeE in nodeS)
                {
                    Cls_CoverInfo clsInfo = new Cls_CoverInfo();

                    clsInfo.Kind = nodeE.GetAttribute("Kind");
                    clsInfo.SN = nodeE.GetAttribute("SN");
                    clsInfo.File = nodeE.GetAttribute("File");
                    clsInfo.Name = nodeE.GetAttribute("Name");

                    Cls_Public.arrCoverList.Add(clsInfo);
                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }

        //GetCoverInfo_Fun
        //从封皮文件中获取封皮物理信息

        public string GetCoverInfo_Fun(string strFileP)
        {
            try
            {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.Load(strFileP);
                // When the DrawingSize node is absent, the selected cover keeps its earlier size
                // values and the method still returns "OK".
                System.Xml.XmlNode node = doc.SelectSingleNode("/Module/Info/DrawingSize");
                if (node != null)
                {
                    Cls_Public.CoverSelected.strDrawingSize = node.InnerText;
                    // The text must hold three numbers joined by '*', e.g. "420*297*10" gives
                    // length 420, width 297 and height 10. With fewer parts the indexing throws
                    // after strDrawingSize has already been stored, and the error text is
                    // returned.
                    string[] arrTemp = Cls_Public.CoverSelected.strDrawingSize.Split('*');
                    Cls_Public.CoverSelected.CoverDrawingSize_Length = Convert.ToSingle(arrTemp[0]);
                    Cls_Public.CoverSelected.CoverDrawingSize_Width = Convert.ToSingle(arrTemp[1]);
                    Cls_Public.CoverSelected.CoverDrawingSize_Height = Convert.ToSingle(arrTemp[2]);
                }

            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";

        }

        //CreateCoverFile_Fun
        //从原始的封皮文件中，复制封皮文件
        public string CreateCoverFile_Fun(string strFileP)
        {
            try
            {
                Boolean rewrite = true;
                string CoverFile = Cls_Public.CoverSelected.File;
                // No separator is inserted, so for "Cover1" the target is ProOutputFramePathFinal
                // followed directly by "Cover1.xml".
                string newFile = Cls_Path.ProOutputFramePathFinal + strFileP + ".xml";
                // Passing true overwrites a copy left by an earlier run instead of failing.
                System.IO.File.Copy(CoverFile, newFile, rewrite);

            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }

        //整合后的操作函数
        //Run
        public string Run()
        {
            string strR = "OK";
            try
            {
                // A failed copy returns its message and no frame entry is created.
                strR = CreateCoverFile_Fun("Cover1");
                if (strR != "OK") return strR;

                Cls_Frame ClsFrame1 = new Cls_Frame();
                // The frame list is reloaded so that the count used for numbering reflects the
                // project's current frames.
                ClsFrame1.GetProFrameList_Fun();

                // With 2 frames already listed, CoverSN becomes "3" and the entry is named
                // "Cover3".
                string CoverSN = (Cls_Public.arrProFrameList.Count + 1).ToString();
                string CoverNumber = "Frame" + CoverSN;

                // The cover is placed at 0,0 with its drawing length and width. Run does not look
                // at any result of this call, so it returns "OK" whenever the copy succeeded.
                ClsFrame1.CreateProFrameList_Fun("0", "0", Cls_Public.CoverSelected.CoverDrawingSize_Length.ToString(), Cls_Public.CoverSelected.CoverDrawingSize_Width.ToString(), "Cover", "Cover"+CoverSN,"封皮");
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return strR;
        }

    }
}
