/*
 * Wraps a list of appointments in an ObservableCollection and raises PropertyChanged when the
 * whole collection is replaced.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Core;

namespace DraviRia.ViewModels
{
    /// <summary>
    /// One list of appointments for the appointments page.
    /// </summary>
    public class ItemList : INotifyPropertyChanged
    {
        ObservableCollection<MobileAppointment> _items;

        public event PropertyChangedEventHandler PropertyChanged;

        public ItemList(List<MobileAppointment> itemList)
        {
            // The ObservableCollection copies the list, so later changes to itemList are not seen;
            // a null list throws ArgumentNullException.
            Items = new ObservableCollection<MobileAppointment>(itemList);
        }

        public ObservableCollection<MobileAppointment> Items
        {
            get => _items;
            set
            {
                _items = value;
                // Only swapping Items raises this. Adding or removing an appointment is reported
                // through the collection's own CollectionChanged.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Items)));
            }
        }
    }
}
