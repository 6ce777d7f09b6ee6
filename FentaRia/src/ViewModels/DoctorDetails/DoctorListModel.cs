namespace FentaRia.ViewModels.DoctorDetails
{
    /// <summary>
    /// Element type of ViewListFavDoctorPage's listDoctor field, which nothing fills or reads.
    /// </summary>
    public class DoctorListModel
    {
    }
}
