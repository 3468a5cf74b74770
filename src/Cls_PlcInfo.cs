/*
 * Holds one Plc record as plain public fields: identifying text such as Kind, Rack, SN, File and
 * Name, counts for DI, DO, AI, AO and Comm, a signal string for each of those, AI and AO accuracy,
 * two untyped lists, a Cls_DeviceInfo and the MatchChSum count of signal-matched channels.
 */
using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;

namespace oneKeyOK
{
    /// <summary>
    /// Marked serializable so the whole record, lists and nested info included, can go through .NET
    /// binary serialization, which also requires the type of each field it holds to be
    /// serializable.
    /// </summary>
    [Serializable()]
    public class Cls_PlcInfo
    {
        #region 字段定义

        public string Kind = "";
        public string Rack = "";
        public string SN = "";
        public string File = "";
        public string Name = "";
        public int DI = 0;
        public int DO = 0;
        public int AI = 0;
        public int AO = 0;
        public int Comm = 0;
        public string SignalForDI = "";
        public string SignalForDO = "";
        public string SignalForAI = "";
        public string SignalForAO = "";
        public string SignalForComm = "";
        public int AccuracyForAI = 0;
        public int AccuracyForAO = 0;
        public string Desc = "";
        public string SigRule = "";
        public string MatchF = "";

        public ArrayList DataList = new ArrayList();
        public ArrayList ChannelList = new ArrayList();
        //设备相关信息
        public Cls_DeviceInfo Info = new Cls_DeviceInfo();

        public Cls_PlcInfo() 
        { 
        }

        #endregion


        //封装信号匹配的通道数
        #region Property MatchChSum

        public int MatchChSum = 0;

        #endregion Property MatchChSum

    }
}
