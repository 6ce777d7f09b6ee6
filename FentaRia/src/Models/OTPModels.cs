namespace FentaRia.Models
{
    public class GenerateOTPRequestModel
    {
        public string mobile { get; set; }
    }

    /// <summary>
    /// Names the code just sent; ConfirmOTP and registration send the guid back.
    /// </summary>
    public class OTPDataResponse
    {
        public string otpGuid { get; set; }
    }

    public class ConfirmOTPRequest
    {
        public string otpGuid { get; set; }
        public string otp { get; set; }
    }
}
