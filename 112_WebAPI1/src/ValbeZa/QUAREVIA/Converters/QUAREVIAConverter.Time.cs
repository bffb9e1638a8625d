using System;

namespace ValbeZa.QUAREVIA.Converters {
    internal class QUAREVIAConverter {
        private static DateTime baseTime;
    }
}
