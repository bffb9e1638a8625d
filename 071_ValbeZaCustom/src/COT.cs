/*
 * Maps a trading instrument to a COT market code and exchange, loads that market's rows from a
 * yearly comma-separated text file on background threads, and builds a date-ordered list of parsed
 * reports. RetrieveInstrument yields the CotInstrument that RetrieveHistory needs; RetrieveHistory
 * appends the parsed list to the shared COTData.Reports and records the load in
 * COTData.TimestampsCOT and COTData.LatestDate. It also waits on the shared counter
 * COTData.S_COT_INSTRUMENTS_TO_LOAD. Each Contract splits one row into counts (Commitment), shares
 * of open interest (CommitmentPercent) and concentration figures (Position). Sum, Llv, Hhv and Avg
 * then aggregate one chosen value over the latest reports up to a given contract's date.
 */
using ValbeZa.API;
using System;
using System.Collections.Generic;
using ValbeZa.Plugins;
using System.Linq;
using System.IO;
using System.Globalization;
using ValbeZa.Custom;
using System.Diagnostics;
using System.Windows.Forms;
using ValbeZa.Helper;
using System.Threading;

/// <summary> 
/// // Version: 1.0
/// </summary> 

namespace ValbeZa.Custom
{
    // EXAMPLE
    // 13435
    // 067651
    //CHICAGO MERCANTILE EXCHANGE
    //Canadian Dollar - Currency Contract              	
    //09/06/16
    //09/12/16
    //20161010_PC
    //067651
    //100,000 CAD
    //feature_changed
    //347,162 	    |	164,529 	|	158,178 	|	38,385 	|	42,448 	|	114,620 	|		6,987 	|	0 	|	1,618 	|	40,222 	|	360,469 	|	221,739 	|						|	-312,329 	|	138,729 		|	7,152 	|	-14,817 	|	7,665 	|	3,125 	|	0 	|	0 		|	104 	|	4,956 	|	26 	|	0
    //9.6 	            |	47.5 	    |	45.6 	    |	11.1 	|	12.2 	    |	33 		        |		2 	    |	0 	|	0.5 	|	11.6 	    |	104 	        |	63.9 	        |						|       	            	|	        	    |		        	    |		        	    |		        	|		        	    |		    	    |			    |		        	    |		        	    |		    |
    //204	            |	70 	        |	72 	        |	23 	    |	20 	        |	41 		        |		1 	    |	0 	|	3 	    |	11 	        |	191 	        |	103 	        |						|       	            	|	        	    |		        	    |		        	    |		        	|		        	    |		    	    |			    |		        	    |		        	    |		    |
    //-40	            |	-14 	    |	-3 	        |	-10 	|	12 	        |	-23 		    |		0 	    |	0 	|	1 	    |	2 	        |	-40 	        |	26 	            |						|       	            	|	        	    |		        	    |		        	    |		        	|		        	    |		    	    |			    |		        	    |		        	    |		    |
    //503,198 	    |	219,891 	|	211,084 	|	114,080 |	76,172 	    |	142,898 		|		53,724 	|	1,733 	|	6,029 	|	91,572 	    |	528,677 	    |	309,157 	    |						|       	            	|	        	    |		        	    |		        	    |		        	|		        	    |		    	    |			    |		        	    |		        	    |		    |
    //Open Interest is 503,198 	|	16,556 (3.3%) |	25,349 (5.0%) |	-9,185  |	24,064 (31.6%),	14,874 (10.4%) 	|	-4,085 (-7.0%)|	1,733 |	2,124 (35.2%),	26,801 (29.3%) 	|	5,479 (1.1%)    |	-2,939 (-1.0%)   |						||||||||||||||||||||||||||||||||||||||||||||| 


    public class COTHelpers
    {
        /// <summary>
        /// Matches against each listed entry's IBKRSymbol with every "*" removed and returns the
        /// first hit, or null when nothing matches or the lookup throws, for example on an entry
        /// whose IBKRSymbol is null.
        /// </summary>
        private static CotNewInstrument GetcotInstrument(string symbolIBKR)
        {
            try
            {
                return InstrumentList.AllCotInstruments.FirstOrDefault(i => i.IBKRSymbol.Replace("*", "") == symbolIBKR);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Falls back to the given code itself, so callers always get a printable name.
        /// </summary>
        public static string GetCotName(string marketContractCode)
        {
            try
            {
                var result = InstrumentList.AllCotInstruments.FirstOrDefault(item => item.SecondId == marketContractCode);
                return (result == null) ? marketContractCode : result.Name;
            }
            catch (Exception)
            {
                return marketContractCode;
            }
        }

        /// <summary>
        /// Returns an empty string, not null, when the code is unknown or the lookup fails.
        /// </summary>
        public static string GetCotExchange(string marketContractCode)
        {
            try
            {
                var result = InstrumentList.AllCotInstruments.FirstOrDefault(item => item.SecondId == marketContractCode);
                return (result == null) ? "" : result.cotExchange;
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Builds the download address of the yearly zip archive: "deacot" for Futures reports,
        /// "fcot" for any other type, followed by the year. For 2016 and Futures this ends in
        /// "deacot2016.zip"; the "D2" format never shortens a four-digit year.
        /// </summary>
        public static string COTUrl(DateTime startOfWeek, CotInstrument cotInstrument, ReportType reportType)
        {
            string yearStr = startOfWeek.Year.ToString("D2");
            string type = (reportType.ToString() == "Futures" ? "deacot" : "fcot");

            return "https://www.cftc.gov/files/dea/history/" + type + yearStr + ".zip";  
        }

        /// <summary>
        /// The local file sits under the directory of the connection's config file, in a subfolder
        /// chosen by report type. For example, 2016 with Futures gives ".../BACKTESTING/COT
        /// Historical Data/deacot2016.txt".
        /// </summary>
        public static string COTFilename(DateTime startOfWeek, CotInstrument cotInstrument, ReportType reportType)
        {
            string yearStr = startOfWeek.Year.ToString("D2");
            string filename = (reportType.ToString() == "Futures" ?
                Path.GetDirectoryName(Connection.ConfigFilePath) + @"/BACKTESTING/COT Historical Data/deacot" + yearStr + ".txt"
                : Path.GetDirectoryName(Connection.ConfigFilePath) + @"/BACKTESTING/COT Financial Data/fcot" + yearStr + ".txt");

            return filename;
        }

        /// <summary>
        /// Checks only the Futures folder, whatever report type the caller later loads.
        /// </summary>
        private static bool CheckFileAvailable(DateTime startOfWeek)
        {
            string filename = Path.GetDirectoryName(Connection.ConfigFilePath) + @"/BACKTESTING/COT Historical Data/deacot" + startOfWeek.Year.ToString("D2") + ".txt";
            System.Diagnostics.Debug.WriteLine(filename);
            return File.Exists(filename);
        }

        /// <summary>
        /// Adds up one value over the latest lookBack reports dated on or before contract.date. The
        /// list must be sorted by date ascending, because the scan stops at the first later report.
        /// </summary>
        public static double Sum(List<Contract> reports, Contract contract, int lookBack, CommitmentType commitmentType, CotType cotType, ReturnType returnType)
        {
            double result = 0;

            List<Contract> matchingReports = new List<Contract>();

            foreach (Contract report in reports)
            {
                // Stops at the first report after the contract's date; reports past that point are
                // never looked at, even if older ones follow.
                if (report.date > contract.date)
                    break;

                matchingReports.Add(report);
            }

            // Keeps only the last lookBack matches. For reports dated w1..w5, a contract on w3 and
            // lookBack 2, this sums w2 and w3. A lookBack of zero or less skips everything and
            // returns 0.
            IEnumerable<Contract> reportsSelected = matchingReports.Skip(Math.Max(0, matchingReports.Count() - lookBack));

            foreach (Contract report in reportsSelected)
            {
                // A ReturnType not handled below adds nothing. GetCommitment returns null for a
                // CotType other than All, Old or Other, so cotType must be one of those three.
                switch (returnType)
                {
                    case ReturnType.Netto:
                        result = result + report.GetCommitment(cotType).GetNetto(commitmentType);
                        break;
                    case ReturnType.AbsNetto:
                        result = result + report.GetCommitment(cotType).GetNettoAbs(commitmentType);
                        break;
                    case ReturnType.Long:
                        result = result + report.GetCommitment(cotType).GetLong(commitmentType);
                        break;
                    case ReturnType.Short:
                        result = result + report.GetCommitment(cotType).GetShort(commitmentType);
                        break;
                    case ReturnType.OI:
                        // The open interest is the same for every CommitmentType, so
                        // commitmentType is ignored here.
                        result = result + report.GetCommitment(cotType).OI;
                        break;
                }
            }

            return result;
        }
        /// <summary>
        /// The lowest, the highest and the average of the value over the same reports as Sum (the last lookBack
        /// reports up to the contract's date); 0 when there is none.
        /// </summary>
        public static double Llv(List<Contract> reports, Contract contract, int lookBack, CommitmentType commitmentType, CotType cotType, ReturnType returnType)
        {
            // An empty window gives 0 rather than letting Min throw on an empty sequence.
            List<double> values = Values(reports, contract, lookBack, commitmentType, cotType, returnType);
            return values.Count == 0 ? 0 : values.Min();
        }
        public static double Hhv(List<Contract> reports, Contract contract, int lookBack, CommitmentType commitmentType, CotType cotType, ReturnType returnType)
        {
            // Same window as Llv; for per-report values 5, -3 and 8 this returns 8.
            List<double> values = Values(reports, contract, lookBack, commitmentType, cotType, returnType);
            return values.Count == 0 ? 0 : values.Max();
        }
        public static double Avg(List<Contract> reports, Contract contract, int lookBack, CommitmentType commitmentType, CotType cotType, ReturnType returnType)
        {
            // For per-report values 5, -3 and 8 this returns 10 / 3, about 3.33.
            List<double> values = Values(reports, contract, lookBack, commitmentType, cotType, returnType);
            return values.Count == 0 ? 0 : values.Average();
        }

        /// <summary>
        /// The value of each of the last lookBack reports up to the contract's date, one report at a time through Sum.
        /// </summary>
        private static List<double> Values(List<Contract> reports, Contract contract, int lookBack, CommitmentType commitmentType, CotType cotType, ReturnType returnType)
        {
            // TakeWhile stops at the first later report, matching the break in Sum, so this too
            // expects reports sorted by date.
            List<Contract> matching = reports.TakeWhile(r => r.date <= contract.date).ToList();
            // Each selected report is passed to Sum alone with lookBack 1, so Sum returns that
            // single report's value.
            return matching.Skip(Math.Max(0, matching.Count - lookBack))
                .Select(r => Sum(new List<Contract> { r }, r, 1, commitmentType, cotType, returnType)).ToList();
        }

        /// <summary>
        /// Tries the IBKR symbol first, then the plain symbol. For five-character symbols it also
        /// tries the first four characters followed by "*". When every lookup fails it shows a
        /// message box and returns null, so callers must check for null before RetrieveHistory.
        /// </summary>
        public static CotInstrument RetrieveInstrument(IInstrument instrument, ICore core)
        {
            CotNewInstrument cotNewInstrument = GetcotInstrument(instrument.IBKRSymbol);
            if (cotNewInstrument == null)
                cotNewInstrument = GetcotInstrument(instrument.Symbol);

            // The "*" variant of the plain Symbol is tried only when IBKRSymbol is not five
            // characters long, because of the else.
            if (cotNewInstrument == null && instrument.IBKRSymbol.Length == 5)
                cotNewInstrument = GetcotInstrument(instrument.IBKRSymbol.Substring(0, instrument.IBKRSymbol.Length - 1) + "*");
            else if (cotNewInstrument == null && instrument.Symbol.Length == 5)
                cotNewInstrument = GetcotInstrument(instrument.Symbol.Substring(0, instrument.Symbol.Length - 1) + "*");

            if (cotNewInstrument == null)
            {
                MessageBox.Show("No match could be found for instrument " + instrument.Symbol, COTInstrumentDetectionFailedException.ErrorCaption());
                return null;
            }

            // cotSymbol and cotExchange are what RetrieveHistory searches for in each file line.
            // cotFile, the IBKR symbol, is the key used later to find this instrument's reports in
            // COTData.Reports.
            CotInstrument cotInstrument = new CotInstrument();
            cotInstrument.cotSymbol = cotNewInstrument.SecondId;
            cotInstrument.cotExchange = cotNewInstrument.cotExchange;
            cotInstrument.cotFile = instrument.IBKRSymbol;

            return cotInstrument;
        }

        /// <summary>
        /// Blocks the caller until the loader thread and the waiter thread are done. The waiter
        /// also waits until COTData.S_COT_INSTRUMENTS_TO_LOAD reaches zero. The result is the
        /// instrument's reports dated up to date, or null when the counter ends at 2 or no
        /// timestamp was recorded.
        /// </summary>
        public static List<Contract> RetrieveHistory(ICore core, DateTime date, CotInstrument cotInstrument, IInstrument instrument, ReportType reportType, int progressCounter)
        {
            CtlProgress ctlProgress = new CtlProgress();
            frmCOTLoader frmCOT = new frmCOTLoader("Loading COT Data", ctlProgress);
            
            // Shared between the two threads below: 0 while loading is pending, 2 when the file
            // was not found, 1 once the loader reaches its finish step.
            int cotFilesLoaded = 0;

            // A Futures file that already exists sets the counter to 1 before any thread starts.
            if (CheckFileAvailable(date))
                cotFilesLoaded++;

            // The form is shown through RunSynchronized, so it is created and shown in the UI
            // thread's context rather than on a worker thread.
            new Core.AaThreadHelper().RunSynchronized(() =>
            {
                frmCOT.Show();
                frmCOT.Refresh();
            });

            // The loader reads the file for the single requested date, so the progress bar starts
            // with a length of 1 and then steps once per line read.
            Thread loaderThread = new Thread((ThreadStart)delegate
            {
                var data = new DateTime[] { date };

                ctlProgress.Start(data.Length);
                Debug.WriteLine("Start " + cotInstrument.cotSymbol + " - " + cotInstrument.cotExchange + " - " + cotInstrument.cotFile + " on " + date);

                core.PopupMessage("Retrieving Content", cotInstrument.cotExchange + " " + cotInstrument.cotSymbol);

                List<Contract> report = new List<Contract>();

                foreach (DateTime d in data)
                {
                    ctlProgress.Step();

                    string str = COTFilename(d, cotInstrument, reportType);
                    // A missing file sets the counter to 2, reports the missing path and hides the
                    // progress form; the second check below then skips parsing.
                    if (!File.Exists(str))
                    {
                        cotFilesLoaded=2;

                        new Core.AaThreadHelper().RunSynchronized(() =>
                        {
                            MessageBox.Show("Historical COT data file " + str + " not found.", COTDataPreloadMissingException.ErrorCaption());
                            frmCOT.Hide();
                        });
                    }
                    if (!File.Exists(str)) continue;

                    // The date's ticks make the copy's name differ per requested date. A leftover
                    // copy is deleted first, because File.Copy without overwrite throws when the
                    // target exists.
                    string tmpPath = str + "." + date.Ticks + ".tmp";
                    if (File.Exists(tmpPath))
                        File.Delete(tmpPath);
  
                    // Threads that use the same CotInstrument object copy one at a time.
                    lock (cotInstrument)
                    {
                        File.Copy(str, tmpPath);
                    }

                    using (StreamReader sr = new StreamReader(tmpPath))
                    {
                        string rawLine = null;
                        while ((rawLine = sr.ReadLine()) != null)
                        {
                            // "#" and "*" are removed before matching, and the cleaned line, not
                            // rawLine, is what gets parsed.
                            string line = rawLine.Replace("#", "").Replace("*", "");
                            // Matches the market code and the exchange as two adjacent quoted
                            // fields, as in "\"067651\",\"CME\"". A line that quotes them
                            // differently is not picked up.
                            if (line.Contains("\"" + cotInstrument.cotSymbol + "\",\"" + cotInstrument.cotExchange + "\""))
                            {
                                StringReader r = new StringReader(line);
                                Contract c = new Contract(r, cotInstrument);
                                report.Add(c);
                            }
                            lock (ctlProgress)
                            {
                                ctlProgress.Step();
                            }
                        }
                    }

                    // The copy is removed once read, so only the original file stays on disk.
                    if (File.Exists(tmpPath))
                        File.Delete(tmpPath);
                }

                // The parsed list is added to the shared COTData.Reports on a new thread, and Join
                // waits for it. The step is finished before the counter is set below.
                ThreadStart threadStart = delegate
                {
                    COTData.Reports.Add(new COTReport(cotInstrument, report));
                    Debug.WriteLine("End " + cotInstrument.cotSymbol + " - " + cotInstrument.cotFile + " on " + date);
                };
                Thread thread = new Thread(threadStart);

                thread.Start();
                thread.Join();

                if (frmCOT != null)
                {
                    ctlProgress.Finish();
                    // Marks the load as done. The waiter thread acts on this value once the loader
                    // thread is no longer alive.
                    cotFilesLoaded = 1;
                }

                data = null;

            });

            Thread waiterThread = new Thread((ThreadStart)delegate
            {
                // Polls once a second until the counter has left 0 and the loader thread has
                // ended.
                while(cotFilesLoaded==0 || loaderThread.IsAlive)
                {
                    Thread.Sleep(1000);
                }
                Debug.WriteLine("cotFilesLoaded = " + cotFilesLoaded);
                if(cotFilesLoaded==1)
                {
                    // Only a load that ends with the counter at 1 counts down the shared number of
                    // instruments still to load.
                    COTData.S_COT_INSTRUMENTS_TO_LOAD = COTData.S_COT_INSTRUMENTS_TO_LOAD - 1;
                    Debug.WriteLine("COT_INSTRUMENTS_TO_LOAD now " + COTData.S_COT_INSTRUMENTS_TO_LOAD);
                    // Used here only for the record count in the debug line below.
                    List<Contract> result = COTData.Reports.Where(i => i.CotInstrument.cotFile == instrument.IBKRSymbol).SelectMany(i => i.COTReportData).Where(p => p.date <= date).ToList();

                    // Any earlier timestamp for this vendor symbol is removed, so the Add below
                    // never meets an existing key.
                    if (COTData.TimestampsCOT.ContainsKey(instrument.VendorSymbol)) COTData.TimestampsCOT.Remove(instrument.VendorSymbol);

                    int latestDateTmp = 0;
                    COTData.TimestampsCOT.Add(instrument.VendorSymbol, date);
                    // Packs the date as yyyymmdd. For example, 6 Sep 2016 gives 2016*10000 + 9*100
                    // + 6 = 20160906, which lets LatestDate keep the newest date with a plain
                    // integer comparison.
                    latestDateTmp = (date.Year * 10000) + (date.Month * 100) + date.Day;

                    if (COTData.LatestDate < latestDateTmp) COTData.LatestDate = latestDateTmp;

                    Debug.WriteLine("Preload data key=" + COTData.COTCacheKey(instrument.VendorSymbol, date) + ", records loaded=" + result.Count);

                } 
                // Waits here until every instrument that is still counted has finished loading, so
                // the shared progress form stays up until then.
                while (COTData.S_COT_INSTRUMENTS_TO_LOAD > 0)
                {
                    Thread.Sleep(1000);
                }

                // Hiding the form also goes through RunSynchronized, like showing it did.
                new Core.AaThreadHelper().RunSynchronized(() =>
                {
                    if (frmCOT != null)
                    {
                        frmCOT.Hide();
                    }
                    
                });
            });

            loaderThread.Start();
            waiterThread.Start();
            
            if (waiterThread != null)
            {
                // The calling thread waits here until the waiter thread ends, which includes the
                // wait for all counted instruments.
                waiterThread.Join();

                if (cotFilesLoaded == 2) return null;

                if (COTData.TimestampsCOT.ContainsKey(instrument.VendorSymbol))
                {
                    // Reads from the shared COTData.Reports, so reports added by earlier loads for
                    // the same cotFile are included too, as long as they are dated up to date.
                    return COTData.Reports.Where(i => i.CotInstrument.cotFile == instrument.IBKRSymbol).SelectMany(i => i.COTReportData).Where(p => p.date <= date).ToList();
                }
                else
                {
                    return null;
                }
            } else {
                return null;
            }
        }

    }

    /// <summary>
    /// One weekly report row for one market. All, Old and Other hold counts, the *Percent fields
    /// hold shares of open interest, and the two Position fields hold concentration figures. Other
    /// and OtherPercent fall back to the Old rows when the All rows are empty.
    /// </summary>
    public class Contract
    {
        
        private string Identifier;
        public string name;
        public DateTime date;

        public Commitment All;
        public Commitment Old;
        public Commitment Other;

        public CommitmentPercent AllPercent;
        public CommitmentPercent OldPercent;
        public CommitmentPercent OtherPercent;

        private Position PositionsAll;
        private Position PositionsTraderOld;

        /// <summary>
        /// Reads a single line and splits it on plain commas, so every field index below holds only
        /// while no quoted field contains a comma. A shorter row makes an index throw.
        /// </summary>
        public Contract(StringReader r, CotInstrument cotInstrument)
        {
            // "CFTC_Contract_Market_Code"	    "CFTC_Market_Code"	"CFTC_Region_Code"	"CFTC_Commodity_Code"	
            // "Report_Date_as_MM_DD_YYYY"	    "YYYYMMDD"	        "Contract_Market_Name"		

            // "Contract_Units"	                "Currency"	        "Open_Interest_All"	"M_Money_Positions_Long_All"	
            // "M_Money_Positions_Short_All"	"M_Money_Positions_Spread_All"							

            // "Pct_of_OI_M_Money_Long_All"	    "Pct_of_OI_M_Money_Short_All"	        "Pct_of_OI_M_Money_Spread_All"		

            // "NonComm_Positions_Long_All_Old"	"NonComm_Positions_Short_All_Old"	"NonComm_Postions_Spread_All_Old"	
            // "Comm_Positions_Long_All_Old"	"Comm_Positions_Short_All_Old"		"Tot_Rept_Positions_Long_All_Old"	

            // "Tot_Rept_Positions_Short_Old"	"NonRept_Positions_Long_All_Old"	"NonRept_Positions_Short_All_Old"							

            // "Pct_of_OI_NonComm_Long_Old"	    "Pct_of_OI_NonComm_Short_Old"	    "Pct_of_OI_NonComm_Spread_All_Old"	
            // "Pct_of_OI_Comm_Long_All_Old"	"Pct_of_OI_Comm_Short_All_Old"	    "Pct_of_OI_Tot_Rept_Long_All_Old"	

            // "Pct_of_OI_Tot_Rept_Short_Old"	"Pct_of_OI_NonRept_Long_All_Old"	"Pct_of_OI_NonRept_Short_All_Old"							

            // "M_Money_Positions_Long_Old"	    "M_Money_Positions_Short_Old"	    "M_Money_Positions_Spread_Old"		

            // "Pct_of_OI_M_Money_Long_Old"	    "Pct_of_OI_M_Money_Short_Old"	    "Pct_of_OI_M_Money_Spread_Old"		

            // "Conc_Gross_LE_4_TDR_Long_All"	"Conc_Gross_LE_4_TDR_Short_All"	    "Conc_Gross_LE_8_TDR_Long_All"		
            // "Conc_Gross_LE_8_TDR_Short_All"	"Conc_Net_LE_4_TDR_Long_All"		"Conc_Net_LE_4_TDR_Short_All"						
            // "Conc_Net_LE_8_TDR_Long_All"	    "Conc_Net_LE_8_TDR_Short_All"		"Conc_Gross_LE_4_TDR_Long_Old"						
            // "Conc_Gross_LE_4_TDR_Short_Old"	"Conc_Gross_LE_8_TDR_Long_Old"	    "Conc_Gross_LE_8_TDR_Short_Old"							
            // "Conc_Net_LE_4_TDR_Long_Old"	    "Conc_Net_LE_4_TDR_Short_Old"		"Conc_Net_LE_8_TDR_Long_Old"						
            // "Conc_Net_LE_8_TDR_Short_Old"							

            // "CFTC_Contract_Market_Code_Quotes"	"CFTC_Market_Code_Quotes"	"CFTC_Region_Code_Quotes"	"CFTC_Commodity_Code_Quotes"	
            // "CFTC_SubGroup_Code"	                "FutOnly_or_Combined"	

            string[] data = r.ReadLine().Split(',');

            // Quotes are removed and the name is upper-cased.
            name = data[2].Replace("\"", "").ToUpper();
            // The date field is read as MM/DD/YY with 2000 added to the year. For example,
            // "09/06/16" becomes 6 Sep 2016.
            string[] dateStringParts = data[4].Split('/');

            date = new DateTime(2000 + Convert.ToInt32(dateStringParts[2]), Convert.ToInt32(dateStringParts[0]), Convert.ToInt32(dateStringParts[1]));
            Identifier = data[0];

            // Fields 7 to 14 become the non-commercial, commercial and reportable-total figures.
            // Field 3 is passed last as the open interest, from which Commitment derives the
            // non-reportable part.
            All = new Commitment(new string[] {
                data[7].Replace("\"", "").Replace(" ", ""),
                data[8].Replace("\"", "").Replace(" ", ""),
                data[9].Replace("\"", "").Replace(" ", ""),
                data[10].Replace("\"", "").Replace(" ", ""),
                data[11].Replace("\"", "").Replace(" ", ""),
                data[12].Replace("\"", "").Replace(" ", ""),
                data[13].Replace("\"", "").Replace(" ", ""),
                data[14].Replace("\"", "").Replace(" ", ""),
                data[3].Replace("\"", "").Replace(" ", "")
            });

            // Same layout as All, read from fields 35 to 42, with the same open interest field 3.
            Old = new Commitment(new string[] {
                data[35].Replace("\"", "").Replace(" ", ""),
                data[36].Replace("\"", "").Replace(" ", ""),
                data[37].Replace("\"", "").Replace(" ", ""),
                data[38].Replace("\"", "").Replace(" ", ""),
                data[39].Replace("\"", "").Replace(" ", ""),
                data[40].Replace("\"", "").Replace(" ", ""),
                data[41].Replace("\"", "").Replace(" ", ""),
                data[42].Replace("\"", "").Replace(" ", ""),
                data[3].Replace("\"", "").Replace(" ", "")
            });

            // Other is Old only when All has no open interest and Old has some; otherwise it is
            // All.
            Other = All.OI == 0 && Old.OI > 0 ? Old : All;

            // Fields 15 to 22 give the shares in the same order as the counts, without an open
            // interest field.
            AllPercent = new CommitmentPercent(new string[] {
                data[15].Replace("\"", "").Replace(" ", ""),
                data[16].Replace("\"", "").Replace(" ", ""),
                data[17].Replace("\"", "").Replace(" ", ""),
                data[18].Replace("\"", "").Replace(" ", ""),
                data[19].Replace("\"", "").Replace(" ", ""),
                data[20].Replace("\"", "").Replace(" ", ""),
                data[21].Replace("\"", "").Replace(" ", ""),
                data[22].Replace("\"", "").Replace(" ", "")
            });

            OldPercent = new CommitmentPercent(new string[] {
                data[43].Replace("\"", "").Replace(" ", ""),
                data[44].Replace("\"", "").Replace(" ", ""),
                data[45].Replace("\"", "").Replace(" ", ""),
                data[46].Replace("\"", "").Replace(" ", ""),
                data[47].Replace("\"", "").Replace(" ", ""),
                data[48].Replace("\"", "").Replace(" ", ""),
                data[49].Replace("\"", "").Replace(" ", ""),
                data[50].Replace("\"", "").Replace(" ", "")
            });

            // OtherPercent is OldPercent only when All's reportable net share is zero and Old's is
            // not.
            OtherPercent = AllPercent.ReportableTotal.Netto == 0 && OldPercent.ReportableTotal.Netto != 0 ? OldPercent : AllPercent;

            // Position reads the first, second, third, fourth, sixth and seventh entries of each
            // eight-field block, from fields 51 to 58 here.
            PositionsAll = new Position(new string[] {
                data[51].Replace("\"", "").Replace(" ", ""),
                data[52].Replace("\"", "").Replace(" ", ""),
                data[53].Replace("\"", "").Replace(" ", ""),
                data[54].Replace("\"", "").Replace(" ", ""),
                data[55].Replace("\"", "").Replace(" ", ""),
                data[56].Replace("\"", "").Replace(" ", ""),
                data[57].Replace("\"", "").Replace(" ", ""),
                data[58].Replace("\"", "").Replace(" ", "")
            });

            // The same block layout, read from fields 67 to 74.
            PositionsTraderOld = new Position(new string[] {
                data[67].Replace("\"", "").Replace(" ", ""),
                data[68].Replace("\"", "").Replace(" ", ""),
                data[69].Replace("\"", "").Replace(" ", ""),
                data[70].Replace("\"", "").Replace(" ", ""),
                data[71].Replace("\"", "").Replace(" ", ""),
                data[72].Replace("\"", "").Replace(" ", ""),
                data[73].Replace("\"", "").Replace(" ", ""),
                data[74].Replace("\"", "").Replace(" ", "")
            });
        }

        /// <summary>
        /// The report date plus three days; for a report dated 6 Sep 2016 this gives 9 Sep 2016.
        /// </summary>
        public DateTime PublishingDate
        {
            get
            {
                return date.AddDays(3f);
            }
        }

        /// <summary>
        /// Returns null for any other CotType, and callers such as Sum dereference the result
        /// directly.
        /// </summary>
        public Commitment GetCommitment(CotType cotType)
        {
            switch (cotType)
            {
                case CotType.All:
                    return All;
                case CotType.Old:
                    return Old;
                case CotType.Other:
                    return Other;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Like GetCommitment, this returns null for an unlisted CotType.
        /// </summary>
        public CommitmentPercent GetCommitmentPercent(CotType cotType)
        {
            switch (cotType)
            {
                case CotType.All:
                    return AllPercent;
                case CotType.Old:
                    return OldPercent;
                case CotType.Other:
                    return OtherPercent;
                default:
                    return null;
            }
        }
    }

    /// <summary>
    /// Shares of open interest in percent for the four trader groups. Only the reportable shares
    /// come from the row; the non-reportable shares are derived from them.
    /// </summary>
    public class CommitmentPercent
    {
        public OpenInterestPercent NonCommercial;
        public OpenInterestPercent Commercial;
        public OpenInterestPercent ReportableTotal;
        public OpenInterestPercent NonReportable;

        public CommitmentPercent(string[] s)
        {
            NonCommercial = new OpenInterestPercent(s[0], s[1], s[2]);
            Commercial = new OpenInterestPercent(s[3], s[4], s[5]);
            // The reportable total has no spread column, so "0" is passed in its place.
            ReportableTotal = new OpenInterestPercent(s[6], s[7], "0");
            // The rows give the reportable shares; the non-reportable ones are the rest of the open interest.
            NonReportable = new OpenInterestPercent((100 - ReportableTotal.Long).ToString(CultureInfo.InvariantCulture), (100 - ReportableTotal.Short).ToString(CultureInfo.InvariantCulture), "0");
        }

        /// <summary>
        /// Net share is long minus short. The default case returns 0 for an unlisted
        /// CommitmentType.
        /// </summary>
        public double GetNetto(CommitmentType commitmentType)
        {
            switch (commitmentType)
            {
                case CommitmentType.Specs:
                    return NonCommercial.Netto;
                case CommitmentType.Commercials:
                    return Commercial.Netto;
                case CommitmentType.Total:
                    return ReportableTotal.Netto;
                case CommitmentType.SmallTrader:
                    return NonReportable.Netto;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Maps CommitmentType to a trader group in the same way as GetNetto.
        /// </summary>
        public double GetShort(CommitmentType commitmentType)
        {
            switch (commitmentType)
            {
                case CommitmentType.Specs:
                    return NonCommercial.Short;
                case CommitmentType.Commercials:
                    return Commercial.Short;
                case CommitmentType.Total:
                    return ReportableTotal.Short;
                case CommitmentType.SmallTrader:
                    return NonReportable.Short;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Maps CommitmentType to a trader group in the same way as GetNetto.
        /// </summary>
        public double GetLong(CommitmentType commitmentType)
        {
            switch (commitmentType)
            {
                case CommitmentType.Specs:
                    return NonCommercial.Long;
                case CommitmentType.Commercials:
                    return Commercial.Long;
                case CommitmentType.Total:
                    return ReportableTotal.Long;
                case CommitmentType.SmallTrader:
                    return NonReportable.Long;
                default:
                    return 0;
            }
        }
    }

    /// <summary>
    /// Concentration shares for the four and the eight largest traders, each built with its long,
    /// short and spread shares.
    /// </summary>
    public class Position
    {
        public OpenInterestPercent FourBiggest;
        public OpenInterestPercent EightBiggest;

        public Position(string[] s)
        {
            // Takes entries 0, 1 and 5 for the four largest and entries 2, 3 and 6 for the eight
            // largest, in OpenInterestPercent's long, short and spread order.
            FourBiggest = new OpenInterestPercent(s[0], s[1], s[5]);
            EightBiggest = new OpenInterestPercent(s[2], s[3], s[6]);
        }
    }

    /// <summary>
    /// Three percentage figures parsed as doubles; Netto is long minus short and can be negative.
    /// </summary>
    public class OpenInterestPercent
    {
        public double Long;
        public double Short;
        public double Spread;

        public OpenInterestPercent(string a, string b, string c)
        {
            Long = ParseD(a);
            Short = ParseD(b);
            Spread = ParseD(c);
        }

        /// <summary>
        /// Invariant culture means a "." decimal point is expected whatever the machine's locale.
        /// Text that is not a number throws.
        /// </summary>
        private static double ParseD(string a)
        {
            return Convert.ToDouble(a, CultureInfo.InvariantCulture);
        }

        public double Netto
        {
            get
            {
                return Long - Short;
            }
        }
    }

    /// <summary>
    /// Counts for one row set. The non-reportable group is derived as open interest minus the
    /// reportable total, for long and for short separately.
    /// </summary>
    public class Commitment
    {
        public OpenInterest NonCommercial;
        public OpenInterest Commercial;
        public OpenInterest ReportableTotal;
        public OpenInterest NonReportable;
        public double OI;

        public Commitment(string[] s)
        {
            NonCommercial = new OpenInterest(s[0], s[1], s[2]);
            Commercial = new OpenInterest(s[3], s[4], s[5]);
            // The reportable total has no spread column; the empty string is turned into a spread
            // of 0 by OpenInterest.
            ReportableTotal = new OpenInterest(s[6], s[7], "");
            // For example, with an open interest of 1000 and reportable long and short of 900 and
            // 850, the non-reportable group gets long 100 and short 150.
            OI = Convert.ToDouble(s[8], CultureInfo.InvariantCulture);
            // The rows give the reportable positions; the non-reportable ones are the rest of the open interest.
            NonReportable = new OpenInterest(((int)OI - ReportableTotal.Long).ToString(CultureInfo.InvariantCulture), ((int)OI - ReportableTotal.Short).ToString(CultureInfo.InvariantCulture), "");
        }

        /// <summary>
        /// Returns long minus short for the chosen group, and 0 for an unlisted CommitmentType.
        /// </summary>
        public int GetNetto(CommitmentType commitmentType)
        {
            switch (commitmentType)
            {
                case CommitmentType.Specs:
                    return NonCommercial.Netto;
                case CommitmentType.Commercials:
                    return Commercial.Netto;
                case CommitmentType.Total:
                    return ReportableTotal.Netto;
                case CommitmentType.SmallTrader:
                    return NonReportable.Netto;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Like GetNetto, but without the sign.
        /// </summary>
        public int GetNettoAbs(CommitmentType commitmentType)
        {
            switch (commitmentType)
            {
                case CommitmentType.Specs:
                    return NonCommercial.NettoAbs;
                case CommitmentType.Commercials:
                    return Commercial.NettoAbs;
                case CommitmentType.Total:
                    return ReportableTotal.NettoAbs;
                case CommitmentType.SmallTrader:
                    return NonReportable.NettoAbs;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Maps CommitmentType to a trader group in the same way as GetNetto.
        /// </summary>
        public int GetShort(CommitmentType commitmentType)
        {
            switch (commitmentType)
            {
                case CommitmentType.Specs:
                    return NonCommercial.Short;
                case CommitmentType.Commercials:
                    return Commercial.Short;
                case CommitmentType.Total:
                    return ReportableTotal.Short;
                case CommitmentType.SmallTrader:
                    return NonReportable.Short;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Maps CommitmentType to a trader group in the same way as GetNetto.
        /// </summary>
        public int GetLong(CommitmentType commitmentType)
        {
            switch (commitmentType)
            {
                case CommitmentType.Specs:
                    return NonCommercial.Long;
                case CommitmentType.Commercials:
                    return Commercial.Long;
                case CommitmentType.Total:
                    return ReportableTotal.Long;
                case CommitmentType.SmallTrader:
                    return NonReportable.Long;
                default:
                    return 0;
            }
        }
    }

    /// <summary>
    /// Whole-number position counts for one trader group. The long and short texts must parse as
    /// integers, or the constructor throws.
    /// </summary>
    public class OpenInterest
    {
        public int Long;
        public int Short;
        public int Spreading;
        public int OI;

        public OpenInterest(string a, string b, string c)
        {
            Long = Convert.ToInt32(a, CultureInfo.InvariantCulture);
            Short = Convert.ToInt32(b, CultureInfo.InvariantCulture);
            
            // An empty spread text is taken as 0, because Convert.ToInt32 throws on an empty
            // string.
            if (c.Length == 0)
            {
                Spreading = 0;
            } else
            {
                Spreading = Convert.ToInt32(c, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// For example, long 40 and short 55 give -15.
        /// </summary>
        public int Netto
        {
            get
            {
                return Long - Short;
            }
        }

        /// <summary>
        /// For example, long 40 and short 55 give 15.
        /// </summary>
        public int NettoAbs
        {
            get
            {
                return Math.Abs(Long - Short);
            }
        }
    }

    /// <summary>
    /// Filled by RetrieveInstrument. cotSymbol and cotExchange are matched against file lines, and
    /// cotFile groups the loaded reports in COTData.Reports.
    /// </summary>
    public class CotInstrument
    {
        public string cotSymbol;
        public string cotExchange;
        public string cotFile;
    }
}
