using System;
using System.Collections.Generic;
using System.Linq;

namespace MdsApi
{
    /// <summary>The id of a rule of a datafeed request or response; written as the rule item's field id.</summary>
    public enum RuleID
    {
        ObjectType = 0x3F001,
        FeatureList,
        OperationID,
        ErrorParameters,
        ConstID,
        ItemType,
        Symbol,
        PeriodType,
        PeriodInterval,
        MaximumHistoricalDepth,
        From,
        Attribute,
        MinimumPriceIncrement,
        ErrorCode,
        ErrorDescription,
    }

    /// <summary>The kind of object a datafeed request asks for or a response carries.</summary>
    public enum ObjectType
    {
        Undefined = 0,
        Error,
        SymbolInformation,
        ContinuedBar,
        ContinuedTrade,
        Quote,
    }

    public enum ApplicationContext
    {
        RealTime = 0,
        Delayed,
        EndOfDay,
    }

    /// <summary>The type in which a rule's parameter is sent.</summary>
    public enum ParameterType
    {
        Int32 = 0,
        UInt32,
        String,
        DateTimeStruct,
    }

    public enum DatafeedInstrumentType
    {
        Trade = 1,
        Quote,
        Index,
        Future,
        Option,
        Forex,
    }

    public enum ObjectAttribute
    {
        Sync = 1,
        TimeSign,
    }

    /// <summary>One rule of a datafeed message: its id and its value, kept as a message item.</summary>
    public class Rule
    {
        internal readonly IMessageItem Item;

        internal Rule(IMessageItem item)
        {
            Item = item;
        }

        protected Rule(RuleID id, int value) : this(new MessageItem((FID)id, value)) { }
        protected Rule(RuleID id, long value) : this(new MessageItem((FID)id, value)) { }
        protected Rule(RuleID id, string value) : this(new MessageItem((FID)id, value)) { }
        protected Rule(RuleID id, DateTimeStruct value) : this(new MessageItem((FID)id, value)) { }
        protected Rule(RuleID id, double value) : this(new MessageItem((FID)id, value)) { }

        public RuleID ID => (RuleID)Item.Id;
        public int Value => Item.AsInteger();
    }

    /// <summary>A rule holding a list of strings, read 1-based.</summary>
    public class ItemListRule : Rule
    {
        private const char Separator = '\u001F';

        internal ItemListRule(IMessageItem item) : base(item) { }

        public ItemListRule(RuleID id, IEnumerable<string> values) : base(id, string.Join(Separator.ToString(), values)) { }

        private string[] Values => string.IsNullOrEmpty(Item.AsString()) ? new string[0] : Item.AsString().Split(Separator);

        public int Count => Values.Length;

        public string GetStringValue(int index) => index >= 1 && index <= Count ? Values[index - 1] : null;
    }

    /// <summary>The error of a response: its code and description.</summary>
    public class ErrorRule
    {
        public ErrorRule(int code, string description)
        {
            Code = code;
            Description = description;
        }

        public int Code { get; }
        public string Description { get; }
    }

    /// <summary>The tick type of a symbol information response.</summary>
    public class TickTypeRule
    {
        private readonly double _minimumPriceIncrement;

        public TickTypeRule(double minimumPriceIncrement)
        {
            _minimumPriceIncrement = minimumPriceIncrement;
        }

        public double GetMinimumPriceIncrement() => _minimumPriceIncrement;
    }

    /// <summary>The rules of a message, in the order they were made.</summary>
    public class RuleList : List<Rule>
    {
        /// <summary>Removes every rule equal to the given one; null removes the empty places a request left.</summary>
        public void RemoveRule(Rule rule)
        {
            RemoveAll(r => Equals(r, rule));
        }
    }

    public abstract partial class IMessage
    {
        private static int _lastMessageId;

        public RuleList Rules { get; } = new RuleList();

        /// <summary>The message type, as the Header folder's MessageType item holds it (0 when there is none).</summary>
        public int Type
        {
            get
            {
                IMessageItem item = FindItem(GetFolder(MessageFolderName.Header), FID.MessageType);
                return item == null ? 0 : item.AsInteger();
            }
        }

        /// <summary>The id of this message, written in its header as the request id.</summary>
        public int MessageID
        {
            get
            {
                IMessageItem item = FindItem(GetFolder(MessageFolderName.Header), FID.RequestID);
                return item == null ? 0 : item.AsInteger();
            }
        }

        private static IMessageItem FindItem(IMessageFolder folder, FID id)
        {
            if (folder == null)
                return null;
            IMessageItemIterator items = folder.GetItems();
            while (items.Fetch())
                if (items.Value.Id == id)
                    return items.Value;
            return null;
        }

        /// <summary>Makes the message: its header (type, a new message id and the object type) and its rules.</summary>
        public void MakeMessage(MessageType type, ObjectType objectType, Rule[] rules)
        {
            IMessageFolder header = GetFolder(MessageFolderName.Header) ?? CreateFolder(MessageFolderName.Header);
            header.AddItem(new MessageItem(FID.MessageType, (int)type));
            header.AddItem(new MessageItem(FID.RequestID, System.Threading.Interlocked.Increment(ref _lastMessageId)));
            Rules.Add(new Rule(new MessageItem((FID)RuleID.ObjectType, (int)objectType)));
            Rules.AddRange(rules);
        }

        /// <summary>Takes the rules of a received message from its Rules folder.</summary>
        internal void ReadRules()
        {
            IMessageFolder folder = GetFolder(MessageFolderName.Rules);
            if (folder == null)
                return;
            IMessageItemIterator items = folder.GetItems();
            while (items.Fetch())
                Rules.Add((RuleID)items.Value.Id == RuleID.ErrorParameters ? new ItemListRule(items.Value) : new Rule(items.Value));
        }

        /// <summary>Writes the rules into the Rules folder before the message is sent.</summary>
        internal void WriteRules()
        {
            if (Rules.Count == 0 || GetFolder(MessageFolderName.Rules) != null)
                return;
            IMessageFolder folder = CreateFolder(MessageFolderName.Rules);
            foreach (Rule rule in Rules.Where(r => r != null))
                folder.AddItem(rule.Item);
        }

        public Rule GetRule(RuleID id) => Rules.FirstOrDefault(r => r != null && r.ID == id);

        public int GetSInt32Rule(RuleID id)
        {
            Rule rule = GetRule(id);
            return rule == null ? Undef.APIUndefInt : rule.Item.AsInteger();
        }

        public string GetStringRule(RuleID id) => GetRule(id)?.Item.AsString();

        public ErrorRule GetErrorRule() => new ErrorRule(GetSInt32Rule(RuleID.ErrorCode), GetStringRule(RuleID.ErrorDescription));

        public MdsApiHelper.ConstIDRule GetConstIDRule()
        {
            Rule rule = GetRule(RuleID.ConstID);
            return new MdsApiHelper.ConstIDRule(rule == null ? Undef.APIUndefInt : rule.Value);
        }

        public TickTypeRule GetTickTypeRule()
        {
            Rule rule = GetRule(RuleID.MinimumPriceIncrement);
            return new TickTypeRule(rule == null ? 0 : rule.Item.AsDouble());
        }
    }

    /// <summary>A datafeed request for one object.</summary>
    public class Request : Message
    {
    }

    /// <summary>A request whose answer continues over several responses (history bars).</summary>
    public class ContinuationRequest : Message
    {
    }

    /// <summary>A request for a stream that continues from a point in time (history ticks).</summary>
    public class ContinuedStreamRequest : Message
    {
    }
}
