/*
 * Gender values with explicit numbers 0 to 3, which survive reordering.
 */
namespace FentaRia
{
    public enum Gender
    {
        Male = 0,
        Female = 1,
        Other = 2,
        Unknown = 3
    }
}
