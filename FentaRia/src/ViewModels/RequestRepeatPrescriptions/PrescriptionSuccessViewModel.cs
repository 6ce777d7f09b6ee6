/*
 * Drives the screen shown after a repeat prescription request, plus a photo step that reads a
 * prescription label. TakePhotoCommand checks camera and storage permissions, takes a photo and
 * sends it to BookingConfirmationComunication.ImageOCR. It then parses the recognised text into
 * Quantity, MedicianName and Dosage and sets IsButtonEnable. The share and map commands read
 * MedicalCenterName, AppointmentDate, Lat and Lon, which callers must set first. Back pops the
 * modal page, while ClosedCommand and BookingSucessCommand both go to the home page.
 */
using FentaRia.Services;
using FentaRia.UtilityClasses;
using Microsoft.Azure.CognitiveServices.Vision.ComputerVision;
using Microsoft.Azure.CognitiveServices.Vision.ComputerVision.Models;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;
namespace FentaRia.ViewModels.RequestRepeatPrescriptions
{
    public class PrescriptionSuccessViewModel : BaseViewModel
    {
        public PrescriptionSuccessViewModel()
        {

        }

        /// <summary>
        /// Each read of a command property builds a new Command; this one pops the current modal
        /// page and only logs failures.
        /// </summary>
        public ICommand BackTappedCommand
        {
            get
            {
                return new Command(async obj =>
                {
                    try
                    {
                        await Application.Current.MainPage.Navigation.PopModalAsync();
                    }
                    catch (Exception ex)
                    {
                        Logger.TraceLog(ex.Message);
                    }
                });
            }
        }
        /// <summary>
        /// Same action as BookingSucessCommand: both return home through App.NavigateToHomePage and
        /// only log failures.
        /// </summary>
        public ICommand ClosedCommand
        {
            get
            {
                return new Command(async obj =>
                                          {
                                              try
                                              {
                                                  App.NavigateToHomePage();
                                              }
                                              catch (Exception ex)
                                              {
                                                  Logger.TraceLog(ex.Message);
                                              }
                                          });
            }
        }

        public ICommand BookingSucessCommand
        {
            get
            {
                return new Command(async obj =>
                {
                    try
                    {
                        App.NavigateToHomePage();
                    }
                    catch (Exception ex)
                    {
                        Logger.TraceLog(ex.Message);
                    }
                });
            }
        }

        public ICommand ShareCommand
        {
            get
            {
                return new Command(async obj =>
                {
                    // Uses MedicalCenterName and AppointmentDate as they are when the command
                    // runs; a null value is concatenated as empty text.
                    string strMessage = "Hey, your prescription reaised  at " + MedicalCenterName + ", on " + AppointmentDate + " Link to view booking details .";

                    // The app link from SettingsImplementation.AppDynamicLink gets a different
                    // query suffix on Android than on other platforms, chosen via
                    // Device.RuntimePlatform.
                    var _request = new Xamarin.Essentials.ShareTextRequest
                    {
                        Title = MedicalCenterName,
                        Text = Device.RuntimePlatform == "Android" ? strMessage + "\n" + SettingsImplementation.AppDynamicLink + "?/2" : strMessage + "\n" + SettingsImplementation.AppDynamicLink + "?LocationID=2"
                    };
                    await Xamarin.Essentials.Share.RequestAsync(_request);
                });
            }
        }

        public ICommand MapCommand
        {
            get
            {
                return new Command(async obj =>
                {
                    // Lat and Lon are plain auto-properties without change notification; unless a
                    // caller sets them they are 0 and 0, and the map opens at that point.
                    var location = new Xamarin.Essentials.Location(Lat, Lon);
                    var options = new Xamarin.Essentials.MapLaunchOptions { Name = MedicalCenterName, NavigationMode = Xamarin.Essentials.NavigationMode.Default };
                    await Xamarin.Essentials.Map.OpenAsync(location, options);
                });
            }
        }

        public string MobileNumber { get; set; }
        public double Lat { get; set; }
        public double Lon { get; set; }

        private string __CallFrom;
        public string CallFrom
        {
            get
            {
                return __CallFrom;
            }
            set
            {
                SetProperty(ref __CallFrom, value);
            }
        }

        bool _IsButtonEnable;
        /// <summary>
        /// Set false when OCR returns nothing and true once text has been parsed; left unchanged
        /// when the photo is cancelled or capture fails.
        /// </summary>
        public bool IsButtonEnable
        {
            get
            {
                return _IsButtonEnable;
            }
            set
            {
                _IsButtonEnable = value;
                OnPropertyChanged(nameof(IsButtonEnable));
            }
        }

        public ICommand TakePhotoCommand
        {
            get
            {
                return new Command(async obj =>
                {
                    try
                    {
                        // Both statuses are read first; each one not yet granted is requested
                        // separately below, and the later check uses whatever that request
                        // returned.
                        var cameraStatus = await Plugin.Permissions.CrossPermissions.Current.CheckPermissionStatusAsync(Plugin.Permissions.Abstractions.Permission.Camera);
                        var storageStatus = await Plugin.Permissions.CrossPermissions.Current.CheckPermissionStatusAsync(Plugin.Permissions.Abstractions.Permission.Storage);
                        if (cameraStatus != Plugin.Permissions.Abstractions.PermissionStatus.Granted)
                        {
                            // The rationale alert appears only when the platform says an
                            // explanation is due; the permission request follows either way.
                            if (await Plugin.Permissions.CrossPermissions.Current.ShouldShowRequestPermissionRationaleAsync(Plugin.Permissions.Abstractions.Permission.Camera))
                            {
                                await Application.Current.MainPage.DisplayAlert("Need Camera ", "Need Camera Permision to enable function", "OK");
                            }

                            var results = await Plugin.Permissions.CrossPermissions.Current.RequestPermissionsAsync(Plugin.Permissions.Abstractions.Permission.Camera);

                            //Best practice to always check that the key exists
                            if (results.ContainsKey(Plugin.Permissions.Abstractions.Permission.Camera))
                                cameraStatus = results[Plugin.Permissions.Abstractions.Permission.Camera];
                        }
                        if (storageStatus != Plugin.Permissions.Abstractions.PermissionStatus.Granted)
                        {
                            if (await Plugin.Permissions.CrossPermissions.Current.ShouldShowRequestPermissionRationaleAsync(Plugin.Permissions.Abstractions.Permission.Storage))
                            {
                                await Application.Current.MainPage.DisplayAlert("Need Storage ", "Need Storage Permision to enable function", "OK");
                            }

                            var results = await Plugin.Permissions.CrossPermissions.Current.RequestPermissionsAsync(Plugin.Permissions.Abstractions.Permission.Storage);

                            //Best practice to always check that the key exists
                            if (results.ContainsKey(Plugin.Permissions.Abstractions.Permission.Storage))
                                storageStatus = results[Plugin.Permissions.Abstractions.Permission.Storage];
                        }

                        // Capture continues when either camera or storage is granted; otherwise an
                        // alert is shown only if the camera status is not Unknown.
                        if (cameraStatus == Plugin.Permissions.Abstractions.PermissionStatus.Granted || storageStatus == Plugin.Permissions.Abstractions.PermissionStatus.Granted)
                        {
                            await Plugin.Media.CrossMedia.Current.Initialize();
                            try
                            {
                                // A device without a usable camera gets an alert, and the command
                                // ends before any popup is pushed.
                                if (!Plugin.Media.CrossMedia.Current.IsCameraAvailable || !Plugin.Media.CrossMedia.Current.IsTakePhotoSupported)
                                {
                                    await Application.Current.MainPage.DisplayAlert("No Camera ", "Need Camera Permision to enable function", "OK");
                                    return;
                                }
                                else
                                {
                                    // Rear camera, saved to the album under the "Test" directory,
                                    // scaled so its longer side is at most 2000 pixels and
                                    // compressed at quality 75.
                                    var file = await Plugin.Media.CrossMedia.Current.TakePhotoAsync(new Plugin.Media.Abstractions.StoreCameraMediaOptions()
                                    {
                                        Directory = "Test",
                                        SaveToAlbum = true,
                                        CompressionQuality = 75,
                                        CustomPhotoSize = 50,
                                        PhotoSize = Plugin.Media.Abstractions.PhotoSize.MaxWidthHeight,
                                        MaxWidthHeight = 2000,
                                        DefaultCamera = Plugin.Media.Abstractions.CameraDevice.Rear
                                    });


                                    // A null file means the capture was cancelled; returning here
                                    // leaves every property as it was.
                                    if (file == null)
                                    {
                                        return;
                                    }

                                    // The loading popup is popped after parsing or in the catch
                                    // below, so every path past this point removes it.
                                    await Application.Current.MainPage.Navigation.PushPopupAsync(new Views.PopupPages.LoadingPopup());
                                    OcrResult result = await BookingConfirmationComunication.ImageOCR(file.GetStream());
                                    if (result == null)
                                    {
                                        IsButtonEnable = false;
                                    }
                                    else
                                    {
                                        string strLabel = string.Empty;
                                        // Only the first OCR region is read, and words are joined
                                        // without separators line after line, so "30 PARACETAMOL
                                        // 500mg" becomes "30PARACETAMOL500mg". With no regions the
                                        // indexer throws and the catch below removes the popup.
                                        foreach (var item in result.Regions[0].Lines)
                                        {
                                            foreach (var itemWord in item.Words)
                                            {
                                                strLabel += itemWord.Text;
                                            }
                                        }

                                        // The first run of digits: skip non-digits, then take
                                        // digits, giving "30" for the example above, or an empty
                                        // string if the label has no digit.
                                        Quantity = new string(strLabel.SkipWhile(c => !char.IsDigit(c)).TakeWhile(c => char.IsDigit(c)).ToArray());
                                        // Skips leading digits, since a digit is never uppercase,
                                        // and takes the uppercase run that follows, giving
                                        // "PARACETAMOL"; the name is empty when the first
                                        // non-digit character is not uppercase.
                                        MedicianName = new string(strLabel.SkipWhile(c => char.IsDigit(c) && !char.IsUpper(c)).TakeWhile(c => char.IsUpper(c)).ToArray());

                                        // Tries i from 1 to 10 and stops at the first string from
                                        // CommonServices.GetNumberInString that is non-empty and
                                        // found in the label; Dosage becomes "Take ", that string,
                                        // a space and up to 10 following characters, and keeps its
                                        // earlier value if nothing matches.
                                        for (int i = 1; i <= 10; i++)
                                        {
                                            string day = CommonServices.GetNumberInString(i);
                                            if (!string.IsNullOrEmpty(day) && strLabel.Contains(day))
                                            {
                                                var prefix = day;
                                                var prefixIndex = strLabel.IndexOf(prefix);
                                                if (prefixIndex == -1)
                                                    break;

                                                int start = prefixIndex + prefix.Length;
                                                // Length is capped by what remains: a 3-character
                                                // match at index 12 of a 20-character label gives
                                                // start 15 and takes 5 characters, and a match at
                                                // the very end gives an empty remainder.
                                                string res = strLabel.Substring(start, Math.Min(10, strLabel.Length - start));
                                                Dosage = "Take " + day + " " + res;
                                                break;
                                            }
                                        }
                                        // Enabled whenever OCR returned a result, even if the
                                        // parsed fields came out empty.
                                        IsButtonEnable = true;
                                    }
                                    await Application.Current.MainPage.Navigation.PopPopupAsync(true);
                                }
                            }
                            catch (Exception ex)
                            {
                                // The message is only kept in a local; the popup is removed and
                                // the command ends without an alert.
                                string strMessage = ex.Message;
                                await Application.Current.MainPage.Navigation.PopPopupAsync(true);
                            }
                        }
                        else if (cameraStatus != Plugin.Permissions.Abstractions.PermissionStatus.Unknown)
                        {
                            await Application.Current.MainPage.DisplayAlert("Need Camera ", "Need Camera Permision to enable function", "OK");
                        }
                    }
                    catch (Exception ex)
                    {
                        // Failures outside the capture block, such as during the permission
                        // checks, are logged and reported with the camera-permission alert.
                        Logger.TraceLog(ex.Message);
                        await Application.Current.MainPage.DisplayAlert("Need Camera ", "Need Camera Permision to enable function", "OK");
                    }

                });
            }
        }

        /// <summary>
        /// Each bindable setter below stores the value and raises PropertyChanged every time, even
        /// for an unchanged value.
        /// </summary>
        string _AppointmentDate;
        public string AppointmentDate
        {
            get
            {
                return _AppointmentDate;
            }
            set
            {
                _AppointmentDate = value;
                OnPropertyChanged("AppointmentDate");
            }
        }
        string _MedicianName;
        public string MedicianName
        {
            get
            {
                return _MedicianName;
            }
            set
            {
                _MedicianName = value;
                OnPropertyChanged("MedicianName");
            }
        }
        string _quantity;
        public string Quantity
        {
            get
            {
                return _quantity;
            }
            set
            {
                _quantity = value;
                OnPropertyChanged("Quantity");
            }
        }
        string _dosage;
        public string Dosage
        {
            get
            {
                return _dosage;
            }
            set
            {
                _dosage = value;
                OnPropertyChanged("Dosage");
            }
        }
        string _MedicationType;
        public string MedicationType
        {
            get
            {
                return _MedicationType;
            }
            set
            {
                _MedicationType = value;
                OnPropertyChanged("MedicationType");
            }
        }

        /// <summary>
        /// Feeds the share title, the share text and the map label as well as the view.
        /// </summary>
        string _MedicalCenterName;
        public string MedicalCenterName
        {
            get
            {
                return _MedicalCenterName;
            }
            set
            {
                _MedicalCenterName = value;
                OnPropertyChanged("MedicalCenterName");
            }
        }

        ImageSource _imgMedicalCentreBookmarkImageSource;
        public ImageSource imgMedicalCentreBookmarkImageSource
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

        bool _IsDoctor;
        public bool IsDoctor
        {
            get
            {
                return _IsDoctor;
            }
            set
            {
                _IsDoctor = value;
                OnPropertyChanged("IsDoctor");
            }
        }

        string _MedicalCenterAddress;
        public string MedicalCenterAddress
        {
            get => _MedicalCenterAddress;
            set
            {
                _MedicalCenterAddress = value;
                OnPropertyChanged(nameof(MedicalCenterAddress));
            }
        }
        string _DoctorName;
        public string DoctorName
        {
            get => _DoctorName;
            set
            {
                _DoctorName = value;
                OnPropertyChanged(nameof(DoctorName));
            }
        }
    }
}
