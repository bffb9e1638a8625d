/*
 * The signed-in user's profile, which adds an email, first and last names, and public-sharing
 * permission.
 */
namespace ValbeZa.Plugins.ZendaRia.Models
{
    public interface IZendaRiaMyProfile : IZendaRiaProfile
    {
        string Email { get; }
        bool IsShareToPublicAllowed { get; }
        string FirstName { get; }
        string LastName { get; }
    }
}
