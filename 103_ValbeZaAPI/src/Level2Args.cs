/*
 * Carries one level-2 market-depth update: the realtime manager and instrument it concerns, the
 * kind of update, the market maker, the book operation, price, volume and timestamp, all handed to
 * a single constructor. The class is sealed and every field except the market-depth reference is
 * readonly, so none of them can be reassigned after construction. Type, Operation and Timestamp
 * read straight from those fields.
 */
using ValbeZa.Plugins;
using System;

namespace ValbeZa.API
{
    public sealed class Level2Args
    {
        private readonly IRealtimeManager _manager;
        private readonly IInstrument _instrument;
        private readonly Level2UpdateType _type;
        private readonly string _marketMaker;
        private readonly Operation _operation;
        private readonly double _price;
        private readonly int _volume;
        private readonly DateTime _dt;
        private MarketDepth _marketDepth;

        public Level2Args(IRealtimeManager manager, IInstrument instrument, Level2UpdateType type, string marketMaker, Operation operation, double price, int volume, DateTime dt)
        {
        }

        public IInstrument Instrument { get; }

        public Level2UpdateType Type
        {
            get { return this._type; }
        }

        public MarketDataType MarketDataType { get; }

        public string MarketMaker { get; }

        public Operation Operation
        {
            get { return this._operation; }
        }

        public double Price { get; }

        public int Volume { get; }

        public DateTime Timestamp
        {
            get { return this._dt; }
        }

        public MarketDepth MarketDepth { get; }
    }
}
