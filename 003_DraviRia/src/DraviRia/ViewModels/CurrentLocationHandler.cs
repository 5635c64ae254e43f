/*
 * Declares callback delegate types. One receives a position. One receives a pin list with a
 * position, a distance-range text and a flag saying whether the position is the user's. Three
 * receive a single integer selection.
 */
using Core;
using Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using ViewModels;
using System.Collections.ObjectModel;
using Xamarin.Essentials;
using Config;
using DraviRia.Extensions;
using Enums;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Runtime.Serialization.Json;

namespace DraviRia.ViewModels
{
    public delegate void CurrentLocationHandler(Position currentLocation);
    public delegate void TextChangedHandler(ObservableCollection<IMapModel> pinList, Position currentLocation, string distanceRange, bool isUserLocation);
    public delegate void SetPulldownSelection(int value);
    public delegate void SetEnvironmentSelection(int value);
    public delegate void StoresSliderHandler(int value);

}
