/*
 * Fetches the latest intraday records from the querylatestminutes.ashx endpoint, either
 * synchronously through GetResponse or chunk by chunk through ProcessAsyncResponse. GetResponse
 * builds the URL with ValidateParameters, switches the thread culture to en-US, picks the CSV or
 * XML parser by _downloadFormat and then restores the culture. Every path turns each line or
 * element into an IntradayRecord and shifts its Timestamp back one hour when
 * AdjustSymbolTimestamps accepts the symbol. Only the async path filters records against _start
 * and _end; the synchronous parsers keep every record that parses.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Xml;

namespace velroria.Historical.Client
{
    public class LatestMinutesRequest : Request
    {
        /// <summary>
        /// Sent as the interval query parameter only when greater than 1; values of 0, 1 or below
        /// leave it off the URL.
        /// </summary>
        protected short _interval;
        /// <summary>
        /// When true, &amp;formt=true is added to the query; false adds nothing.
        /// </summary>
        protected bool _formT;

        #region "Properties"
        public short Interval
        {
            get { return _interval; }
            set { _interval = value; }
        }

        public bool FormT
        {
            get { return _formT; }
            set { _formT = value; }
        }
        #endregion  // "Properties"

        #region "Routines to process responses from the server"
        /// <summary>
        /// Only the first non-blank line is tested for a server error; after it passes, checkError
        /// stays false, so a later row containing "error" is parsed as data.
        /// </summary>
        protected List<IRecord> GetCsvResponse(string url)
        {
            string res = GetWebResponse(url);

            List<IRecord> dataRecords = new List<IRecord>();

            // Bad request returns text error string from server starting with "ERROR:" in the 1st line
            bool checkError = true;
            foreach (var line in res.Split('\n'))
            {
                try
                {
                    // Blank and whitespace-only lines, such as the empty piece left after a
                    // trailing newline, are skipped.
                    if (!String.IsNullOrEmpty(line) && line.Trim().Length > 0)
                    {
                        // A first line shorter than 10 characters throws here, is traced by the
                        // general catch and skipped, and checkError stays true so the next
                        // non-blank line is tested instead.
                        if (checkError && line.Substring(0, 10).ToLower().Contains("error"))
                        {
                            if (Connection.TraceErrors) Trace.TraceError("Error returned by server: {0}", line);
                            // Thrown rather than logged so the dedicated catch below rethrows it
                            // and GetResponse passes it up without wrapping.
                            throw new HistoricalServerException(line.Trim());
                        }
                        else checkError = false;

                        var record = new IntradayRecord(line);
                        // Example: a record stamped 10:30 for an accepted symbol is stored as
                        // 09:30; here every timestamp is eligible, including midnight ones.
                        if (AdjustSymbolTimestamps(record.Symbol))
                        {
                            record.Timestamp = record.Timestamp.AddHours(-1);
                        }
                        dataRecords.Add(record);
                    }
                }
                catch (HistoricalServerException ex) { throw ex; }
                catch (Exception ex)
                {
                    // Any other failure drops only this line, so one malformed row does not abort
                    // the whole response.
                    if (Connection.TraceErrors) Trace.TraceError("Error creating historical data record: {0}\n- Line: {1}",
                        ex.Message, String.IsNullOrEmpty(line) ? "NULL" : line);
                }
            }
            return dataRecords;
        }

        /// <summary>
        /// Returns null rather than an empty list when the document has no data element; otherwise
        /// only children whose lower-cased name is minute are read.
        /// </summary>
        protected List<IRecord> GetXmlResponse(string url)
        {
            var xdoc = new XmlDocument();
            // With no resolver, external resources referenced by the returned XML are not fetched
            // while loading.
            xdoc.XmlResolver = null;
            xdoc.LoadXml(GetWebResponse(url));

            var dataNode = xdoc.SelectSingleNode("//data");
            List<IRecord> dataRecords = null;
            if (dataNode != null)
            {
                dataRecords = new List<IRecord>();

                foreach (XmlNode childNode in dataNode.ChildNodes)
                {
                    string dataType = childNode.Name.ToLower();
                    // The Server always gives us these names lower case, so name == dataType will work in most cases
                    if (dataType == "minute")
                    {
                        try
                        {

                            var record = new IntradayRecord((XmlElement)childNode);

                            if (AdjustSymbolTimestamps(record.Symbol))
                            {
                                record.Timestamp = record.Timestamp.AddHours(-1);
                            }
                            dataRecords.Add(record);
                        }
                        catch (Exception ex)
                        {
                            // A bad element is traced with its full XML and skipped, leaving the
                            // records already collected intact.
                            if (Connection.TraceErrors) Trace.TraceError("Error creating historical data record: {0}\n- Xml: {1}",
                                ex.Message, childNode.OuterXml);
                        }
                    }
                }
            }
            return dataRecords;
        }
        #endregion "Routines to process responses from the server"

        /// <summary>
        /// Any exception thrown while building the query is swallowed, so callers get an empty
        /// string instead of an error.
        /// </summary>
        protected override string GetQueryString()
        {
            string url;
            try
            {
                url = ValidateParameters(_server);
            }
            catch
            {
                url = string.Empty;
            }
            return url;
        }

        protected override string ValidateParameters(string server)
        {
            server = ResolveServer(server, "historical", "querylatestminutes.ashx");
            // Forcing _start to DateTime.MinValue before the base builds the URL means the async
            // lower-bound check never rejects a record; _end keeps whatever was set.
            _start = DateTime.MinValue;
            var url = base.ValidateParameters(server);
            // Renames &symbol= to &symbols=; an occurrence without a leading ampersand is left as
            // it is.
            url = url.Replace("&symbol=", "&symbols=");
            // Example: Interval 5 appends &interval=5, Interval 1 appends nothing; the empty check
            // keeps parameters off a query that came back empty.
            if (_interval > 1 && !String.IsNullOrEmpty(url))
            {
                url = url + "&interval=" + _interval.ToString();
            }
            if (_formT && !string.IsNullOrEmpty(url))
            {
                url += "&formt=true";
            }
            return url;
        }

        /// <summary>
        /// Returns null for formats other than Csv and Xml, and null from the XML path when no data
        /// element exists.
        /// </summary>
        public override List<IRecord> GetResponse()
        {
            List<IRecord> data = null;
            try
            {
                string url = ValidateParameters(_server);
        
                // Changing culture information may affect the server's ability to parse data, so we temporarily set it to en-US
                if (Connection.TraceInfo) Trace.TraceInformation("Executing historical data query...\n- Query: {0}", url);
                CultureInfo prevCulture;
                // The culture changes only after the URL is built, so ValidateParameters runs
                // under the caller's culture.
                try
                {
                    prevCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
                    System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                }
                catch (Exception ex)
                {
                    throw new Exception("Error setting culture info to 'en-US' in current thread", ex);
                }

                try
                {
                switch (_downloadFormat)
                {
                    case DownloadFormat.Csv:
                        data = GetCsvResponse(url);
                        break;
                    case DownloadFormat.Xml:
                        data = GetXmlResponse(url);
                        break;
                    default:
                        data = null;
                        break;
                }
                }
                finally
                {
                // Restore culture information after response is retrieved from the server
                try
                {
                    // The culture is restored whether the fetch and parse succeed or throw.
                    System.Threading.Thread.CurrentThread.CurrentCulture = prevCulture;
                }
                catch (Exception ex)
                {
                    // An exception thrown here replaces any exception already leaving the try
                    // block, and the outer catch then wraps it.
                    throw new Exception("Error restoring culture info to '" + prevCulture.Name + "' in current thread", ex);
                }
                }
            }
            catch (HistoricalServerException ex) { throw ex; }
            catch (Exception ex)
            {
                // Everything except HistoricalServerException is wrapped with the original as
                // InnerException, so callers can tell server-reported errors from other failures.
                throw new Exception("Error retrieving response from the server", ex);
            }
            return data;
        }

        /// <summary>
        /// Each non-null buffer is parsed on its own with checkError reset, so the first non-blank
        /// line of every chunk is tested; a server error sets the error status and abandons the
        /// rest of that chunk.
        /// </summary>
        protected override void ProcessAsyncResponse(byte[] buf, int size)
        {
            if(buf!=null)
            {
                bool checkError = true;
                // Only the first size bytes are decoded; bytes outside 7-bit ASCII become question
                // marks.
                string res = Encoding.ASCII.GetString(buf, 0, size);
                foreach (var line in res.Split('\n'))
                {
                    try
                    {
                        if (!String.IsNullOrEmpty(line) && line.Trim().Length > 0)
                        {
                            if (checkError && line.Substring(0, 10).ToLower().Contains("error"))
                            {
                                if (Connection.TraceErrors) Trace.TraceError("Error returned by server: {0}", line);
                                SetErrorStatus(line.Trim());
                                return;
                            }
                            else checkError = false;

                            var record = new IntradayRecord(line);

                            if(AdjustSymbolTimestamps(record.Symbol))
                            {
                                record.Timestamp = record.Timestamp.AddHours(-1);
                            }
                            // With _start at MinValue, only _end can exclude a record here, and an
                            // excluded record is traced instead of delivered.
                            if (record.Timestamp >= _start && record.Timestamp <= _end)
                            {
                                ProcessNewRecord(record);
                            }
                            else
                            {
                                if (Connection.TraceWarnings) Trace.TraceWarning("Record outside request bounds: {0}", line);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure to build a record loses only that line; the loop carries on
                        // with the next one.
                        if (Connection.TraceErrors) Trace.TraceError("Error creating historical data record: {0}\n- Line: {1}",
                            ex.Message, String.IsNullOrEmpty(line) ? "NULL" : line);
                    }
                }
            }
            else
            {
                //the expected termination signal is a null buffer
                ProcessNewRecord(null);
                // Success is set only when neither cancellation nor an earlier chunk's error
                // status is in place, so those states are never overwritten at completion.
                if (Status != RequestStatus.Canceled && Status != RequestStatus.Error)
                {
                    SetStatus(RequestStatus.Successful);
                }
            }
        }
    }
}
