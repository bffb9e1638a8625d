/*
 * Declares callbacks for document notifications on top of IDocumentObserverBase: attachment and
 * upload pass the ObservedDocument, while offers, rejections and updates pass their own argument
 * types.
 */
using lBOk2SaoBqdAdJgCR0c;
using r3X8QbalLFXQkFHwkPw;
using riDoo6g3mKfl8Fkf7XH;
using Sessions;
using SessionItems;

namespace DocumentObservers
{
    internal interface IDocumentObserver : IDocumentObserverBase
    {
        void DocumentAttached(ObservedDocument document);
        void DocumentUploaded(ObservedDocument document);
        void DocumentOffered(DocumentOffer offer);
        /// <summary>
        /// Approval receives a Session rather than a document object.
        /// </summary>
        void DocumentApproved(Session session);
        void DocumentRejected(DocumentRejection rejection);
        void DocumentUpdated(DocumentUpdate update);
    }
}
