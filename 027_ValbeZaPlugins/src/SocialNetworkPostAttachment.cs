namespace ValbeZa.Plugins
{
    /// <summary>
    /// What a post is about besides its text and picture: the instrument it shares.
    /// </summary>
    public class SocialNetworkPostAttachment
    {
        public IInstrument Instrument { get; set; }
    }
}
