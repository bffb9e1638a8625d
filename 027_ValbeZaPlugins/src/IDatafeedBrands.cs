/*
 * Exposes a read-only sequence of connection status brand descriptions.
 */
using System.Collections.Generic;

namespace ValbeZa.Plugins {
    public interface IDatafeedBrands {
        IEnumerable<ConnectionStatusBrandDescription> ConnectionStatusBrands {
            get;
        }
    }
}
