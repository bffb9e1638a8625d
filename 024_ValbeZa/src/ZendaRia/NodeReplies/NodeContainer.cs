/*
 * Generic JSON wrapper that binds the node key of a reply to a payload of type TNode, so it serves
 * any node type.
 */
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
namespace ZendaRia.NodeReplies
{
	internal class NodeContainer<TNode> : NodeBases.NodeBase
	{
		[JsonProperty("node")]
		public TNode Node
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public NodeContainer()
		{
		}
	}
}
