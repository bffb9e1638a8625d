namespace ValbeZa.Tradier.Commands
{
    /// <summary>
    /// The user/profile reply: {"profile":{"id":…,"name":…,"account":{…} or [{…},…]}}.
    /// </summary>
    public class AccountProfileEventDTO
    {
        public ProfileDTO profile { get; set; }
    }

    public class ProfileDTO
    {
        public string id { get; set; }

        public string name { get; set; }

        /// <summary>One account as an object, several as an array.</summary>
        public object account { get; set; }
    }
}
