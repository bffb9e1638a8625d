/*
 * Wraps the option parameters of one option chain result. The list is stored by reference, so
 * later changes to it show through OptionsParameters.
 */
using System.Collections.Generic;

namespace ValbeZa.IQ
{
    public class GetOptionChainParamsResult
    {
        private readonly List<
		        ValbeZa.Plugins.Instruments.OptionParameter
	        > optionsParameters;

        public List <
	        ValbeZa.Plugins.Instruments.OptionParameter
	        > OptionsParameters => optionsParameters;

        public GetOptionChainParamsResult(
                List< ValbeZa.Plugins.Instruments.OptionParameter
		        > optionParameters ) => optionsParameters = optionParameters;
    }
}
