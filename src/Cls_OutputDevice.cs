/*
 * Builds a list of the project's devices and writes it as CSV rows of kind, MFR, sort, SN and
 * count. Run empties the shared arrProAllDeviceList and calls the counting methods in a fixed
 * order. Seven of them walk a module list held in Cls_Public and merge modules with the same kind
 * and SN into one Cls_DeviceItem whose Sum is a running count. The SX and PX counters each add one
 * item whose Sum is the number of CT elements in a set of per-position XML files. Every method
 * catches its own exceptions and returns the handler's string in place of "OK", and Run does not
 * check what the counters return.
 */
using System;
using System.Collections;
using System.Xml;
using System.IO;

namespace oneKeyOK
{    
    /// <summary>
    /// 设备素材库
    /// </summary>
    public  class Cls_OutputDevice
    {
        /// <summary>
        /// Holds one item per distinct Kind and SN from the module counters, plus one SX and one PX
        /// item; the counters only add to it, so calling one again without Run's Clear adds its
        /// counts on top of the existing sums.
        /// </summary>
        public ArrayList arrProAllDeviceList = new ArrayList();

        /// <summary>
        /// 构造函数
        /// </summary>
        public Cls_OutputDevice()
        {

        }

        /// <summary>
        /// 获取使用点数
        /// </summary>
        /// <returns></returns>
        public string GetPLCStat_Fun()
        {
            // Found marker: "0" means no item for this module's SN has been seen yet, "1" means an
            // existing item was incremented.
            string strFlag = "0";
            try
            {
                foreach (Cls_ProPlcIndex ProPlc in Cls_Public.arrProPlcModuleList)
                {                    
                    // Reset for every module, otherwise a match on an earlier module would stop a
                    // new SN from getting its own item.
                    strFlag = "0";
                    foreach (Cls_DeviceItem dev in arrProAllDeviceList)
                    {
                        // Both Kind and SN must match, so a PLC and a Safe module that share an SN
                        // stay on separate rows.
                        if (dev.Kind == "PLC" && ProPlc.SN == dev.SN)
                        {
                            // Example: three PLC modules with the same SN give one item whose Sum
                            // goes 1, then 2, then 3; the first creates it and the next two land
                            // here.
                            dev.Sum ++;
                            strFlag = "1";
                            // Items are only added when nothing matches, so at most one item
                            // exists per kind and SN and stopping at the first hit is enough.
                            break;
                        }
                    }
                    if (strFlag == "0")
                    {
                        // MFR and Sort come from the first module seen with this SN; later modules
                        // with the same SN are only counted and do not change them.
                        Cls_DeviceItem dev = new Cls_DeviceItem();
                        dev.Kind = "PLC";
                        dev.MFR = ProPlc.MFR;
                        dev.Sort = ProPlc.Sort;
                        dev.SN = ProPlc.SN;
                        dev.Sum = 1;
                        arrProAllDeviceList.Add(dev);
                    }
                }
            }
            catch(Exception ex)
            {
                // Items added or incremented before the exception stay in the list.
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }

        /// <summary>
        /// 获取配电使用点数
        /// </summary>
        /// <returns></returns>
        public string GetSafeStat_Fun()
        {
            string strFlag = "0";
            try
            {
                // Same merge as the PLC counter, keyed on Kind "Safe" and the SN of each module in
                // the Safe list.
                foreach (Cls_ProSafeIndex ProSafe in Cls_Public.arrProSafeModuleList)
                {
                    strFlag = "0";
                    foreach (Cls_DeviceItem dev in arrProAllDeviceList)
                    {
                        if (dev.Kind == "Safe" && ProSafe.SN == dev.SN)
                        {
                            dev.Sum ++;
                            strFlag = "1";
                            break;
                        }
                    }
                    if (strFlag == "0")
                    {
                        Cls_DeviceItem dev = new Cls_DeviceItem();
                        dev.Kind = "Safe";
                        dev.MFR = ProSafe.MFR;
                        dev.Sort = ProSafe.Sort;
                        dev.SN = ProSafe.SN;
                        dev.Sum = 1;
                        arrProAllDeviceList.Add(dev);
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
        /// 获取继电器使用点数
        /// </summary>
        /// <returns></returns>
        public string GetRelayStat_Fun()
        {
            string strFlag = "0";
            try
            {
                // Same merge as the PLC counter, keyed on Kind "Relay".
                foreach (Cls_ProRelayIndex ProRelay in Cls_Public.arrProRelayModuleList)
                {                    
                    strFlag = "0";
                    foreach (Cls_DeviceItem dev in arrProAllDeviceList)
                    {
                        if (dev.Kind == "Relay" && ProRelay.SN == dev.SN)
                        {
                            dev.Sum ++;
                            strFlag = "1";
                            break;
                        }
                    }
                    if (strFlag == "0")
                    {
                        Cls_DeviceItem dev = new Cls_DeviceItem();
                        dev.Kind = "Relay";
                        dev.MFR = ProRelay.MFR;
                        dev.Sort = ProRelay.Sort;
                        dev.SN = ProRelay.SN;
                        dev.Sum = 1;
                        arrProAllDeviceList.Add(dev);
                    }
                }
            }
            catch(Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }

        /// <summary>
        /// 获取断路器使用点数
        /// </summary>
        /// <returns></returns>
        public string GetQFStat_Fun()
        {
            string strFlag = "0";
            try
            {
                // Same merge as the PLC counter, keyed on Kind "QF".
                foreach (Cls_ProQFIndex ProQF in Cls_Public.arrProQFModuleList)
                {                    
                    strFlag = "0";
                    foreach (Cls_DeviceItem dev in arrProAllDeviceList)
                    {
                        if (dev.Kind == "QF" && ProQF.SN == dev.SN)
                        {
                            dev.Sum ++;
                            strFlag = "1";
                            break;
                        }
                    }
                    if (strFlag == "0")
                    {
                        Cls_DeviceItem dev = new Cls_DeviceItem();
                        dev.Kind = "QF";
                        dev.MFR = ProQF.MFR;
                        dev.Sort = ProQF.Sort;
                        dev.SN = ProQF.SN;
                        dev.Sum = 1;
                        arrProAllDeviceList.Add(dev);
                    }
                }
            }
            catch(Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }

        /// <summary>
        /// 获取插座使用点数
        /// </summary>
        /// <returns></returns>
        public string GetSocketStat_Fun()
        {
            string strFlag = "0";
            try
            {
                // Same merge as the PLC counter, keyed on Kind "Socket".
                foreach (Cls_ProSocketIndex ProSocket in Cls_Public.arrProSocketModuleList)
                {                    
                    strFlag = "0";
                    foreach (Cls_DeviceItem dev in arrProAllDeviceList)
                    {
                        if (dev.Kind == "Socket" && ProSocket.SN == dev.SN)
                        {
                            dev.Sum ++;
                            strFlag = "1";
                            break;
                        }
                    }
                    if (strFlag == "0")
                    {
                        Cls_DeviceItem dev = new Cls_DeviceItem();
                        dev.Kind = "Socket";
                        dev.MFR = ProSocket.MFR;
                        dev.Sort = ProSocket.Sort;
                        dev.SN = ProSocket.SN;
                        dev.Sum = 1;
                        arrProAllDeviceList.Add(dev);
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
        /// 获取设备清单
        /// </summary>
        /// <returns></returns>
        public string GetPSDCStat_Fun()
        {
            string strFlag = "0";
            try
            {
                // Same merge as the PLC counter, keyed on Kind "PSDC".
                foreach (Cls_ProPSDCIndex ProPSDC in Cls_Public.arrProPSDCModuleList)
                {                    
                    strFlag = "0";
                    foreach (Cls_DeviceItem dev in arrProAllDeviceList)
                    {
                        if (dev.Kind == "PSDC" && ProPSDC.SN == dev.SN)
                        {
                            dev.Sum ++;
                            strFlag = "1";
                            break;
                        }
                    }
                    if (strFlag == "0")
                    {
                        Cls_DeviceItem dev = new Cls_DeviceItem();
                        dev.Kind = "PSDC";
                        dev.MFR = ProPSDC.MFR;
                        dev.Sort = ProPSDC.Sort;
                        dev.SN = ProPSDC.SN;
                        dev.Sum = 1;
                        arrProAllDeviceList.Add(dev);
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
        /// 获取设备清单
        /// </summary>
        /// <returns></returns>
        public string GetPSACStat_Fun()
        {
            string strFlag = "0";
            try
            {
                // Same merge as the PLC counter, keyed on Kind "PSAC".
                foreach (Cls_ProPSACIndex ProPSAC in Cls_Public.arrProPSACModuleList)
                {                    
                    strFlag = "0";
                    foreach (Cls_DeviceItem dev in arrProAllDeviceList)
                    {
                        if (dev.Kind == "PSAC" && ProPSAC.SN == dev.SN)
                        {
                            dev.Sum ++;
                            strFlag = "1";
                            break;
                        }
                    }
                    if (strFlag == "0")
                    {
                        Cls_DeviceItem dev = new Cls_DeviceItem();
                        dev.Kind = "PSAC";
                        dev.MFR = ProPSAC.MFR;
                        dev.Sort = ProPSAC.Sort;
                        dev.SN = ProPSAC.SN;
                        dev.Sum = 1;
                        arrProAllDeviceList.Add(dev);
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
        /// 获取电流继电器设备
        /// </summary>
        /// <returns></returns>
        public string GetSXStat_Fun()
        {
            int Sum = 0;
            try
            {
                // MFR, Sort and SN for the single SX item are read from the project's "Equip"
                // parameters, not from the XML files.
                Cls_Project project = new Cls_Project();
                string mfr = project.GetParaValue_Fun("Equip","CTMFR");
                string sort = project.GetParaValue_Fun("Equip", "CTSort");
                string sn = project.GetParaValue_Fun("Equip", "CTSN");
                foreach (Cls_ProSXIndex ProPosSX in Cls_Public.arrProSXList)
                {
                    // One file per position, named by PosID; if a file is missing, Load throws,
                    // the method returns the handler string and no SX item is added.
                    string path = Cls_Path.ProOutputSXPathFinal + ProPosSX.PosID + ".xml";
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.Load(path);
                    // "//CT" matches CT elements at any depth. Example: two files holding 4 and 6
                    // CT elements give Sum 10.
                    XmlNodeList nodeList = xmlDoc.SelectNodes("//CT");
                    Sum += nodeList.Count;                                      
                }
                // One SX item is added per call even when the position list is empty, in which
                // case its Sum is 0.
                Cls_DeviceItem dev = new Cls_DeviceItem();
                dev.Kind = "SX";
                dev.MFR = mfr;
                dev.Sort = sort;
                dev.SN = sn;
                dev.Sum = Sum;
                arrProAllDeviceList.Add(dev);
            }
            catch(Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }

        /// <summary>
        /// 获取电压继电器设备
        /// </summary>
        /// <returns></returns>
        public string GetPXStat_Fun()
        {
            int Sum = 0;
            try
            {
                Cls_Project project = new Cls_Project();
                // Reads the same "CTMFR", "CTSort" and "CTSN" keys as the SX counter, so the SX
                // and PX rows carry the same MFR, Sort and SN.
                string mfr = project.GetParaValue_Fun("Equip", "CTMFR");
                string sort = project.GetParaValue_Fun("Equip", "CTSort");
                string sn = project.GetParaValue_Fun("Equip", "CTSN");
                foreach (Cls_ProPXIndex ProPosPX in Cls_Public.arrProPXList)
                {
                    // Paths are built from the PX output folder and each PosID; counting works as
                    // in the SX counter.
                    string path = Cls_Path.ProOutputPXPathFinal + ProPosPX.PosID + ".xml";
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.Load(path);
                    XmlNodeList nodeList = xmlDoc.SelectNodes("//CT");
                    Sum += nodeList.Count;                                          
                }
                Cls_DeviceItem dev = new Cls_DeviceItem();
                dev.Kind = "PX";
                dev.MFR = mfr;
                dev.Sort = sort;
                dev.SN = sn;
                dev.Sum = Sum;
                arrProAllDeviceList.Add(dev);
            }
            catch (Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }

        /// <summary>
        /// 生成设备清单
        /// </summary>
        /// <returns></returns>
        public string Run()
        {
            try
            {
                // The CSV is written into the project's output folder under a fixed file name.
                string strFilePath = Cls_Path.ProOutputFilePathFinal + "系统设备清单.csv";
                if (File.Exists(strFilePath))
                {
                    // An existing list file is removed before the rows are regenerated.
                    File.Delete(strFilePath);
                }
                // Needed because the counters only add to the list; without it a second Run would
                // add its counts to the first run's sums.
                arrProAllDeviceList.Clear();
                // This call order sets the row order: PLC, Safe, Relay, PSDC, PSAC, QF, Socket,
                // SX, PX. A counter that fails leaves its rows partial or missing, but the file is
                // still written.
                this.GetPLCStat_Fun();
                this.GetSafeStat_Fun();
                this.GetRelayStat_Fun();
                this.GetPSDCStat_Fun();
                this.GetPSACStat_Fun();
                this.GetQFStat_Fun();
                this.GetSocketStat_Fun();
                this.GetSXStat_Fun();
                this.GetPXStat_Fun();
                foreach (Cls_DeviceItem dev in arrProAllDeviceList)
                {
                    // One row per item, joined with commas and no quoting. Example: a PLC item
                    // with MFR M, Sort S, SN X and Sum 3 gives "PLC,M,S,X,3".
                    Cls_ToCSV.Write_Fun(strFilePath, dev.Kind + "," + dev.MFR + "," + dev.Sort + "," + dev.SN + "," + dev.Sum);
                }              
            }
            catch(Exception ex)
            {
                return Cls_Public2.ExceptionHandle_Fun(ex);
            }
            return "OK";
        }
    }

    /// <summary>
    /// 设备项
    /// </summary>
    [Serializable]
    public  class Cls_DeviceItem
    {
        /// <summary>
        /// Kind is one of the literals set by the counters ("PLC", "Safe", "Relay", "QF", "Socket",
        /// "PSDC", "PSAC", "SX", "PX"); Sum is a module count or a CT element count.
        /// </summary>
        public string Kind = "";
        public string MFR = "";
        public string Sort = "";
        public string SN = "";
        public int Sum = 0;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Cls_DeviceItem()
        {
                        
        }
    }
}
