/*
 * Closes the generic NodeContainer over ZendaRiaClient; the class adds no members and only fixes
 * that type argument.
 */
using System.Runtime.CompilerServices;
using NodeContainers;

namespace NodeLists
{
	internal class NodeContainerItem : NodeContainer<ZendaRiaClients.ZendaRiaClient>
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public NodeContainerItem()
		{
		}
	}
}
