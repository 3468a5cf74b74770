using System;
using System.Collections;
using System.Windows.Forms;

namespace oneKeyOK
{
    /// <summary>
    /// PLC重排序标签信息
    /// </summary>
    [Serializable()]
    public class Cls_PlcOrderTag
    {
        /// <summary>
        /// 编号
        /// </summary>
        public string SN = "";

        /// <summary>
        /// 类型
        /// </summary>
        public string Sort = "";

        /// <summary>
        /// 标签
        /// </summary>
        public string Tag = "0";
    }

    /// <summary>
    /// 机架上的位置信息
    /// </summary>
    [Serializable()]
    public class Cls_PlaceInfo
    {
        /// <summary>
        /// 位置
        /// </summary>
        public string Pos = "";

        /// <summary>
        /// 约束
        /// </summary>
        public string Constraint = "";
 
        /// <summary>
        /// 必要约束
        /// </summary>
        public string Necessary = "0";

        /// <summary>
        /// 属性
        /// </summary>
        public string Attribute = "";      

        /// <summary>
        /// 使用标识
        /// </summary>
        public string UseF = "";
  
        /// <summary>
        /// Module序列号
        /// </summary>
        public string Module_SN = "";

        /// <summary>
        /// Module软件编号
        /// </summary>
        public string Module_POSID = "";
    }

    /// <summary>
    /// 机架信息
    /// </summary>
    [Serializable()]
    public class Cls_RackInfo
    {
        /// <summary>
        /// 机架ID
        /// </summary>
        public string ID = "";

        /// <summary>
        /// 机架类型
        /// </summary>
        public string Sort = "";

        /// <summary>
        /// 机架上的位置信息列表
        /// </summary>
        public ArrayList arrPlaceList = new ArrayList();
    }

    /// <summary>
    /// 功耗信息
    /// </summary>
    [Serializable()]
    public class Cls_PowerConsumptionInfo
    {
        /// <summary>
        /// 类型
        /// </summary>
        public string Sort = "";

        /// <summary>
        /// 参数
        /// </summary>
        public string Para = "";

        /// <summary>
        /// 值
        /// </summary>
        public float Value = 0f;
    }

    /// <summary>
    /// 选型约束信息
    /// </summary>
    [Serializable()]
    public class Cls_ConstraintInfo
    {
        /// <summary>
        /// 类型
        /// </summary>
        public string Sort = "";

        /// <summary>
        /// 参数
        /// </summary>
        public string Para = "";
    }

    /// <summary>
    /// 机架系统信息
    /// </summary>
    [Serializable()]
    public class Cls_RackSysInfo
    {
        /// <summary>
        /// 编号
        /// </summary>
        public string SN = "";

        /// <summary>
        /// 机架信息列表
        /// </summary>
        public ArrayList arrRackList = new ArrayList();

        /// <summary>
        /// 选型约束信息列表
        /// </summary>
        public ArrayList arrConstraintList = new ArrayList();

        /// <summary>
        /// 功耗信息列表
        /// </summary>
        public ArrayList arrDescList = new ArrayList();

    }
}
