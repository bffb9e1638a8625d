namespace ValbeZa.Plugins
{
    /// <summary>
    /// Screen position of an order panel, linked to a chart form by its id.
    /// </summary>
    public class OrderEscortCoordinates
    {
        public string chartFormId;
        public int left;
        public int top;
    }
}
