/*
 * Turns a Font into a string and back with the framework's Font type converter, returning null
 * instead of throwing when the font is null or the conversion fails.
 */
using System.ComponentModel;
using System.Drawing;

namespace GALNONIX.Common
{
    public static class FontXmlConverter
    {
        public static string ConvertToString( Font font )
        {
            try
            {
                if ( font != null )
                {
                    return TypeDescriptor.GetConverter( typeof(Font) ).ConvertToString( font );
                }
            }
            catch
            {}

            return null;
        }

        public static Font ConvertToFont( string fontString )
        {
            try
            {
                // A string the converter rejects lands in the empty catch, so callers get null
                // rather than an exception.
                return (Font)TypeDescriptor.GetConverter( typeof(Font) ).ConvertFromString( fontString );
            }
            catch
            {}

            return null;
        }
    }
}
