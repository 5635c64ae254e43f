/*
 * Acts as a collapsible group for a list: the group is itself the collection of its links. It is
 * filled from the model when Expanded is set true and emptied when set false, so toggling Expanded
 * shows or hides the rows.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using Extensions;
using WCCMobileServiceAgent.Models;

namespace DraviRia.ViewModels
{
    /// <summary>
    /// A group of resource links; it holds its links only while it is expanded.
    /// </summary>
    public class ResourceGroupViewModel : ObservableCollection<ResourceLinksModel>
    {
        readonly MobileGroupResourceLinkModel _group;
        bool _expanded;

        public ResourceGroupViewModel(MobileGroupResourceLinkModel group, bool expanded)
        {
            _group = group;
            Expanded = expanded;
        }

        public string Description => _group.Description;

        public bool Expanded
        {
            get => _expanded;
            set
            {
                _expanded = value;
                // Clear runs on every set, even to the same value, so the links are rebuilt in
                // model order. A group whose ResourceLinks is null stays empty when expanded.
                Clear();
                if (_expanded && _group.ResourceLinks != null)
                    foreach (var link in _group.ResourceLinks)
                        Add(link);
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Expanded)));
            }
        }
    }
}
