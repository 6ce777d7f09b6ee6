/*
 * Text input kinds with implicit values 0 to 6 in declaration order.
 */
namespace FentaRia.GenericControls.Models
{
    public enum TextType
    {
        Text,
        Email,
        Password,
        PersonName,
        MobileNumber,
        MedicareNumber,
        MedicareExpiry
    }
}
