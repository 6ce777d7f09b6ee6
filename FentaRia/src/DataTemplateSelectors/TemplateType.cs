/*
 * Template kinds with implicit values 0 to 4 in declaration order.
 */
namespace FentaRia.DataTemplateSelectors
{
    public enum TemplateType
    {
        None, 
        RegularPractice,
        RegularDoctor,
        UpcomingAppoitment,
        PastAppointment

    }
}
