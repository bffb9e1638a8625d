namespace velroria.Utilities
{
}
