namespace ValbeZa.Plugins
{
    /// <summary>
    /// The partner that executed an order; a social broker id marks a trade shared through the social network.
    /// </summary>
    public class ExecutionPartner
    {
        public string SocialBrokerId { get; set; }
    }
}
