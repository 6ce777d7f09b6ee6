namespace FentaRia.Models
{
    /// <summary>
    /// Names the practice to take out of the user's regulars.
    /// </summary>
    public class FavouriteLocationRequestModel
    {
        public int locationID { get; set; }
    }

    /// <summary>
    /// Names the doctor to take out of the user's regulars.
    /// </summary>
    public class FavouriteDoctorRequestModel
    {
        public int resourceID { get; set; }
    }

    public class IsAllowCheckInResponseModel
    {
        public bool allowCheckIn { get; set; }
    }

    public class WaitingInQueueResponseModel
    {
    }
}
