/*
 * Maps each Product key to an array of strings by deriving from Dictionary, which supplies the
 * storage and lookups.
 */
using System.Collections.Generic;

namespace ProductCatalog {
    internal class ProductSymbolMap : Dictionary<Product, string[]> {
        public void AddEntry(Product key, string unitCode) {
        }

        public bool TryFindKey(string symbol, out Product key) {
            key = null;
            return true;
        }

        public bool ContainsName(string key) {
            return true;
        }
    }
}
