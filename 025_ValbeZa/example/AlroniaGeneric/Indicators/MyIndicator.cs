using AlroniaGeneric.Indicators.Base;

namespace AlroniaGeneric.Indicators
{
    public class MyIndicator
    {
    }
}
