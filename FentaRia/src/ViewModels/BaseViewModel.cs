/*
 * Base for view models: SetProperty raises PropertyChanged only when a value actually changes, and
 * ExecuteIfNotBusy uses IsBusy as a gate so only one task runs at a time on each instance. A
 * static list of five ShimmerModel items, all marked busy, is shared by every view model.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace FentaRia.ViewModels
{
    public abstract class BaseViewModel : INotifyPropertyChanged
    {
        public static ObservableCollection<ShimmerModel> ShimmerDataList = new ObservableCollection<ShimmerModel>()
        {
            new ShimmerModel()
            {
                IsBusy = true
            },
            new ShimmerModel()
            {
                IsBusy = true
            },
            new ShimmerModel()
            {
                IsBusy = true
            },
            new ShimmerModel()
            {
                IsBusy = true
            },
            new ShimmerModel()
            {
                IsBusy = true
            }
        };

        bool _isBusy;

        public bool IsBusy
        {
            get => _isBusy;
            set => SetProperty(ref _isBusy, value);
        }

        /// <summary>
        /// Order is store, run onChanged, then notify, so handlers read the new value. Returns
        /// false for an equal value or when onChanged or a PropertyChanged handler throws; the
        /// exception is swallowed and the stored value stays changed.
        /// </summary>
        protected bool SetProperty<T>(ref T backingStore, T value,
            [CallerMemberName] string propertyName = "", Action onChanged = null)
        {
            try
            {
                if (EqualityComparer<T>.Default.Equals(backingStore, value))
                {
                    return false;
                }

                backingStore = value;
                onChanged?.Invoke();
                OnPropertyChanged(propertyName);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public async Task ExecuteIfNotBusy(Func<Task> task)
        {
            // A call made while a task is running returns at once and its task never runs.
            if (IsBusy)
            {
                return;
            }

            IsBusy = true;

            // Exceptions are written to the console and not rethrown, so IsBusy is still reset
            // afterward.
            try
            {
                await task();
            }
            catch (Exception e)
            {
                Console.WriteLine($"{e.Message} {e.StackTrace}");
            }

            IsBusy = false;
        }

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            var changed = PropertyChanged;
            changed?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
