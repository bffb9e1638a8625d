using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace NodeContainers
{
	/// <summary>
	/// Generic wrapper for responses whose payload sits under a "node" key.
	/// </summary>
	internal class NodeContainer<TNode> : NodeContainerBases.NodeContainerBase
	{
		/// <summary>
		/// When "node" is missing, this stays default(TNode): null for reference types.
		/// </summary>
		[JsonProperty("node")]
		public TNode Node
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return node;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				node = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public NodeContainer()
		{
		}

		private TNode node;
	}
}
