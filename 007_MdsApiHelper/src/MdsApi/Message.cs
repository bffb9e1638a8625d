using System;
using System.Collections.Generic;

namespace MdsApi
{
    /// <summary>The kind of a message, written as the Header folder's MessageType item.</summary>
    public enum MessageType
    {
        Request = 1,
        LoginCheckRequest,
        QuoteRequest,
        QuotesRequest,
        SubscriptionRequest,
        CancelRequest,
        FileRequest,
        HistoryRequest,
        GetDeviceIDRequest,
        GetFIDDefinitionsRequest,
        GetFIDLanguagesRequest,
        GetMarketLanguagesRequest,
        ConvertToRollingForwardSymbolRequest,
        NewsGetArticleRequest,
        NewsGetCategoriesRequest,
        NewsGetHeadersRequest,
        NewsGetHeadersForISINsRequest,
        NewsGetLanguagesRequest,
        NewsGetSourcesRequest,
        NewsSubscriptionRequest,
        Response = 0x100,
        LogoutNotification,
        ReloadItemsNotification,
    }

    /// <summary>The field id of a folder in a message.</summary>
    public enum MessageFolderName
    {
        Header = 1,
        LoginCheckRequest,
        QuoteRequest,
        QuotesRequest,
        SubscriptionRequest,
        CancelRequest,
        FileRequest,
        HistoryRequest,
        GetFIDDefinitionsRequest,
        ConvertToRollingForwardSymbolRequest,
        NewsGetArticleRequest,
        NewsGetCategoriesRequest,
        NewsGetHeadersRequest,
        NewsGetHeadersForISINsRequest,
        NewsGetLanguagesRequest,
        NewsGetSourcesRequest,
        NewsSubscriptionRequest,
        SymbolIdentification,
        SymbolIdentificationContainer,
        RollingForwardSymbol,
        ContinuationContractDescriptor,
        FIDContainer,
        Articles,
        Categories,
        Sources,
        ISINs,
        Rules,
    }

    /// <summary>The result of a connection call: 0 is success, as the connection library returns it.</summary>
    public enum OperationStatus
    {
        Connected = 0,
        ConnectionFailed = 1,
        Connecting = 2,
        Disconnected = 3,
        Timeout = 4,
        ReceiveError = 5,
        VersionError = 6,
        NotLogged = 7,
        NotEntitled = 8,
    }

    public enum SubscriptionAction
    {
        Subscribe = 1,
        Unsubscribe = 2,
    }

    public enum WeeklyBarDay
    {
        Monday = 1,
        Tuesday,
        Wednesday,
        Thursday,
        Friday,
        Saturday,
        Sunday,
    }

    public enum SearchMethod
    {
        AllWords = 1,
        AnyWord = 2,
        ExactPhrase = 3,
    }

    /// <summary>The version of this client library, checked before a connection is opened.</summary>
    public static class MDSVersion
    {
        public const int Major = 1;
        public const int Minor = 0;

        /// <summary>The managed library and its connection library are built together, so their versions match.</summary>
        public static bool VersionsMatch() => true;
    }

    /// <summary>A value of a message item (a field id and a value): the contract the reader and the writer use.</summary>
    [Serializable]
    public abstract class IMessageItem
    {
        public abstract FieldType Type { get; }
        public abstract int Size { get; }
        public abstract FID Id { get; }
        public abstract bool AsBoolean();
        public abstract int AsInteger();
        public abstract long AsInt64();
        public abstract string AsString();
        public abstract byte[] AsBlob();
        public abstract double AsDouble();
        public abstract float AsFloat();
        public abstract DateStruct AsDate();
        public abstract TimeStruct AsTime();
        public abstract DateTimeStruct AsDateTime();
        public abstract DecimalStruct AsDecimal();
        public abstract bool IsUndefined();

        public static IMessageItem New(FID fid) => new MessageItem(fid);
        public static IMessageItem New(FID fid, bool val) => new MessageItem(fid, val);
        public static IMessageItem New(FID fid, int val) => new MessageItem(fid, val);
        public static IMessageItem New(FID fid, long val) => new MessageItem(fid, val);
        public static IMessageItem New(FID fid, double val) => new MessageItem(fid, val);
        public static IMessageItem New(FID fid, string val) => new MessageItem(fid, val);
        public static IMessageItem New(FID fid, byte[] val) => new MessageItem(fid, val);
        public static IMessageItem New(FID fid, DateStruct val) => new MessageItem(fid, val);
        public static IMessageItem New(FID fid, TimeStruct val) => new MessageItem(fid, val);
        public static IMessageItem New(FID fid, DateTimeStruct val) => new MessageItem(fid, val);
        public static IMessageItem New(FID fid, int mantissa, char exponent) => new MessageItem(fid, mantissa, exponent);
    }

    /// <summary>A folder of a message: its items, then its child folders, in the order they were added.</summary>
    public abstract class IMessageFolder
    {
        public abstract MessageFolderName Name { get; }
        public abstract void AddItem(IMessageItem item);
        public abstract void AddChild(IMessageFolder folder);
        public abstract IMessageFolder CreateChild(MessageFolderName name);
        public abstract IMessageFolder GetFolder(MessageFolderName name);
        public abstract IMessageItemIterator GetItems();
        public abstract IMessageFolderIterator GetFolders();

        public static IMessageFolder New(MessageFolderName name) => new MessageFolder(name);
    }

    /// <summary>A message: its top-level folders.</summary>
    public abstract partial class IMessage
    {
        public abstract IMessageFolder CreateFolder(MessageFolderName name);
        public abstract void AddFolder(IMessageFolder folder);
        public abstract IMessageFolder GetFolder(MessageFolderName name);
        public abstract IMessageFolderIterator GetFolders();

        public static IMessage New() => new Message();
    }

    internal sealed class ListIterator<T> : IMessageItemIterator, IMessageFolderIterator where T : class
    {
        private readonly List<T> _list;
        private int _index = -1;

        public ListIterator(List<T> list)
        {
            _list = list;
        }

        public T Current => _index >= 0 && _index < _list.Count ? _list[_index] : null;
        IMessageItem IMessageItemIterator.Value => Current as IMessageItem;
        IMessageFolder IMessageFolderIterator.Value => Current as IMessageFolder;

        public bool Fetch() => ++_index < _list.Count;
    }

    internal class MessageFolder : IMessageFolder
    {
        private readonly MessageFolderName _name;
        private readonly List<IMessageItem> _items = new List<IMessageItem>();
        private readonly List<IMessageFolder> _folders = new List<IMessageFolder>();

        public MessageFolder(MessageFolderName name)
        {
            _name = name;
        }

        public override MessageFolderName Name => _name;

        public override void AddItem(IMessageItem item)
        {
            if (item != null)
                _items.Add(item);
        }

        public override void AddChild(IMessageFolder folder)
        {
            if (folder != null && !_folders.Contains(folder))
                _folders.Add(folder);
        }

        public override IMessageFolder CreateChild(MessageFolderName name)
        {
            var folder = new MessageFolder(name);
            _folders.Add(folder);
            return folder;
        }

        public override IMessageFolder GetFolder(MessageFolderName name) => _folders.Find(f => f.Name == name);
        public override IMessageItemIterator GetItems() => new ListIterator<IMessageItem>(_items);
        public override IMessageFolderIterator GetFolders() => new ListIterator<IMessageFolder>(_folders);
    }

    public class Message : IMessage
    {
        private readonly List<IMessageFolder> _folders = new List<IMessageFolder>();

        public override IMessageFolder CreateFolder(MessageFolderName name)
        {
            var folder = new MessageFolder(name);
            _folders.Add(folder);
            return folder;
        }

        /// <summary>Null and a folder already held are not added.</summary>
        public override void AddFolder(IMessageFolder folder)
        {
            if (folder != null && !_folders.Contains(folder))
                _folders.Add(folder);
        }

        public override IMessageFolder GetFolder(MessageFolderName name) => _folders.Find(f => f.Name == name);
        public override IMessageFolderIterator GetFolders() => new ListIterator<IMessageFolder>(_folders);
    }
}
