namespace ValbeZa.Helper.Email;

using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;

using ValbeZa.Plugins;

public sealed class AggregatedEmailAdvSender : IEmailAdvSender, IInitable, IDisposable
{
    private readonly ICore _core;

    /// <summary>
    /// A set, so an entry equal to one already waiting (same id, subject and body) is dropped
    /// rather than sent twice.
    /// </summary>
    private readonly HashSet<EmailEntry> _group = new();

    private TimeSpan _groupTimeout = TimeSpan.FromMinutes(5);
    private Timer? _groupTimer;

    public TimeSpan GroupTimeout
    {
        get => _groupTimeout;
        set => _groupTimeout = value;
    }

    private string? _aggregatedEmailSubject;

    public string? AggregatedEmailSubject
    {
        get => _aggregatedEmailSubject;
        set => _aggregatedEmailSubject = value;
    }

    private string? _emailAddress;

    public string? EmailAddress
    {
        get => _emailAddress;
        set => _emailAddress = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public AggregatedEmailAdvSender(ICore core)
    {
        // Core
        _core = core;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Init()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void EnqueueEmail(string subject, string body)
    {
        // A fresh id per call keeps two identical subject/body pairs distinct in the set.
        EnqueueEmail(Guid.NewGuid().ToString("N"), subject, body);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void EnqueueEmail(string emailId, string subject, string body)
    {
        // Add the Group item.
        lock (_group)
        {
            _group.Add(new EmailEntry(emailId, subject, body));
        }

        // Reset the Timer, adding a GroupTimeout to the current time.
        ResetTimer();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Dispose()
    {
        // Stop the Timer, Immediately Dispatch the Group Email and Dispose the timer object.
        ResetTimer(initialization: true);
        // Sends whatever is still waiting on the disposing thread.
        ExecTimer(state: null);
        _groupTimer?.Dispose();
    }

    private void ResetTimer(bool initialization = false)
    {
        if (initialization)
        {
            // Set the GroupTimeout to a safe value.
            _groupTimeout = TimeSpan.FromMilliseconds(1);

            // Stop the Timer
            StopTimer();

            // Exit - no need to do anything else.
            return;
        }
        
        // The same value is used as due time and period; ExecTimer stops the timer on entry so the
        // period does not keep firing after a send.
        TimeSpan timeSpan = GroupTimeout;
        
        if (_groupTimer == null)
        {
            // Create the Timer itself
            _groupTimer = new Timer(ExecTimer, null, timeSpan, timeSpan);
        }
        else
        {
            // Reset the Timer, adding timespan time to current time (which is the call time here).
            _groupTimer.Change(timeSpan, timeSpan);
        }
    }

    private void StopTimer()
    {
        _groupTimer?.Change(Timeout.Infinite, Timeout.Infinite);
    }

    private void ExecTimer(object? state)
    {
        // Stop the timer in all cases.
        StopTimer();

        // Copying and clearing under the lock lets new entries be enqueued while the send runs
        // outside it.
        List<EmailEntry> threadSafeGroup;

        lock (_group)
        {
            // If timer called back and group is empty already, we don't need to send/do anything.
            if (_group.Count == 0)
            {
                // Nothing waiting, so no empty message goes out.
                return;
            }

            // Copy Group reference to a list, as if we don't do that, if we send in I.E. an IEnumerable`1, we can run into thread-safety concurrency issues.
            threadSafeGroup = new List<EmailEntry>(_group);
        
            // Clear the group, now that we have save a copy in our list.
            _group.Clear();
        }

        try
        {
            SendEmailForGroup(threadSafeGroup);
        }
        catch (Exception exc)
        {
            // Failures are logged and not rethrown, because an exception escaping a timer callback
            // would tear down the process; the copied entries are not re-queued.
            ReportException(exc);
        }
    }

    private void SendEmailForGroup(List<EmailEntry> list)
    {
        (string? Subject, string Body) email = ComposeSuccessMessagesGroup(list);

        // Send the email
        _core.EmailSender.SendEmail(email.Subject, email.Body, new[] { EmailAddress });
    }

    /// <summary>
    /// The list comes from a HashSet copy, so entry order is not guaranteed to match enqueue order.
    /// </summary>
    private (string? Subject, string Body) ComposeSuccessMessagesGroup(List<EmailEntry> list)
    {
        string? str = NoSameSubject(list, out var isCustomSubject);

        return (str, ComposeMailBody(list, isCustomSubject));
    }

    /// <summary>
    /// Returns the shared subject when all entries agree, else AggregatedEmailSubject, which may be
    /// null. isCustomSubject stays true for a single entry or all-equal subjects.
    /// </summary>
    private string? NoSameSubject(IEnumerable<EmailEntry> list, out bool isCustomSubject)
    {
        string? subject = null;
        isCustomSubject = true;

        foreach (EmailEntry entry in list)
        {
            if (subject == null)
            {
                // The first entry's subject is taken as the candidate; any later subject that
                // differs switches to the summary subject.
                subject = entry.Subject;
            }
            else if (subject != entry.Subject)
            {
                isCustomSubject = false;
                return AggregatedEmailSubject;
            }
        }

        return subject;
    }

    /// <summary>
    /// Subjects are written into the body only when the mail subject is the summary one. Example:
    /// two entries give body1, a blank line, a dashed separator, then body2.
    /// </summary>
    private string ComposeMailBody(IReadOnlyList<EmailEntry> list, bool isCustomSubject)
    {
        StringBuilder strMail = new();

        for (int i = 0; i < list.Count; i++)
        {
            EmailEntry key = list[i];

            if (i != 0)
            {
                strMail.AppendLine();
                strMail.AppendLine("---------------------------------------------------------------");
            }

            if (!isCustomSubject)
            {
                strMail.AppendLine(key.Subject);
            }

            strMail.AppendLine(key.Body);
        }

        return strMail.ToString();
    }

    private void ReportException(Exception exc)
    {
        System.Diagnostics.Trace.TraceError($"{exc}");
    }

    private sealed class EmailEntry
    {
        private readonly string _emailId;
        private readonly string _subject;
        private readonly string _body;

        public EmailEntry(string emailId, string subject, string body)
        {
            _emailId = emailId;
            _subject = subject;
            _body = body;
        }

        public string Subject => _subject;

        public string Body => _body;

        public override bool Equals(object? obj)
        {
            return obj is EmailEntry other
                && _emailId == other._emailId
                && _subject == other._subject
                && _body == other._body;
        }

        /// <summary>
        /// Combines the same three fields Equals compares, so equal entries hash equally; unchecked
        /// lets the multiply wrap.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = _emailId?.GetHashCode() ?? 0;
                hash = (hash * 397) ^ (_subject?.GetHashCode() ?? 0);
                hash = (hash * 397) ^ (_body?.GetHashCode() ?? 0);
                return hash;
            }
        }
    }
}
