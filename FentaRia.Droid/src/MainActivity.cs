/*
 * Hosts the Xamarin.Forms app as the single-task Android activity and starts it from launch or
 * tapped-notification extras. OnCreate initializes plugins and Forms, copies the bundled SQLite
 * database on first run, and derives per-device scale factors stored on App. It then reads
 * AppointmentId and MessageType extras into a new App, and OnNewIntent repeats that for intents
 * delivered to the running task. Many steps sit in try blocks with empty catches, so a failure
 * skips the rest of that block while later code still runs.
 */
using System;
using System.Net.Http;
using Acr.UserDialogs;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Gms.Tasks;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Media;
using FentaRia.APIServices;
using FentaRia.Droid.Service;
using FentaRia.Droid.UtilityClasses;
using FentaRia.Droid.Helper;
using FentaRia.UtilityClasses;
using FFImageLoading.Forms.Platform;
using Firebase;
using Firebase.Iid;
using Firebase.Messaging;
using Plugin.CurrentActivity;
using Plugin.LocalNotification;
using Plugin.LocalNotification.Platform.Droid;
using Plugin.Permissions;
using Rg.Plugins.Popup;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Uri = Android.Net.Uri;
using Xamarin.Forms.Platform.Android.AppLinks;
using FentaRia.Models;
using static FentaRia.Services.CommonServices;
using System.IO;

namespace FentaRia.Droid
{
    /// <summary>
    /// SingleTask routes later launches into OnNewIntent instead of a new instance, and the listed
    /// configuration changes are handled without recreating the activity. The two filters accept
    /// the same host and path prefix over https and http, with AutoVerify set for app-link
    /// verification.
    /// </summary>
    [Activity(Label = "FentaRia", Icon = "@drawable/icon", Theme = "@style/MainTheme", LaunchMode = LaunchMode.SingleTask, AllowTaskReparenting = true, AlwaysRetainTaskState = true, HardwareAccelerated = true, MainLauncher = false, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.ScreenLayout | ConfigChanges.SmallestScreenSize, ScreenOrientation = ScreenOrientation.Portrait)]
    [IntentFilter(new[] { Intent.ActionView },
           AutoVerify = true,
           Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable },
           DataPathPrefix = "/AzTxCooSVGc2Sr439",
           DataScheme = "https",
           DataHost = "link.appointments.example")]
    [IntentFilter(new[] { Intent.ActionView },
           AutoVerify = true,
           Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable },
           DataPathPrefix = "/AzTxCooSVGc2Sr439",
           DataScheme = "http",
           DataHost = "link.appointments.example")]
    public class MainActivity : FormsAppCompatActivity
    {
        // Id of the Firebase channel built in CreateNotificationChannel.
        internal static readonly string CHANNEL_ID = "my_notification_channel";
        internal static readonly int NOTIFICATION_ID = 100;
        // Set at the start of each OnCreate, so it refers to the most recently created activity.
        internal static MainActivity Instance { get; private set; }
        // Captured from BaseContext in OnCreate; GetAppContext returns null before that.
        static Context appContext;
        public class FileAccessHelper
        {
            /// <summary>
            /// Resolves the file inside the app's Personal folder and makes sure it exists before
            /// the path is returned.
            /// </summary>
            public static string GetLocalFilePath(string filename)
            {
                string path = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), filename);
                CopyDatabaseIfNotExists(path);
                return path;
            }

            /// <summary>
            /// An existing file is never overwritten, so user data survives restarts; the asset is
            /// streamed in 2048-byte chunks. It reads through CrossCurrentActivity, so the current
            /// activity must be set before this runs.
            /// </summary>
            private static void CopyDatabaseIfNotExists(string dbPath)
            {
                try
                {
                    if (!(System.IO.File.Exists(dbPath)))
                    {
                        using (var br = new BinaryReader(CrossCurrentActivity.Current.Activity.Assets.Open("fentaria.db")))
                        {
                            using (var bw = new BinaryWriter(new FileStream(dbPath, FileMode.Create)))
                            {
                                byte[] buffer = new byte[2048];
                                int length = 0;
                                while ((length = br.Read(buffer, 0, buffer.Length)) > 0)
                                {
                                    bw.Write(buffer, 0, length);
                                }
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                }
            }
        }
        // Instance and the tab and toolbar layouts are set before base.OnCreate so Forms finds
        // them when it builds the UI.
        protected override void OnCreate(Bundle savedInstanceState)
        {
            Instance = this;
            FormsAppCompatActivity.TabLayoutResource = Resource.Layout.Tabbar;
            FormsAppCompatActivity.ToolbarResource = Resource.Layout.Toolbar;
            CrossCurrentActivity.Current.Activity = this;
            
            base.OnCreate(savedInstanceState);
            appContext = BaseContext;
            CrossCurrentActivity.Current.Init(this, savedInstanceState);
            // Runs outside the try below, so the Firebase channel exists even if plugin setup
            // fails.
            CreateNotificationChannel();

            try
            {
                Xamarin.Essentials.Platform.Init(this, savedInstanceState);
                Popup.Init(this); // initial rg popup plugin
                UserDialogs.Init(this);
                CrossCurrentActivity.Current.Init(this, savedInstanceState);
                CachedImageRenderer.Init(true);

                // Time and timezone broadcasts go to one receiver, and SMS retriever broadcasts go
                // to a separate one.
                IntentFilter filter = new IntentFilter();
                filter.AddAction("android.intent.action.DATE_CHANGED");
                filter.AddAction("android.intent.action.TIME_SET");
                filter.AddAction("android.intent.action.TIMEZONE_CHANGED");
                TimeChangeReceiver timeChangeReceiver = new TimeChangeReceiver();
                RegisterReceiver(timeChangeReceiver, filter);
                SmsReceiver smsReceiver = new SmsReceiver();
                RegisterReceiver(smsReceiver, new IntentFilter("com.google.android.gms.auth.api.phone.SMS_RETRIEVED"));
                // The Firebase token is stored under "NotificationToken"; only its presence is
                // logged, not its value.
                var firebaseToken = FirebaseInstanceId.Instance.Token;
                Xamarin.Essentials.Preferences.Set("NotificationToken", firebaseToken);
                System.Console.WriteLine("FirebaseToken" + (string.IsNullOrEmpty(firebaseToken) ? " missing" : " received"));
                Logger.GetLocation();
            }
            catch (Exception ex)
            {
            }
            // Forms flags must be set before Forms.Init for these experimental views to be
            // enabled.
            Forms.SetFlags(new string[] { "SwipeView_Experimental",
                "CollectionView_Experimental",
                "CarouselView_Experimental",
                "IndicatorView_Experimental"});
            Forms.Init(this, savedInstanceState);
            AndroidAppLinks.Init(this);

            // Called for its copy side effect; the returned path is discarded here.
            FileAccessHelper.GetLocalFilePath("fentaria.db");
            // These metrics come through the overridden Resources property, which uses a default
            // configuration.
            App.DisplayScreenWidth = Resources.DisplayMetrics.WidthPixels;
            App.DisplayScreenHeight = Resources.DisplayMetrics.HeightPixels;
            App.DisplayDensity = Resources.DisplayMetrics.Density;

            var realDisplayMetrics = new DisplayMetrics();
            WindowManager.DefaultDisplay.GetRealMetrics(realDisplayMetrics);

            // The real display height includes the system bars that the reported metrics leave
            // out, so the difference is their height in pixels.
            App.BarHeight = realDisplayMetrics.HeightPixels - App.DisplayScreenHeight;
            #region MI pad
            // Widths of 720 or less are settled by the first two branches; height exactly 1200
            // takes this first branch.
            if (App.DisplayScreenWidth <= 720 && App.DisplayScreenHeight <= 1200)
            {
                App.DisplayScaleX = 1.4f;
                App.DisplayScaleY = 1.25f;

            }
            // HD 1280*800 //
            else if (App.DisplayScreenWidth <= 720 && App.DisplayScreenHeight >= 1200)
            {
                // Fixed scale pairs for narrow, tall screens, split by density 2.
                if (App.DisplayDensity < 2)
                {
                    App.DisplayScaleX = 1.5f;
                    App.DisplayScaleY = 1.6f;
                }
                else
                {
                    App.DisplayScaleX = 1.35f;
                    App.DisplayScaleY = 1.4f;
                }


            }
            else if (App.DisplayScreenHeight > 1920 && App.DisplayScreenHeight < 2150)
            {

                // Scale relative to a 720x1280 layout; for a 1080x2040 screen at density 2.625, X
                // = 1.5 and Y = round(1.59375, 2) = 1.59.
                if (App.DisplayDensity < 3)
                {
                    App.DisplayScaleX = (float)(Math.Round(App.DisplayScreenWidth / 720f, 2));
                    App.DisplayScaleY = (float)Math.Round(App.DisplayScreenHeight / 1280f, 2);
                }
                else
                {
                    // At density 3 or more, half the bar height is taken off the width and the
                    // full bar height off the height.
                    double barHeight = (App.BarHeight) / 2;
                    App.DisplayScaleX = ((float)App.DisplayScreenWidth - (float)barHeight) / 720f;
                    App.DisplayScaleY = ((float)App.DisplayScreenHeight - (float)App.BarHeight) / 1280f;

                }

            }
            else if (App.DisplayScreenHeight >= 2150)
            {
                // For 1080x2280 at density below 3 with a 120px bar, X = 1080/720 = 1.5 and Y =
                // (2280-120)/1280 = 1.6875.
                if (App.DisplayDensity < 3)
                {
                    /// iPhone X & iPhone XS & iPhone XS Max, Huawei P30Pro, Galaxy S10 Plus
                    App.DisplayScaleX = (float)App.DisplayScreenWidth / 720f;
                    App.DisplayScaleY = ((float)App.DisplayScreenHeight - (float)App.BarHeight) / 1280f;
                }
                else
                {
                    /// iPhone Xr & Huawei P30lite & Galaxy S10 Lite
                    App.DisplayScaleX = ((float)App.DisplayScreenWidth - (float)App.BarHeight) / 720f;
                    // The bar height is taken off the height twice in this branch.
                    App.DisplayScaleY = ((float)App.DisplayScreenHeight - (float)App.BarHeight - (float)App.BarHeight) / 1280f;
                }
            }
            else
            {
                // Reached only for widths above 720 and heights up to 1920; a zero bar height
                // falls back to 120 pixels.
                if (App.BarHeight == 0)
                {
                    App.BarHeight = 120;
                }
                // Unlike the earlier branches, this one pairs height with X against 1280 and width
                // with Y against 720.
                if (App.DisplayDensity < 2.6f)
                {
                    // 1280*720
                    App.DisplayScaleX = ((float)App.DisplayScreenHeight + (float)App.BarHeight) / 1280f;
                    App.DisplayScaleY = (float)App.DisplayScreenWidth / 720f;
                }
                else if (App.DisplayDensity <= 2.75)
                {
                    // iphon-7or8, Huawei
                    App.DisplayScaleX = (float)App.DisplayScreenHeight / 1280f;
                    App.DisplayScaleY = (float)App.DisplayScreenWidth / 720f;
                }
                else
                {
                    // iphon-Plus
                    App.DisplayScaleX = ((float)App.DisplayScreenHeight - (float)App.BarHeight) / 1280f;
                    // For 1080x1920 at density 3 with the 120px fallback, X = 1800/1280 = 1.40625
                    // and Y = 960/720 ≈ 1.333.
                    App.DisplayScaleY = ((float)App.DisplayScreenWidth - (float)App.BarHeight) / 720f;
                }
            }
            #endregion
            // A second channel, "Booking", is made through the local notification plugin, apart
            // from the Firebase channel.
            NotificationCenter.CreateNotificationChannel(new NotificationChannelRequest
            {
                Id = "Booking",
                Name = "Schedule",
                Description = "Schedule",
                LockScreenVisibility = NotificationVisibility.Public
            });

            // The app hash is logged so it can be matched with SMS retriever messages.
            string appHash = AppHashKeyHelper.GetAppHashKey(this);
            Console.WriteLine("AppHashKey:" + appHash);
            // Subscribes this device to a Firebase topic; any failure is swallowed.
            SendRegistrationToServer();

            try
            {
                FirebaseApp.InitializeApp(this);
                string appointmentId = "";
                string messageType = "";
                int _AppointmentId=0;
                int _messageType=0;
                // Only string extras named AppointmentId and MessageType are read; a tapped
                // notification supplies them, while a normal launch leaves both empty and passes
                // zeros.
                if (Intent.Extras != null)
                {
                    foreach (var key in Intent.Extras.KeySet())
                    {
                        if (key == "AppointmentId")
                        {
                            appointmentId = Intent.Extras.GetString(key);
                        }
                        else if (key == "MessageType")
                        {
                            messageType = Intent.Extras.GetString(key);
                        }
                    }
                }
                if(!string.IsNullOrEmpty(appointmentId))
                {
                     // A non-numeric id leaves the id at 0, so the app still loads.
                     int.TryParse(appointmentId, out _AppointmentId);
                    // MessageType is read only when an appointment id is present.
                    if (!string.IsNullOrEmpty(messageType))
                    {
                        _messageType= int.Parse( messageType);
                    }
                }
               

                // The App gets the launch time, the parsed ids, and an empty string as its last
                // argument.
                LoadApplication(new App(DateTime.Now, _AppointmentId, _messageType, ""));
                // Started after LoadApplication; being async void, it returns at its first await,
                // and its own catch handles failures.
                StartBeaconService();
            }
            catch (Exception ex)
            {
            }
            // Passes the launch intent to the local notification plugin, outside the try so it
            // runs even if loading fails.
            NotificationCenter.NotifyNotificationTapped(Intent);
        }

        // Every read builds a new context from a configuration reset to defaults, so lookups
        // ignore user-level settings such as a changed font scale.
        public override Android.Content.Res.Resources Resources
        {
            get
            {
                var config = new Configuration();
                config.SetToDefaults();
                return CreateConfigurationContext(config).Resources;

            }
        }
        async void StartBeaconService()
        {
            try
            {
                // The beacon UUID is saved to preferences before BeaconService starts; a null
                // result starts nothing.
                var resultBacon = await UserService.Instance.PostUsersDeviceInfoAndGetBeconId();
                if (resultBacon != null)
                {
                    Xamarin.Essentials.Preferences.Set("BeaconUUID", resultBacon.beaconUUID);
                    Intent beaconServiceIntent = new Intent(this, typeof(BeaconService));
                    StartService(beaconServiceIntent);
                }
            }
            catch (Exception ex)
            {
            }
        }
        // The permissions plugin sees the result first, then the base activity handles it.
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
            PermissionsImplementation.Current.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }
        // Because of SingleTask, notification taps and links for the running task arrive here
        // instead of in OnCreate.
        protected override  void OnNewIntent(Intent intent)
        {
            try
            {
                base.OnNewIntent(intent);
                // A pending login callback takes priority: it is forwarded once, cleared, and no
                // app reload happens for that intent.
                if (intent != null && LoginProvider.Current != null)
                {
                    LoginProvider.Current.NotifyOfCallback(intent);
                    LoginProvider.Current = null;
                    return;
                }
            
                string appointmentId = "";
                string messageType = "";
               
                if (intent.Extras != null)
                {
                    foreach (var key in intent.Extras.KeySet())
                    {
                        if (key == "AppointmentId")
                        {
                            appointmentId = intent.Extras.GetString(key);
                        }
                        if (key == "MessageType")
                        {
                            messageType = intent.Extras.GetString(key);
                        }
                    }
                }
                int _AppointmentId =0;
                int _messageType = 0;
                if (!string.IsNullOrEmpty(appointmentId))
                {
                     int.TryParse(appointmentId, out _AppointmentId);
                }
                // Unlike OnCreate, the message type is parsed here even without an appointment id.
                if (!string.IsNullOrEmpty(messageType))
                {
                      _messageType = int.Parse(messageType);
                }

                // Builds a fresh App from the new intent, replacing the running Forms application.
                LoadApplication(new App(DateTime.Now, _AppointmentId, _messageType, ""));
                NotificationCenter.NotifyNotificationTapped(intent);
            }
            catch(Exception ex)
            {
            }
        }
       
        public override void OnBackPressed()
        {
            // The lambda runs the default back handling; the returned flag only picks which
            // message is logged.
            if (Popup.SendBackPressed(() => base.OnBackPressed()))
            {
                Console.WriteLine("Android back button: There are some pages in the PopupStack");
            }
            else
            {
                Console.WriteLine("Android back button: There are not any pages in the PopupStack");
            }
        }

        void SendRegistrationToServer()
        {
            try
            {
                FirebaseMessaging.Instance.SubscribeToTopic("fentariaNotificaton");
            }
            catch (Exception ex)
            {
            }
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        // The Firebase channel uses CHANNEL_ID with default importance.
        void CreateNotificationChannel()
        {
            if (Build.VERSION.SdkInt < BuildVersionCodes.O)
            {
                // Notification channels are new in API 26 (and not a part of the
                // support library). There is no need to create a notification
                // channel on older versions of Android.
                return;
            }

            var channel = new NotificationChannel(CHANNEL_ID,
                                                  "FCM Notifications",
                                                  NotificationImportance.Default)
            {
                Description = "Firebase Cloud Messages appear in this channel"
            };

            var notificationManager = (NotificationManager)GetSystemService(Android.Content.Context.NotificationService);
            notificationManager.CreateNotificationChannel(channel);
        }

        // Gives code outside the activity the base context captured in OnCreate.
        public static Context GetAppContext()
        {
            return appContext;
        }
    }
}
