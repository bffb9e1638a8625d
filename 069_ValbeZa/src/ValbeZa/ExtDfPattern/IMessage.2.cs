/*
 * Contract for a typed message that serializes into and deserializes from byte arrays.
 */
namespace ValbeZa.ExtDfPattern
{
    public interface IMessage
    {
        int Size { get; }
        byte Type { get; }
        void Serialize(byte[] buffer, int startIndex);
        void Deserialize(byte[] buffer, int startIndex, int size);
    }
}
