/*
 * Moves signals between Plc data and the project point list in both directions, keeping the points
 * in Cls_Public.arrProPointList. Both methods return "OK" on success and otherwise a message
 * string, never throwing.
 */
using System;
using System.Windows.Forms;

namespace oneKeyOK
{
    /// <summary>
    /// 處理數采文件
    /// </summary>
    public class Cls_PlcPPL : Cls_Plc
    {
        #region 构造

        public Cls_PlcPPL()
        {

        }

        #endregion

        /// <summary>
        /// 把信号数采文件导入PPL文件
        /// </summary>
        /// <returns></returns>
        public string PlcIntoPPL_Fun()
        {
            try
            {
                Cls_PlcForSelectFill Da2 = new Cls_PlcForSelectFill();
                string strR = Da2.Run();
                // Any other answer from Run, such as an error message, is passed back unchanged
                // and no points are drawn.
                if (strR != "OK")
                {
                    return strR;
                }

                //出图
                Cls_Point.CreateMassPoint_Fun(Cls_Public.arrProPointList);
                //设定点类型
                Cls_Point.SetPointType_Fun();
            }
            catch (Exception err)
            {
                return Cls_Public2.ExceptionHandle_Fun(err);
            }

            return "OK";
        }

        /// <summary>
        /// 导出数采文件
        /// </summary>
        /// <returns></returns>
        public string PlcOutPPL_Fun()
        {
            try
            {
                //操作PPL文件
                Cls_Point.GetProPointList_Fun();
                GetProPlcList_Fun();

                // Clears each point's Plc_Ch and removes every ":Plc" from its Type, so AI:Plc
                // becomes AI; a type without it is left alone.
                foreach (Cls_PointInfo P in Cls_Public.arrProPointList)
                {
                    P.Plc_Ch = "";
                    P.Type = P.Type.Replace(":Plc", "");
                }

                // The final point file is deleted before any point is rewritten, so an exception
                // in the next loop leaves a file holding only the points written so far.
                Cls_Public2.FileDelete_Fun(Cls_Path.ProPointListPathFinal);

                foreach (Cls_PointInfo P in Cls_Public.arrProPointList)
                {
                    Cls_Point.CreateNewPoint_Fun(P);
                }
            }
            catch (Exception err)
            {
                return Cls_Public2.ExceptionHandle_Fun(err);
            }

            return "OK";
        }


    }
}
