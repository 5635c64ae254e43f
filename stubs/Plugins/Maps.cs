// Stand-in for Xamarin.Forms.Maps (Position, Distance, MapSpan, Pin, Map) and its Android start-up call
// Xamarin.FormsMaps.Init. A Map is a plain Forms View that holds its pins and its visible region.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Plugins;

namespace Xamarin
{
    public static class FormsMaps
    {
        /// <summary>
        /// Only logs, where the real call sets up the native maps.
        /// </summary>
        public static void Init(object activity, object bundle) => PluginLog.Add("FormsMaps.Init");
    }
}

namespace Xamarin.Forms.Maps
{
    public readonly record struct Position
    {
        public Position(double latitude, double longitude)
        {
            Latitude = Math.Min(Math.Max(latitude, -90.0), 90.0);
            Longitude = Math.Min(Math.Max(longitude, -180.0), 180.0);
        }

        public double Latitude { get; }
        public double Longitude { get; }
    }

    public readonly record struct Distance(double Meters)
    {
        const double MetersPerMile = 1609.344;
        public static Distance FromMiles(double miles) => new Distance(miles * MetersPerMile);
    }

    public class MapSpan
    {
        const double MetersPerDegree = 111320;

        public MapSpan(Position center, double latitudeDegrees, double longitudeDegrees)
        {
            Center = center;
            LatitudeDegrees = latitudeDegrees;
            LongitudeDegrees = longitudeDegrees;
        }

        public Position Center { get; }
        public double LatitudeDegrees { get; }
        public double LongitudeDegrees { get; }

        public static MapSpan FromCenterAndRadius(Position center, Distance radius)
        {
            double latitudeDegrees = 2 * radius.Meters / MetersPerDegree;
            return new MapSpan(center, latitudeDegrees, latitudeDegrees / Math.Cos(center.Latitude * Math.PI / 180));
        }
    }

    public class Pin
    {
        public Position Position { get; set; }
        public string Label { get; set; }
        public string Address { get; set; }
    }

    public class Map : View
    {
        public IList<Pin> Pins { get; } = new ObservableCollection<Pin>();
        public MapSpan VisibleRegion { get; private set; }

        /// <summary>
        /// Sets VisibleRegion at once; in Xamarin.Forms the renderer moves the native map and
        /// VisibleRegion follows from it.
        /// </summary>
        public void MoveToRegion(MapSpan mapSpan) => VisibleRegion = mapSpan ?? throw new ArgumentNullException(nameof(mapSpan));
    }
}
