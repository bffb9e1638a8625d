// Namespaces 131's files name in a using directive without taking a type from them.
namespace Sessions { }
namespace ValbeZa.Bloomberg.Helper { }
