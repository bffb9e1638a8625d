namespace QuoteHandling
{
   internal sealed partial class Level1QuoteHolder
   {
      /// <summary>How the holder's DOM follows the book: not at all, by last trades, or by orders.</summary>
      public enum Depth
      {
         None,
         ByLastTrade,
         ByOrder,
      }

      public const Depth None = Depth.None;
      public const Depth DepthByLTT = Depth.ByLastTrade;
      public const Depth DepthByOrder = Depth.ByOrder;
   }
}
