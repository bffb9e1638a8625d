using System;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Holds a session's name, comma-separated lists of activated entry, stop and target
    /// strategies, and its escort, manual and scan strategy configurations.
    /// </summary>
    public class AnalyzerSession : ICloneable<AnalyzerSession>, ICloneable
    {
        #region private
        private StrategyParameterContainer strategyParameterContainer;
            private StrategyConfigurations escortStrategyConfigurations;
            private StrategyConfigurations manualStrategyConfigurations;
            private StrategyConfigurations scannStrategyConfigurations;
            private string m_sessionName;
            private string m_activatedEntryEscorts;
            private string m_activatedStopEscorts;
            private string m_activatedTargetEscorts;
            public string analyzerPeriods;
            public string mtePeriods;
        #endregion

        #region sessionContants
            private static readonly char[] CommaSeparator = new[] { ',' };
            /// <summary>
            /// "*" is shared by manual mode, bar-by-bar stop and initial-stop-only, so comparing a
            /// name against these constants cannot tell those three modes apart.
            /// </summary>
            public readonly string constManualMode = "*";
            public readonly string constBarByBarStop = "*";
            public readonly string constNoTarget = "NoTarget";
            public readonly string constInitialStopOnly = "*";


            #endregion
        #region StopRegion Public Vars

        /// <summary>Gets the manual strategy activation mode.</summary>
        public static string ManualMode => "*";

        /// <summary>Gets the bar by bar stop median strategy activation mode.</summary>
        public static string BarByBarStop => "*";

            /// <summary>Gets the empty target strategy activation mode.</summary>
            public static string NoTarget => "NoTarget";

            /// <summary>Gets the initial stop only strategy activation mode.</summary>
            public static string InitialStopOnly => "*";

        #endregion

        #region Methods

        // ---------------------------------------------------------------------
        // 1) Session-Name
        // ---------------------------------------------------------------------
        /// <summary>
        /// Returns the session name of this AnalyzerSession
        /// </summary>
        /// <returns></returns>
        public string GetSessionName()
        {
            return m_sessionName;
        }

        // ---------------------------------------------------------------------
        // 2) Aktivierte Escorts
        // ---------------------------------------------------------------------
        /// <summary>
        /// Returns a string containing all strategies that belong to the EntryEscort category and activated in the analyzer.
        /// </summary>
        /// <returns></returns>
        public string GetAllEntries()
        {
            return m_activatedEntryEscorts;
        }

        public string[] GetAllEntriesEx()
        {
            // Throws when no entry list has been set, because GetAllEntries then returns null.
            return GetAllEntries().Split(CommaSeparator, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Returns a string containing the activated escorts, i.e. the escorts that are to be used in the analyzer.
        /// The escort names are separated with commas, e.g. Dia_40Pts,Dia_80Pts.
        /// </summary>
        /// <returns></returns>
        public string GetActivatedEntryEscorts()
        {
            return m_activatedEntryEscorts;
        }

        /// <summary>
        /// Returns the stop strategies that shall be used for the analysis.
        /// </summary>
        /// <param name="native"></param>
        /// <returns></returns>
        public string GetActivatedStopEscorts(bool native)
        {
            if (!native)
            {
                // With no escort configurations, this returns the entry list rather than a stop
                // list.
                if (GetEscortStrategyConfigurations() == null)
                    return GetActivatedEntryEscorts();

                string eso = GetActivatedEntryEscorts();
                string ac = string.Empty;
                string[] entrynames = eso.Split(CommaSeparator, StringSplitOptions.RemoveEmptyEntries);
                string[] stopnames = new string[entrynames.Length];
                int num_stops = 0;

                foreach (string entry in entrynames)
                {
                    var strategyConfig = GetEscortStrategyConfigurations()?.GetStrategy(entry);
                    if (strategyConfig == null) continue;
                    
                    // The initial stop value read here is overwritten at once by the hard stop, so
                    // only HardStopEscort reaches the result.
                    string stopname = strategyConfig.InitialStopEscort; 
                    {
                        stopname = strategyConfig.HardStopEscort;
                        // A hard stop of "-" means none, and that entry adds nothing. A null
                        // HardStopEscort would throw here.
                        if (stopname.Equals("-", StringComparison.OrdinalIgnoreCase))
                            continue;
                    }

                    // The array is sized to the entry count, so de-duplication keeps the result
                    // within bounds. Comparison is ordinal and case-sensitive.
                    bool found = false;
                    for (int i = 0; i < num_stops; ++i)
                    {
                        if (stopnames[i] == stopname)
                        {
                            found = true;
                            break;
                        }
                    }

                    if (!found)
                        stopnames[num_stops++] = stopname;
                }

                for (int i = 0; i < num_stops; ++i)
                {
                    // Skips "*" entries, so a hard stop of "*" never appears in the derived list.
                    if (stopnames[i] == null || stopnames[i].Equals("*", StringComparison.OrdinalIgnoreCase))
                        continue;

                    // Inserts a separator before every name after the first. The second condition
                    // is a check against "*", which the skip above has already excluded.
                    if (!string.IsNullOrWhiteSpace(ac) || stopnames[i] == this.constInitialStopOnly)
                        ac += ",";
                        
                    ac += stopnames[i];
                }

                // With no usable stops, the result falls back to "*".
                if (string.IsNullOrWhiteSpace(ac))
                    ac = this.constInitialStopOnly;

                return ac;
            }

            return m_activatedStopEscorts;
        }

        /// <summary>
        /// Returns the target strategies that shall be used for the analysis.
        /// </summary>
        /// <param name="native"></param>
        /// <returns></returns>
        public string GetActivatedTargetEscorts(bool native)
        {
            // Mirrors the stop derivation but uses TargetEscort with no "-" filter, so "-" can
            // appear in the result. The fallback is "NoTarget".
            if (!native)
            {
                if (GetEscortStrategyConfigurations() == null)
                    return GetActivatedEntryEscorts();

                string eso = GetActivatedEntryEscorts();
                string ac = string.Empty;
                string[] entrynames = eso.Split(CommaSeparator, StringSplitOptions.RemoveEmptyEntries);
                string[] targetnames = new string[entrynames.Length];
                int num_targets = 0;

                foreach (string entry in entrynames)
                {
                    var strategyConfig = GetEscortStrategyConfigurations()?.GetStrategy(entry);
                    if (strategyConfig == null) continue;

                    string targetname = strategyConfig.TargetEscort;

                    bool found = false;
                    for (int i = 0; i < num_targets; ++i)
                    {
                        if (targetnames[i] == targetname)
                        {
                            found = true;
                            break;
                        }
                    }

                    if (!found)
                        targetnames[num_targets++] = targetname;
                }

                for (int i = 0; i < num_targets; ++i)
                {
                    if (targetnames[i] == null || targetnames[i].Equals("*", StringComparison.OrdinalIgnoreCase))
                        continue;

                    // A "NoTarget" entry always gets a leading comma, even in first position. For
                    // example, the single target NoTarget yields ",NoTarget".
                    if (!string.IsNullOrWhiteSpace(ac) || String.Equals(targetnames[i], this.constNoTarget, StringComparison.Ordinal))
                        ac += ",";

                    ac += targetnames[i];
                }

                if (String.IsNullOrWhiteSpace(ac))
                    ac = this.constNoTarget;	// no Target

                return ac;
            }

            return m_activatedTargetEscorts;
        }


        // ---------------------------------------------------------------------
        // 3) Setter
        // ---------------------------------------------------------------------
        /// <summary>
        /// Sets the list of currently activated escorts.
        /// The escorts are separated with a comma, i.e. the string may look like this e.g.:
        /// Dia_40Pts,Dia_80Pts
        /// </summary>
        public void SetActivatedEntryEscorts(string activatedEscorts)
        {
            m_activatedEntryEscorts = activatedEscorts;
        }

        /// <summary>
        /// Sets the list of currently activated stop strategies.
        /// The escorts are separated with a comma, i.e. the string may look like this e.g.:
        /// Dia_40Pts,Dia_80Pts
        /// </summary>
        public void SetActivatedStopEscorts(string activatedEscorts)
        {
            m_activatedStopEscorts = activatedEscorts;
        }

        /// <summary>
        /// Activates the given escort in the strategy.
        /// </summary>
        /// <param name="escort"></param>
        public void ActivateStopEscort(string escort)
        {
            // De-duplication compares whole comma-separated names, so adding "Dia_40" next to
            // "Dia_40Pts" adds it as a separate entry.
            if (m_activatedStopEscorts == null || m_activatedStopEscorts.Length == 0)
            {
                m_activatedStopEscorts = escort;
            }
            else if (Array.IndexOf(m_activatedStopEscorts.Split(CommaSeparator), escort) == -1)
            {
                m_activatedStopEscorts = string.Concat(m_activatedStopEscorts, ",", escort);
            }
        }

        /// <summary>
        /// Sets the list of currently activated target strategies.
        /// The escorts are separated with a comma, i.e. the string may look like this e.g.:
        /// Dia_40Pts,Dia_80Pts
        /// </summary>
        public void SetActivatedTargetEscorts(string activatedEscorts)
        {
            m_activatedTargetEscorts = activatedEscorts;
        }

            /// <summary>
            /// Activates the given target in the strategy.
            /// </summary>
            /// <param name="escort"></param>
            public void ActivateTargetEscort(string escort)
            {
                // Same name-based de-duplication as ActivateStopEscort.
                if (m_activatedTargetEscorts == null || m_activatedTargetEscorts.Length == 0)
                {
                    m_activatedTargetEscorts = escort;
                }
                else if (Array.IndexOf(m_activatedTargetEscorts.Split(CommaSeparator), escort) == -1)
                {
                    m_activatedTargetEscorts = string.Concat(m_activatedTargetEscorts, ",", escort);
                }
            }	

        /// <summary>
        /// Activates the given escort in the strategy.
        /// </summary>
        /// <param name="escort"></param>
        public void ActivateEntryEscort(string escort)
        {
            // Same name-based de-duplication as ActivateStopEscort.
            if (m_activatedEntryEscorts == null || m_activatedEntryEscorts.Length == 0)
            {
                m_activatedEntryEscorts = escort;
            }
            else if (Array.IndexOf(m_activatedEntryEscorts.Split(CommaSeparator), escort) == -1)
            {
                m_activatedEntryEscorts = string.Concat(m_activatedEntryEscorts, ",", escort);
            }
        }

        /// <summary>
        /// Sets the session name.
        /// </summary>
        /// <param name="name"></param>
        public void SetSessionName(string name)
        {
            m_sessionName = name;
        }

        // ---------------------------------------------------------------------
        // 4) Kleine Helfer für String Concat etc.
        // ---------------------------------------------------------------------
        private static string ConcatStr(string a, string b)
        {
            return string.Concat(a, b);
        }

        private static string ToHexValue(string str)
        {
            // Only integer text converts. For example, "255" becomes "0xFF", while non-numeric
            // input gives an empty string.
            if (int.TryParse(str, out int val))
                return "0x" + val.ToString("X");

            return string.Empty;
        }

        /// <summary>Returns the session's strategy parameter container.</summary>
        public StrategyParameterContainer GetStrategyParameterContainer()
        {
            return strategyParameterContainer;
        }

        /// <summary>Returns the session's strategy configurations for escorts.</summary>
        public StrategyConfigurations GetEscortStrategyConfigurations()
        {
            return escortStrategyConfigurations;
        }

        /// <summary>Returns the session's strategy configurations for manual trading.</summary>
        public StrategyConfigurations GetManualStrategyConfigurations()
        {
            return manualStrategyConfigurations;
        }

        /// <summary>Returns the session's strategy configurations for scanning.</summary>
        public StrategyConfigurations GetScannStrategyConfigurations()
        {
            return scannStrategyConfigurations;
        }

        public bool IsManualStrategy(string escort)
        {
            var sc = GetManualStrategyConfigurations();
            return (sc != null) ? sc.GetStrategy(escort) != null : false;
        }

        public bool IsEscortStrategy(string escort)
        {
            var sc = GetEscortStrategyConfigurations();
            return (sc != null) ? sc.GetStrategy(escort) != null : false;
        }

        public bool IsScannStrategy(string escort)
        {
            var sc = GetScannStrategyConfigurations();
            return (sc != null) ? sc.GetStrategy(escort) != null : false;
        }

        /// <summary>Returns the configuration for the strategy with the specified name.</summary>
        public StrategyConfiguration GetStrategyConfiguration(string escort)
        {
            if (GetEscortStrategyConfigurations() == null)
                return null;

            return GetEscortStrategyConfigurations().GetStrategy(escort);
        }

        /// <summary>Sets the initial stop escort for a strategy.</summary>
        public void SetInitialStopEscort(string escort, string initialStop)
        {
            var config = GetStrategyConfiguration(escort);
            if (config != null)
                config.InitialStopEscort = initialStop;
        }

        /// <summary>Sets the hard stop escort for a strategy.</summary>
        public void SetHardStopEscort(string escort, string hardStop)
        {
            var config = GetStrategyConfiguration(escort);
            if (config != null)
                config.HardStopEscort = hardStop;
        }

        /// <summary>Sets the soft stop escort for a strategy.</summary>
        public void SetSoftStopEscort(string escort, string softStop)
        {
            var config = GetStrategyConfiguration(escort);
            if (config != null)
                config.SoftStopEscort = softStop;
        }

        /// <summary>Sets the target escort for a strategy.</summary>
        public void SetTargetEscort(string escort, string target)
        {
            var config = GetStrategyConfiguration(escort);
            if (config != null)
                config.TargetEscort = target;
        }

        /// <summary>Sets the stop target stop escort for a strategy.</summary>
        public void SetStopTargetStopEscort(string escort, string stopTargetStop)
        {
            var config = GetStrategyConfiguration(escort);
            if (config != null)
                config.StopTargetStopEscort = stopTargetStop;	
        }

        /// <summary>
        /// Returns the configuration values of a strategy, if existing. Otherwise an exception is thrown.
        /// </summary>
        public void GetStrategyConfigurationValues(string escort, out string techEscort, out string initialStop, 
            out string hardStop, out string softStop, out string target, out string stopTargetStop)
        {
			// Unlike the setters, which ignore unknown strategies, this and the Get...Name methods
			// throw for an unknown escort.
			var config = GetStrategyConfiguration(escort) 
				?? throw new StrategyConfigurationNotFoundException(m_sessionName, escort);

			techEscort = config.TechEntryEscort;
			initialStop = config.InitialStopEscort;
			hardStop = config.HardStopEscort;
			softStop = config.SoftStopEscort;
			target = config.TargetEscort;
			stopTargetStop = config.StopTargetStopEscort;
        }

		public string GetStopTargetStopName(string escort)
		{
			StrategyConfiguration strategyConfiguration = GetStrategyConfiguration(escort) 
				?? throw new StrategyConfigurationNotFoundException(m_sessionName, escort);
		
			return strategyConfiguration.StopTargetStopEscort;
		}

		public string GetTargetName(string escort)
		{
			StrategyConfiguration strategyConfiguration = GetStrategyConfiguration(escort)
					?? throw new StrategyConfigurationNotFoundException(m_sessionName, escort);
		
			return strategyConfiguration.TargetEscort;
		}

		public string GetSoftStopName(string escort)
		{
			StrategyConfiguration strategyConfiguration = GetStrategyConfiguration(escort)
					?? throw new StrategyConfigurationNotFoundException(m_sessionName, escort);
		
			return strategyConfiguration.SoftStopEscort;
		}

		public string GetHardStopName(string escort)
		{
			StrategyConfiguration strategyConfiguration = GetStrategyConfiguration(escort)
				?? throw new StrategyConfigurationNotFoundException(m_sessionName, escort);
			
			return strategyConfiguration.HardStopEscort;
		}

		public string GetInitialStopName(string escort)
		{
			StrategyConfiguration strategyConfiguration = GetStrategyConfiguration(escort)
				?? throw new StrategyConfigurationNotFoundException(m_sessionName, escort);
			
			return strategyConfiguration.InitialStopEscort;
		}

        private static bool IsStrategyEqual(string a, string b)
        {
            return (string.Equals(a, b, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The activeStrategies argument is not read; the method walks the stored entry list
        /// instead. It throws if that list is null.
        /// </summary>
        public void AdjustEscortStrategyConfiguration(string activeStrategies)
        {
            var escortstrategies = GetActivatedEntryEscorts().Split(CommaSeparator, StringSplitOptions.RemoveEmptyEntries);
            
            for (int i = 0; i < escortstrategies.Length; ++i )
            {
                var escort = escortstrategies[i];
                StrategyConfiguration sc = GetStrategyConfiguration(escort);
                if (sc == null) continue;

                // Normalizes a blank hard stop or target to "-", the value the stop derivation
                // treats as "none".
                if (String.IsNullOrWhiteSpace(sc.HardStopEscort) || (sc.HardStopEscort == "-"))
                    sc.HardStopEscort = "-";

                if (String.IsNullOrWhiteSpace(sc.TargetEscort) || (sc.TargetEscort == "-"))
                    sc.TargetEscort = "-";
            }
        }
        #endregion

        /// <summary>
        /// Gets the number of Analyzer periods from analyzerPeriods.
        /// </summary>
        /// <returns>Integer value or 0 if not set.</returns>
        public int GetAnalyzerPeriods()
        {
            // Returns 0 for null, empty or non-integer text.
            if (!string.IsNullOrEmpty(analyzerPeriods))
            {
                if (int.TryParse(analyzerPeriods, out int val))
                    return val;
            }
            return 0;
        }

        public AnalyzerSession Clone()
        {
            // MemberwiseClone shares the parameter container and copies the strings. Only the
            // three configuration sets are deep-copied.
            var clone = (AnalyzerSession)MemberwiseClone();
            clone.escortStrategyConfigurations = escortStrategyConfigurations?.Clone();
            clone.manualStrategyConfigurations = manualStrategyConfigurations?.Clone();
            clone.scannStrategyConfigurations = scannStrategyConfigurations?.Clone();
            return clone;
        }

        object ICloneable.Clone()
        {
            return Clone();
        }
    }
}
