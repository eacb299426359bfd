/*
 * Two plain holders of the same eleven boolean properties: a serializable reference class and a
 * value-type struct, with no logic or conversion between them.
 */
using System;

namespace GALNONIX.CommonControls.AlertTile
{
    /// <summary>
    /// The attribute lets Alert instances pass through serializers that require it, such as
    /// BinaryFormatter; every flag starts false.
    /// </summary>
    [Serializable]
    public class Alert
    {
        public bool OwnCall { get; set; }

        public bool Callsign { get; set; }

        public bool Keyword { get; set; }

        public bool Dxcc { get; set; }

        public bool Continent { get; set; }

        public bool CqZone { get; set; }

        public bool State { get; set; }

        public bool Grid { get; set; }

        public bool Prefix { get; set; }

        public bool Marathon { get; set; }

        public bool County { get; set; }
    }

    /// <summary>
    /// As a struct, assignment copies every flag, so changing a copy leaves the source unchanged;
    /// unlike Alert, it has no Serializable attribute.
    /// </summary>
    public struct AlertS
    {
        public bool OwnCall { get; set; }

        public bool Callsign { get; set; }

        public bool Keyword { get; set; }

        public bool Dxcc { get; set; }

        public bool Continent { get; set; }

        public bool CqZone { get; set; }

        public bool State { get; set; }

        public bool Grid { get; set; }

        public bool Prefix { get; set; }

        public bool Marathon { get; set; }

        public bool County { get; set; }
    }
}
