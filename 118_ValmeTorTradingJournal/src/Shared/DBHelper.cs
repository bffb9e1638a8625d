namespace ValmeTor.Shared
{
    /// <summary>
    /// Lookups in the ValmeTor database.
    /// </summary>
    internal static class DBHelper
    {
        /// <summary>
        /// The risk unit kept under the name, or null (also for no name).
        /// </summary>
        public static T SingleOrDefault<T>(string name) where T : RiskUnit, new()
        {
            if (name == null)
                return null;
            using (var connection = new SharedDbConnection())
            using (var command = connection.CreateCommand())
            {
                command.CommandText = "SELECT Id, Name FROM [dbo].[ValmeTor.Shared.RiskUnit] WHERE Name = @fName";
                command.Parameters.AddWithValue("@fName", name);
                using (var reader = command.ExecuteReader())
                    return reader.Read() ? new T { Id = reader.GetInt32(0), Name = reader.GetString(1) } : null;
            }
        }
    }
}
