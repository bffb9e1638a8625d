/*
 * Exposes one shared DateTime of zero ticks, built once by the static constructor.
 */
using System;

namespace Ralvotor.PriceHistoryMgr {
public class Constants {
private static readonly DateTime mZeroDate;

public static DateTime ZERODATE {
get {
return mZeroDate;
}
}
static Constants() {
mZeroDate=new DateTime(0L);
}
}
}
