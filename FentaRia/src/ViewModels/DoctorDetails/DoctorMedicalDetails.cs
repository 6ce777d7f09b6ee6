/*
 * Displays one medical centre's details and lets the user leave the page or download a PDF. The
 * centre photo is stored as a base64 string, and the bound Image is rebuilt from it whenever it is
 * read. Setting photoData tells the view to read Image again. Most fields are plain bound values.
 * The two commands act on the app's main page navigation stack: one pops the modal page, and the
 * other asks a platform IPdfSave service to save a file before popping.
 */
using FentaRia.Interfaces;
using FentaRia.Models;
using System;
using System.Windows.Input;

using Xamarin.Forms;

namespace FentaRia.ViewModels.DoctorDetails
{
    public class DoctorMedicalDetails : BaseViewModel
    {
        /// <summary>
        /// Fallback picture. It is overwritten with the decoded photo once photoData holds data,
        /// and that decoded image then stays cached here.
        /// </summary>
        ImageSource image = "DefaultMedicalCentre.png";

        string _photoData;

        public string photoData
        {
            get
            {
                return _photoData;
            }
            set
            {
                _photoData = value;

                // Image is derived from photoData, so both names are raised to make bindings
                // re-read the decoded picture.
                OnPropertyChanged("photoData");
                OnPropertyChanged("Image");
            }
        }

        public ImageSource Image
        {
            get
            {
                if (!(String.IsNullOrEmpty(photoData)))
                {
                    // The stream factory decodes the base64 text each time the view opens the
                    // stream. Text that is not valid base64 throws from Convert.FromBase64String
                    // at that moment.
                    image = ImageSource.FromStream(() => new System.IO.MemoryStream(Convert.FromBase64String(photoData)));
                }
                return image;
            }
        }

        public LocationData locationData { get; set; }

        public String MedicalName { get; set; }

        public int Medicalid { get; set; }

        string _imgMedicalCentreBookmarkImageSource = "BookmarkUnselectedOrange.png";

        public bool ShowMedicalCentreFavImage { get; set; }

        public String imgMedicalCentreBookmarkImageSource
        {
            get
            {
                return _imgMedicalCentreBookmarkImageSource;
            }
            set
            {
                _imgMedicalCentreBookmarkImageSource = value;

                OnPropertyChanged("imgMedicalCentreBookmarkImageSource");
            }
        }

        public String SpecialistDoctorName { get; set; }

        public String SpecialityTypes { get; set; }

        public String MedicalPracticeName { get; set; }

        public String ReferedDoctorName { get; set; }

        public String ReferDate { get; set; }

        public String MedicalCenterName { get; set; }

        public String Profession{ get; set; }

        // Personal details
        public String PatientFullName { get; set; }

        public String DOB { get; set; }

        public String Mobile { get; set; }

        public String Email { get; set; }

        /// <summary>
        /// Kept out of the SQLite table mapping so the command is not treated as a stored column.
        /// </summary>
        [SQLite.Ignore]
        public ICommand Back_Tapped
        {
            get
            {
                // Each read of the property builds a new Command instance.
                return new Xamarin.Forms.Command(async obj =>
                {
                    await Application.Current.MainPage.Navigation.PopModalAsync();
                });
            }
        }

        [SQLite.Ignore]
        public ICommand DownloadButton_Clicked
        {
            get
            {
                return new Xamarin.Forms.Command(async obj =>
                {
                    try
                    {
                        // The timestamp runs from the four-digit year down to ten-thousandths of a
                        // second, giving an 18-digit name plus ".pdf". Two taps within the same
                        // 0.1 ms would produce the same name.
                        var fileName = String.Format(DateTime.Now.ToString("yyyyMMddHHmmssffff") + ".pdf");
                        // CopyFileInDevice reports success as a bool. On false, no toast is shown
                        // and the page stays open.
                        var isPdfFileDownloaded = await DependencyService.Get<IPdfSave>().CopyFileInDevice(fileName);

                        if (isPdfFileDownloaded)
                        {
                            var toast = new Acr.UserDialogs.ToastConfig("pdf file downloaded successfully.");
                            // The toast lasts 3000 ms, and the Xamarin.Forms gray is cast to the
                            // System.Drawing colour the toast API takes.
                            toast.SetDuration(3000);
                            toast.SetBackgroundColor((System.Drawing.Color)Color.Gray);
                            Acr.UserDialogs.UserDialogs.Instance.Toast(toast);
                            // The page is closed only after a successful save, once the toast has
                            // been queued.
                            await Application.Current.MainPage.Navigation.PopModalAsync();
                        }
                    }
                    catch (Exception)
                    { }
                });
            }
        }

    }

    
}
