/*
 * Status bar styles with implicit values 0 to 3 in declaration order.
 */
namespace FentaRia.UtilityClasses
{
    public enum StatusBarStyle
    {
        Default,
        DarkText,
        WhiteText,
        Hidden
    }
}
