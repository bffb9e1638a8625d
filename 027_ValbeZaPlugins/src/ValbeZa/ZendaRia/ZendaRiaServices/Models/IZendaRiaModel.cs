/*
 * Base contract for models identified by a single 64-bit Id.
 */
namespace ValbeZa.ZendaRia.ZendaRiaServices.Models
{
	public interface IZendaRiaModel
	{
		long Id { get; }
	}
}
