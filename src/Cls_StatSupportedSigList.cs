/*
 * Marks which signals appear in some catalogue PLC channel, then checks whether each project
 * point's last signal is among them.
 */
using System;

namespace oneKeyOK
{
    public class Cls_StatSupportedSigList
    {
        public Cls_StatSupportedSigList()
        { 
        }

        /// <summary>
        /// Resets every signal's Supported to "0" so earlier results do not survive. It then sets
        /// "1" for each signal whose ID equals one of the "/"-separated parts of any channel's
        /// SigID.
        /// </summary>
        public string Run()
        {
            try
            {
                foreach (Cls_SignalInfo o in Cls_Public.arrSignalList)
                {
                    o.Supported = "0";
                }
                foreach (Cls_PlcInfo m in Cls_Public.arrPlcModuleList)
                {
                    foreach (Cls_Channel n in m.ChannelList)
                    {
                        foreach (Cls_SignalInfo o in Cls_Public.arrSignalList)
                        {
                            // SigID lists the channel's signals, each followed by "/".
                            if (Array.IndexOf(n.SigID.Split('/'), o.ID) >= 0)
                            {
                                o.Supported = "1";
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }


        /// <summary>
        /// Returns "1" when every project point's LastSigID names a supported signal, including
        /// when there are no points, and "0" if any point fails; an exception returns the handler's
        /// string instead. Each point's PLCSupported is set along the way, and Run's result is not
        /// checked. Example: two points with one supported give "0".
        /// </summary>
        public string Check_Fun()
        {
            string strRetMessage = "1";
            try
            {
                Run();
                Cls_PointInfo o;
                foreach (Object o2 in Cls_Public.arrProPointList)
                {
                    o = (Cls_PointInfo)o2;
                    o.PLCSupported = "0";
                }

                foreach (Object o2 in Cls_Public.arrProPointList)
                {
                    o = (Cls_PointInfo)o2;
                    foreach (Cls_SignalInfo n in Cls_Public.arrSignalList)
                    {
                        if (o.LastSigID == n.ID && n.Supported == "1")
                        {
                            o.PLCSupported = "1";
                        }

                    }
                    if (o.PLCSupported == "0")
                    {
                        strRetMessage = "0";
                    }

                }


            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return strRetMessage;


        }
    }
}
