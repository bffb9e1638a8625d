// Namespaces 056's files name in a using directive without taking a type from them.
namespace ValbeZa.API { }
