/*
 * String constants naming the elements and attributes of the XML format for database export and
 * import: database, table, row and field elements, and version, name, type and value attributes.
 */
namespace ValbeZa.Helper.DatabaseExportImport
{
    internal static class Consts
    {
        #region Xml-file consts

        // Xml-file structure
        public const string DatabaseElementName = "database";
        public const string DatabaseVersionAttributeName = "version";
        public const string TableElementName = "table";
        /// <summary>
        /// Same text as FieldNameAttributeName; the two are told apart only by the element that
        /// carries them.
        /// </summary>
        public const string TableNameAttributeName = "name";
        public const string RowElementName = "row";

        // Element contents
        public const string FieldElementName = "field";

        // Attributes
        public const string FieldValueAttributeName = "value";
        public const string FieldNameAttributeName = "name";
        public const string FieldTypeAttributeName = "type";

        #endregion
    }
}
