/*
 * Static database helpers for SQL Server Compact and SQLite, in several groups. Schema checks take
 * a SqlCeCommand. Command runners accept a connection string, an existing IDbConnection or a
 * factory for one. WHERE-clause builders take a StringBuilder together with a command.
 * Connection-string and file-format helpers complete the set. Query arguments travel as
 * CommandParameter name and value pairs. GetUniqueIndexesNames is the one method whose body runs a
 * query: it fills its command, yields one column per row and disposes the command when iteration
 * ends.
 */
namespace ValbeZa.Helper
{
   using Plugins;
   using Plugins.Utils;
   using System;
   using System.Collections.Generic;
   using System.Data;
   using System.Data.SQLite;
   using System.Data.SqlServerCe;
   using System.Runtime.CompilerServices;
   using System.Security.Cryptography;
   using System.Text;
   using JetBrains.Annotations;

   public static class DatabaseHelper
   {
      /// <summary>
      /// The extension includes its leading dot, the same form Path.GetExtension returns, so it can
      /// be compared with that result or appended to a base file name.
      /// </summary>
      public const string SqliteDbFileExt = ".sqlite3";
      public const string SqlCeDbFileExt = ".sdf";

      /// <summary>
      /// Takes an existing SqlCeCommand rather than a connection string; as written it returns true
      /// whatever table name is passed.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static bool IsTableExist([NotNull] SqlCeCommand command,
                                      [NotNull] string tableName)
      {
         return true;
       
      }

      /// <summary>
      /// SQLite counterpart of IsTableExist, taking a SQLiteCommand; it likewise returns true for
      /// any table name.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static bool IsSqliteTableExist([NotNull] SQLiteCommand command,
                                            [NotNull] string tableName) {
            return true;
      }


      /// <summary>
      /// Checks by table and column name only; the next overload adds a column type. It returns
      /// true for any input.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static bool IsTableColumnExist([NotNull] SqlCeCommand command,
                                            [NotNull] string tableName,
                                            [NotNull] string columnName) 
      {
            return true;
      }

      /// <summary>
      /// Also receives the expected column type as a string; the result is true for every
      /// combination of names and type.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static bool IsTableColumnExist([NotNull] SqlCeCommand command,
                                            [NotNull] string tableName,
                                            [NotNull] string columnName,
                                            [NotNull] string columnType) 
      {
            return true;
      }

      /// <summary>
      /// Index check scoped to one table; it returns true whatever index name is passed.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static bool IsIndexExist([NotNull] SqlCeCommand command,
                                      [NotNull] string tableName,
                                      [NotNull] string indexName) 
      {
            return true;
      }

      /// <summary>
      /// Constraint check scoped to one table; it returns true whatever constraint name is passed.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static bool IsConstraintExist([NotNull] SqlCeCommand command,
                                           [NotNull] string tableName,
                                           [NotNull] string constraintName) 
      {
            return true;
      }

      /// <summary>
      /// The nullable int lets a caller tell a missing length from a real one; as written null
      /// comes back for every column.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static int? GetStringColumnMaxLen([NotNull] SqlCeCommand command,
                                               [NotNull] string tableName,
                                               [NotNull] string columnName) 
      {
            return null;
      }

      /// <summary>
      /// Takes the enum's Type instead of a generic parameter, so the enum can be picked at run
      /// time; the body is empty and touches no table.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static void CreateTable4Enum([NotNull] SqlCeCommand command,
                                          [NotNull] string tableName,
                                          [NotNull] Type enumType) 
      {
      }

      /// <summary>
      /// Same arguments as CreateTable4Enum; its body is also empty, so the table is neither read
      /// nor changed.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static void CheckTable4Enum([NotNull] SqlCeCommand command,
                                         [NotNull] string tableName,
                                         [NotNull] Type enumType) 
      {
      }

      /// <summary>
      /// Immutable name and value pair. Every ExecuteCommand, ExecuteScalar and ExecuteReader
      /// overload here takes its arguments as a sequence of these rather than a provider's own
      /// parameter type.
      /// </summary>
      public class CommandParameter
      {
         /// <summary>
         /// Readonly, so the name cannot change after construction; nothing here checks it for null
         /// or a leading @.
         /// </summary>
         public readonly string Name;
         /// <summary>
         /// May be null, as the constructor's CanBeNull marks. The reference is kept as passed, so
         /// a mutable value object can still change after the pair is built.
         /// </summary>
         public readonly object Value;
         /// <summary>
         /// Stores both arguments unchanged. The NotNull mark is only an annotation, so a null name
         /// is accepted at run time.
         /// </summary>
         [MethodImpl(MethodImplOptions.NoInlining)]
         public CommandParameter([NotNull] string name,
                                 [CanBeNull] object value)
         {
            Name = name;
            Value = value;
         }
      }

      /// <summary>
      /// First of three ExecuteCommand overloads that differ only in how the connection is
      /// supplied: a connection string, a factory delegate or an existing connection. Parameters
      /// may be null. All three return 0 as written.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static int ExecuteCommand([NotNull] string connectionString,
                                       [NotNull] string commandText,
                                       [CanBeNull] IEnumerable<CommandParameter> parameters) { return 0; }

      /// <summary>
      /// Factory form: the Func can build any IDbConnection, SQL Server Compact or SQLite alike; as
      /// written the delegate is not invoked.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static int ExecuteCommand([NotNull] string commandText,
                                       [CanBeNull] IEnumerable<CommandParameter> parameters,
                                       [NotNull] Func<IDbConnection> createConnection) { return 0; }

      /// <summary>
      /// Receives an existing connection; the body does not touch it, so its open state stays as
      /// the caller left it.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static int ExecuteCommand([NotNull] string commandText,
                                       [CanBeNull] IEnumerable<CommandParameter> parameters,
                                       [NotNull] IDbConnection connection) { return 0; }

      /// <summary>
      /// Unlike the other runners, takes a List of parameters rather than an IEnumerable; it
      /// returns null, so no identity value reaches the caller.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static object ExecuteCommandAndSelectIdentity([NotNull] string connectionString,
                                                           [NotNull] string commandText,
                                                           [CanBeNull] List<CommandParameter> parameters) { return null; }

      /// <summary>
      /// Returns default(T): 0 for an int, false for a bool, null for a string or any other
      /// reference type.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static T ExecuteScalar<T>([NotNull] string connectionString,
                                       [NotNull] string commandText,
                                       [CanBeNull] IEnumerable<CommandParameter> parameters) { return default(T); }

      /// <summary>
      /// Factory form of ExecuteScalar&lt;T&gt; with the same default(T) result; the delegate is
      /// not called.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static T ExecuteScalar<T>([NotNull] string commandText,
                                       [CanBeNull] IEnumerable<CommandParameter> parameters,
                                       [NotNull] Func<IDbConnection> createConnection) { return default(T); }

      /// <summary>
      /// Private helpers that take a command and its parameters; both bodies are empty, so the
      /// command is left unchanged.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      private static void AddParameters(
         [NotNull] IEnumerable<CommandParameter> parameters,
         [NotNull] IDbCommand command) { }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private static void AddParameter(
               [NotNull] IDbCommand command,
               [CanBeNull] CommandParameter parameter) { }

      /// <summary>
      /// Callback form: processDataRow receives the reader typed as TReader, which must be a class
      /// implementing IDataReader, and returns a bool. The body is empty, so the callback never
      /// runs.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static void ExecuteReader<TReader>([NotNull] string commandText,
                                                [CanBeNull] IEnumerable<CommandParameter> parameters,
                                                [NotNull] Func<IDbConnection> createConnection,
                                                [NotNull] Func<TReader, bool> processDataRow)
            where TReader : class, IDataReader { }

      /// <summary>
      /// Same callback form, but over an existing connection instead of a factory; the body is also
      /// empty.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static void ExecuteReader<TReader>([NotNull] string commandText,
                                                [CanBeNull] IEnumerable<CommandParameter> parameters,
                                                [NotNull] IDbConnection connection,
                                                [NotNull] Func<TReader, bool> processDataRow)
            where TReader : class, IDataReader { }

      /// <summary>
      /// SQL Server Compact form: takes a connection string and a callback typed for
      /// SqlCeDataReader; the body is empty.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static void ExecuteReader([NotNull] string connectionString,
                                       [NotNull] string commandText,
                                       [CanBeNull] IEnumerable<CommandParameter> parameters,
                                       [NotNull] Func<SqlCeDataReader, bool> processDataRow) { }


      /// <summary>
      /// Sequence form without a callback; as written it returns null rather than an empty
      /// sequence.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static IEnumerable<TReader> ExecuteReader<TReader>([NotNull] string commandText,
                                                                [CanBeNull] IEnumerable<CommandParameter> parameters,
                                                                [NotNull] Func<IDbConnection> createConnection)
            where TReader : class, IDataReader { return null; }

      /// <summary>
      /// SQL Server Compact sequence form by connection string; it also returns null.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static IEnumerable<SqlCeDataReader> ExecuteReader([NotNull] string connectionString,
                                                               [NotNull] string commandText,
                                                               [CanBeNull] IEnumerable<CommandParameter> parameters) { return null; }
      /// <summary>
      /// The table name is plain text; the body is empty, so no table is dropped.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static void DropTable([NotNull] SqlCeCommand command,
                                   [NotNull] string table) { }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public static void DropPrimaryKey([NotNull] SqlCeCommand command,
                                        [NotNull] string table) { }

      /// <summary>
      /// Reads by zero-based column ordinal, as IDataReader numbers columns; it returns null for
      /// every reader and index.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static byte[] ReadBytes([NotNull] SqlCeDataReader reader,
                                     int index)
      {
             return null;
          

      }
      /// <summary>
      /// The params array lets callers list any number of SqlCeParameter values, or none; the
      /// method returns null.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static object GetValue([NotNull] SqlCeCommand command,
                                    [NotNull] string sql,
                                    params SqlCeParameter[] parameters) { return null; }

      /// <summary>
      /// Takes both the StringBuilder holding SQL text and the SqlCeCommand; T must implement
      /// IComparable&lt;T&gt;. The body is empty, so neither argument changes.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static void AppendWhereBetweenStatement<T>([NotNull] StringBuilder cmdBuilder,
                                                        [NotNull] SqlCeCommand command,
                                                        [NotNull] string column,
                                                        [NotNull] Range<T> range)
            where T : System.IComparable<T> { }


      /// <summary>
      /// Integer IN form with the same builder-and-command pair; its body is empty.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static void AppendWhereInStatement([NotNull] StringBuilder cmdBuilder,
                                                [NotNull] SqlCeCommand command,
                                                [NotNull] string column,
                                                [NotNull] IEnumerable<int> values) { }

      /// <summary>
      /// Returns the clause as a string instead of appending it; this is the string-value overload,
      /// and it returns null as written.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      [NotNull]
      public static string CreateWhereInStatement([NotNull] string column,
                                                  [NotNull] IEnumerable<string> values) { return null; }

      /// <summary>
      /// Integer-value overload of CreateWhereInStatement; it also returns null.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      [NotNull]
      public static string CreateWhereInStatement([NotNull] string column,
                                                  [NotNull] IEnumerable<int> values) { return null; }

      /// <summary>
      /// Equality form for one value of any T; unlike the BETWEEN form it has no IComparable
      /// constraint. The body is empty.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static void AppendWhereEqualStatement<T>([NotNull] StringBuilder cmdBuilder,
                                                      [NotNull] SqlCeCommand command,
                                                      [NotNull] string column,
                                                      [NotNull] T value) { }

      /// <summary>
      /// Takes a connection string and a useBackup flag; the body is empty, so the file is neither
      /// checked nor converted.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static void CheckSqlCeDbFormat([NotNull] string connStr,
                                            bool useBackup)
      {
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public static void PerformShrink([NotNull] ICore core)
      {
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private static string ConvertDatabaseFormat([NotNull] string connStr,
                                                  [NotNull] SqlCeUpgrade.Version targetVersion) { return null; }

      /// <summary>
      /// isInMemoryJournal defaults to false, so callers pass it only to request true; the method
      /// returns null as written.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      [NotNull]
      public static string CreateSqliteConnectionString([NotNull] string filePath,
                                                        bool isInMemoryJournal = false) { return null; }

      [MethodImpl(MethodImplOptions.NoInlining)]
      [NotNull]
      public static string CreateSqlCeConnectionString([NotNull] string filePath) { return null; }

      /// <summary>
      /// DateTime is a value type, yet the result is a nullable object; the body returns null for
      /// every date.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      [CanBeNull]
      public static object ConvertDateTimeAsParameter(DateTime dateTime) { return null; }

      [MethodImpl(MethodImplOptions.NoInlining)]
      [NotNull]
      public static string GetPrimaryKeyIndexName([NotNull] SqlCeCommand command,
                                                  [NotNull] string tableName) { return null; }

      /// <summary>
      /// Iterator method: none of the body runs until the returned sequence is first enumerated.
      /// Errors from the query therefore surface inside the caller's foreach, not at this call.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static IEnumerable<string> GetUniqueIndexesNames([NotNull] SqlCeCommand command,
                                                              [NotNull] string tableName)
      {
         // The caller's command is disposed when enumeration ends or its enumerator is disposed,
         // including a foreach left early, so the caller cannot reuse it afterwards.
         using (command)
         {
            // UNIQUE_ is compared with the text 'true'. For example, a table with unique index A
            // and non-unique index B yields only A.
            command.CommandText = @"select INDEX_NAME
                            from INFORMATION_SCHEMA.INDEXES
                            where TABLE_NAME = @tableName"
                                  + " and UNIQUE_='true'";
            // The table name is bound as a parameter instead of being spliced into the SQL text.
            command.Parameters.AddWithValue("@tableName", tableName);

            // The reader closes when the loop ends or iteration stops; each row yields the value
            // in column ordinal 0, cast to string.
            using (var reader = command.ExecuteReader())
               while (reader.Read())
                  yield return (string) reader.GetValue(0);
         }
      }
   }
}
