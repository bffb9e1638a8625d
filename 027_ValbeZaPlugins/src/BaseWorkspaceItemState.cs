/*
 * Keeps a process-wide registry of workspace state types, keyed by full type name, and a cache of
 * XmlSerializer objects built from it. CreateSerializer hands out one serializer per root type,
 * built with every registered type as a known extra type. This lets derived states stored in
 * base-typed fields be written and read. RegisterType and UnregisterType change the registry, drop
 * every cached serializer, and then raise RegisteredTypesChanged. All of this shared static state
 * is guarded by locking on _xmlTypesTable.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
namespace ValbeZa.Plugins
{
	public abstract class BaseWorkspaceItemState : ICloneable<BaseWorkspaceItemState>, ICloneable
	{
		/// <summary>
		/// Also serves as the lock object for both tables, so the registry and the serializer cache
		/// change together.
		/// </summary>
		private static readonly Dictionary<string, Type> _xmlTypesTable;

		/// <summary>
		/// A cached serializer knows only the types registered when it was built, so any change to
		/// the registry clears the whole cache.
		/// </summary>
		private static readonly Dictionary<Type, XmlSerializer> _serializersTable;

		private static RegisteredTypesChangedDel _RegisteredTypesChanged;

		private int _saveId;

		private string _resourceId;

		/// <summary>
		/// Kept out of the XML; each concrete state supplies its own id.
		/// </summary>
		[XmlIgnore]
		public abstract Guid PluginId
		{
			get;
		}

		public static event RegisteredTypesChangedDel RegisteredTypesChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				_RegisteredTypesChanged += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				_RegisteredTypesChanged -= value;
			}
		}

		/// <summary>
		/// Copies the values under the lock, so callers get a snapshot they can enumerate while
		/// other threads register types.
		/// </summary>
		public static Type[] RegisteredTypes
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				lock (_xmlTypesTable)
					return new List<Type>(_xmlTypesTable.Values).ToArray();
			}
		}

		static BaseWorkspaceItemState()
		{
			_xmlTypesTable = new Dictionary<string, Type>();
			_serializersTable = new Dictionary<Type, XmlSerializer>();
			// The root list type is known before any serializer can be built.
			RegisterType(typeof(List<WorkspaceItemState>));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static XmlSerializer CreateSerializer(Type rootType)
		{
			lock (_xmlTypesTable)
			{
				XmlSerializer serializer;
				if (!_serializersTable.TryGetValue(rootType, out serializer))
				{
					// For example, with two types registered, the first call for a root type
					// builds a serializer that knows both, and later calls for that root type
					// return that same instance.
					serializer = new XmlSerializer(rootType, new List<Type>(_xmlTypesTable.Values).ToArray());
					_serializersTable[rootType] = serializer;
				}
				return serializer;
			}
		}

		/// <summary>
		/// Registers a state type by its full name, so that workspaces holding it can be read back; the cached
		/// serializers are made anew.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RegisterType(Type type)
		{
			lock (_xmlTypesTable)
			{
				// The first type registered under a full name wins; a later type with the same
				// full name is ignored and raises no event.
				if (_xmlTypesTable.ContainsKey(type.FullName))
					return;
				_xmlTypesTable[type.FullName] = type;
				_serializersTable.Clear();
			}
			// Handlers are called after the lock is released, so other threads are not held up
			// while they run.
			OnRegisteredTypesChanged(type);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void UnregisterType(Type type)
		{
			lock (_xmlTypesTable)
			{
				// Removing a type that was never registered changes nothing and raises no event.
				if (!_xmlTypesTable.Remove(type.FullName))
					return;
				_serializersTable.Clear();
			}
			OnRegisteredTypesChanged(type);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void OnRegisteredTypesChanged(Type type)
		{
			_RegisteredTypesChanged?.Invoke(type);
		}

		[XmlAttribute]
		[DefaultValue(0)]
		public int SaveId
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[XmlAttribute]
		[DefaultValue(null)]
		public string ResourceId
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual BaseWorkspaceItemState Clone()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		object ICloneable.Clone()
		{
			return null;
		}
	}
}
