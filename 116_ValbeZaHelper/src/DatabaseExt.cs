/*
 * Extension methods that run SQL on an IDbConnection, with parameters given as a dictionary of
 * names to values. They also add one parameter to an IDbCommand and test a value for database
 * null. As written, the query methods return null or nothing, and IsDbNull returns true for any
 * value.
 */
using System.Collections.Generic;
using System.Data;

namespace ValbeZa.Helper
{
   using JetBrains.Annotations;
   using System.Collections;
   using System.Runtime.CompilerServices;

   public static class DatabaseExt
   {
      /// <summary>
      /// Extension on IDbCommand taking a parameter name and a value that may be null; as written
      /// it returns null.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      [NotNull]
      public static IDbDataParameter AddParameter([NotNull] this IDbCommand command,
                                                  [NotNull] string name,
                                                  [CanBeNull] object value) { return null; }

      /// <summary>
      /// The result is an untyped object, so callers cast it themselves; the body returns null
      /// whatever the SQL or parameters.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static object ExecuteScalar([NotNull] this IDbConnection connection,
                                         [NotNull] string sql,
                                         [NotNull] IDictionary<string, object>  parameters)
      {
         return null;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public static void ExecuteNonQuery([NotNull] this IDbConnection connection,
                                         [NotNull] string sql,
                                         [NotNull] IDictionary<string, object> parameters) { }

      [MethodImpl(MethodImplOptions.NoInlining)]
      [NotNull]
      public static IDataReader ExecuteReader([NotNull] this IDbConnection connection,
                                              [NotNull] string sql,
                                              [NotNull] IDictionary<string, object> parameters) { return null; }

      /// <summary>
      /// Takes the parameters as key-value pairs. An IDictionary&lt;string, object&gt; already is
      /// such a sequence, so the public methods' dictionaries fit this argument without conversion.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      private static void PrepareCommand(
         [NotNull] string sql,
         [NotNull] IEnumerable<KeyValuePair<string, object>> parameters,
         [NotNull] IDbCommand command) { }

      /// <summary>
      /// Declared on object, so it can be called on any value, including a null reference, without
      /// a NullReferenceException at the call.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static bool IsDbNull(this object value)
      {
         return true;
      }
   }
}
