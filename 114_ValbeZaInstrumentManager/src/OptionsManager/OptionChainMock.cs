/*
 * A chain whose options are never filled and whose IsValid is false, so callers can tell it from a
 * real chain.
 */
using System;
using ValbeZa.Plugins;

namespace ValbeZa.InstrumentManager.OptionsManager
{
    partial class OptionChainMock : OptionChain
    {
        public override bool IsValid => false;

        public OptionChainMock(IInstrument masterInstrument, DateTime createTime) : base(masterInstrument, createTime)
        {
        }
    }
}
