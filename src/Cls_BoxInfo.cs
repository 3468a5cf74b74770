/*
 * Holds one cabinet's record: seven text fields that start empty and five Cls_PowerConsumptionStat
 * objects (PCS_Plc, PCS_Safe, PCS_Relay, PCS_Point, PCS_All). The Serializable mark lets
 * Cls_Public2.Clone_Fun deep-copy it.
 */
using System;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO.Ports;


namespace oneKeyOK
{
    [Serializable]
    public class Cls_BoxInfo //机柜信息type
    {
        public String RackID = "";
        public String QF = "";
        public String PSAC = "";
        public String PSDC = "";
        public String Socket = "";
        public String AC220V = "";
        public String DC24V = "";

        /// <summary>
        /// Each stat object is created with the record, so none of the five is null on a new
        /// instance.
        /// </summary>
        public Cls_PowerConsumptionStat PCS_Plc = new Cls_PowerConsumptionStat();
        public Cls_PowerConsumptionStat PCS_Safe = new Cls_PowerConsumptionStat();
        public Cls_PowerConsumptionStat PCS_Relay = new Cls_PowerConsumptionStat();
        public Cls_PowerConsumptionStat PCS_Point = new Cls_PowerConsumptionStat();
        public Cls_PowerConsumptionStat PCS_All = new Cls_PowerConsumptionStat();

    }


}
