using System;

namespace GALNONIX.Common.Model
{
    /// <summary>
    /// A point in degrees: latitude north positive, longitude east positive.
    /// </summary>
    public class LatLon : IComparable<LatLon>
    {
        public double Lat { get; set; }

        public double Lon { get; set; }

        /// <summary>
        /// Orders by latitude, then longitude; 0 means the same point.
        /// </summary>
        public int CompareTo(LatLon other)
        {
            var byLat = Lat.CompareTo(other.Lat);
            return byLat != 0 ? byLat : Lon.CompareTo(other.Lon);
        }
    }
}
