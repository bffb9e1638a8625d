using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Xml;

namespace velroria.Historical.Client
{
    /// <summary>
    /// Request for corporate events. The Splits, Dividends and Earnings flags each add one query
    /// parameter when set.
    /// </summary>
    public class EventRequest : Request
    {
        //Fields
        private bool _splits;
        private bool _dividends;
        private bool _earnings;

        //ctor
        public EventRequest()
        {
        }

        //Properties
        /// <summary>
        /// The request to download data included splits.
        /// </summary>
        public bool Splits
        {
            get { return _splits; }
            set { _splits = value; }
        }

        /// <summary>
        /// The request to download data included Dividend.
        /// </summary>
        public bool Dividends
        {
            get { return _dividends; }
            set { _dividends = value; }
        }

        /// <summary>
        /// The request to download data included Earnings.
        /// </summary>
        public bool Earnings
        {
            get { return _earnings; }
            set { _earnings = value; }
        }

        //Routines to process responses from the server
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
                    if (!String.IsNullOrEmpty(line) && line.Trim().Length > 0)
                    {
                        // Only the first non-blank line can be a server error. A first line under
                        // 10 characters throws, and that line is logged and skipped.
                        if (checkError && line.Substring(0, 10).ToLower().Contains("error"))
                        {
                            if (Connection.TraceErrors) Trace.TraceError("Error returned by server: {0}", line);
                            // Rethrown unwrapped so the caller gets the server message.
                            throw new HistoricalServerException(line.Trim());
                        }
                        else checkError = false;

                        var record = new Event(line);

                        //Check Date range at local pc time, if outside of required range then ignore, otherwise add to return data
                        //NOTE: this fix caters for when records are returned with an extra day at the end (which falls outside of the requested range)
                        //and for when records are returned outside of start-end dates.
                        if (record.Date >= _start && record.Date <= _end)
                        {
                            dataRecords.Add(record);
                        }
                        else
                        {
                            if (Connection.TraceWarnings) Trace.TraceWarning("Record outside request bounds: {0}", line);
                        }
                    }
                }
                catch (HistoricalServerException ex) { throw ex; }
                catch (Exception ex)
                {
                    if (Connection.TraceErrors) Trace.TraceError("Error creating historical data record: {0}\n- Line: {1}",
                        ex.Message, String.IsNullOrEmpty(line) ? "NULL" : line);
                }
            }

            return dataRecords;
        }

        private List<IRecord> GetXmlResponse(string url)
        {
            var xdoc = new XmlDocument();
            xdoc.XmlResolver = null;
            xdoc.LoadXml(GetWebResponse(url));

            var dataNode = xdoc.SelectSingleNode("//data");
            // Null when the response has no data element.
            List<IRecord> dataRecords = null;
            if (dataNode != null)
            {
                dataRecords = new List<IRecord>();

                foreach (XmlNode childNode in dataNode.ChildNodes)
                {
                    string dataType = childNode.Name.ToLower();
                    // The Server always gives us these names lower case, so name == dataType will work in most cases
                    if (dataType == "event")
                    {
                        try
                        {
                            // XML events are not filtered by date, unlike the CSV path.
                            var record = new Event((XmlElement)childNode);
                            dataRecords.Add(record);
                        }
                        catch (Exception ex)
                        {
                            if (Connection.TraceErrors) Trace.TraceError("Error creating historical data record: {0}\n- Xml: {1}",
                                ex.Message, childNode.OuterXml);
                        }
                    }
                }
            }

            return dataRecords;
        }

        private List<IRecord> GetBinResponse(string url)
        {
            // Always null.
            return null;
        }

        protected override string GetQueryString()
        {
            string url;
            try
            {
                url = ValidateParameters(_server);
            }
            catch
            {
                // A failed build gives an empty query string.
                url = string.Empty;
            }
            return url;
        }

        protected override string ValidateParameters(string server)
        {
            server = ResolveServer(server, "historical", "queryevents.ashx");
            var url = base.ValidateParameters(server);
            // The flags are appended only when the base produced a URL, so an empty URL stays
            // empty.
            if (_splits && !string.IsNullOrEmpty(url))
            {
                url += "&splits=true";
            }
            if (_dividends && !string.IsNullOrEmpty(url))
            {
                url += "&dividends=true";
            }
            if (_earnings && !string.IsNullOrEmpty(url))
            {
                url += "&earnings=true";
            }
            // Replaced after the flags are added, and affects only the symbol parameter.
            url = url.Replace("&symbol=", "&symbols=");
            return url;
        }

        public override List<IRecord> GetResponse()
        {
            List<IRecord> data = null;
            try
            {
                string url = ValidateParameters(_server);
                // Changing culture information may affect the server's ability to parse data, so we temporarily set it to en-US
                if (Connection.TraceInfo) Trace.TraceInformation("Executing historical data query...\n- Query: {0}", url);
                CultureInfo prevCulture;
                try
                {
                    prevCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
                    // Parse under en-US regardless of the caller's culture. The culture is
                    // restored even when a fetch or parse throws.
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
                    System.Threading.Thread.CurrentThread.CurrentCulture = prevCulture;
                }
                catch (Exception ex)
                {
                    throw new Exception("Error restoring culture info to '" + prevCulture.Name + "' in current thread", ex);
                }
                }
            }
            catch (HistoricalServerException ex)
            {
                // Server errors pass through as they are, and every other failure is wrapped with
                // its cause kept.
                throw ex;
            }
            catch (Exception ex)
            {
                throw new Exception("Error retrieving response from the server", ex);
            }
            return data;
        }

        protected override void ProcessAsyncResponse(byte[] buf, int size)
        {
            if (buf != null)
            {
                bool checkError = true;
                // The buffer is decoded as ASCII, so non-ASCII bytes become '?'.
                string res = System.Text.Encoding.ASCII.GetString(buf, 0, size);
                foreach (var line in res.Split('\n'))
                {
                    try
                    {
                        if (!String.IsNullOrEmpty(line) && line.Trim().Length > 0)
                        {
                            if (checkError && line.Substring(0, 10).ToLower().Contains("error"))
                            {
                                if (Connection.TraceErrors) Trace.TraceError("Error returned by server: {0}", line);

                                // The error is reported through the status, and the rest of this
                                // buffer is dropped.
                                SetErrorStatus(line.Trim());
                                return;
                            }
                            else checkError = false;

                            var record = new Event(line);

                            //Check Date range, if outside of required range then ignore, otherwise add to return data (NOTE: this fix caters for when
                            //records are returned with an extra day at the end, which falls outside of the requested range).
                            if (record.Date >= _start && record.Date <= _end)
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
                        if (Connection.TraceErrors) Trace.TraceError("Error creating historical data record: {0}\n- Line: {1}",
                            ex.Message, String.IsNullOrEmpty(line) ? "NULL" : line);
                    }
                }
            }
            else
            {
                //the expected termination signal is a null buffer
                ProcessNewRecord(null);
                // A null buffer ends the stream. A canceled or error status is kept.
                if (Status != RequestStatus.Canceled && Status != RequestStatus.Error)
                {
                    SetStatus(RequestStatus.Successful);
                }
            }
        }
    }
}
