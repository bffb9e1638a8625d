#region Using Declarations

using System;
using System.Collections.Generic;

#endregion

namespace ValbeZa.Helper
{
    /// <summary>
    /// Caches a dictionary of key per Type, that can easily fetched again by Type specific static methods
    /// Attention: Dictionary is not sorted
    /// </summary>
    public static class EntityFactory
    {
        #region Member variables

        /// <summary>
        /// A plain Dictionary holds at most one entry per type, and concurrent registration is not
        /// synchronised.
        /// </summary>
        private static readonly Dictionary<Type, object> RegisteredEntities = new Dictionary<Type, object>();

        #endregion

        #region Methods

        /// <summary>
        /// Registers the instance by type.
        /// </summary>
        /// <param name="entity">The instance.</param>
        public static void RegisterEntity<T>(object entity)
        {
            // Registering the same T twice throws ArgumentException. entity is not checked to be a
            // T.
            RegisteredEntities.Add(typeof(T), entity);
        }

        /// <summary>
        /// Gets the Entity instance by type.
        /// </summary>
        /// <returns>The instance by type.</returns>
        public static object GetEntityInstanceByType<T>()
        {
            object entity;

            // Returns null when T has not been registered.
            RegisteredEntities.TryGetValue(typeof(T), out entity);

            return entity;
        }

        #endregion
    }
}
