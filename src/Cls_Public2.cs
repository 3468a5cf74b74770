/*
 * Shared helpers over the global lists in Cls_Public. They cover loading the system descriptor
 * lists (SysInit_Fun) and the current project's lists (ProInit_Fun), clearing project lists,
 * counting project points per signal, and file, folder, ID and grid utilities. Most helpers return
 * 'OK' or a result string on success. On an exception they return the text from
 * ExceptionHandle_Fun, which names the failing method, so callers check the returned string
 * instead of catching. The statistics methods reload the signal and point lists themselves before
 * counting.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;
using System.Runtime.Serialization.Formatters.Binary;



namespace oneKeyOK
{
    public static class Cls_Public2
    {



        /// <summary>
        /// Empties every project-side module, label and power list, including arrProPointList.
        /// Unlike ClearProMemory_Fun in Cls_Public4, it keeps the point table, device arrange and
        /// box lists.
        /// </summary>
        public static void ClearOldProInfo1_Fun()
        {
            Cls_Public.arrProPointList.Clear();

            Cls_Public.arrProSafeModuleList.Clear();
            Cls_Public.arrProRelayModuleList.Clear();
            Cls_Public.arrProPlcModuleList.Clear();
            Cls_Public.arrProPSDCModuleList.Clear();
            Cls_Public.arrProPSACModuleList.Clear();
            Cls_Public.arrProQFModuleList.Clear();
            Cls_Public.arrProSocketModuleList.Clear();
            Cls_Public.arrProSXList.Clear();
            Cls_Public.arrProPXList.Clear();
            Cls_Public.arrProFrameList.Clear();
            Cls_Public.arrProCoverList.Clear();
            Cls_Public.arrProSRInfoList.Clear();

            Cls_Public.arrProLabeList.Clear();
            Cls_Public.arrProLabelFromSafeList.Clear();
            Cls_Public.arrProLabelFromRelayList.Clear();
            Cls_Public.arrProLabelFromPlcList.Clear();
            Cls_Public.arrProLabelFromPSDCList.Clear();
            Cls_Public.arrProLabelFromPSACList.Clear();
            Cls_Public.arrProLabelFromQFList.Clear();
            Cls_Public.arrProLabelFromSocketList.Clear();
            Cls_Public.arrProLabelFromSXList.Clear();
            Cls_Public.arrProLabelFromPXList.Clear();

            Cls_Public.arrProPowerLabelFromPlcList.Clear();
            Cls_Public.arrProPowerLabelFromSafeList.Clear();

            Cls_Public.arrPowerList.Clear();

        }


        //问题记录
        public static String StepLog_Fun(String strP)
        {
            String str1 = strP;
            // Only enqueues the text on the shared qLog queue; nothing is written or read here,
            // and the result is always 'OK'.
            Cls_Public.qLog.Enqueue(str1);
            return "OK";
        }



        //步骤提示
        public static String stepMessage_Fun(String strInfo)
        {
            try
            {
                // Once the list holds more than 500 entries it is emptied before the next add, so
                // it never exceeds 501. For example, at 501 entries the next call clears it and
                // leaves only the new one. Each entry gets two spaces and the current local time
                // appended.
                if (Cls_Public.arrMessage.Count > 500)
                {
                    Cls_Public.arrMessage.Clear();
                }

                Cls_Public.arrMessage.Add(strInfo + "  " + DateTime.Now.ToString());
            }
            catch (Exception ex)
            {
                return ExceptionHandle_Fun(ex);
            }

            return "OK";
        }


        /// <summary>
        /// Deep copy made by serializing the whole object graph to memory with BinaryFormatter and
        /// reading it back. Every type reachable from obj must therefore be marked Serializable, as
        /// Cls_BoxInfo and Cls_SignalInfo are. The result shares no references with obj and must be
        /// cast by the caller.
        /// </summary>
        public static object Clone_Fun(object obj)
        {
            MemoryStream m = new MemoryStream();
            BinaryFormatter f = new BinaryFormatter();
            f.Serialize(m, obj);
            m.Seek(0, SeekOrigin.Begin);
            object temp = f.Deserialize(m);
            m.Close();
            return temp;
        }

        public static String CreateNewCol_Fun(DataGridView data1, String str1, int widthP)
        {
            DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
            col.HeaderText = str1;
            data1.Columns.Add(col);
            // A width of 0 keeps the grid's default column width.
            if (widthP != 0)
            {
                col.Width = widthP;
            }

            return "OK";
        }



        /// <summary>
        /// Frame 1 of the stack trace is the method that called this helper, that is, the one whose
        /// catch block is reporting. The result therefore reads like
        /// 'oneKeyOK.Cls_Public2.StatsPointSort : ' followed by the exception message.
        /// </summary>
        public static String ExceptionHandle_Fun(Exception ex)
        {
            String clsName = "";
            StackTrace trace = new StackTrace(true);
            MethodBase mb = trace.GetFrame(1).GetMethod();
            clsName += mb.DeclaringType.Namespace + ".";
            clsName += mb.DeclaringType.Name + ".";
            clsName += mb.Name + " : ";
            clsName = clsName + ex.Message.ToString();
            return clsName;
        }
 

        public static String ProduceID_Fun()
        {
            DateTime d1 = new DateTime();
            d1 = System.DateTime.Now;
            int year1, month, day, hour, minute, second;
            year1 = d1.Year;
            month = d1.Month;
            day = d1.Day;
            hour = d1.Hour;
            minute = d1.Minute;
            second = d1.Second;

            Random r1 = new Random();
            int number = r1.Next(1000, 10000);

            // The result is the 14-digit local timestamp plus a random number from 1000 to 9999,
            // 18 characters in all. Two calls within the same second differ only by that random
            // part.
            return DateTime.Now.ToString("yyyyMMddHHmmss") + number.ToString();
        }



        public static String ProduceProName_Fun()
        {
            DateTime d1 = new DateTime();
            d1 = System.DateTime.Now;
            int year1, month, day, hour, minute, second;
            year1 = d1.Year;
            month = d1.Month;
            day = d1.Day;
            hour = d1.Hour;
            minute = d1.Minute;
            second = d1.Second;

            // Names are 'Pro' plus the 14-digit local timestamp, so two calls in the same second
            // give the same name.
            return "Pro" + DateTime.Now.ToString("yyyyMMddHHmmss");
        }



        public static String OpenFile_Fun()
        {
            String strFilePath = "";
            OpenFileDialog Od1 = new OpenFileDialog();
            Od1.Filter = "CSV文件(*.csv)|*.csv";
            Od1.ValidateNames = true;
            Od1.CheckFileExists = true;
            Od1.CheckPathExists = true;
            // Returns an empty string when the dialog is cancelled. The filter and the checks only
            // let an existing CSV file through.
            if (Od1.ShowDialog() == DialogResult.OK)
            {
                strFilePath = Od1.FileName;
            }

            return strFilePath;
        }


        /// <summary>
        /// Loads every system-wide descriptor list in a fixed sequence: paths first, then signals,
        /// labels, module types, cabinets, frames, covers, factory display items, system
        /// parameters, signal rules and DXF formats.
        /// </summary>
        public static void SysInit_Fun()
        {
            //系统文件路径
            Cls_Path.GetSysPath2_Fun();
            Cls_Path.GetPathList_Fun();
            Cls_Path.CombineSysFilePath_Fun();

            Cls_Signal.GetSignalList_Fun();

            Cls_Label l1 = new Cls_Label();
            String strR1 = l1.GetLabelList_Fun();
            String strR2 = l1.GetComplexLabelFormatList_Fun();

            //读CT
            Cls_CT ct1 = new Cls_CT();
            ct1.GetCTSortList_Fun();

            //读安全模块描述文件
            Cls_Safe Safe1 = new Cls_Safe();
            Safe1.GetSafeSortList_Fun();

            //读继电器模块描述文件
            Cls_Relay Relay1 = new Cls_Relay();
            Relay1.GetRelaySortList_Fun();

            //读PLC模块描述文件
            Cls_Plc plc1 = new Cls_Plc();
            // arrPlcModuleList is emptied before the PLC sort list is read. ProInit_Fun clears it
            // again before filling it with PLC info.
            Cls_Public.arrPlcModuleList.Clear();
            plc1.GetPlcSortList_Fun();

            //读PSDC模块描述表
            Cls_PSDC psdc1 = new Cls_PSDC();
            psdc1.GetPSDCSortList_Fun();

            //读PSAC模块描述表
            Cls_PSAC psac1 = new Cls_PSAC();
            psac1.GetPSACSortList_Fun();

            //读QF模块描述表
            Cls_QF qf1 = new Cls_QF();
            qf1.GetQFSortList_Fun();

            //读插座描述文件
            Cls_Socket socket1 = new Cls_Socket();
            socket1.GetSocketSortList_Fun();

            //读机柜
            Cls_Cabinet cabinet1 = new Cls_Cabinet();
            cabinet1.GetCabinetSortList_Fun();

            //读图纸
            Cls_Frame frame1 = new Cls_Frame();
            frame1.GetFrameList_Fun();

            //读面板
            Cls_Cover cover1 = new Cls_Cover();
            cover1.GetCoverList_Fun();

            //读Factory显示元素
            Cls_FactoryShow factoryShow1 = new Cls_FactoryShow();
            factoryShow1.GetFactoryList_Fun();

            //读系统参数
            Cls_SysPara sysPara1 = new Cls_SysPara();
            sysPara1.Read_Fun();

            //信号点约束描述文件
            Cls_SigRule sigRule1 = new Cls_SigRule();
            String strR3 = sigRule1.GetSRFileList_Fun();
            sigRule1.GetSRInfoList_Fun();


            Cls_ToDxf toDxf1 = new Cls_ToDxf();
            toDxf1.GetDxfFormatList_Fun();
         

        }


        /// <summary>
        /// Rebuilds the current project's in-memory data. Each module list is cleared right before
        /// its reader fills it, so entries from an earlier call are dropped. The frame and cover
        /// steps read the files named by Cls_Public.FrameSelected and Cls_Public.CoverSelected, so
        /// both must be set before the call. The scheduled PLC list and the point list are built
        /// last, after all the info lists above.
        /// </summary>
        public static void ProInit_Fun()
        {
            //读 PlcInfo
            Cls_Plc plc1 = new Cls_Plc();
            Cls_Public.arrPlcModuleList.Clear();
            plc1.GetPlcInfoList_Fun();

            //机柜列表
            Cls_Public.arrProBoxList.Clear();
            Cls_StatSupportedSigList statSupportedSigList1 = new Cls_StatSupportedSigList();
            statSupportedSigList1.Run();

            //读 继电器模块
            Cls_Relay Relay1 = new Cls_Relay();
            Cls_Public.arrRelayModuleList.Clear();
            Relay1.GetRelayInfoList_Fun();

            //读 安全模块
            Cls_Safe Safe1 = new Cls_Safe();
            Cls_Public.arrSafeModuleList.Clear();
            Safe1.GetSafeInfoList_Fun();

            //读PSDC模块
            Cls_PSDC psdc1 = new Cls_PSDC();
            Cls_Public.arrPSDCModuleList.Clear();
            psdc1.GetPSDCInfoList_Fun();

            //读PSAC模块
            Cls_PSAC psac1 = new Cls_PSAC();
            Cls_Public.arrPSACModuleList.Clear();
            psac1.GetPSACInfoList_Fun();

            //读CT模块
            Cls_CT ct1 = new Cls_CT();
            Cls_Public.arrCTModuleList.Clear();
            ct1.GetCTInfoList_Fun();

            //读QF模块
            Cls_QF qf1 = new Cls_QF();
            Cls_Public.arrQFModuleList.Clear();
            qf1.GetQFInfoList_Fun();

            //读机柜上使用的插座型号
            Cls_Project project1 = new Cls_Project();
            // The socket file path is a project parameter (section 'Equip', key 'SocketPath') and
            // is handed to the socket reader.
            String strPath = project1.GetParaValue_Fun("Equip", "SocketPath");
            Cls_Socket Socket1 = new Cls_Socket();
            Cls_Public.arrSocketModuleList.Clear();
            Socket1.GetSocketInfoList_Fun(strPath);     

            //工程图纸
            Cls_Frame frame1 = new Cls_Frame();
            frame1.GetFrameInfo_Fun(Cls_Public.FrameSelected.File);

            //工程面板
            Cls_Cover cover1 = new Cls_Cover();
            cover1.GetCoverInfo_Fun(Cls_Public.CoverSelected.File);

            //Rack系统信息
            Cls_RackSys rackSys1 = new Cls_RackSys();
            Cls_Public.arrRackSysInfoList.Clear();
            rackSys1.GetRackSysInfoList_Fun();

            //根据Info设置，直接生成模块列表
            Cls_PlcForSchedule sc1 = new Cls_PlcForSchedule();
            sc1.GetProScheduledPlcList_Fun();


            Cls_Point.GetProPointList_Fun();  



        }




        public static void FileDelete_Fun(String filePath)
        {
            // A missing file is skipped silently.
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
        }

        public static void DirDelete_Fun(String dirPath)
        {
            if (Directory.Exists(dirPath))
            {
                // A missing folder is skipped; an existing one is removed with everything inside
                // it.
                Directory.Delete(dirPath, true);
            }
        }

        /// <summary>
        /// Reloads the signal and project point lists. It then builds one entry per signal, in
        /// arrSignalList order, whose Count goes up once for each point whose LastSigID equals that
        /// signal's ID. Signals that no point uses still get an entry. Cost is signals times points
        /// comparisons.
        /// </summary>
        public static String StatsForPointForLast_Fun()
        {
            try
            {
                Cls_Public.arrStatsForPoint.Clear();
                Cls_Signal.GetSignalList_Fun();
                Cls_Point.GetProPointList_Fun();
                Cls_StatsItemForPoint statsItemForPointTmp1;
                foreach (Cls_SignalInfo signalInfo in Cls_Public.arrSignalList)
                {
                    statsItemForPointTmp1 = new Cls_StatsItemForPoint();
                    statsItemForPointTmp1.Signal = signalInfo;
                    foreach (Cls_PointInfo pointInfo in Cls_Public.arrProPointList)
                    {
                        if (signalInfo.ID == pointInfo.LastSigID)
                        {
                            statsItemForPointTmp1.Count += 1;
                        }
                    }
                    Cls_Public.arrStatsForPoint.Add(statsItemForPointTmp1);
                }

            }
            catch (Exception ex)
            {

                return ExceptionHandle_Fun(ex);
            }

            return "OK";
        }



        /// <summary>
        /// Same count as StatsForPointForLast_Fun but matching InitSigID. Both overwrite the shared
        /// arrStatsForPoint, so it holds only the result of whichever ran last.
        /// </summary>
        public static String StatsForPointForInit_Fun()
        {
            try
            {
                Cls_Public.arrStatsForPoint.Clear();
                Cls_Signal.GetSignalList_Fun();
                Cls_Point.GetProPointList_Fun();
                Cls_StatsItemForPoint statsItemForPointTmp1;
                foreach (Cls_SignalInfo signalInfo in Cls_Public.arrSignalList)
                {
                    statsItemForPointTmp1 = new Cls_StatsItemForPoint();
                    statsItemForPointTmp1.Signal = signalInfo;
                    foreach (Cls_PointInfo pointInfo in Cls_Public.arrProPointList)
                    {
                        if (signalInfo.ID == pointInfo.InitSigID)
                        {
                            statsItemForPointTmp1.Count += 1;
                        }
                    }
                    Cls_Public.arrStatsForPoint.Add(statsItemForPointTmp1);
                }

            }
            catch (Exception ex)
            {
                return ExceptionHandle_Fun(ex);
            }

            return "OK";
        }
        /// <summary>
        /// Returns the distinct "Init,Last,Type" combinations joined by ';'. A key is dropped only
        /// when the same whole key is already in the list.
        /// </summary>
        public static String StatsPointSort()
        {
            //初始+最终+类型
            String strsort = "";
            String str1 = "";
            try
            {
                Cls_Point.GetProPointList_Fun();
                foreach (Cls_PointInfo pointInfo in Cls_Public.arrProPointList)
                {
                    str1 = pointInfo.InitSigID + "," + pointInfo.LastSigID + "," + pointInfo.Type;
                    // Wrapping both sides in ';' makes only whole keys match: with 'A,B,DI;'
                    // stored, key 'B,DI' is not found as ';B,DI;'. For example, points (A,B,DI),
                    // (A,B,DI), (A,C,DO) give 'A,B,DI;A,C,DO;'. The result always ends in ';', and
                    // an empty point list gives ''.
                    if (!(";" + strsort).Contains(";" + str1 + ";"))
                    {
                        strsort = strsort + str1 + ";";
                    }
                }

            }
            catch (Exception ex)
            {

                // On failure the exception text is returned instead of the key list.
                return ExceptionHandle_Fun(ex);
            }

            return strsort;
        }
        public static String GetPosID(String strPara)
        {
            String strPosID = strPara;
            String strTmp1 = "";
            
            // Returns the text before the first '.'; for example, 'R3.CH05' gives 'R3'. Without a
            // dot the result is empty.
            int t1 = (strPosID.IndexOf("."));
            if (t1 != -1)
            {
                strTmp1 = strPosID.Substring(0, t1);
            }


            return strTmp1;
        }
        public static String GetCh(String strPara)
        {
            String strCh = strPara;
            String strTmp1 = "";

            // Skips the dot and the two characters after it and returns the rest; for example,
            // 'R3.CH05' gives '05'. Without a dot the result is empty. The input needs at least
            // two characters after the dot.
            int t1 = (strCh.IndexOf("."));
            if (t1 != -1)
            {
                strTmp1 = strCh.Substring(t1 + 3, strCh.Length - t1 - 3);
            }


            return strTmp1;
        }

        /// <summary>
        /// Waits by polling the clock while Application.DoEvents keeps the window responsive.
        /// Elapsed time is truncated to whole seconds, so Delay(2) returns once two full seconds
        /// have passed, and zero or a negative value returns after one pass. It always returns
        /// true.
        /// </summary>
        public static bool Delay(int delayTime)
        {
            DateTime now = DateTime.Now;
            int s;
            do
            {
                s = (int)DateTime.Now.Subtract(now).TotalSeconds;
                Application.DoEvents();
            }
            while (s < delayTime);
            return true;
        }

        //Copy并且Paste,已经存在的文件会被覆盖
        public static String CopyFolder(String strFromPath, String strToPath)
        {
            // Copies strFromPath, as a subfolder named after its last '\\' segment, into
            // strToPath, overwriting files, then recurses into each subfolder. For example,
            // '...\\Show' copied into '...\\out' fills '...\\out\\Show'. A missing source folder
            // is created first, so it yields an empty copy. Returns the folder name on success and
            // the exception text on failure.
            String str2 = "";
            try
            {
                if (!System.IO.Directory.Exists(strFromPath))
                {
                    System.IO.Directory.CreateDirectory(strFromPath);
                }

                str2 = strFromPath.Substring(strFromPath.LastIndexOf("\\") + 1, strFromPath.Length - strFromPath.LastIndexOf("\\") - 1);
                if (!System.IO.Directory.Exists(strToPath + "\\" + str2))
                {
                    System.IO.Directory.CreateDirectory(strToPath + "\\" + str2);
                }

                String[] files = System.IO.Directory.GetFiles(strFromPath);
                for (int i = 0; i < files.Length; i++)
                {
                    {
                        string str3 = files[i].Substring(files[i].LastIndexOf("\\") + 1, files[i].Length - files[i].LastIndexOf("\\") - 1);
                        System.IO.File.Copy(files[i], strToPath + "\\" + str2 + "\\" + str3, true);
                    }
                }

                DirectoryInfo dirInfo = new DirectoryInfo(strFromPath);
                DirectoryInfo[] dir = dirInfo.GetDirectories();
                for (int j = 0; j < dir.Length; j++)
                {
                    {
                        String str4 = strFromPath + "\\" + dir[j].ToString();
                        String strR = CopyFolder(str4, strToPath + "\\" + str2);
                        // A child call succeeds only by returning its own folder name. Anything
                        // else is error text from deeper down and is passed up at once, leaving
                        // later subfolders uncopied.
                        if (strR != dir[j].Name)
                        {
                            return strR;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                return ExceptionHandle_Fun(ex);
            }

            return str2;
        }


        //将sourceDir中的所有文件复制到targetDir中
        public static String CopyShowFile(String sourceDir, String targetDir)
        {
            // Copies only the top-level files of sourceDir into targetDir, creating targetDir if
            // needed.
            try
            {
                if (!Directory.Exists(targetDir))
                {
                    Directory.CreateDirectory(targetDir);
                }
                String[] files = Directory.GetFiles(sourceDir);

                String file;
                for (int i = 0; i < files.Length; i++)
                {
                    file = files[i];
                    // Without the overwrite flag, an existing target file raises an exception.
                    // That ends the loop and returns the error text; files copied before it stay.
                    File.Copy(file, Path.Combine(targetDir, Path.GetFileName(file)));
                }
            }
            catch (Exception ex)
            {

                return ExceptionHandle_Fun(ex);
            }

            return "OK";
        }



    }
}
