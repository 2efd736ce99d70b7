/*
 * Scans a report file for bracketed table.field references and turns them into the parameters and
 * sub-report names the report needs, using fixed lookup tables whose keys and values all come from
 * ResourceStrings. GetReportParameters reads the file line by line, splits each reference at its
 * dot and passes the two parts to GetReportParamsFromXml. That method adds into two sets it shares
 * with the caller. A reference to either of two blocking tables, a scan that finds no parameter,
 * or any exception while reading all yield null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using AGInterfaces;
using AGInterfaces.ReportDynamicData;

namespace LorneDor
{
    /// <summary>
    /// All lookup tables are static readonly and built once. Their collection initializers call
    /// Add, so a repeated key makes the static initialization throw and leaves every member of this
    /// class unusable.
    /// </summary>
    public static class ReportFieldsParser
    {
        /// <summary>
        /// Maps a field to several sub-reports at once; all six keys here share the same four
        /// sub-report names. It is consulted in both branches of GetReportParamsFromXml, so these
        /// fields bring in the four sub-reports whether or not the table carries the special
        /// prefix.
        /// </summary>
        private static readonly Dictionary<string, string[]> SubReportsByField = new Dictionary<string, string[]>
        {
            {ResourceStrings.GetString(14991), new[] {ResourceStrings.GetString(15662), ResourceStrings.GetString(15858), ResourceStrings.GetString(16012), ResourceStrings.GetString(16006)}},
            {ResourceStrings.GetString(11645), new[] {ResourceStrings.GetString(15662), ResourceStrings.GetString(15858), ResourceStrings.GetString(16012), ResourceStrings.GetString(16006)}},
            {ResourceStrings.GetString(8557), new[] {ResourceStrings.GetString(15662), ResourceStrings.GetString(15858), ResourceStrings.GetString(16012), ResourceStrings.GetString(16006)}},
            {ResourceStrings.GetString(8548), new[] {ResourceStrings.GetString(15662), ResourceStrings.GetString(15858), ResourceStrings.GetString(16012), ResourceStrings.GetString(16006)}},
            {ResourceStrings.GetString(16030), new[] {ResourceStrings.GetString(15662), ResourceStrings.GetString(15858), ResourceStrings.GetString(16012), ResourceStrings.GetString(16006)}},
            {ResourceStrings.GetString(8560), new[] {ResourceStrings.GetString(15662), ResourceStrings.GetString(15858), ResourceStrings.GetString(16012), ResourceStrings.GetString(16006)}}
        };

        /// <summary>
        /// Maps a field to extra parameters that are added on top of any ParamByField result rather
        /// than instead of it. For example, the field keyed by GetString(15591) gets
        /// GetString(15570) from ParamByField and GetString(8542) from here, so both end up in the
        /// set.
        /// </summary>
        private static readonly Dictionary<string, string[]> ParamsByField = new Dictionary<string, string[]>
        {
            {ResourceStrings.GetString(14991), new[] {ResourceStrings.GetString(16030)}},
            {ResourceStrings.GetString(8548), new[] {ResourceStrings.GetString(8560)}},
            {ResourceStrings.GetString(15591), new[] {ResourceStrings.GetString(8542)}},
            {ResourceStrings.GetString(15553), new[] {ResourceStrings.GetString(8542)}}
        };

        /// <summary>
        /// Maps a table to one parameter that is needed as soon as any field of that table is
        /// referenced, whatever the field name. Several tables share one parameter, and the set
        /// keeps it once.
        /// </summary>
        private static readonly Dictionary<string, string> ParamByTable = new Dictionary<string, string>
        {
            {ResourceStrings.GetString(11636), ResourceStrings.GetString(11631)},
            {ResourceStrings.GetString(11622), ResourceStrings.GetString(11631)},
            {ResourceStrings.GetString(11605), ResourceStrings.GetString(11599)},
            {ResourceStrings.GetString(11590), ResourceStrings.GetString(11599)},
            {ResourceStrings.GetString(11572), ResourceStrings.GetString(11565)},
            {ResourceStrings.GetString(11556), ResourceStrings.GetString(11565)},
            {ResourceStrings.GetString(11549), ResourceStrings.GetString(11565)},
            {ResourceStrings.GetString(11520), ResourceStrings.GetString(11770)},
            {ResourceStrings.GetString(11761), ResourceStrings.GetString(11758)},
            {ResourceStrings.GetString(11748), ResourceStrings.GetString(15902)},
            {ResourceStrings.GetString(15613), ResourceStrings.GetString(8542)}
        };

        /// <summary>
        /// Maps a table to one sub-report, added for any field of that table. This lookup is
        /// independent of the field-based sub-report lookups below, so a single reference can add a
        /// table sub-report and a field sub-report together.
        /// </summary>
        private static readonly Dictionary<string, string> SubReportByTable = new Dictionary<string, string>
        {
            {ResourceStrings.GetString(15679), ResourceStrings.GetString(15662)},
            {ResourceStrings.GetString(15640), ResourceStrings.GetString(15662)},
            {ResourceStrings.GetString(15638), ResourceStrings.GetString(15662)},
            {ResourceStrings.GetString(15617), ResourceStrings.GetString(15858)},
            {ResourceStrings.GetString(15852), ResourceStrings.GetString(15858)},
            {ResourceStrings.GetString(15836), ResourceStrings.GetString(15858)},
            {ResourceStrings.GetString(15817), ResourceStrings.GetString(15810)},
            {ResourceStrings.GetString(15800), ResourceStrings.GetString(15793)},
            {ResourceStrings.GetString(15799), ResourceStrings.GetString(15776)},
            {ResourceStrings.GetString(15782), ResourceStrings.GetString(15775)},
            {ResourceStrings.GetString(15765), ResourceStrings.GetString(15744)},
            {ResourceStrings.GetString(15480), ResourceStrings.GetString(15475)},
            {ResourceStrings.GetString(15467), ResourceStrings.GetString(15462)},
            {ResourceStrings.GetString(15454), ResourceStrings.GetString(15433)},
            {ResourceStrings.GetString(15425), ResourceStrings.GetString(15420)},
            {ResourceStrings.GetString(15412), ResourceStrings.GetString(15407)},
            {ResourceStrings.GetString(15399), ResourceStrings.GetString(15378)},
            {ResourceStrings.GetString(15370), ResourceStrings.GetString(15365)},
            {ResourceStrings.GetString(15613), ResourceStrings.GetString(15662)}
        };

        /// <summary>
        /// Field-only fallback for parameters, used when ParamByTableField has no entry for the
        /// pair of table and field. Several fields map to the same parameter.
        /// </summary>
        private static readonly Dictionary<string, string> ParamByField = new Dictionary<string, string>
        {
            {ResourceStrings.GetString(15607), ResourceStrings.GetString(15586)},
            {ResourceStrings.GetString(15591), ResourceStrings.GetString(15570)},
            {ResourceStrings.GetString(15553), ResourceStrings.GetString(15570)},
            {ResourceStrings.GetString(15546), ResourceStrings.GetString(15542)},
            {ResourceStrings.GetString(15526), ResourceStrings.GetString(15542)},
            {ResourceStrings.GetString(15505), ResourceStrings.GetString(15501)},
            {ResourceStrings.GetString(16254), ResourceStrings.GetString(16234)},
            {ResourceStrings.GetString(16219), ResourceStrings.GetString(16215)},
            {ResourceStrings.GetString(16196), ResourceStrings.GetString(16215)},
            {ResourceStrings.GetString(16191), ResourceStrings.GetString(16171)},
            {ResourceStrings.GetString(16153), ResourceStrings.GetString(16149)},
            {ResourceStrings.GetString(16131), ResourceStrings.GetString(16380)},
            {ResourceStrings.GetString(16362), ResourceStrings.GetString(16356)},
            {ResourceStrings.GetString(16328), ResourceStrings.GetString(16322)},
            {ResourceStrings.GetString(16304), ResourceStrings.GetString(16298)},
            {ResourceStrings.GetString(16295), ResourceStrings.GetString(16273)},
            {ResourceStrings.GetString(16270), ResourceStrings.GetString(15992)},
            {ResourceStrings.GetString(15986), ResourceStrings.GetString(15570)},
            {ResourceStrings.GetString(15981), ResourceStrings.GetString(15975)},
            {ResourceStrings.GetString(15952), ResourceStrings.GetString(15947)},
            {ResourceStrings.GetString(15928), ResourceStrings.GetString(15923)},
            {ResourceStrings.GetString(15906), ResourceStrings.GetString(15902)},
            {ResourceStrings.GetString(15880), ResourceStrings.GetString(15902)},
            {ResourceStrings.GetString(15872), ResourceStrings.GetString(16124)},
            {ResourceStrings.GetString(16118), ResourceStrings.GetString(16098)},
            {ResourceStrings.GetString(16092), ResourceStrings.GetString(16072)},
            {ResourceStrings.GetString(16065), ResourceStrings.GetString(16061)},
            {ResourceStrings.GetString(16041), ResourceStrings.GetString(16034)}
        };

        /// <summary>
        /// Field-only fallback for the single sub-report of a field, used when
        /// SubReportByTableField has no entry for the pair of table and field. Different fields can
        /// share one sub-report, as the repeated values show.
        /// </summary>
        private static readonly Dictionary<string, string> SubReportByField = new Dictionary<string, string>
        {
            {ResourceStrings.GetString(8520), ResourceStrings.GetString(8516)},
            {ResourceStrings.GetString(8504), ResourceStrings.GetString(8516)},
            {ResourceStrings.GetString(14991), ResourceStrings.GetString(8498)},
            {ResourceStrings.GetString(15727), ResourceStrings.GetString(8472)},
            {ResourceStrings.GetString(15701), ResourceStrings.GetString(8457)},
            {ResourceStrings.GetString(8548), ResourceStrings.GetString(8700)},
            {ResourceStrings.GetString(8673), ResourceStrings.GetString(8678)},
            {ResourceStrings.GetString(8662), ResourceStrings.GetString(8653)},
            {ResourceStrings.GetString(8639), ResourceStrings.GetString(8619)},
            {ResourceStrings.GetString(8613), ResourceStrings.GetString(8606)},
            {ResourceStrings.GetString(8599), ResourceStrings.GetString(8576)},
            {ResourceStrings.GetString(8313), ResourceStrings.GetString(8306)},
            {ResourceStrings.GetString(8299), ResourceStrings.GetString(8292)},
            {ResourceStrings.GetString(8285), ResourceStrings.GetString(8278)},
            {ResourceStrings.GetString(8271), ResourceStrings.GetString(8248)},
            {ResourceStrings.GetString(8241), ResourceStrings.GetString(8234)},
            {ResourceStrings.GetString(8227), ResourceStrings.GetString(8220)},
            {ResourceStrings.GetString(8213), ResourceStrings.GetString(8192)},
            {ResourceStrings.GetString(8447), ResourceStrings.GetString(8192)},
            {ResourceStrings.GetString(8426), ResourceStrings.GetString(8421)},
            {ResourceStrings.GetString(8406), ResourceStrings.GetString(8384)},
            {ResourceStrings.GetString(8383), ResourceStrings.GetString(8362)},
            {ResourceStrings.GetString(8347), ResourceStrings.GetString(8341)},
            {ResourceStrings.GetString(8324), ResourceStrings.GetString(9087)},
            {ResourceStrings.GetString(9070), ResourceStrings.GetString(9087)},
            {ResourceStrings.GetString(9049), ResourceStrings.GetString(9044)},
            {ResourceStrings.GetString(9029), ResourceStrings.GetString(9023)},
            {ResourceStrings.GetString(9006), ResourceStrings.GetString(8985)},
            {ResourceStrings.GetString(8970), ResourceStrings.GetString(8964)},
            {ResourceStrings.GetString(9203), ResourceStrings.GetString(9198)},
            {ResourceStrings.GetString(9181), ResourceStrings.GetString(9198)},
            {ResourceStrings.GetString(9160), ResourceStrings.GetString(9155)},
            {ResourceStrings.GetString(9140), ResourceStrings.GetString(9134)},
            {ResourceStrings.GetString(9117), ResourceStrings.GetString(9096)},
            {ResourceStrings.GetString(8825), ResourceStrings.GetString(8819)},
            {ResourceStrings.GetString(8802), ResourceStrings.GetString(8797)},
            {ResourceStrings.GetString(8780), ResourceStrings.GetString(8797)},
            {ResourceStrings.GetString(8775), ResourceStrings.GetString(8754)},
            {ResourceStrings.GetString(8739), ResourceStrings.GetString(8733)},
            {ResourceStrings.GetString(8716), ResourceStrings.GetString(8711)},
            {ResourceStrings.GetString(8936), ResourceStrings.GetString(8930)},
            {ResourceStrings.GetString(8913), ResourceStrings.GetString(8906)},
            {ResourceStrings.GetString(8891), ResourceStrings.GetString(8886)},
            {ResourceStrings.GetString(8870), ResourceStrings.GetString(8849)},
            {ResourceStrings.GetString(8834), ResourceStrings.GetString(9594)},
            {ResourceStrings.GetString(9580), ResourceStrings.GetString(9560)},
            {ResourceStrings.GetString(9547), ResourceStrings.GetString(9543)},
            {ResourceStrings.GetString(9514), ResourceStrings.GetString(9507)},
            {ResourceStrings.GetString(9492), ResourceStrings.GetString(9487)},
            {ResourceStrings.GetString(9727), ResourceStrings.GetString(9706)},
            {ResourceStrings.GetString(9691), ResourceStrings.GetString(9683)},
            {ResourceStrings.GetString(9669), ResourceStrings.GetString(9649)},
            {ResourceStrings.GetString(9636), ResourceStrings.GetString(9616)},
            {ResourceStrings.GetString(9603), ResourceStrings.GetString(9340)},
            {ResourceStrings.GetString(9325), ResourceStrings.GetString(9304)},
            {ResourceStrings.GetString(9288), ResourceStrings.GetString(9283)},
            {ResourceStrings.GetString(9268), ResourceStrings.GetString(9260)},
            {ResourceStrings.GetString(9246), ResourceStrings.GetString(9226)},
            {ResourceStrings.GetString(9469), ResourceStrings.GetString(9449)},
            {ResourceStrings.GetString(9436), ResourceStrings.GetString(9429)},
            {ResourceStrings.GetString(9414), ResourceStrings.GetString(9393)},
            {ResourceStrings.GetString(9377), ResourceStrings.GetString(9372)},
            {ResourceStrings.GetString(9357), ResourceStrings.GetString(9349)},
            {ResourceStrings.GetString(10103), ResourceStrings.GetString(10083)},
            {ResourceStrings.GetString(10070), ResourceStrings.GetString(10050)},
            {ResourceStrings.GetString(10037), ResourceStrings.GetString(10016)},
            {ResourceStrings.GetString(10013), ResourceStrings.GetString(9993)},
            {ResourceStrings.GetString(10232), ResourceStrings.GetString(10224)},
            {ResourceStrings.GetString(10222), ResourceStrings.GetString(10200)},
            {ResourceStrings.GetString(10185), ResourceStrings.GetString(10179)},
            {ResourceStrings.GetString(10164), ResourceStrings.GetString(10158)},
            {ResourceStrings.GetString(10128), ResourceStrings.GetString(10122)},
            {ResourceStrings.GetString(9852), ResourceStrings.GetString(9847)},
            {ResourceStrings.GetString(9828), ResourceStrings.GetString(9808)},
            {ResourceStrings.GetString(9807), ResourceStrings.GetString(9799)},
            {ResourceStrings.GetString(9781), ResourceStrings.GetString(9775)},
            {ResourceStrings.GetString(9744), ResourceStrings.GetString(9738)},
            {ResourceStrings.GetString(9979), ResourceStrings.GetString(9973)},
            {ResourceStrings.GetString(9959), ResourceStrings.GetString(9937)},
            {ResourceStrings.GetString(9923), ResourceStrings.GetString(9918)},
            {ResourceStrings.GetString(9899), ResourceStrings.GetString(9895)},
            {ResourceStrings.GetString(9878), ResourceStrings.GetString(9870)},
            {ResourceStrings.GetString(10620), ResourceStrings.GetString(10614)},
            {ResourceStrings.GetString(10599), ResourceStrings.GetString(10577)},
            {ResourceStrings.GetString(10562), ResourceStrings.GetString(10556)},
            {ResourceStrings.GetString(10542), ResourceStrings.GetString(10520)},
            {ResourceStrings.GetString(10506), ResourceStrings.GetString(10501)},
            {ResourceStrings.GetString(10738), ResourceStrings.GetString(10734)},
            {ResourceStrings.GetString(10717), ResourceStrings.GetString(10709)},
            {ResourceStrings.GetString(10691), ResourceStrings.GetString(10685)},
            {ResourceStrings.GetString(10670), ResourceStrings.GetString(10648)},
            {ResourceStrings.GetString(10633), ResourceStrings.GetString(10627)},
            {ResourceStrings.GetString(10357), ResourceStrings.GetString(10351)},
            {ResourceStrings.GetString(10321), ResourceStrings.GetString(10316)},
            {ResourceStrings.GetString(10297), ResourceStrings.GetString(10293)},
            {ResourceStrings.GetString(10276), ResourceStrings.GetString(10268)},
            {ResourceStrings.GetString(10250), ResourceStrings.GetString(10244)},
            {ResourceStrings.GetString(10485), ResourceStrings.GetString(10479)},
            {ResourceStrings.GetString(10448), ResourceStrings.GetString(10442)},
            {ResourceStrings.GetString(10428), ResourceStrings.GetString(10422)},
            {ResourceStrings.GetString(10392), ResourceStrings.GetString(10387)},
            {ResourceStrings.GetString(10368), ResourceStrings.GetString(11132)},
            {ResourceStrings.GetString(11115), ResourceStrings.GetString(11107)},
            {ResourceStrings.GetString(11089), ResourceStrings.GetString(11083)},
            {ResourceStrings.GetString(11068), ResourceStrings.GetString(11062)},
            {ResourceStrings.GetString(11047), ResourceStrings.GetString(11025)},
            {ResourceStrings.GetString(11011), ResourceStrings.GetString(11261)},
            {ResourceStrings.GetString(11247), ResourceStrings.GetString(11226)},
            {ResourceStrings.GetString(11223), ResourceStrings.GetString(11203)},
            {ResourceStrings.GetString(11186), ResourceStrings.GetString(11178)},
            {ResourceStrings.GetString(11160), ResourceStrings.GetString(11154)},
            {ResourceStrings.GetString(11139), ResourceStrings.GetString(10877)},
            {ResourceStrings.GetString(10862), ResourceStrings.GetString(10840)},
            {ResourceStrings.GetString(10826), ResourceStrings.GetString(10820)},
            {ResourceStrings.GetString(10806), ResourceStrings.GetString(10785)},
            {ResourceStrings.GetString(10782), ResourceStrings.GetString(10762)},
            {ResourceStrings.GetString(11001), ResourceStrings.GetString(10993)},
            {ResourceStrings.GetString(10991), ResourceStrings.GetString(10969)},
            {ResourceStrings.GetString(10954), ResourceStrings.GetString(10948)},
            {ResourceStrings.GetString(10933), ResourceStrings.GetString(10927)},
            {ResourceStrings.GetString(10897), ResourceStrings.GetString(10891)}
        };

        /// <summary>
        /// Per-table override of ParamByField, keyed first by table and then by field. It starts
        /// empty, so until entries are added every parameter lookup falls through to ParamByField.
        /// </summary>
        private static readonly Dictionary<string, Dictionary<string, string>> ParamByTableField = new Dictionary<string, Dictionary<string, string>>();

        /// <summary>
        /// Field-to-sub-report map for the tables that point here in SubReportByTableField. Its
        /// three pairs match the ones in SubReportByField, so for these tables the result equals
        /// the fallback.
        /// </summary>
        private static readonly Dictionary<string, string> TableFieldSubReports1 = new Dictionary<string, string>
        {
            {ResourceStrings.GetString(14991), ResourceStrings.GetString(8498)},
            {ResourceStrings.GetString(15727), ResourceStrings.GetString(8472)},
            {ResourceStrings.GetString(15701), ResourceStrings.GetString(8457)}
        };

        /// <summary>
        /// Same three fields as TableFieldSubReports1 but with different sub-reports. For the
        /// tables that point here, this field sub-report replaces the one SubReportByField would
        /// give.
        /// </summary>
        private static readonly Dictionary<string, string> TableFieldSubReports2 = new Dictionary<string, string>
        {
            {ResourceStrings.GetString(14991), ResourceStrings.GetString(15737)},
            {ResourceStrings.GetString(15727), ResourceStrings.GetString(15716)},
            {ResourceStrings.GetString(15701), ResourceStrings.GetString(15692)}
        };

        /// <summary>
        /// Chooses, per table, which field map overrides SubReportByField. For example, table part
        /// GetString(15617) with field part GetString(14991) adds GetString(15737) instead of
        /// GetString(8498), and SubReportByTable still adds GetString(15858) for that table. The
        /// same field under a table not listed here falls back to GetString(8498).
        /// </summary>
        private static readonly Dictionary<string, Dictionary<string, string>> SubReportByTableField = new Dictionary<string, Dictionary<string, string>>
        {
            {ResourceStrings.GetString(15679), TableFieldSubReports1},
            {ResourceStrings.GetString(15640), TableFieldSubReports1},
            {ResourceStrings.GetString(15638), TableFieldSubReports1},
            {ResourceStrings.GetString(15617), TableFieldSubReports2},
            {ResourceStrings.GetString(15852), TableFieldSubReports2},
            {ResourceStrings.GetString(15836), TableFieldSubReports2},
            {ResourceStrings.GetString(15613), TableFieldSubReports1}
        };

        /// <summary>
        /// Returns null when the file cannot be read, when a reference names a blocking table, or
        /// when no parameter is found; sub-reports alone do not give a non-null result. reportName
        /// is opened as a file path.
        /// </summary>
        public static NeedParamsForReport GetReportParameters(string reportName, ILoggerProvider logger)
        {
            #region Параметры запроса отчета
            // Both sets collect results from all matches on all lines and are handed to the result
            // together.
            var @params = new HashSet<string>();
            var subReports = new HashSet<string>();
            #endregion

            try
            {
                #region Поиск параметров в файле
                // Cleared by a reference to either of the two blocking tables checked below; once
                // cleared it never becomes true again.
                bool reportValid = true;
                using (var sr = new StreamReader(reportName))
                {
                    // Each match is the whole bracketed text, with both brackets included. For
                    // example, "[T.F]" splits into "[T" and "F]". The lookup keys and the prefix
                    // check have to match these bracketed parts. Each match stops at the
                    // first closing bracket, so a line with several references yields several
                    // matches.
                    var regex = new Regex("\\[[^\\]]*]");
                    string recentlyReadString;
                    // ReadLine returns null at end of file. Matching runs on one line at a time,
                    // so a bracketed reference split across two lines is not found.
                    while ((recentlyReadString = sr.ReadLine()) != null)
                    {
                        foreach (Match match in regex.Matches(recentlyReadString))
                        {
                            //получение таблицы и поля 
                            string[] tableColumn = match.Value.Split('.');
                            // After the flag is cleared, this match and the rest of the current
                            // line are still processed. The loop stops only at the end of the
                            // line, and the result is null anyway.
                            if (tableColumn[0] == ResourceStrings.GetString(15063) || tableColumn[0] == ResourceStrings.GetString(15042))
                                reportValid = false;

                            // Only the first two dot-separated parts are used, so "[a.b.c]" passes
                            // "[a" and "b", and "c]" is dropped. A reference without a dot has no
                            // second part, and the index throws; the catch turns that into a
                            // logged null.
                            GetReportParamsFromXml(tableColumn[0], tableColumn[1], @params, subReports);
                        }

                        //выходим из цикла
                        if (!reportValid)
                            break;
                    }
                }

                // An empty parameter set counts as a failed scan even when sub-reports were found.
                if (!reportValid || @params.Count <= 0)
                    return null;

                // One parameter pulls in a second one. This runs once after the scan, so the added
                // parameter is never looked up in the tables itself.
                if (@params.Contains(ResourceStrings.GetString(15025)))
                    @params.Add(ResourceStrings.GetString(15008));
                #endregion

                return new NeedParamsForReport(@params, subReports);
            }
            catch (Exception e)
            {
                // Any exception, including a missing file or a reference without a dot, is logged
                // at debug level and returned to the caller as null rather than rethrown.
                logger.LogDebug("Ошибка чтения отчета в поиске полей", e);
                return null;
            }
        }

        /// <summary>
        /// Adds to the caller's sets the parameters and sub-reports implied by one table and field
        /// pair. The HashSet instances ignore repeats, so the Contains checks before Add don't
        /// change the result, and a field referenced many times yields one entry.
        /// </summary>
        private static void GetReportParamsFromXml(string tableName, string fieldName, HashSet<string> @params, HashSet<string> subReports)
        {
            string[] paramsArray;

            // Tables with this prefix use the field name itself as the parameter and skip every
            // table-based lookup below; only SubReportsByField is applied to them.
            if (tableName.StartsWith(ResourceStrings.GetString(14986)))
            {
                if (!@params.Contains(fieldName))
                    @params.Add(fieldName);

                // This is the same multi-sub-report lookup that the general path runs near its
                // end.
                if (SubReportsByField.TryGetValue(fieldName, out paramsArray))
                {
                    foreach (var subReport in paramsArray)
                        subReports.Add(subReport);
                }
                return;
            }

            #region Рассчитанные параметры "По отчету"

            // The table-level lookups do not depend on the field, so they apply to every reference
            // of a listed table.
            if (ParamByTable.ContainsKey(tableName))
            {
                if (!@params.Contains(ParamByTable[tableName]))
                    @params.Add(ParamByTable[tableName]);
            }

            if (SubReportByTable.ContainsKey(tableName))
            {
                if (!subReports.Contains(SubReportByTable[tableName]))
                    subReports.Add(SubReportByTable[tableName]);
            }

            #endregion

            #region Параметры отчета
            // A table-specific parameter takes precedence over the field-only one, so at most one
            // of the two is added per reference.
            if (ParamByTableField.ContainsKey(tableName) && ParamByTableField[tableName].ContainsKey(fieldName))
            {
                if (!@params.Contains(ParamByTableField[tableName][fieldName]))
                    @params.Add(ParamByTableField[tableName][fieldName]);
            }
            else if (ParamByField.ContainsKey(fieldName))
            {
                if (!@params.Contains(ParamByField[fieldName]))
                    @params.Add(ParamByField[fieldName]);
            }

            // Sub-reports follow the same precedence: the table-specific map replaces
            // SubReportByField, and this pair of lookups adds at most one sub-report.
            if (SubReportByTableField.ContainsKey(tableName) && SubReportByTableField[tableName].ContainsKey(fieldName))
            {
                if (!subReports.Contains(SubReportByTableField[tableName][fieldName]))
                    subReports.Add(SubReportByTableField[tableName][fieldName]);
            }
            else if (SubReportByField.ContainsKey(fieldName))
            {
                if (!subReports.Contains(SubReportByField[fieldName]))
                    subReports.Add(SubReportByField[fieldName]);
            }

            // These multi-value lookups run regardless of the branches above, so one call can add
            // a field's single sub-report and this group together.
            if (SubReportsByField.TryGetValue(fieldName, out paramsArray))
            {
                foreach (var subReport in paramsArray)
                    subReports.Add(subReport);
            }

            // Extra parameters are added even when ParamByField already supplied one, which is how
            // a single field ends up with two parameters.
            if (ParamsByField.TryGetValue(fieldName, out paramsArray))
            {
                foreach (var param in paramsArray)
                    @params.Add(param);
            }

            #endregion
        }
    }
}
