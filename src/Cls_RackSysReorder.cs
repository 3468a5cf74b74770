/*
 * Reorders a comma-separated list of module SNs by category. Each SN is tagged in arrOrderTagList
 * with the second '/'-part of its Kind. The categories from the project's Order/ForModule setting
 * are then taken in turn, and each category's untagged SNs are appended in input order. SNs whose
 * category is not listed go at the end in input order. For example, the setting "X,Y" with input
 * "m1,m2,m3" whose categories are Y, X and Z gives "m2,m1,m3".
 */
using System;
using System.Collections;
using System.Windows.Forms;
namespace oneKeyOK
{
    /// <summary>
    /// 机架选型重排类
    /// </summary>
    public class Cls_RackSysReorder : Cls_RackSys
    {
        /// <summary>
        /// 机架重排标签列表
        /// </summary>
        public ArrayList arrOrderTagList = new ArrayList();

        #region   构造函数、析构函数 

        /// <summary>
        /// 构造函数
        /// </summary>
        public Cls_RackSysReorder()
        {
        }

        #endregion

        /// <summary>
        /// Run
        /// </summary>
        ///  <returns>
        /// 重排后的编号组，出错时为错误信息
        /// </returns>
        public string Run(string strPlcSNGroup)
        {
            string strPlcOrder = "CPU,AI,AO,AIAO,DI,DO,DIDO";
            Cls_Project ClsProject = new Cls_Project();
            // The setting is read before the try, so an exception here reaches the caller rather
            // than becoming handler text.
            strPlcOrder = ClsProject.GetParaValue_Fun("Order", "ForModule");
            // The tag list is cleared on each call and afterwards keeps the last call's SNs,
            // categories and tags.
            arrOrderTagList.Clear();
            string result = "";
            try
            {
                string[] orderList = strPlcOrder.Split(',');
                string[] plcList = strPlcSNGroup.Split(',');

                for (int i = 0; i < plcList.Length; i++)
                {
                    Cls_PlcOrderTag ClsPlcOrderTag = new Cls_PlcOrderTag();
                    ClsPlcOrderTag.SN = plcList[i];
                    ClsPlcOrderTag.Sort = GetPlcSort_Fun(plcList[i], "1");
                    arrOrderTagList.Add(ClsPlcOrderTag);
                }

                for (int i = 0; i < orderList.Length; i++)
                {
                    foreach (Cls_PlcOrderTag item in arrOrderTagList)
                    {
                        if (item.Tag == "1")
                        {
                            continue;
                        }
                        if (item.Sort == orderList[i])
                        {
                            // Tag "1" keeps an SN from being appended twice when a category is
                            // listed twice, and marks it as handled for the leftover pass below.
                            item.Tag = "1";
                            if (result == "")
                            {
                                result = item.SN;
                            }
                            else
                            {
                                result = result + "," + item.SN;
                            }
                        }
                    }
                }

                foreach (Cls_PlcOrderTag item in arrOrderTagList)
                {
                    if (item.Tag == "1")
                    {
                        continue;
                    }
                    if (result == "")
                    {
                        result = item.SN;
                    }
                    else
                    {
                        result = result + "," + item.SN;
                    }
                }
               
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return result;
        }
    }
}
