/*
 * Base for messages that are only a type code: the body is zero bytes, and the sealed overrides
 * keep subclasses from adding fields.
 */
namespace ValbeZa.ExtDfPattern.Messages
{
    public abstract class EmptyMsg : MessageBase
    {
        protected sealed override int SizeCore => 0;

        protected sealed override void SerializeCore(byte[] buffer, int startIndex)
        {
        }

        protected sealed override void DeserializeCore(byte[] buffer, int startIndex, int size)
        {
        }
    }
}
