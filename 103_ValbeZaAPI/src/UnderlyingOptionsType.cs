/*
 * Byte-sized option choices: WithoutOptions (0), Options (1) and All (2).
 */
using System.Runtime.Versioning;
namespace ValbeZa.API
{
    public enum UnderlyingOptionsType : byte
    {
        WithoutOptions = 0,

        Options,

        All
    }
}
