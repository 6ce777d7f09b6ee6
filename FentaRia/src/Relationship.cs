/*
 * Relationship values numbered explicitly 1 to 5; the default value 0 names no member.
 */
namespace FentaRia
{
    public enum Relationship
    {
        Daughter = 1,
        Son = 2,
        Spouse = 3,
        Parent = 4,
        Other = 5
    }
}
