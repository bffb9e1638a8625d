/*
 * Builds a subscription request for one symbol. Each constructor sets the SubscriptionRequest type
 * and creates the SubscriptionRequest folder with the action as an integer Action item. It then
 * adds a SymbolIdentification child that names the symbol by unique name, numeric id,
 * continuation-contract descriptor, or a RollingForwardSymbol holding a root and an offset.
 * AddFieldFilter restricts the fields by adding field ids to a FIDContainer created on first use,
 * and returns the builder for chaining.
 */
using System;

namespace MdsApiHelper
{
    public class SubscriptionRequestBuilder : RequestBuilder
    {
        public SubscriptionRequestBuilder(string uniqueSymbolName, MdsApi.SubscriptionAction action)
        {
            MakeRequest(MdsApi.MessageType.SubscriptionRequest);

            MdsApi.IMessageFolder subscReqFolder = m_Message.CreateFolder(MdsApi.MessageFolderName.SubscriptionRequest);
            // The action enum is sent as its integer value and is placed before the symbol is
            // described.
            subscReqFolder.AddItem(new MdsApi.MessageItem(MdsApi.FID.Action, (int)action));

            MdsApi.IMessageFolder symbolIdentification = subscReqFolder.CreateChild(MdsApi.MessageFolderName.SymbolIdentification);
            symbolIdentification.AddItem(new MdsApi.MessageItem(MdsApi.FID.UniqueSymbolName, uniqueSymbolName));
        }

        public SubscriptionRequestBuilder(int symbolid, MdsApi.SubscriptionAction action)
        {
            MakeRequest(MdsApi.MessageType.SubscriptionRequest);

            MdsApi.IMessageFolder subscReqFolder = m_Message.CreateFolder(MdsApi.MessageFolderName.SubscriptionRequest);
            subscReqFolder.AddItem(new MdsApi.MessageItem(MdsApi.FID.Action, (int)action));

            MdsApi.IMessageFolder symbolIdentification = subscReqFolder.CreateChild(MdsApi.MessageFolderName.SymbolIdentification);
            // The numeric overload adds SymbolID where the name overload adds UniqueSymbolName.
            symbolIdentification.AddItem(new MdsApi.MessageItem(MdsApi.FID.SymbolID, symbolid));
        }

        public SubscriptionRequestBuilder(ContinuationContractBlockBuilder pContinContrBlock, MdsApi.SubscriptionAction action)
        {
            MakeRequest(MdsApi.MessageType.SubscriptionRequest);

            MdsApi.IMessageFolder subscReqFolder = m_Message.CreateFolder(MdsApi.MessageFolderName.SubscriptionRequest);
            subscReqFolder.AddItem(new MdsApi.MessageItem(MdsApi.FID.Action, (int)action));

            MdsApi.IMessageFolder symbolIdentification = subscReqFolder.CreateChild(MdsApi.MessageFolderName.SymbolIdentification);
            // The descriptor folder is taken from the block builder and attached as it is under
            // SymbolIdentification.
            symbolIdentification.AddChild(pContinContrBlock.GetFolder(MdsApi.MessageFolderName.ContinuationContractDescriptor));
        }

        public SubscriptionRequestBuilder(string sRootSymbolID, int rollingFOffset, MdsApi.SubscriptionAction action)
        {
            MakeRequest(MdsApi.MessageType.SubscriptionRequest);

            MdsApi.IMessageFolder subscReqFolder = m_Message.CreateFolder(MdsApi.MessageFolderName.SubscriptionRequest);
            subscReqFolder.AddItem(new MdsApi.MessageItem(MdsApi.FID.Action, (int)action));

            MdsApi.IMessageFolder symbolIdentification = subscReqFolder.CreateChild(MdsApi.MessageFolderName.SymbolIdentification);
            // A string root is added as UniqueRootSymbolName, while the int overload below uses
            // RootSymbolID. Both add RollingForwardOffset, and both skip the items if the child
            // folder comes back null.
            MdsApi.IMessageFolder rollingForwardSymbol = symbolIdentification.CreateChild(MdsApi.MessageFolderName.RollingForwardSymbol);
            if (rollingForwardSymbol != null)
            {
                rollingForwardSymbol.AddItem(new MdsApi.MessageItem(MdsApi.FID.UniqueRootSymbolName, sRootSymbolID));
                rollingForwardSymbol.AddItem(new MdsApi.MessageItem(MdsApi.FID.RollingForwardOffset, rollingFOffset));
            }
        }

        public SubscriptionRequestBuilder(int sRootSymbolID, int rollingFOffset, MdsApi.SubscriptionAction action)
        {
            MakeRequest(MdsApi.MessageType.SubscriptionRequest);

            MdsApi.IMessageFolder subscReqFolder = m_Message.CreateFolder(MdsApi.MessageFolderName.SubscriptionRequest);
            subscReqFolder.AddItem(new MdsApi.MessageItem(MdsApi.FID.Action, (int)action));

            MdsApi.IMessageFolder symbolIdentification = subscReqFolder.CreateChild(MdsApi.MessageFolderName.SymbolIdentification);
            MdsApi.IMessageFolder rollingForwardSymbol = symbolIdentification.CreateChild(MdsApi.MessageFolderName.RollingForwardSymbol);
            if (rollingForwardSymbol != null)
            {
                rollingForwardSymbol.AddItem(new MdsApi.MessageItem(MdsApi.FID.RootSymbolID, sRootSymbolID));
                rollingForwardSymbol.AddItem(new MdsApi.MessageItem(MdsApi.FID.RollingForwardOffset, rollingFOffset));
            }
        }

        /// <summary>
        /// Looks up FIDContainer and creates it if it is absent, so the first call creates it and
        /// later calls reuse it. For example, two calls leave one container with two field-id
        /// items. Nothing is added if the SubscriptionRequest folder is missing.
        /// </summary>
        public SubscriptionRequestBuilder AddFieldFilter(MdsApi.FID fid)
        {
            MdsApi.IMessageFolder subscReqFolder = m_Message.GetFolder(MdsApi.MessageFolderName.SubscriptionRequest);
            if (subscReqFolder != null)
            {
                MdsApi.IMessageFolder fidContainerFolder = subscReqFolder.GetFolder(MdsApi.MessageFolderName.FIDContainer);
                if (fidContainerFolder == null)
                    fidContainerFolder = subscReqFolder.CreateChild(MdsApi.MessageFolderName.FIDContainer);
                fidContainerFolder.AddItem(new MdsApi.MessageItem(fid));
            }
            return this;
        }
    }
}
