using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Enums;

namespace ViewModels
{
    /// <summary>
    /// Base of every view model: title, change notification, the navigation hook and clean-up.
    /// </summary>
    public class CoreViewModel : INotifyPropertyChanged, IDisposable
    {
        string _title;
        string _faTitle;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Title
        {
            get { return _title; }
            set { SetProperty(ref _title, value); }
        }

        public string FaTitle
        {
            get { return _faTitle; }
            set { SetProperty(ref _faTitle, value); }
        }

        public void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        /// <summary>
        /// Opens the screen that a navigation type names; each view model handles its own types.
        /// </summary>
        public virtual void WCCPush(NavigationType type)
        {
        }

        protected void cleanup()
        {
        }

        public void Dispose()
        {
            cleanup();
        }
    }
}
