using System;
using System.IO;
using System.Xml;
using System.Collections;
using System.Security;
namespace oneKeyOK
{
    /// <summary>
    /// Terminal-strip layout for the SX drawing. The terminal size is read once in the constructor,
    /// so strLength and strWeight are fixed for the life of the instance.
    /// </summary>
    public class Cls_DeviceArrangeForSX:Cls_DeviceArrange
    {
        /// <summary>
        /// 接线端子长度
        /// </summary>
        public string strLength = "";//接线端子长度
        public string strWeight = "";// 接线端子宽度
        /// <summary>
        /// The result of GetSize_Fun is ignored here. If it fails, strLength and strWeight stay ""
        /// and the later Convert.ToSingle calls throw inside the drawing methods.
        /// </summary>
        public Cls_DeviceArrangeForSX()
        {
            GetSize_Fun();
        }
        /// <summary>
        /// Reads the terminal size for the project's CT module. The third comma field of Info.Size
        /// is expected to look like "length*width", e.g. "a,b,12*6" gives strLength "12" and
        /// strWeight "6".
        /// </summary>
        public string GetSize_Fun()
        {
            string strResult = "OK";
            string strData = "";
            try
            {
                Cls_Project cls_project = new Cls_Project();
                //CT编号
                string strCTSN = cls_project.GetParaValue_Fun("Equip", "CTSN");
                // Every module in the list is checked, so if several share the SN, the last match
                // wins.
                foreach (Cls_CTInfo Cls1 in Cls_Public.arrCTModuleList)
                {
                    if (Cls1.SN == strCTSN)
                    {
                        // Fewer than three comma fields makes strSize[2] throw, and the error text
                        // is returned.
                        string strtest = Cls1.Info.Size;
                        string[] strSize = strtest.Split(new char[] { ',' });
                        strData = strSize[2];
                    }
                    }
                // If no module matched, strData is still "". Split then yields a single element,
                // strGroup1[1] throws, and both fields keep their previous values.
                string[] strGroup1 = strData.Split('*');
                strLength = strGroup1[0];
                strWeight = strGroup1[1];
            }
            catch (System.Exception ex)
            {
                strResult = Cls_Public2.ExceptionHandle_Fun(ex);
                return strResult;
            }
            return strResult;
        }
        /// <summary>
        /// 获取每组端子的数量
        /// </summary>
        /// <param name="Cls1"></param>
        /// <returns></returns>
        public string GetSumForSX_Fun(Cls_ProSXIndex Cls1)
        {
            string strResult = "";
            try
            {   
                string cablenum = Cls1.SignalInfo.CableNum.Replace("Line","");
                // Convert.ToInt16 limits both factors to the short range, and non-numeric text
                // throws. On failure the error text is returned instead of a number, and callers
                // that convert the result then throw too.
                int num = Convert.ToInt16(Cls1.Num);
                int cablenum1 = Convert.ToInt16(cablenum);
                strResult = Convert.ToString(num * cablenum1);
            }
            catch (System.Exception ex)
            {
                strResult = Cls_Public2.ExceptionHandle_Fun(ex);
                return strResult;
            }
            return strResult;
        }
        /// <summary>
        /// Starts the SX section with a title-only fragment. Only this call passes "New", and every
        /// later SX fragment passes "Old", so this must run first.
        /// </summary>
        public string SXTitleShow_Fun()
        {
            string strResult = "OK";
            try
            {
                string strOper = "";
                string strDrawOrder = "";
                //------starting---------
                ArrayList arrListParaTotal = new ArrayList();
                arrListParaTotal.Clear();
                arrListParaTotal.Add("<Text6>0.0,2.0, 接线端子：</Text6>");
               strOper = "New";
               // The draw order is one more than the number of entries in arrProDeviceArrangeList
               // at the moment of the call.
               strDrawOrder = Convert.ToString(Cls_Public.arrProDeviceArrangeList.Count + 1);
               CreateDeviceArrangeFile_Fun(strDrawOrder, "SX", strOper, arrListParaTotal);
            }
            catch (System.Exception ex)
            {
                strResult = Cls_Public2.ExceptionHandle_Fun(ex);
                return strResult;
            }
            return strResult;
        }
        /// <summary>
        /// Draws one box per terminal for each group and splits a group across fragments when the
        /// row would run past the frame.
        /// </summary>
        public string SXPicShow_Fun()
        {
            string strResult = "OK";
            try
            {
                ArrayList arrListParaTotal = new ArrayList();
                float fLength_SX = 0;//接线端子长度
                float fWeight_SX = 0;//接线端子宽度
                int QtySum_SX = 0;//接线端子组数
                //起点
                string strLine_SX = "10.0";
                string posX = "0.0";//起点位置1
                string endX = "0.0";//端点位置
                string posY = "0.0";//起点Y
                string posY1 = "0.0";
                string endY = "0.0";//端点Y
                string strDrawOrder = "";//图框顺序号
                string strOper = "";
                foreach (Cls_ProSXIndex Cls1 in Cls_Public.arrProSXList)
                {
                    QtySum_SX = 0;//总组数数清除
                    // If GetSumForSX_Fun returned error text, this conversion throws and the catch
                    // ends the whole method, so later groups are not drawn.
                    int QtyNum_SX = Convert.ToInt16(GetSumForSX_Fun(Cls1));//每组内数量

                    //【1】宽高显示与修正--Start---------------------------------------------------
                    fLength_SX  = Convert.ToSingle(strLength) / 3.0f;
                    fWeight_SX = Convert.ToSingle(strWeight) / 4.0f;
                    
                    Cls_LabelUpdate cls_LabelUpdate = new Cls_LabelUpdate();
                    // strOper holds the group label here, and is reused below for "Old" and for
                    // the number texts.
                    strOper = cls_LabelUpdate.strRelace_Fun(Cls1.PosID);                    

                    arrListParaTotal.Clear();
                    // Each group starts at x = 15.0, while the 10.0 set before the loop is never
                    // used.
                    strLine_SX = "15.0";
                    posX = "0.0";//起点位置1
                    endX = "0.0";//端点位置
                    posY = "0.0";//起点Y
                    posY1 = "0.0";
                    endY = "0.0";//端点Y
                    arrListParaTotal.Add("<TextForPointTable>1.0,2.0," + strOper + "</TextForPointTable>");
                    // One iteration per terminal. QtyNum_SX of 0 or less draws no boxes, and endX
                    // stays "0.0".
                    for (int i = 1; i <= QtyNum_SX; i++)////每个回路循环，所以多个回路一样
                     {
                        endX = (Convert.ToSingle(strLine_SX) + fLength_SX).ToString();
                        endY = (Convert.ToSingle(posY1) + fWeight_SX).ToString();
                        //【2】分页排序-------------------
                        if ((Convert.ToSingle(strLine_SX) + fLength_SX) >= Cls_Public.FrameSelected.FrameDrawingSize_Length - 2 * Cls_ProjectPara.PosXY_SpaceXForFrameIn)
                        {

                            //绘图顺序加一
                            strOper = "Old";
                            strDrawOrder = Convert.ToString(Cls_Public.arrProDeviceArrangeList.Count + 1);
                            CreateDeviceArrangeFile_Fun(strDrawOrder, "SX", strOper, arrListParaTotal);
                            arrListParaTotal.Clear();

                            strLine_SX = "15.0";
                            posX = "0.0";//起点位置1
                            endX = "0.0";//端点位置
                            posY = "0.0";//起点Y
                            posY1 = "0.0";
                            endY = "0.0";//端点Y

                            // The end points are recomputed from the reset start so that the
                            // current box is drawn on the new fragment.
                            endX = (Convert.ToSingle(strLine_SX) + fLength_SX).ToString();
                            endY = (Convert.ToSingle(posY1) + fWeight_SX).ToString();
                        }
                        //--------------------------------                        
                        //端子排地排
                        //仅仅为每二十组显示的绘制点位--starting-----
                        QtySum_SX++;//组数求和
                        // Numbers are printed only on every 20th box and on the last box of the
                        // group. The counter restarts after each printed number, so the count runs
                        // 20, 40, … and also ends with the total.
                        if (QtySum_SX >= 20 || i == QtyNum_SX)
                        {
                            // The printed number is the terminal's index within the group, not the
                            // running counter.
                            strOper = Convert.ToString(i);
                            QtySum_SX = 0;
                        }
                        else
                        {
                            strOper = "";
                        }
                        //仅仅为每二十组显示的绘制点位--end-----

                         //绘制方框
                        arrListParaTotal.Add("<Line>" + strLine_SX + "," + posY1 + "," + strLine_SX + "," + endY + "</Line>");
                        arrListParaTotal.Add("<Line>" + strLine_SX + "," + posY1 + "," + endX + "," + posY1 + "</Line>");
                        arrListParaTotal.Add("<Line>" + strLine_SX + "," + endY + "," + endX + "," + endY + "</Line>");
                        arrListParaTotal.Add("<Line>" + endX + "," + posY1 + "," + endX + "," + endY + "</Line>");
                        // posX is the previous box's right edge, so each number sits at the left
                        // edge of its box. On the first box it is still "0.0".
                        arrListParaTotal.Add("<TextForPointTable>" + posX + ",2.0, " + strOper + "</TextForPointTable>");
                        // The next box starts at this box's right edge, so the boxes touch and
                        // share a vertical line.
                        strLine_SX = endX;
                        posX = (strLine_SX);
                     }
                    //正常线减空白分割线-------
                    if (Cls_Public.FrameSelected.FrameDrawingSize_Length - Convert.ToSingle(endX) > 50)
                    {
                        arrListParaTotal.Add("<Line>250.0," + posY1 + ",250.0," + endY + "</Line>");
                    }
                    //【2】分页排序-------------------
                    strOper = "Old";
                    strDrawOrder = Convert.ToString(Cls_Public.arrProDeviceArrangeList.Count + 1);
                    CreateDeviceArrangeFile_Fun(strDrawOrder, "SX", strOper, arrListParaTotal);
              }
            }
            catch (System.Exception ex)
            {
                strResult = Cls_Public2.ExceptionHandle_Fun(ex);
                return strResult;
            }
            return strResult;
        }
       //【3】
        public string SXTotalInfoShow_Fun()
        {
            string strResult = "OK";
            try
            {
                float fPosX = 0;//起点位置
                float fPosXEnd = 0;
                float fLength_SX = 0;//接线端子长度
                string strOper = "";
                string strDrawOrder = "";//图框顺序号
                string strOrder = "";
                ArrayList arrListParaTotal = new ArrayList();
                //以回路号为列
                arrListParaTotal.Clear();

                foreach (Cls_ProSXIndex Cls_Pro in Cls_Public.arrProSXList)
                {
                    arrListParaTotal.Clear();
                    int QtyNum_SX = Convert.ToInt16(GetSumForSX_Fun(Cls_Pro));//每组内数量
                    // The total uses the unscaled terminal length. For example, groups of 8 and 5
                    // terminals at length 12 give 96 + 60 = 156 mm.
                    fPosXEnd = fPosXEnd + Convert.ToSingle(QtyNum_SX) * Convert.ToSingle(strLength) ;

                    fPosX = 0;
                    Cls_LabelUpdate cls_LabelUpdate = new Cls_LabelUpdate();
                    strOrder = cls_LabelUpdate.strRelace_Fun(Cls_Pro.PosID);
                    // The columns sit at fixed x positions 0, 30, 60, 120 and 150. Long text in
                    // one column can run into the next.
                    arrListParaTotal.Add("<TextForPointTable>" + fPosX + ",2.0, " + strOrder + "</TextForPointTable>");

                    fPosX = 30.0f;
                    strOrder = Cls_Pro.SignalInfo.Sort;
                    arrListParaTotal.Add("<TextForPointTable>" + fPosX + ",2.0, " + strOrder + "</TextForPointTable>");

                     fPosX = 60.0f;
                    strOrder = Cls_Pro.SignalInfo.Desc;
                    arrListParaTotal.Add("<TextForPointTable>" + fPosX + ",2.0, " + strOrder + "</TextForPointTable>");

                    fPosX = 120.0f;
                    strOrder = QtyNum_SX.ToString(); //回路内数量
                    arrListParaTotal.Add("<TextForPointTable>" + fPosX + ",2.0,数量:" + strOrder + "</TextForPointTable>");

                    fPosX =  150.0f;
                    // The group size is count × length followed by the unscaled width, e.g.
                    // "96*6mm".
                    strOrder = (Convert.ToSingle(QtyNum_SX) * Convert.ToSingle(strLength)) + "*" + strWeight + "mm"; //回路内尺寸
                    arrListParaTotal.Add("<TextForPointTable>" + fPosX + ",2.0, 尺寸:" + strOrder + "</TextForPointTable>");

                    // This is the same x = 250 divider that SXPicShow_Fun uses, so the summary
                    // rows line up with the drawing rows.
                    arrListParaTotal.Add("<Line>250.0,0.0,250.0,3.0</Line>");

                    strOper = "Old";
                    strDrawOrder = Convert.ToString(Cls_Public.arrProDeviceArrangeList.Count + 1);
                    CreateDeviceArrangeFile_Fun(strDrawOrder, "SX", strOper, arrListParaTotal);
                }

                // The grand total reuses the list, so it must be cleared first, or the last
                // group's entries would be written again.
                arrListParaTotal.Clear();
                    fPosX = 150.0f;
                    strOrder =  "总长："+ fPosXEnd + "mm"; //总长
                    arrListParaTotal.Add("<TextForPointTable>" + fPosX + ",2.0, " + strOrder + "</TextForPointTable>");

                arrListParaTotal.Add("<Line>250.0,0.0,250.0,3.0</Line>");
                    strOper = "Old";
                    strDrawOrder = Convert.ToString(Cls_Public.arrProDeviceArrangeList.Count + 1);
                    CreateDeviceArrangeFile_Fun(strDrawOrder, "SX", strOper, arrListParaTotal);
            }
            catch (System.Exception ex)
            {
                strResult = Cls_Public2.ExceptionHandle_Fun(ex);
                return strResult;
            }
            return strResult;
        }
        /// <summary>
        /// Runs the three SX steps in order: title ("New"), boxes, then summary. Their own return
        /// values are ignored.
        /// </summary>
        public string Run()
        {
            string strResult = "";
            try
            {
                // With no groups, nothing is drawn and "" is returned instead of "OK".
                if (Cls_Public.arrProSXList.Count == 0)
                {
                    return strResult;
                }
                //1.Title栏显示
                SXTitleShow_Fun();
                //2.图框分页
                SXPicShow_Fun();
                //3.汇总信息显示
                SXTotalInfoShow_Fun();
            }
            catch (System.Exception ex)
            {
                strResult = Cls_Public2.ExceptionHandle_Fun(ex);
                return strResult;
            }
            return strResult;
        }
    }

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
        /// Every width starts at 10, so a column is never narrower than 10 characters, and none is
        /// wider than MaxLength after the clamp.
        /// </summary>
        public float MaxLength = 90.0f;//点ID最大值
        /// <summary>
        /// MaxWidth is the same for every cell and becomes the row height.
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
            string strResult = "";
            try
            {
                // Reloads arrProPointList, so the measured widths and the cells built later come
                // from the same list.
                Cls_Point.GetProPointList_Fun();
                foreach (Cls_PointInfo Cls1 in Cls_Public.arrProPointList)
                {
                    // Widths are counted in characters: string Length counts UTF-16 units, so a
                    // CJK character counts the same as a Latin one.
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
            // The list is cleared before the try, so after a failure it holds only the cells built
            // up to that point.
            Cls_Public.arrProPointTableCellList.Clear();
            try
            {
                int iNumForRow = 0;
                int iNumForColumn = 0;
                int iNumForCell = 0;
                Cls_LabelUpdate cls_LabelUpdate = new Cls_LabelUpdate();
                foreach (Cls_PointInfo cls_Point in Cls_Public.arrProPointList)
                {
                    iNumForRow++;//Row列增加一
                    iNumForColumn = 0;
                    //---------
                    iNumForColumn++;
                    // iNumForCell runs across all rows, so Order and PosID are unique within the
                    // table. For example, row 2's first cell is 9, giving "$PointTableCell9$".
                    iNumForCell++;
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
                    // The four channel columns pass through strRelace_Fun before they are stored,
                    // while the first four columns are stored as they are.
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
            string strFileName = Cls_Path.ProPointTableCellListPathFinal;
            try
            {
                // The flag "0" turns off list-file output completely, and this still returns "OK".
                if (Cls_ProjectPara.ProgramControl_ListFileOutputFlag == "0")
                {
                    return "OK";
                }
                // The file is deleted and recreated so that it holds only this run's cells and
                // never appends to an earlier file.
                Cls_Public2.FileDelete_Fun(strFileName);
                if (!File.Exists(strFileName))
                {
                    Cls_XML.CreateXML_Fun(strFileName, "PointTableCellList");
                }
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(strFileName);
                XmlElement root = xmldoc.DocumentElement;  // Create a sub element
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
            string strFileName = Cls_Path.ProPointTableRowListPathFinal;
            try
            {
                if (Cls_ProjectPara.ProgramControl_ListFileOutputFlag == "0")
                {
                    return "OK";
                }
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
                    // The attribute here is "PointID", while the cell file uses "Point_ID".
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
                Cls_Project cls_Project = new Cls_Project();
                string strModuleName = cls_Project.GetParaValue_Fun("Output", "PointTableModel");
                // The template path is the base path joined directly to the parameter value, so
                // the value must carry any separator it needs.
                string strFilePathNameIn = Cls_Path.SysBasicPath + strModuleName;
                string strFilePathNameOut = "";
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
                Cls_Public.arrProPointTableRowList.Clear();
                ArrayList arrList = new ArrayList();
                string strBreak = "0";
                int ifor = 0;
                int iForNum = 0;
                // The loop ends only through the break below. A gap in the row numbers, or Row
                // text that differs from ifor.ToString(), ends it early.
                while (strBreak == "0")
                {//1.点表行循环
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
                    arrList.Add("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
                    arrList.Add("<Module>");
                    arrList.Add("<Shape>");
                    foreach (Cls_ProPointTableCellIndex Cls1 in Cls_Public.arrProPointTableCellList)
                    {//2.点表行里点表单元循环
                        // Rows are matched as text, so "1" and "01" are different rows.
                        if (Cls1.Row == ifor.ToString())
                        {
                            iForNum++;
                        }
                        if (Cls1.Row != ifor.ToString())
                        {
                            continue;
                        }
                        // The cell's width in characters is scaled by 3 and added to a running
                        // total. For example, cells of 10 and 12 give right edges 30 and 66.
                        fLength = fLength + Convert.ToSingle(Cls1.Length) * 3.0f;
                        // Each label starts 0.3 past the previous cell's right edge. The first
                        // label in a row is at "0.0".
                        fLength1 = fLength + 0.3f;
                        strLength = fLength.ToString();
                        strWidth = Cls1.Width;
                        strStringList = SecurityElement.Escape(Cls1.Point_Content);
                        strStringList1 = Cls1.Point_ID;
                        //--------------------
                        arrList.Add("<Line>0.0,0.0,0.0," + strWidth + "</Line>");
                        arrList.Add("<Line>0.0,0.0," + strLength + ",0.0</Line>");
                        arrList.Add("<Line>0.0," + strWidth + "," + strLength + "," + strWidth + "</Line>");
                        arrList.Add("<Line>" + strLength + ",0.0," + strLength + "," + strWidth + "</Line>");
                        arrList.Add("<TextForPointTable>" + strLength1 + ",2.0, " + strStringList + "</TextForPointTable>");

                        strLength1 = Convert.ToString(fLength1);
                    }
                    arrList.Add("</Shape>");
                    arrList.Add("</Module>");
                    // A row with no cells still built its XML in arrList, but it is dropped here
                    // before any file is written.
                    if (iForNum == 0)
                    {
                        break;
                    }
                    string strFilePathNameOut = Cls_Path.ProOutputPointTablePathFinal + "$PointTableRow$" + ifor.ToString() + ".xml";
                    Cls_Public2.FileDelete_Fun(strFilePathNameOut);
                    Cls_ToCSV.Write4_Fun(strFilePathNameOut, arrList);
                    //------------创建每个行的图片图纸
                    Cls_ProPointTableRowIndex cls_ProPointTableRow = new Cls_ProPointTableRowIndex();
                    cls_ProPointTableRow.Order = ifor.ToString();
                    // The row's Point_ID and Length come from its last cell, so Length is the full
                    // row width.
                    cls_ProPointTableRow.Point_ID = strStringList1;
                    cls_ProPointTableRow.Length = strLength;
                    cls_ProPointTableRow.Width = strWidth;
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
