/*
 * Asks for external storage read and write access, then builds the file in two steps: the
 * sample.pdf asset is copied into the app's documents folder under fileName, and that copy is
 * copied on to FentaRiaDocs. The content always comes from sample.pdf; fileName only names both
 * files. The task gives false when permission is refused or a copy step fails, and true once the
 * final copy is made.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using FentaRia.Interfaces;
using Xamarin.Essentials;
using Xamarin.Forms;
using PermissionStatus = Xamarin.Essentials.PermissionStatus;
using Environment = Android.OS.Environment;
using Plugin.CurrentActivity;

[assembly: Dependency(typeof(FentaRia.Droid.UtilityClasses.PdfSave))]
namespace FentaRia.Droid.UtilityClasses
{
    /// <summary>
    /// Copies the bundled sample.pdf asset into the FentaRiaDocs folder on external storage.
    /// </summary>
    public class PdfSave : IPdfSave
    {
        public async Task<bool> CopyFileInDevice(string fileName)
        {
            var writePermission = await Permissions.RequestAsync<ReadWriteStoragePermission>();
            if (writePermission == PermissionStatus.Granted)
            {
                string sourceLocation = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
                string sourceLocation_fileName = System.IO.Path.Combine(sourceLocation, fileName);
                var externalLocation = Environment.ExternalStorageDirectory.AbsolutePath;
                var path = System.IO.Path.Combine(externalLocation, "FentaRiaDocs");
                if (!System.IO.Directory.Exists(path))
                {
                    // Directory creation sits outside the try below, so a failure here surfaces as
                    // an exception from the task rather than as false.
                    System.IO.Directory.CreateDirectory(path);
                }

                string destinationLocation_fileName = System.IO.Path.Combine(path, fileName);

                try
                {
                    if (System.IO.File.Exists(sourceLocation_fileName))
                    {
                        // Any earlier copy is removed, so the check below finds no file and the
                        // asset is copied afresh on every call.
                        System.IO.File.Delete(sourceLocation_fileName);
                    }

                    if (!System.IO.File.Exists(sourceLocation_fileName))
                    {
                        using (var branchLogo = new BinaryReader(CrossCurrentActivity.Current.Activity.Assets.Open("sample.pdf")))
                        {
                            using (var writer = new BinaryWriter(new FileStream(sourceLocation_fileName, FileMode.Create)))
                            {
                                byte[] bytes = new byte[2048];
                                int length = 0;
                                // Reads in 2048-byte chunks until Read returns 0; a 3000-byte
                                // asset is written as 2048 and then 952 bytes.
                                while ((length = branchLogo.Read(bytes, 0, bytes.Length)) > 0)
                                {
                                    writer.Write(bytes, 0, length);
                                }
                            }
                        }
                    }

                    if (System.IO.File.Exists(destinationLocation_fileName))
                    {
                        // File.Copy without overwrite throws if the destination exists, so any
                        // older file there is deleted first.
                        System.IO.File.Delete(destinationLocation_fileName);
                    }
                    System.IO.File.Copy(sourceLocation_fileName, destinationLocation_fileName);
                    // The message prints the source folder, not the source file path.
                    Console.WriteLine("{0} was moved to {1}.", sourceLocation, destinationLocation_fileName);
                    return true;
                }
                catch (System.Exception ex)
                {
                    Console.WriteLine("The process failed: {0}", ex.ToString());
                    return false;
                }
            }
            // Reached when the permission request is not Granted; no files are touched.
            return false;
        }

    }

    public class ReadWriteStoragePermission : Permissions.BasePlatformPermission
    {
        public override (string androidPermission, bool isRuntime)[] RequiredPermissions
        {
            get
            {
                var list = new System.Collections.Generic.List<(string androidPermission, bool isRuntime)>();
                list.Add((Android.Manifest.Permission.ReadExternalStorage, true));
                list.Add((Android.Manifest.Permission.WriteExternalStorage, true));
                return list.ToArray();
            }
        }
    }
}
