/*
 * Sums power consumption per supply voltage (AC220V, AC24V, DC24V) over the project's PLC, Safe
 * and Relay modules and its points, once for the whole project and once per box. Modules are
 * matched to catalogue entries by SN and read from their PowerConsumption data items. Points are
 * matched to signals by InitSigID and read from the signal's Power and PowerConsumption. The
 * project-wide methods accumulate into this instance's stat fields, and PCSForAll1_Fun combines
 * them into Cls_Public.PCS_All. The per-box methods write into each Cls_BoxInfo's own stats, and
 * PCSForAll2_Fun combines those.
 */
using System;




namespace oneKeyOK

{
    public class Cls_PowerConsumption

    {

        /// <summary>
        /// Holds the project-wide PLC totals filled by PCSForPlc_Fun; the next three fields hold
        /// the Safe, Relay and point totals in the same way. They start at zero with the instance
        /// and no method here resets them, so a second call of a project-wide method adds its sums
        /// on top of the first.
        /// </summary>
        public Cls_PowerConsumptionStat PCS_Plc = new Cls_PowerConsumptionStat();

        public Cls_PowerConsumptionStat PCS_Safe = new Cls_PowerConsumptionStat();

        public Cls_PowerConsumptionStat PCS_Relay = new Cls_PowerConsumptionStat();

        public Cls_PowerConsumptionStat PCS_Point = new Cls_PowerConsumptionStat();



        public Cls_PowerConsumption()

        {



        }



        /// <summary>
        /// For each project PLC index entry, every catalogue entry with the same SN adds its
        /// PowerConsumption items to the bucket named by Info. A module listed twice in the project
        /// counts twice, and an SN with no catalogue match adds nothing. Example: items AC220V
        /// 1.234 and AC220V 2.5 raise PC_AC220V by 3.734, which the final rounding turns into 3.73.
        /// </summary>
        public string PCSForPlc_Fun()

        {

            try

            {

                // The outer loop runs over the project's placed modules and the inner loop over
                // the catalogue, so the sum follows placements, not catalogue entries.
                foreach (Cls_ProPlcIndex i in Cls_Public.arrProPlcModuleList)

                {

                    foreach (Cls_PlcInfo n in Cls_Public.arrPlcModuleList)

                    {

                        if (i.SN == n.SN)

                        {

                            foreach (Cls_Data m in n.DataList)

                            {

                                // Only items whose Sort is exactly PowerConsumption count, and
                                // Info must equal one of the three voltage names exactly; any
                                // other Info value is ignored.
                                if (m.Sort == "PowerConsumption")

                                {

                                    if (m.Info == "AC220V")

                                    {

                                        // A value that Convert.ToSingle cannot convert throws. The
                                        // catch then returns before the rounding below, leaving
                                        // the totals partly summed and unrounded.
                                        PCS_Plc.PC_AC220V = PCS_Plc.PC_AC220V + Convert.ToSingle(m.Value);

                                    }

                                    if (m.Info == "AC24V")

                                    {

                                        PCS_Plc.PC_AC24V = PCS_Plc.PC_AC24V + Convert.ToSingle(m.Value);

                                    }

                                    if (m.Info == "DC24V")

                                    {

                                        PCS_Plc.PC_DC24V = PCS_Plc.PC_DC24V + Convert.ToSingle(m.Value);

                                    }

                                }

                            }



                        }



                    }

                }

                // Rounding to two decimals happens once, after all modules, so the intermediate
                // sums keep full float precision. The cast back to float is needed because
                // Math.Round returns a double here.
                PCS_Plc.PC_AC220V = (float)System.Math.Round(PCS_Plc.PC_AC220V, 2);

                PCS_Plc.PC_AC24V = (float)System.Math.Round(PCS_Plc.PC_AC24V, 2);

                PCS_Plc.PC_DC24V = (float)System.Math.Round(PCS_Plc.PC_DC24V, 2);

            }

            catch (Exception ex)

            {

                return Cls_Public2.ExceptionHandle_Fun(ex);

            }

            return "OK";

        }



        /// <summary>
        /// Uses the same matching and summing as PCSForPlc_Fun, over the project Relay index list
        /// and the Relay catalogue, accumulating into PCS_Relay.
        /// </summary>
        public string PCSForRelay_Fun() 

        {



            try

            {

                foreach (Cls_ProRelayIndex i in Cls_Public.arrProRelayModuleList)

                {

                    foreach (Cls_RelayInfo n in Cls_Public.arrRelayModuleList)

                    {

                        if (i.SN == n.SN)

                        {

                            foreach (Cls_Data m in n.DataList)

                            {

                                if (m.Sort == "PowerConsumption")

                                {

                                    if (m.Info == "AC220V")

                                    {

                                        PCS_Relay.PC_AC220V = PCS_Relay.PC_AC220V + Convert.ToSingle(m.Value);

                                    }

                                    if (m.Info == "AC24V")

                                    {

                                        PCS_Relay.PC_AC24V = PCS_Relay.PC_AC24V + Convert.ToSingle(m.Value);

                                    }

                                    if (m.Info == "DC24V")

                                    {

                                        PCS_Relay.PC_DC24V = PCS_Relay.PC_DC24V + Convert.ToSingle(m.Value);

                                    }

                                }

                            }



                        }



                    }

                }

                PCS_Relay.PC_AC220V = (float)System.Math.Round(PCS_Relay.PC_AC220V, 2);

                PCS_Relay.PC_AC24V = (float)System.Math.Round(PCS_Relay.PC_AC24V, 2);

                PCS_Relay.PC_DC24V = (float)System.Math.Round(PCS_Relay.PC_DC24V, 2);

            }

            catch (Exception ex)

            {

                return Cls_Public2.ExceptionHandle_Fun(ex);

            }

            return "OK";

        }

        /// <summary>
        /// Does the same as PCSForPlc_Fun for the Safe lists, accumulating into PCS_Safe.
        /// </summary>
        public string PCSForSafe_Fun() 

        {

            try

            {

                foreach (Cls_ProSafeIndex i in Cls_Public.arrProSafeModuleList)

                {

                    foreach (Cls_SafeInfo n in Cls_Public.arrSafeModuleList)

                    {

                        if (i.SN == n.SN)

                        {

                            foreach (Cls_Data m in n.DataList)

                            {

                                if (m.Sort == "PowerConsumption")

                                {

                                    if (m.Info == "AC220V")

                                    {

                                        PCS_Safe.PC_AC220V = PCS_Safe.PC_AC220V + Convert.ToSingle(m.Value);

                                    }

                                    if (m.Info == "AC24V")

                                    {

                                        PCS_Safe.PC_AC24V = PCS_Safe.PC_AC24V + Convert.ToSingle(m.Value);

                                    }

                                    if (m.Info == "DC24V")

                                    {

                                        PCS_Safe.PC_DC24V = PCS_Safe.PC_DC24V + Convert.ToSingle(m.Value);

                                    }

                                }

                            }



                        }



                    }

                }

                PCS_Safe.PC_AC220V = (float)System.Math.Round(PCS_Safe.PC_AC220V, 2);

                PCS_Safe.PC_AC24V = (float)System.Math.Round(PCS_Safe.PC_AC24V, 2);

                PCS_Safe.PC_DC24V = (float)System.Math.Round(PCS_Safe.PC_DC24V, 2);

            }

            catch (Exception ex)

            {

                return Cls_Public2.ExceptionHandle_Fun(ex);

            }

            return "OK";

        }





        /// <summary>
        /// Each project point whose InitSigID equals a signal's ID adds that signal's
        /// PowerConsumption to the bucket named by the signal's Power. Every matching signal
        /// counts, so duplicate signal IDs add more than once, and a point with no matching signal
        /// adds nothing.
        /// </summary>
        public string PCSForPoint_Fun()

        {

            try

            {

                foreach (Cls_PointInfo i in Cls_Public.arrProPointList)

                {

                    foreach (Cls_SignalInfo m in Cls_Public.arrSignalList)

                    {

                        if (i.InitSigID == m.ID)

                        {

                            // The three Power checks are independent ifs, so a Power value other
                            // than these three names contributes nothing.
                            if (m.Power == "AC220V")

                            {

                                PCS_Point.PC_AC220V = PCS_Point.PC_AC220V + Convert.ToSingle(m.PowerConsumption);

                            }

                            if (m.Power == "AC24V")

                            {

                                PCS_Point.PC_AC24V = PCS_Point.PC_AC24V + Convert.ToSingle(m.PowerConsumption);

                            }

                            if (m.Power == "DC24V")

                            {

                                PCS_Point.PC_DC24V = PCS_Point.PC_DC24V + Convert.ToSingle(m.PowerConsumption);

                            }

                        }



                    }



                }

                PCS_Point.PC_AC220V = (float)System.Math.Round(PCS_Point.PC_AC220V, 2);

                PCS_Point.PC_AC24V = (float)System.Math.Round(PCS_Point.PC_AC24V, 2);

                PCS_Point.PC_DC24V = (float)System.Math.Round(PCS_Point.PC_DC24V, 2);

            }

            catch (Exception ex)

            {

                return Cls_Public2.ExceptionHandle_Fun(ex);

            }

            return "OK";

        }

        /// <summary>
        /// Runs the four project-wide sums and combines them into Cls_Public.PCS_All. The four
        /// return strings are discarded, so this method still returns "OK" after one of them
        /// reported an exception, using whatever that one had summed. Because the sums accumulate
        /// in this instance, calling it twice on the same object roughly doubles the result.
        /// </summary>
        public string PCSForAll1_Fun() 

        {

            try

            {

                PCSForPlc_Fun();

                PCSForSafe_Fun();

                PCSForRelay_Fun();

                PCSForPoint_Fun();



                // These lines add category totals that are already rounded, so the voltage totals
                // can differ slightly from rounding the raw sums once.
                Cls_Public.PCS_All.PC_AC220V = PCS_Plc.PC_AC220V + PCS_Safe.PC_AC220V + PCS_Relay.PC_AC220V + PCS_Point.PC_AC220V;

                Cls_Public.PCS_All.PC_AC24V = PCS_Plc.PC_AC24V + PCS_Safe.PC_AC24V + PCS_Relay.PC_AC24V + PCS_Point.PC_AC24V;

                Cls_Public.PCS_All.PC_DC24V = PCS_Plc.PC_DC24V + PCS_Safe.PC_DC24V + PCS_Relay.PC_DC24V + PCS_Point.PC_DC24V;

                // PC_All is taken from the voltage totals before their rounding below, and it is
                // rounded last on its own.
                Cls_Public.PCS_All.PC_All = Cls_Public.PCS_All.PC_AC220V + Cls_Public.PCS_All.PC_AC24V + Cls_Public.PCS_All.PC_DC24V;





                Cls_Public.PCS_All.PC_AC220V = (float)System.Math.Round(Cls_Public.PCS_All.PC_AC220V, 2);

                // Each voltage total is divided by the voltage in its name after rounding. For
                // example, PC_AC220V 110.5 gives C_AC220V 0.5 (0.5023 rounded), and PC_DC24V 30
                // gives C_DC24V 1.25.
                Cls_Public.PCS_All.C_AC220V = (float)System.Math.Round(Cls_Public.PCS_All.PC_AC220V / 220, 2);

                Cls_Public.PCS_All.PC_AC24V = (float)System.Math.Round(Cls_Public.PCS_All.PC_AC24V, 2);

                Cls_Public.PCS_All.C_AC24V = (float)System.Math.Round(Cls_Public.PCS_All.PC_AC24V / 24, 2);

                Cls_Public.PCS_All.PC_DC24V = (float)System.Math.Round(Cls_Public.PCS_All.PC_DC24V, 2);

                Cls_Public.PCS_All.C_DC24V = (float)System.Math.Round(Cls_Public.PCS_All.PC_DC24V / 24, 2);

                Cls_Public.PCS_All.PC_All = (float)System.Math.Round(Cls_Public.PCS_All.PC_All, 2);

            }

            catch (Exception ex)

            {

                return Cls_Public2.ExceptionHandle_Fun(ex);

            }

            return "OK";

        }



        /// <summary>
        /// Computes per-box PLC totals. For each box, it gathers the project PLC modules whose
        /// RackID equals the box's RackID, then sums them as in PCSForPlc_Fun into the box's own
        /// PCS_Plc. A module whose RackID matches no box is counted nowhere, and one matching
        /// several boxes is counted in each.
        /// </summary>
        public string PCSForPlc2_Fun()

        {

            try

            {

                System.Collections.ArrayList arrTempPlc = new System.Collections.ArrayList();

                Cls_ProPlcIndex o;

                foreach (Cls_BoxInfo i in Cls_Public.arrProBoxList)

                {

                    // The gathering list is reused, so it must be cleared for each box, or modules
                    // from earlier boxes would be summed again.
                    arrTempPlc.Clear();

                    foreach (Cls_ProPlcIndex m in Cls_Public.arrProPlcModuleList)

                    {

                        if (i.RackID == m.RackID)

                        {

                            arrTempPlc.Add(m);

                        }



                    }



                    // Zeroing the box's PC_ fields before summing makes repeated calls give the
                    // same result, unlike the project-wide methods. The box's C_ fields are left
                    // untouched.
                    i.PCS_Plc.PC_AC220V = 0f;

                    i.PCS_Plc.PC_AC24V = 0f;

                    i.PCS_Plc.PC_DC24V = 0f;



                    foreach (Object u in arrTempPlc)

                    {

                        o = (Cls_ProPlcIndex)u;

                        foreach (Cls_PlcInfo n in Cls_Public.arrPlcModuleList)

                        {

                            // Every catalogue entry sharing the module's SN contributes, so
                            // duplicate SNs in the catalogue add their values more than once.
                            if (o.SN == n.SN)

                            {

                                foreach (Cls_Data m in n.DataList)

                                {

                                    if (m.Sort == "PowerConsumption")

                                    {

                                        if (m.Info == "AC220V")

                                        {

                                            i.PCS_Plc.PC_AC220V = i.PCS_Plc.PC_AC220V + Convert.ToSingle(m.Value);

                                        }

                                        if (m.Info == "AC24V")

                                        {

                                            i.PCS_Plc.PC_AC24V = i.PCS_Plc.PC_AC24V + Convert.ToSingle(m.Value);

                                        }

                                        if (m.Info == "DC24V")

                                        {

                                            i.PCS_Plc.PC_DC24V = i.PCS_Plc.PC_DC24V + Convert.ToSingle(m.Value);

                                        }

                                    }

                                }



                            }



                        }

                    }

                    // An exception in any box returns immediately. Boxes already done keep their
                    // rounded totals, the failing box keeps a partial unrounded sum, and later
                    // boxes keep their old values.
                    i.PCS_Plc.PC_AC220V = (float)System.Math.Round(i.PCS_Plc.PC_AC220V, 2);

                    i.PCS_Plc.PC_AC24V = (float)System.Math.Round(i.PCS_Plc.PC_AC24V, 2);

                    i.PCS_Plc.PC_DC24V = (float)System.Math.Round(i.PCS_Plc.PC_DC24V, 2);

                }

            }

            catch (Exception ex)

            {

                return Cls_Public2.ExceptionHandle_Fun(ex);

            }

            return "OK";

        }



        /// <summary>
        /// Builds per-box Relay totals the same way as PCSForPlc2_Fun, from the Relay lists into
        /// each box's PCS_Relay.
        /// </summary>
        public string PCSForRelay2_Fun()

        {

            try

            {

                System.Collections.ArrayList arrTempRelay = new System.Collections.ArrayList();

                Cls_ProRelayIndex o;

                foreach (Cls_BoxInfo i in Cls_Public.arrProBoxList)

                {

                    arrTempRelay.Clear();

                    foreach (Cls_ProRelayIndex m in Cls_Public.arrProRelayModuleList)

                    {

                        if (i.RackID == m.RackID)

                        {

                            arrTempRelay.Add(m);

                        }



                    }



                    i.PCS_Relay.PC_AC220V = 0f;

                    i.PCS_Relay.PC_AC24V = 0f;

                    i.PCS_Relay.PC_DC24V = 0f;



                    foreach (Object u in arrTempRelay)

                    {

                        o = (Cls_ProRelayIndex)u;

                        foreach (Cls_RelayInfo n in Cls_Public.arrRelayModuleList)

                        {

                            if (o.SN == n.SN)

                            {

                                foreach (Cls_Data m in n.DataList)

                                {

                                    if (m.Sort == "PowerConsumption")

                                    {

                                        if (m.Info == "AC220V")

                                        {

                                            i.PCS_Relay.PC_AC220V = i.PCS_Relay.PC_AC220V + Convert.ToSingle(m.Value);

                                        }

                                        if (m.Info == "AC24V")

                                        {

                                            i.PCS_Relay.PC_AC24V = i.PCS_Relay.PC_AC24V + Convert.ToSingle(m.Value);

                                        }

                                        if (m.Info == "DC24V")

                                        {

                                            i.PCS_Relay.PC_DC24V = i.PCS_Relay.PC_DC24V + Convert.ToSingle(m.Value);

                                        }

                                    }

                                }



                            }



                        }

                    }

                    i.PCS_Relay.PC_AC220V = (float)System.Math.Round(i.PCS_Relay.PC_AC220V, 2);

                    i.PCS_Relay.PC_AC24V = (float)System.Math.Round(i.PCS_Relay.PC_AC24V, 2);

                    i.PCS_Relay.PC_DC24V = (float)System.Math.Round(i.PCS_Relay.PC_DC24V, 2);

                }   

            }

            catch (Exception ex)

            {

                return Cls_Public2.ExceptionHandle_Fun(ex);

            }

            return "OK";

        }

        /// <summary>
        /// Builds per-box Safe totals the same way as PCSForPlc2_Fun, from the Safe lists into each
        /// box's PCS_Safe.
        /// </summary>
        public string PCSForSafe2_Fun()

        {

            try

            {

                System.Collections.ArrayList arrTempSafe = new System.Collections.ArrayList();

                Cls_ProSafeIndex o;

                foreach (Cls_BoxInfo i in Cls_Public.arrProBoxList)

                {

                    arrTempSafe.Clear();

                    foreach (Cls_ProSafeIndex m in Cls_Public.arrProSafeModuleList)

                    {

                        if (i.RackID == m.RackID)

                        {

                            arrTempSafe.Add(m);

                        }



                    }



                    i.PCS_Safe.PC_AC220V = 0f;

                    i.PCS_Safe.PC_AC24V = 0f;

                    i.PCS_Safe.PC_DC24V = 0f;



                    foreach (Object u in arrTempSafe)

                    {

                        o = (Cls_ProSafeIndex)u;

                        foreach (Cls_SafeInfo n in Cls_Public.arrSafeModuleList)

                        {

                            if (o.SN == n.SN)

                            {

                                foreach (Cls_Data m in n.DataList)

                                {

                                    if (m.Sort == "PowerConsumption")

                                    {

                                        if (m.Info == "AC220V")

                                        {

                                            i.PCS_Safe.PC_AC220V = i.PCS_Safe.PC_AC220V + Convert.ToSingle(m.Value);

                                        }

                                        if (m.Info == "AC24V")

                                        {

                                            i.PCS_Safe.PC_AC24V = i.PCS_Safe.PC_AC24V + Convert.ToSingle(m.Value);

                                        }

                                        if (m.Info == "DC24V")

                                        {

                                            i.PCS_Safe.PC_DC24V = i.PCS_Safe.PC_DC24V + Convert.ToSingle(m.Value);

                                        }

                                    }

                                }



                            }



                        }

                    }

                    i.PCS_Safe.PC_AC220V = (float)System.Math.Round(i.PCS_Safe.PC_AC220V, 2);

                    i.PCS_Safe.PC_AC24V = (float)System.Math.Round(i.PCS_Safe.PC_AC24V, 2);

                    i.PCS_Safe.PC_DC24V = (float)System.Math.Round(i.PCS_Safe.PC_DC24V, 2);

                }

            }

            catch (Exception ex)

            {

                return Cls_Public2.ExceptionHandle_Fun(ex);

            }

            return "OK";

        }



        /// <summary>
        /// Builds per-box point totals. Points are grouped by RackID like the modules, and each
        /// point then adds the PowerConsumption of every signal whose ID equals its InitSigID, in
        /// the bucket named by that signal's Power.
        /// </summary>
        public string PCSForPoint2_Fun()

        {

            try

            {



                System.Collections.ArrayList arrTempPoint = new System.Collections.ArrayList();

                Cls_PointInfo o;

                foreach (Cls_BoxInfo i in Cls_Public.arrProBoxList)

                {

                    arrTempPoint.Clear();

                    foreach (Cls_PointInfo m in Cls_Public.arrProPointList)

                    {

                        // Points are grouped by the point's own RackID, the same key the module
                        // methods compare against the box's RackID.
                        if (i.RackID == m.RackID)

                        {

                            arrTempPoint.Add(m);

                        }



                    }



                    i.PCS_Point.PC_AC220V = 0f;

                    i.PCS_Point.PC_AC24V = 0f;

                    i.PCS_Point.PC_DC24V = 0f;



                    foreach (Object u in arrTempPoint)

                    {

                        o = (Cls_PointInfo)u;

                        foreach (Cls_SignalInfo n in Cls_Public.arrSignalList)

                        {

                            if (o.InitSigID == n.ID)

                            {

                                if (n.Power == "AC220V")

                                {

                                    i.PCS_Point.PC_AC220V = i.PCS_Point.PC_AC220V + Convert.ToSingle(n.PowerConsumption);

                                }

                                if (n.Power == "AC24V")

                                {

                                    i.PCS_Point.PC_AC24V = i.PCS_Point.PC_AC24V + Convert.ToSingle(n.PowerConsumption);

                                }

                                if (n.Power == "DC24V")

                                {

                                    i.PCS_Point.PC_DC24V = i.PCS_Point.PC_DC24V + Convert.ToSingle(n.PowerConsumption);

                                }

                            }



                        }



                    }



                    i.PCS_Point.PC_AC220V = (float)System.Math.Round(i.PCS_Point.PC_AC220V, 2);

                    i.PCS_Point.PC_AC24V = (float)System.Math.Round(i.PCS_Point.PC_AC24V, 2);

                    i.PCS_Point.PC_DC24V = (float)System.Math.Round(i.PCS_Point.PC_DC24V, 2);

                }

            }

            catch (Exception ex)

            {

                return Cls_Public2.ExceptionHandle_Fun(ex);

            }

            return "OK";

        }

        /// <summary>
        /// Runs the four per-box sums, then combines each box's four category stats into its
        /// PCS_All with the same rounding, PC_All and division steps as PCSForAll1_Fun. The return
        /// strings of the four calls are discarded. Because each per-box method zeroes first,
        /// repeating this call recomputes rather than accumulates.
        /// </summary>
        public string PCSForAll2_Fun() 

        {

            try

            {

                PCSForPlc2_Fun();

                PCSForSafe2_Fun();

                PCSForRelay2_Fun();

                PCSForPoint2_Fun();

                // Example: a box with PLC AC24V 12 and point AC24V 6 gets PC_AC24V 18 and C_AC24V
                // 0.75. A box with no modules or points ends with all zeros.
                foreach (Cls_BoxInfo i in Cls_Public.arrProBoxList)

                {

                    i.PCS_All.PC_AC220V = i.PCS_Plc.PC_AC220V + i.PCS_Safe.PC_AC220V + i.PCS_Relay.PC_AC220V + i.PCS_Point.PC_AC220V;

                    i.PCS_All.PC_AC24V = i.PCS_Plc.PC_AC24V + i.PCS_Safe.PC_AC24V + i.PCS_Relay.PC_AC24V + i.PCS_Point.PC_AC24V;

                    i.PCS_All.PC_DC24V = i.PCS_Plc.PC_DC24V + i.PCS_Safe.PC_DC24V + i.PCS_Relay.PC_DC24V + i.PCS_Point.PC_DC24V;

                    i.PCS_All.PC_All = i.PCS_All.PC_AC220V + i.PCS_All.PC_AC24V + i.PCS_All.PC_DC24V;





                    i.PCS_All.PC_AC220V = (float)System.Math.Round(i.PCS_All.PC_AC220V, 2);

                    // Per-box C_ values come from the rounded per-box voltage totals, as in the
                    // project-wide method.
                    i.PCS_All.C_AC220V = (float)System.Math.Round(i.PCS_All.PC_AC220V / 220, 2);

                    i.PCS_All.PC_AC24V = (float)System.Math.Round(i.PCS_All.PC_AC24V, 2);

                    i.PCS_All.C_AC24V = (float)System.Math.Round(i.PCS_All.PC_AC24V / 24, 2);

                    i.PCS_All.PC_DC24V = (float)System.Math.Round(i.PCS_All.PC_DC24V, 2);

                    i.PCS_All.C_DC24V = (float)System.Math.Round(i.PCS_All.PC_DC24V / 24, 2);

                    i.PCS_All.PC_All = (float)System.Math.Round(i.PCS_All.PC_All, 2);

                }

            }

            catch (Exception ex)

            {

                return Cls_Public2.ExceptionHandle_Fun(ex);

            }

            return "OK";

        }





    }



    /// <summary>
    /// Holds one set of power totals per supply voltage. PC_ fields are sums of the
    /// PowerConsumption values. C_ fields are those sums divided by 220 or 24 and are set only by
    /// the two combining methods, so they stay zero in the per-category stats.
    /// </summary>
    [Serializable]

    public class Cls_PowerConsumptionStat

    {

        public float PC_AC220V = 0;

        public float PC_AC24V = 0;

        public float PC_DC24V = 0;

        public float C_AC220V = 0;

        public float C_AC24V = 0;

        public float C_DC24V = 0;

        /// <summary>
        /// Set only in combined stats, as the sum of the three PC_ voltage fields.
        /// </summary>
        public float PC_All = 0; //总功耗



        public Cls_PowerConsumptionStat()

        {



        }



    }

}
