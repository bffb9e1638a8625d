using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Xml;

namespace velroria.Historical.Client
{
    /// <summary>
    /// Base for date-range queries. Subclasses change the endpoint and then call this
    /// ValidateParameters, which resolves the server again with its own page name.
    /// </summary>
    public abstract class DateRangeRequest : Request
    {
        #region  ctor
        public DateRangeRequest()
        {
        }
        #endregion // ctor

        #region "Routines to process responses from the server"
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
                        // The error check covers only the first non-blank line. A first line under
                        // 10 characters throws here and is logged and skipped instead of reported.
                        if (checkError && line.Substring(0, 10).ToLower().Contains("error"))
                        {
                            if (Connection.TraceErrors) Trace.TraceError("Error returned by server: {0}", line);
                            // Escapes the generic catch below so the caller sees the server's
                            // message.
                            throw new HistoricalServerException(line.Trim());
                        }
                        checkError = false;

                        var record = new DateRange(line);
                        // Values with zero hours and minutes on both ends are taken as pure dates
                        // and are never shifted, so a date cannot roll back into the previous day.
                        if (record.Start.Hour != 0 || record.Start.Minute != 0 || record.End.Hour != 0 || record.End.Minute != 0)
                        {
                            //Adjust dates if needed
                            if (AdjustSymbolTimestamps(record.Symbol))
                            {
                                // Both ends move back one hour together, so the length of the
                                // range stays the same.
                                record.Start = record.Start.AddHours(-1);
                                record.End = record.End.AddHours(-1);
                            }
                        }
                        //Check Start-End date range at local pc time, if outside of required range then ignore, otherwise add to return data
                        //NOTE: this fix caters for when records are returned with an extra day at the end (which falls outside of the requested range)
                        //and for when records are returned outside of start-end dates.
                        if (record.Start >= _start && record.End <= _end)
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
            // Stays null when no data element exists, unlike the CSV path, which always returns a
            // list.
            List<IRecord> dataRecords = null;
            if (dataNode != null)
            {
                dataRecords = new List<IRecord>();

                foreach (XmlNode childNode in dataNode.ChildNodes)
                {
                    string dataType = childNode.Name.ToLower();
                    // The Server always gives us these names lower case, so name == dataType will work in most cases
                    if (dataType == "daterange")
                    {
                        try
                        {
                            // Unlike the CSV path, XML records are not checked against the request
                            // bounds.
                            var record = new DateRange((XmlElement)childNode);

                            if (record.Start.Hour != 0 || record.Start.Minute != 0 || record.End.Hour != 0 || record.End.Minute != 0)
                            {
                                //Adjust dates if needed
                                if (AdjustSymbolTimestamps(record.Symbol))
                                {
                                    record.Start = record.Start.AddHours(-1);
                                    record.End = record.End.AddHours(-1);
                                }
                            }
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
        #endregion "Routines to process responses from the server"

        protected override string GetQueryString()
        {
            string url;
            try
            {
                url = ValidateParameters(_server);
            }
            catch
            {
                // A query that fails to build turns into an empty string.
                url = string.Empty;
            }
            return url;
        }

        protected override string ValidateParameters(string server)
        {
            server = ResolveServer(server, "historical", "querydaterange.ashx");
            // The bounds are reset to their widest on every call, so the range filters always pass
            // for queries built through this method.
            _start = DateTime.MinValue;
            _end = DateTime.MaxValue;
            var url = base.ValidateParameters(server);
            // The endpoint expects the plural symbols parameter.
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
                    // Switch to en-US so server dates and numbers parse the same way regardless of
                    // the caller's culture. The previous culture is restored even on an exception.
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
                // Server-reported errors keep their own type, and all other failures are wrapped
                // below.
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
            if(buf!=null)
            {
                bool checkError = true;

                // The buffer is decoded as ASCII, so non-ASCII bytes turn into '?'.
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

                                // The error is reported through the request status, and the rest
                                // of this buffer is ignored.
                                SetErrorStatus(line.Trim());
                                return;
                            }
                            checkError = false;

                            var record = new DateRange(line);
                            // Pure dates with zero hours and minutes on both ends skip the
                            // one-hour shift.
                            if (record.Start.Hour != 0 || record.Start.Minute != 0 || record.End.Hour != 0 || record.End.Minute != 0)
                            {
                                //Adjust dates if needed
                                if (AdjustSymbolTimestamps(record.Symbol))
                                {
                                    record.Start = record.Start.AddHours(-1);
                                    record.End = record.End.AddHours(-1);
                                }
                            }
                            //Check Start-End date range at local pc time, if outside of required range then ignore, otherwise add to return data
                            //NOTE: this fix caters for when records are returned with an extra day at the end (which falls outside of the requested range)
                            //and for when records are returned outside of start-end dates.
                            if (record.Start >= _start && record.End <= _end)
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
                // A null buffer marks the end of the stream. A canceled or failed status is not
                // overwritten.
                if (Status != RequestStatus.Canceled && Status != RequestStatus.Error)
                {
                    SetStatus(RequestStatus.Successful);
                }
            }
        }
    }
}
