/*
 * Orders quality levels by numeric value, so a numeric comparison ranks HIGH above STANDARD and
 * STANDARD above LOW.
 */
namespace ValbeZa.ZendaRia.ChoopChat;
public enum VIDEO_QUALITY_LEVELS
{
    HIGH       = 1080,
    STANDARD   = 360,
    LOW        = 180,
}
