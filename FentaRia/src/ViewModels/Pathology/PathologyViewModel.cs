/*
 * Supplies pathology request cards from a fixed in-memory list of five sample requests and tracks
 * which card is highlighted. A selection arrives through MessagingCenter as a string holding a
 * 1-based card number. The handler paints that card's border with the selected colour, resets the
 * rest to grey and reassigns the list property so bindings refresh. BackPressCommand closes the
 * page by popping the modal stack.
 */
using FentaRia.Models;
using FentaRia.UtilityClasses;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Xamarin.Forms;

namespace FentaRia.ViewModels.Pathology
{
    public class PathologyViewModel : BaseViewModel
    {
        ObservableCollection<PathologyRequestModel> _pathologyRequestsList;

        public PathologyViewModel()
        {
            // All entries start with the grey border except the last, so before any message
            // arrives the fifth card shows as selected; the handler captures this local and
            // mutates these same objects.
            ObservableCollection<PathologyRequestModel> discounts= new ObservableCollection<PathologyRequestModel> {
                new PathologyRequestModel
                {
                    PatientName ="Sam Carter",
                    RequestedDate="25 May 2020",
                    PathologyLogo = "PathologyLogo.png",
                    TestsList = new List<string>(){"1. Blood Test", "2. Hemoglobin Test" },
                    BarcodeImg = "PathologyBarcode.png",
                    CardBorderColor = Color.FromHex("#E8E8E8")
                },
                new PathologyRequestModel
                {
                    PatientName ="Leo Hunt",
                    RequestedDate="28 May 2020",
                    PathologyLogo = "PathologyLogo.png",
                    TestsList = new List<string>(){"1. Blood Test" },
                    BarcodeImg = "PathologyBarcode.png",
                    CardBorderColor = Color.FromHex("#E8E8E8")
                },
                new PathologyRequestModel
                {
                    PatientName ="Nora Willis",
                    RequestedDate="21 Jun 2020",
                    PathologyLogo = "PathologyLogo.png",
                    TestsList = new List<string>(){"1. Blood Test","2. Hemoglobin Test" },
                    BarcodeImg = "PathologyBarcode.png",
                    CardBorderColor = Color.FromHex("#E8E8E8")
                },
                new PathologyRequestModel
                {
                    PatientName ="Sam Carter",
                    RequestedDate="25 Jul 2020",
                    PathologyLogo = "PathologyLogo.png",
                    TestsList = new List<string>(){"1. Blood Test", "2. Hemoglobin Test" },
                    BarcodeImg = "PathologyBarcode.png",
                    CardBorderColor = Color.FromHex("#E8E8E8")
                },
                new PathologyRequestModel
                {
                    PatientName ="Sam Carter",
                    RequestedDate="06 Aug 2020",
                    PathologyLogo = "PathologyLogo.png",
                    TestsList = new List<string>(){"1. Blood Test", "2. Hemoglobin Test" },
                    BarcodeImg = "PathologyBarcode.png",
                    CardBorderColor = Color.FromHex("#5712D8")
                }
            };

            PathologyRequestsList = discounts;


            // Removing any subscription this instance holds before adding one keeps the handler
            // registered at most once for this subscriber and message name.
            MessagingCenter.Unsubscribe<string>(this, "PathologyRequestSelectedCard");
            MessagingCenter.Subscribe<string>(this, "PathologyRequestSelectedCard", (obj) =>
            {
                try
                {
                    if (!string.IsNullOrEmpty(obj))
                    {

                        // The payload is a 1-based position: "3" gives index 2, the third card.
                        // Non-numeric text throws FormatException, and "0" or "6" throw
                        // ArgumentOutOfRangeException; both are caught below and only written to
                        // the console.
                        PathologyRequestModel model = discounts[Convert.ToInt32(obj) - 1];
                        model.CardBorderColor = Color.FromHex("#5712D8");
                        // The loop gives every card other than the selected one the unselected
                        // colour.
                        foreach (PathologyRequestModel item in discounts)
                        {
                            if (item != model)
                            {
                                item.CardBorderColor = Color.FromHex("#E8E8E8");
                            }
                        }
                        // Reassigning the same collection raises PropertyChanged for
                        // PathologyRequestsList, prompting bound views to read the list again.
                        PathologyRequestsList = discounts;

                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine($"========= PathologyRequest page : {ex.Message}");
                }
            });

        }
        public ICommand BackPressCommand
        {
            get
            {
                return new Command(async () =>

                {
                    try
                    {
                        // Pops the top modal page with animation; any exception is logged and the
                        // page stays.
                        await Application.Current.MainPage.Navigation.PopModalAsync(true);
                    }
                    catch (Exception ex)
                    {
                        Logger.TraceLog(ex.Message);
                    }
                });
            }
        }

        public ObservableCollection<PathologyRequestModel> PathologyRequestsList
        {
            get => _pathologyRequestsList;
            // Raises PropertyChanged on every assignment, even when the same collection is
            // assigned again.
            set
            {
                _pathologyRequestsList = value;
                OnPropertyChanged(nameof(PathologyRequestsList));
            }
        }
    }
}
