// The library's utilities namespace, which the TCP client and listener import; they use none of its members.
namespace velroria.Utilities
{
}
