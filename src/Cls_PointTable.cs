/*
 * Builds a point table from the point list in Cls_Public.arrProPointList. First it sizes each
 * column to its longest text, then turns every point into a row of eight cells in the shared cell
 * list. From those cells it writes per-cell template copies, per-row drawing files and two XML
 * index files. CountTableCellLength_Fun has to run before CreateProPointTableCellList_Fun, because
 * cell lengths are read from the CellLength fields at that point.
 * CreateAllPorjectPointTableRow_Fun reads the cell list and fills the row list that
 * ProPointTableRowListToFile_Fun writes. Each _Fun method catches exceptions and returns
 * Cls_Public2.ExceptionHandle_Fun's string instead of "OK".
 */
using System;
using System.IO;
using System.Xml;
using System.Collections;
using System.Security;
namespace oneKeyOK
{
    /// <summary>
    /// 用于点表的创建
    /// </summary>
    public class Cls_PointTable
    {
        /// <summary>
        /// 点ID 第一行名称
        /// </summary>
        public float CellLength_Order = 10.0f;//-------//点ID最大值
        /// <summary>
        /// 点ID 第二行 01600303
        /// </summary>
        public float CellLength_ID = 10.0f;//-------//点ID最大值
        /// <summary>
        /// Like the two fields above, each CellLength field starts at 10 and holds a character
        /// count. CountTableCellLength_Fun widens it to the longest matching string and caps it at
        /// MaxLength. Row drawing later multiplies the count by 3 to get a cell's drawn length.
        /// </summary>
        public float CellLength_Name = 10.0f;//-------//点名称最大值
        public float CellLength_Sort = 10.0f;//-------//信号分类最大值
        public float CellLength_SigDesc = 10.0f;//-------//信号描述最大值
        public float CellLength_InitSigID = 10.0f;//-------//原接口号最大值
        public float CellLength_LastSigID = 10.0f;//-------//最新接口号最大值
        public float CellLength_Type = 10.0f;//-------//类型最大值
        public float CellLength_SX = 10.0f;//-------//VDC1-d11-01-a33最大值
        public float CellLength_SafeCh = 10.0f;//------安全栅位号最大值
        public float CellLength_RelayCh = 10.0f;//------继电器位号最大值
        public float CellLength_PlcCh = 10.0f;//------PLC位号最大值
        public float CellLength_SXCh = 10.00f;//------AIN-d12-02最大值
        /// <summary>
        /// Upper cap applied to every measured column by CountTableCellLength_Fun, so a
        /// 120-character description still gives a cell length of 90.
        /// </summary>
        public float MaxLength = 90.0f;//点ID最大值
        /// <summary>
        /// Passed unchanged as the Width string of every cell, so all cells, and therefore all
        /// rows, share the same height of 7.
        /// </summary>
        public float MaxWidth = 7.0f;//单位格子单位高度
        public Cls_PointTable()
        {
        }
        //【1】获取点表的结果值
        /// <summary>
        /// 【1】获取点表的结果值
        /// </summary>
        public string CountTableCellLength_Fun()
        {
            // Only assigned on failure; the success path returns the literal "OK".
            string strResult = "";
            try
            {
                // Called before the loop so that the loop measures the point list it provides, not
                // an earlier one.
                Cls_Point.GetProPointList_Fun();
                // Lengths only ever grow here and the fields are never reset, so a second call on
                // the same instance cannot shrink a column. For example, an 8-character ID leaves
                // CellLength_ID at 10, while a 12-character name raises CellLength_Name to 12.
                foreach (Cls_PointInfo Cls1 in Cls_Public.arrProPointList)
                {
                    // A null string in any measured member throws at its Length, and the catch
                    // below turns that into the returned error text.
                    if (Cls1.ID.Length > CellLength_ID)
                    {
                        CellLength_ID = Cls1.ID.Length;
                    }
                    if (Cls1.Name.Length > CellLength_Name)
                    {
                        CellLength_Name = Cls1.Name.Length;
                    }
                    if (Cls1.SignalInfo.Sort.Length > CellLength_Sort)
                    {
                        CellLength_Sort = Cls1.SignalInfo.Sort.Length;
                    }
                    if (Cls1.SignalInfo.Desc.Length > CellLength_SigDesc)
                    {
                        CellLength_SigDesc = Cls1.SignalInfo.Desc.Length;
                    }
                    //------------------
                    if (Cls1.InitSigID.Length > CellLength_InitSigID)
                    {
                        CellLength_InitSigID = Cls1.InitSigID.Length;
                    }
                    if (Cls1.LastSigID.Length > CellLength_LastSigID)
                    {
                        CellLength_LastSigID = Cls1.LastSigID.Length;
                    }
                    if (Cls1.Type.Length > CellLength_Type)
                    {
                        CellLength_Type = Cls1.Type.Length;
                    }
                    if (Cls1.SX.Length > CellLength_SX)
                    {
                        CellLength_SX = Cls1.SX.Length;
                    }
                    if (Cls1.Safe_Ch.Length > CellLength_SafeCh)
                    {
                        CellLength_SafeCh = Cls1.Safe_Ch.Length;
                    }
                    if (Cls1.Relay_Ch.Length > CellLength_RelayCh)
                    {
                        CellLength_RelayCh = Cls1.Relay_Ch.Length;
                    }
                    if (Cls1.Plc_Ch.Length > CellLength_PlcCh)
                    {
                        CellLength_PlcCh = Cls1.Plc_Ch.Length;
                    }
                    if (Cls1.SX_Ch.Length > CellLength_SXCh)
                    {
                        CellLength_SXCh = Cls1.SX_Ch.Length;
                    }
                }
                //----------------------
                if (CellLength_ID > MaxLength)
                {
                    CellLength_ID = MaxLength;
                }
                if (CellLength_Name > MaxLength)
                {
                    CellLength_Name = MaxLength;
                }
                if (CellLength_Sort > MaxLength)
                {
                    CellLength_Sort = MaxLength;
                }
                if (CellLength_SigDesc > MaxLength)
                {
                    CellLength_SigDesc = MaxLength;
                }
                //------------------------------
                if (CellLength_InitSigID > MaxLength)
                {
                    CellLength_InitSigID = MaxLength;
                }
                if (CellLength_LastSigID > MaxLength)
                {
                    CellLength_LastSigID = MaxLength;
                }
                if (CellLength_Type > MaxLength)
                {
                    CellLength_Type = MaxLength;
                }
                if (CellLength_SX > MaxLength)
                {
                    CellLength_SX = MaxLength;
                }
                //-------------------
                if (CellLength_SafeCh > MaxLength)
                {
                    CellLength_SafeCh = MaxLength;
                }
                if (CellLength_RelayCh > MaxLength)
                {
                    CellLength_RelayCh = MaxLength;
                }
                if (CellLength_PlcCh > MaxLength)
                {
                    CellLength_PlcCh = MaxLength;
                }
                if (CellLength_SXCh > MaxLength)
                {
                    CellLength_SXCh = MaxLength;
                }
                
            }
            catch (System.Exception ex)
            {
                // An exception partway through leaves the columns measured so far already widened.
                strResult = Cls_Public2.ExceptionHandle_Fun(ex);
                return strResult;
            }
            return "OK";
        }
        //【2】创建表格单元格
        /// <summary>
        /// 【2】创建表格单元格
        /// </summary>
        /// <param name="strOrder"></param>
        /// <param name="strRow"></param>
        /// <param name="strColumn"></param>
        /// <param name="strPointID"></param>
        /// <param name="strPointAttr"></param>
        /// <param name="strPointContent"></param>
        /// <param name="strLength"></param>
        /// <param name="strWidth"></param>
        /// <param name="strPosID"></param>
        public string CreateProPointTableCellIndex_Fun(string strOrder, string strRow, string strColumn, string strPointID, string strPointAttr, string strPointContent, string strLength, string strWidth, string strPosID)
        {
            // Stores the nine strings exactly as given and appends one record to
            // Cls_Public.arrProPointTableCellList. Nothing is checked, so duplicate Order or PosID
            // values are kept as they come.
            try
            {
                Cls_ProPointTableCellIndex cls_PointTableCell = new Cls_ProPointTableCellIndex();
                cls_PointTableCell.Order = strOrder;
                cls_PointTableCell.Row = strRow;
                cls_PointTableCell.Column = strColumn;
                cls_PointTableCell.Point_ID = strPointID;
                cls_PointTableCell.Point_Attr = strPointAttr;
                cls_PointTableCell.Point_Content = strPointContent;
                cls_PointTableCell.Length = strLength;
                cls_PointTableCell.Width = strWidth;
                cls_PointTableCell.PosID = strPosID;
                //------------------
                Cls_Public.arrProPointTableCellList.Add(cls_PointTableCell);
            }
            catch (System.Exception ex)
            {
                string strResult = Cls_Public2.ExceptionHandle_Fun(ex);
                return strResult;
            }
            return "OK";
        }
        //【3】创建表格单元列表
        /// <summary>
        /// 【3】创建表格单元列表
        /// </summary>
        public string CreateProPointTableCellList_Fun()
        {
            // Clearing happens outside the try and before rebuilding, so repeated calls start from
            // an empty list rather than appending a second copy of every cell.
            Cls_Public.arrProPointTableCellList.Clear();
            try
            {
                // Row rises once per point and Column restarts at 1 per point, while the cell
                // count runs on across all points. With eight cells per point, the second point's
                // first cell gets Order 9, Row 2, Column 1 and PosID "$PointTableCell9$".
                int iNumForRow = 0;
                int iNumForColumn = 0;
                int iNumForCell = 0;
                // Only the four channel cells pass through strRelace_Fun; ID, name, sort and
                // description go into their cells as stored.
                Cls_LabelUpdate cls_LabelUpdate = new Cls_LabelUpdate();
                foreach (Cls_PointInfo cls_Point in Cls_Public.arrProPointList)
                {
                    iNumForRow++;//Row列增加一
                    iNumForColumn = 0;
                    //---------
                    iNumForColumn++;
                    iNumForCell++;
                    // Every cell carries its point's ID in Point_ID, and Point_Attr names which
                    // column it is. Length comes from the current CellLength value as text, so
                    // without a prior CountTableCellLength_Fun call every length is "10".
                    CreateProPointTableCellIndex_Fun(iNumForCell.ToString(), iNumForRow.ToString(), iNumForColumn.ToString(), cls_Point.ID, "Point_ID", cls_Point.ID, CellLength_ID.ToString(), MaxWidth.ToString(), "$PointTableCell" + iNumForCell.ToString() + "$");
                    //---------
                    iNumForColumn++;
                    iNumForCell++;
                    CreateProPointTableCellIndex_Fun(iNumForCell.ToString(), iNumForRow.ToString(), iNumForColumn.ToString(), cls_Point.ID, "Point_Name", cls_Point.Name, CellLength_Name.ToString(), MaxWidth.ToString(), "$PointTableCell" + iNumForCell.ToString() + "$");
                    //---------
                    iNumForColumn++;
                    iNumForCell++;
                    CreateProPointTableCellIndex_Fun(iNumForCell.ToString(), iNumForRow.ToString(), iNumForColumn.ToString(), cls_Point.ID, "Point_Sort", cls_Point.SignalInfo.Sort, CellLength_Sort.ToString(), MaxWidth.ToString(), "$PointTableCell" + iNumForCell.ToString() + "$");
                    //---------
                    iNumForColumn++;
                    iNumForCell++;
                    CreateProPointTableCellIndex_Fun(iNumForCell.ToString(), iNumForRow.ToString(), iNumForColumn.ToString(), cls_Point.ID, "Point_SigDesc", cls_Point.SignalInfo.Desc, CellLength_SigDesc.ToString(), MaxWidth.ToString(), "$PointTableCell" + iNumForCell.ToString() + "$");
                  
                    //---------
                    iNumForColumn++;
                    iNumForCell++;
                    // Here strResult holds the converted channel text for the cell content, not a
                    // status value.
                    string strResult = cls_LabelUpdate.strRelace_Fun(cls_Point.Safe_Ch);
                    CreateProPointTableCellIndex_Fun(iNumForCell.ToString(), iNumForRow.ToString(), iNumForColumn.ToString(), cls_Point.ID, "Point_SafeCh", strResult, CellLength_SafeCh.ToString(), MaxWidth.ToString(), "$PointTableCell" + iNumForCell.ToString() + "$");
                  
                    //---------
                    iNumForColumn++;
                    iNumForCell++;
                    strResult = cls_LabelUpdate.strRelace_Fun(cls_Point.Relay_Ch);
                    CreateProPointTableCellIndex_Fun(iNumForCell.ToString(), iNumForRow.ToString(), iNumForColumn.ToString(), cls_Point.ID, "Point_RelayCh", strResult, CellLength_RelayCh.ToString(), MaxWidth.ToString(), "$PointTableCell" + iNumForCell.ToString() + "$");
                   
                    //---------
                    iNumForColumn++;
                    iNumForCell++;
                    strResult = cls_LabelUpdate.strRelace_Fun(cls_Point.Plc_Ch);
                    CreateProPointTableCellIndex_Fun(iNumForCell.ToString(), iNumForRow.ToString(), iNumForColumn.ToString(), cls_Point.ID, "Point_PlcCh", strResult, CellLength_PlcCh.ToString(), MaxWidth.ToString(), "$PointTableCell" + iNumForCell.ToString() + "$");
                    
                    //---------
                    iNumForColumn++;
                    iNumForCell++;
                    strResult = cls_LabelUpdate.strRelace_Fun(cls_Point.SX_Ch);
                    // Eighth and last cell of the point, so a list of N points yields 8N cells.
                    CreateProPointTableCellIndex_Fun(iNumForCell.ToString(), iNumForRow.ToString(), iNumForColumn.ToString(), cls_Point.ID, "Point_SXCh", strResult, CellLength_SXCh.ToString(), MaxWidth.ToString(), "$PointTableCell" + iNumForCell.ToString() + "$");
                }
            }
            catch (System.Exception ex)
            {
                string strResult = Cls_Public2.ExceptionHandle_Fun(ex);
                return strResult;
            }
            return "OK";
        }
        //【4】创建表格单元列表ToFile
        /// <summary>
        /// 【4】创建表格单元列表ToFile
        /// </summary>
        public string ProPointTableCellListToFile_Fun()
        {
            // Output path for the XML copy of the cell list; it is written only when the flag
            // check below lets it through.
            string strFileName = Cls_Path.ProPointTableCellListPathFinal;
            try
            {
                // A flag value of "0" skips writing entirely and still reports "OK", leaving any
                // earlier file in place.
                if (Cls_ProjectPara.ProgramControl_ListFileOutputFlag == "0")
                {
                    return "OK";
                }
                // The old file is deleted first, so the new file holds only this run's cells. The
                // existence check then always leads to a fresh file being created with the given
                // root name.
                Cls_Public2.FileDelete_Fun(strFileName);
                if (!File.Exists(strFileName))
                {
                    Cls_XML.CreateXML_Fun(strFileName, "PointTableCellList");
                }
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(strFileName);
                XmlElement root = xmldoc.DocumentElement;  // Create a sub element
                // Writes one element per cell in list order, with all nine values stored as string
                // attributes on it.
                foreach (Cls_ProPointTableCellIndex Cls1 in Cls_Public.arrProPointTableCellList)
                {
                    XmlElement xn = xmldoc.CreateElement("element", "PointTableCell", "");
                    xn.SetAttribute("Order", Cls1.Order);
                    xn.SetAttribute("Row", Cls1.Row);
                    xn.SetAttribute("Column", Cls1.Column);
                    xn.SetAttribute("Point_ID", Cls1.Point_ID);
                    xn.SetAttribute("Point_Attr", Cls1.Point_Attr);
                    xn.SetAttribute("Point_Content", Cls1.Point_Content);
                    xn.SetAttribute("Length", Cls1.Length);
                    xn.SetAttribute("Width", Cls1.Width);
                    xn.SetAttribute("PosID", Cls1.PosID);
                    root.AppendChild(xn);
                }
                // Save writes the loaded-and-extended document back over the same path.
                xmldoc.Save(strFileName);
            }
            catch (System.Exception ex)
            {
                string strResult = Cls_Public2.ExceptionHandle_Fun(ex);
                return strResult;
            }
            return "OK";
        }
        //【5】创建点表行列表ToFile
        /// <summary>
        /// 【5】创建点表行列表ToFile
        /// </summary>
        public string ProPointTableRowListToFile_Fun()
        {
            // Output path for the row list built by CreateAllPorjectPointTableRow_Fun; that method
            // must run first or the file gets no rows.
            string strFileName = Cls_Path.ProPointTableRowListPathFinal;
            try
            {
                if (Cls_ProjectPara.ProgramControl_ListFileOutputFlag == "0")
                {
                    return "OK";
                }
                // Same delete-then-create pattern as the cell file, so only this run's rows end up
                // in the file.
                Cls_Public2.FileDelete_Fun(strFileName);
                if (!File.Exists(strFileName))
                {
                    Cls_XML.CreateXML_Fun(strFileName, "PointTableRowList");
                }
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(strFileName);
                XmlElement root = xmldoc.DocumentElement;  // Create a sub element
                foreach (Cls_ProPointTableRowIndex Cls1 in Cls_Public.arrProPointTableRowList)
                {
                    XmlElement xn = xmldoc.CreateElement("element", "PointTableRow", "");
                    xn.SetAttribute("Order", Cls1.Order);
                    // The attribute name here is PointID, while the cell file writes Point_ID;
                    // readers of either file must use the matching name.
                    xn.SetAttribute("PointID", Cls1.Point_ID);
                    xn.SetAttribute("Length", Cls1.Length);
                    xn.SetAttribute("Width", Cls1.Width);
                    xn.SetAttribute("PosID", Cls1.PosID);
                    root.AppendChild(xn);
                }
                xmldoc.Save(strFileName);
            }
            catch (System.Exception ex)
            {
                string strResult = Cls_Public2.ExceptionHandle_Fun(ex);
                return strResult;
            }
            return "OK";
        }
        //【6】创建每个点文件名称列表
        /// <summary>
        /// 【6】创建每个点文件名称列表
        /// </summary>
        public string CreateAllPorjectPointTableCell_Fun()
        {
            try
            {
                // The template file name is read from the "PointTableModel" parameter of the
                // "Output" group. It is appended directly to SysBasicPath, so any path separator
                // has to come from one of those two strings.
                Cls_Project cls_Project = new Cls_Project();
                string strModuleName = cls_Project.GetParaValue_Fun("Output", "PointTableModel");
                string strFilePathNameIn = Cls_Path.SysBasicPath + strModuleName;
                string strFilePathNameOut = "";
                // Makes one copy of the same template per cell, named by the cell's PosID, for
                // example "$PointTableCell9$.xml". Overwrite is on, so earlier copies with that
                // name are replaced. A failing copy stops the loop, and copies already made stay
                // on disk.
                foreach (Cls_ProPointTableCellIndex Cls1 in Cls_Public.arrProPointTableCellList)
                {
                    strFilePathNameOut = Cls_Path.ProOutputPointTablePathFinal + Cls1.PosID + ".xml";
                    //------
                    bool overwrite = true;
                    File.Copy(strFilePathNameIn, strFilePathNameOut, overwrite);                    
                }
            }
            catch (System.Exception ex)
            {
                string strResult = Cls_Public2.ExceptionHandle_Fun(ex);
                return strResult;
            }
            return "OK";
        }
        //【7】创建每个行的图纸
        /// <summary>
        /// 【7】创建每个行的图纸
        /// </summary>
        public string CreateAllPorjectPointTableRow_Fun()
        {
            try
            {
                // The row list is rebuilt from scratch on each call, which keeps
                // ProPointTableRowListToFile_Fun from writing stale rows.
                Cls_Public.arrProPointTableRowList.Clear();
                ArrayList arrList = new ArrayList();
                // Never changed, so the loop ends only through the break when a row number has no
                // cells.
                string strBreak = "0";
                int ifor = 0;
                // Counts the cells whose Row matches the current row number; zero ends the loop.
                int iForNum = 0;
                while (strBreak == "0")
                {//1.点表行循环
                    // Reset for each row, so lengths and text positions start at the row's left
                    // edge. strLength1 starting at "0.0" puts the first cell's text at x 0.0.
                    float fLength = 0.0f;
                    float fLength1 = 0.0f;
                    string strLength = "0.0";//初始位置
                    string strLength1 = "0.0";//下一个位置
                    string strWidth = "0.0";//高度值
                    string strStringList = "";
                    string strStringList1 = "";
                    ifor++;
                    iForNum = 0;
                    arrList.Clear();
                    // The drawing file is built as raw text lines, not through XmlDocument, which
                    // is why content is escaped below.
                    arrList.Add("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
                    arrList.Add("<Module>");
                    arrList.Add("<Shape>");
                    // The whole cell list is scanned once per row, and rows are matched by
                    // comparing Row with the loop counter as strings.
                    foreach (Cls_ProPointTableCellIndex Cls1 in Cls_Public.arrProPointTableCellList)
                    {//2.点表行里点表单元循环
                        if (Cls1.Row == ifor.ToString())
                        {
                            iForNum++;
                        }
                        if (Cls1.Row != ifor.ToString())
                        {
                            continue;
                        }
                        // fLength is the running right edge of the row: the sum of Length × 3 over
                        // the cells so far. With lengths 10 and 10, the first cell ends at 30 and
                        // the second at 60. fLength1 is that edge plus 0.3, used for the next
                        // cell's text.
                        fLength = fLength + Convert.ToSingle(Cls1.Length) * 3.0f;
                        fLength1 = fLength + 0.3f;
                        strLength = fLength.ToString();
                        strWidth = Cls1.Width;
                        // Escape turns characters such as <, > and & into entities so the point
                        // text cannot break the hand-built XML.
                        strStringList = SecurityElement.Escape(Cls1.Point_Content);
                        strStringList1 = Cls1.Point_ID;
                        //--------------------
                        arrList.Add("<Line>0.0,0.0,0.0," + strWidth + "</Line>");
                        arrList.Add("<Line>0.0,0.0," + strLength + ",0.0</Line>");
                        arrList.Add("<Line>0.0," + strWidth + "," + strLength + "," + strWidth + "</Line>");
                        arrList.Add("<Line>" + strLength + ",0.0," + strLength + "," + strWidth + "</Line>");
                        // The text x comes from strLength1, which is only updated after this line,
                        // so a cell's text starts 0.3 past the previous cell's right edge (0.0 for
                        // the first). The y value is fixed at 2.0.
                        arrList.Add("<TextForPointTable>" + strLength1 + ",2.0, " + strStringList + "</TextForPointTable>");

                        strLength1 = Convert.ToString(fLength1);
                    }
                    arrList.Add("</Shape>");
                    arrList.Add("</Module>");
                    // The closing tags are added before this check, but when no cell matched the
                    // built list is dropped. With N rows the loop runs N+1 times, and a gap in row
                    // numbers would end it early.
                    if (iForNum == 0)
                    {
                        break;
                    }
                    // Each row gets its own file, for example "$PointTableRow$3.xml" for row 3,
                    // deleted first and then written from arrList.
                    string strFilePathNameOut = Cls_Path.ProOutputPointTablePathFinal + "$PointTableRow$" + ifor.ToString() + ".xml";
                    Cls_Public2.FileDelete_Fun(strFilePathNameOut);
                    Cls_ToCSV.Write4_Fun(strFilePathNameOut, arrList);
                    //------------创建每个行的图片图纸
                    Cls_ProPointTableRowIndex cls_ProPointTableRow = new Cls_ProPointTableRowIndex();
                    cls_ProPointTableRow.Order = ifor.ToString();
                    // After the inner loop these hold the last matching cell's values. Point_ID is
                    // the row's point, Length is the full drawn row length, and Width is the
                    // shared cell height.
                    cls_ProPointTableRow.Point_ID = strStringList1;
                    cls_ProPointTableRow.Length = strLength;
                    cls_ProPointTableRow.Width = strWidth;
                    // PosID matches the row file's name without ".xml", in the same way as cell
                    // PosIDs match their template copies.
                    cls_ProPointTableRow.PosID = "$PointTableRow$" + ifor.ToString();
                    Cls_Public.arrProPointTableRowList.Add(cls_ProPointTableRow);
                }
            }
            catch (System.Exception ex)
            {
                string strResult = Cls_Public2.ExceptionHandle_Fun(ex);
                return strResult;
            }
            return "OK";
        }
    }
    #region 点表内单元格数据结构
    /// <summary>
    /// One table cell as produced by CreateProPointTableCellIndex_Fun. Every field is text,
    /// including Order, Row, Column and Length, so numeric use requires conversion, as the row
    /// drawing does with Length.
    /// </summary>
    [Serializable]
    public class Cls_ProPointTableCellIndex
    {
        public string Order = "";
        public string Row = "";
        public string Column = "";
        public string Point_ID = "";
        public string Point_Attr = "";
        public string Point_Content = "";
        public string Length = "";
        public string Width = "";
        public string PosID = "";
        public Cls_ProPointTableCellIndex()
        {
        }
    }
    #endregion
    #region 点表内单元行数据结构
    /// <summary>
    /// One drawn row of the point table. Order is the row number, Length is the row's total drawn
    /// length, and PosID is the "$PointTableRow$" name of its drawing file.
    /// </summary>
    [Serializable]
    public class Cls_ProPointTableRowIndex
    {
        public string Order = "";
        public string Point_ID = "";
        public string Length = "";
        public string Width = "";
        public string PosID = "";
        public Cls_ProPointTableRowIndex()
        {
        }
    }
    #endregion
}
