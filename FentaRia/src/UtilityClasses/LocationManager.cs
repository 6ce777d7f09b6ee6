/*
 * Holds only a settable static Instance property, null until assigned.
 */
namespace FentaRia.UtilityClasses
{
    public class LocationManager
    {   
        public static LocationManager Instance { get; set; }
    }
}
