/*
 * Extension methods that treat FixedInputParameters as a bit-flag set, testing, setting and
 * clearing the FixedInstrument and FixedTimeFrame flags. Each Set and Reset method returns a new
 * value and leaves the caller's variable unchanged, since enums are value types.
 */
namespace ValbeZa.API
{
    using ValbeZa.Plugins;
    
    public static class FixedInputParametersEx
    {
        public static bool IsFixedInstrument(this FixedInputParameters p)
        {
            // True only when every bit of the flag is present; other flags in p do not affect the
            // result.
            return (p & FixedInputParameters.FixedInstrument) == FixedInputParameters.FixedInstrument;
        }
        
        public static bool IsFixedTimeFrame(this FixedInputParameters p)
        {
            return (p & FixedInputParameters.FixedTimeFrame) == FixedInputParameters.FixedTimeFrame;
        }
        
        public static FixedInputParameters SetFixedInstrument(this FixedInputParameters p)
        {
            // OR is idempotent, so setting an already set flag returns p unchanged.
            return p | FixedInputParameters.FixedInstrument;
        }

        public static FixedInputParameters SetFixedTimeFrame(this FixedInputParameters p)
        {
            return p | FixedInputParameters.FixedTimeFrame;
        }
        
        public static FixedInputParameters ResetFixedInstrument(this FixedInputParameters p)
        {
            // AND with the complement clears only this flag's bits; with both flags set, the
            // result keeps FixedTimeFrame.
            return p & ~FixedInputParameters.FixedInstrument;
        }

        public static FixedInputParameters ResetFixedTimeFrame(this FixedInputParameters p)
        {
            return p & ~FixedInputParameters.FixedTimeFrame;
        }
    }
}
