/*
 * An empty JSON target for auth token entries.
 */
using Newtonsoft.Json;

namespace ValbeZa.zalveTro.DTOs.Auth
{
    public class AuthToken
    {
    }
}
