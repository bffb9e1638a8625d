/*
 * Bundles the client kind, a numeric id and a video conference engine chosen at start, alongside
 * static helpers that take command-line text.
 */
using ValbeZa.Plugins;
using Newtonsoft.Json.Converters;
using System;

namespace ValbeZa.ZendaRia.ZendaRiaClient
{
    /// <summary>
    /// class that holds the client start parameters.
    /// </summary>
    public sealed class ClientStartParameters
    {
        public const string ValbeZaCommandCode = "zendaria.board.run";

        public ClientType Type { get; set;}

        public long Id { get; set; }

        public VideoConferenceEngine Engine { get; set; }

        public static string ParseSerializedRoomIdFromCommandLine(string commandLineArg)
        {
            return null;
        }

        public static string ParseHostFromCommandLine(string commandLineArg)
        {
            return null;
        }

        public static ClientStartParameters ParseRoomIdFromCommandLine(string serializerStartParameters)
        {
            return null;
        }
    }

    /// <summary>
    /// None is the first member, so it has value zero and is what Type holds on a newly created
    /// ClientStartParameters.
    /// </summary>
    public enum ClientType
    {
        None,
        Valbeza,
        Web
    }
}
