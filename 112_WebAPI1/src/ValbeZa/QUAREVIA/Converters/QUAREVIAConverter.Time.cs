/*
 * Declares one static base time shared by every QUAREVIAConverter.
 */
using System;

namespace ValbeZa.QUAREVIA.Converters {
    internal partial class QUAREVIAConverter {
        private static DateTime baseTime;
    }
}
