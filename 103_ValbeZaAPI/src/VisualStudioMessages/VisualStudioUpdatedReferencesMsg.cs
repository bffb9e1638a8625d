/*
 * Defines a message with type code 105 that exposes a list of project reference strings and
 * reports no payload size of its own.
 */
using ValbeZa.ExtDfPattern;
using System.Collections.Generic;

namespace ValbeZa.API.VisualStudioMessages
{
    public class VisualStudioUpdatedReferencesMsg : MessageBase
    {
        #region Privates

        /// <summary>
        /// Readonly and created once, so the getter always returns the same list instance and
        /// callers fill it in place.
        /// </summary>
        readonly List<string> projectReferences = new List<string>();

        #endregion Privates

        #region Properties

        public List<string> ProjectReferences
        {
            get { return projectReferences; }
        }

        public override byte Type
        {
            get { return 105; }
        }

        /// <summary>
        /// Reports zero bytes, matching the empty SerializeCore and DeserializeCore bodies below.
        /// </summary>
        protected override int SizeCore
        {
            get { return 0; }
        }

        #endregion Properties

        #region Constructors

        public VisualStudioUpdatedReferencesMsg() : base()
        {
        }

        #endregion Constructors

        #region Methods

        protected override void SerializeCore(byte[] buffer, int startIndex)
        {
        }

        protected override void DeserializeCore(byte[] buffer, int startIndex, int size)
        {
        }

        #endregion Methods
    }
}
