using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Security;
using GALNONIX.Common;

namespace GALNONIX.CommonControls.UpDownControls
{
    /// <summary>
    /// Holds four ints plus a flag marking that all four share one value. The converter lets the
    /// property grid expand the value and lets the designer write it into generated code.
    /// </summary>
    [TypeConverter(typeof(IntValues.IntValuesConverter))]
    [Serializable]
    public struct IntValues
    {
        /// <summary>
        /// When set, Two, Three and Four read as one, whatever their own fields hold. Only the
        /// constructors and the All setter set it. Any single-entry setter clears it, even when the
        /// new value matches the others.
        /// </summary>
        private bool all;

        private int four;

        private int one;

        private int three;

        private int two;

        /// <summary>
        /// Sets the flag, so All returns the value and ConvertTo emits this one-argument
        /// constructor.
        /// </summary>
        public IntValues(int all)
        {
            this.all = true;
            this.one = this.two = this.three = this.four = all;
        }

        public IntValues(int one, int two, int three, int four)
        {
            this.one = one;
            this.two = two;
            this.three = three;
            this.four = four;
            // The flag is derived from the values: new IntValues(2, 2, 2, 2) reads All as 2, while
            // new IntValues(2, 2, 2, 3) reads All as -1.
            this.all = this.one == this.two && this.one == this.three && this.one == this.four;
        }

        /// <summary>Represents an Empty IntValues .</summary>
        public static readonly IntValues Empty = new IntValues(0);

        #region Properties

        /// <summary>Gets or sets the value shared by all four entries of this IntValues.</summary>
        /// <returns>The shared value, or -1 if the entries differ.</returns>
        [RefreshProperties(RefreshProperties.All)]
        public int All
        {
            get
            {
                // -1 stands for mixed, so a real shared -1 can be told apart only through
                // IsAllEqual.
                if (!this.all)
                {
                    return -1;
                }
                return this.one;
            }
            set
            {
                // Writes all four fields, so they stay valid once a single-entry setter clears the
                // flag again. RefreshProperties.All makes the grid re-read every row, since this
                // setter changes them all.
                if (!all || this.one != value)
                {
                    this.all = true;
                    this.one = this.two = this.three = this.four = value;
                }
            }
        }

        /// <summary>Gets or sets the fourth value of this IntValues.</summary>
        [RefreshProperties(RefreshProperties.All)]
        public int Four
        {
            get
            {
                if (this.all)
                {
                    return this.one;
                }
                return this.four;
            }
            set
            {
                // Example: new IntValues(3) then Four = 7 gives 3, 3, 3, 7 with All -1. Setting
                // Four back to 3 leaves the flag clear, so All stays -1.
                if (this.all || this.four != value)
                {
                    this.all = false;
                    this.four = value;
                }
            }
        }

        /// <summary>Gets or sets the first value of this IntValues.</summary>
        [RefreshProperties(RefreshProperties.All)]
        public int One
        {
            get
            {
                // One is always read from its own field, flag or not.
                return this.one;
            }
            set
            {
                if (this.all || this.one != value)
                {
                    this.all = false;
                    this.one = value;
                }
            }
        }

        /// <summary>Gets or sets the third value of this IntValues.</summary>
        [RefreshProperties(RefreshProperties.All)]
        public int Three
        {
            get
            {
                if (this.all)
                {
                    return this.one;
                }
                return this.three;
            }
            set
            {
                if (this.all || this.three != value)
                {
                    this.all = false;
                    this.three = value;
                }
            }
        }

        /// <summary>Gets or sets the second value of this IntValues.</summary>
        [RefreshProperties(RefreshProperties.All)]
        public int Two
        {
            get
            {
                if (this.all)
                {
                    return this.one;
                }
                return this.two;
            }
            set
            {
                if (this.all || this.two != value)
                {
                    this.all = false;
                    this.two = value;
                }
            }
        }
        #endregion

        #region Operators

        /// <summary>Returns a value indicating whether the specified two  are equal.</summary>
        /// <returns>true if <paramref name="v1" /> and <paramref name="v2" /> have equal One, Two, Three, and Four; otherwise, false.</returns>
        /// <param name="v1">The first <see cref="T:GALNONIX.CommonControls.UpDownControls.IntValues" /> to compare. </param>
        /// <param name="v2">The second <see cref="T:GALNONIX.CommonControls.UpDownControls.IntValues" /> to compare. </param>
        public static bool operator ==(IntValues v1, IntValues v2)
        {
            // Compares the getters, not the flag. new IntValues(5) equals new IntValues(5, 5, 5,
            // 5), and it also equals a value whose flag was cleared by a setter while all four
            // stayed 5.
            return v1.One == v2.One
                && v1.Two == v2.Two
                && v1.Three == v2.Three
                && v1.Four == v2.Four;
        }

        /// <summary>Returns a value indicating whether the specified two  are not equal.</summary>
        /// <returns>true if any of the corresponding properties in the two <see cref="T:GALNONIX.CommonControls.UpDownControls.IntValues" /> are not equal; otherwise, false.</returns>
        /// <param name="v1">The first <see cref="T:GALNONIX.CommonControls.UpDownControls.IntValues" /> to compare. </param>
        /// <param name="v2">The second <see cref="T:GALNONIX.CommonControls.UpDownControls.IntValues" /> to compare. </param>
        public static bool operator !=(IntValues v1, IntValues v2)
        {
            return !(v1 == v2);
        }
        #endregion

        /// <summary>Returns a value indicating whether the specified object is an  and whether it is equal to this .</summary>
        /// <returns>true if <paramref name="other" /> is an  and both objects have equal One, Two, Three, and Four (that is, when combining the two <see cref="T:GALNONIX.CommonControls.UpDownControls.IntValues" /> using the comparison operator returns true); otherwise, false.</returns>
        /// <param name="other">The object to compare. </param>
        public override bool Equals(object other)
        {
            // Null and boxed values of other types give false.
            return other is IntValues && (IntValues)other == this;
        }

        public override int GetHashCode()
        {
            // Built from the same getters as ==, so values that compare equal also hash alike.
            return this.One  
                ^ NumberLib.RotateLeft(this.Two, 8)
                ^ NumberLib.RotateLeft(this.Three, 16)
                ^ NumberLib.RotateLeft(this.Four, 24);
        }

        /// <summary>Converts the to a human readable string.</summary>
        /// <returns>A string representing the  with One, Two, Three, and Four (that is, using the format: "{One=One,Two=Two,Three=Three,Four=Four}").</returns>
        public override string ToString()
        {
            // This text is for display. ConvertFrom does not read this braced form; it expects the
            // list-separator form.
            return "{One="
                + One.ToString(CultureInfo.CurrentCulture)
                + ",Two="
                + Two.ToString(CultureInfo.CurrentCulture)
                + ",Three="
                + Three.ToString(CultureInfo.CurrentCulture)
                + ",Four="
                + Four.ToString(CultureInfo.CurrentCulture)
                + "}";
        }

        internal bool IsAllEqual()
        {
            return this.all;
        }

        /// <summary>
        /// Calls to this method are dropped from builds without DEBUG.
        /// </summary>
        [Conditional("DEBUG")]
        private void Invariant()
        {
            if (all)
            {
                // Only the flagged state has a rule. Without the flag, the four fields may hold
                // anything.
                Debug.Assert(this.one == this.two && this.one == this.three && this.one == this.four);
            }
        }

        /// <summary>Provides a type converter to convert  objects to and from various other representations.</summary>
        public class IntValuesConverter : TypeConverter
        {
            // This method determines if a type-converter will support conversion
            // of things of sourceType to a IntValues.
            /// <summary>Gets a value indicating whether this converter can convert an object from the source type to an .</summary>
            /// <returns>true if this converter can convert from <paramref name="sourceType" /> to an ; otherwise, false.</returns>
            /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext" /> that provides a format context. </param>
            /// <param name="sourceType">The <see cref="T:System.Type" /> you want to convert from. </param>
            public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
            {
                // Only strings are parsed here. Other source types go to the base.
                if (sourceType == typeof(string))
                {
                    return true;
                }
                return base.CanConvertFrom(context, sourceType);
            }

            /// <summary>Gets a value indicating whether this converter can convert an object from an  to the specified destination type.</summary>
            /// <returns>true if this converter can convert from an  to <paramref name="destinationType" />; otherwise, false.</returns>
            /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext" /> that provides a format context. </param>
            /// <param name="destinationType">The <see cref="T:System.Type" /> you want to convert to. </param>
            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                // InstanceDescriptor lets the designer write a constructor call into the form's
                // code. Conversion to string is left to the base check.
                if (destinationType == typeof(InstanceDescriptor))
                {
                    return true;
                }
                return base.CanConvertTo(context, destinationType);
            }

            // This method is used to convert FROM another primitive type to an IntValues.
            /// <summary>Converts the  to an .</summary>
            /// <returns>An  created from converting <paramref name="value" />.</returns>
            /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext" /> that provides a format context. </param>
            /// <param name="culture">A <see cref="T:System.Globalization.CultureInfo" />. </param>
            /// <param name="value">The <see cref="T:System.Object" /> to convert. </param>
            /// <exception cref="T:System.ArgumentException">The <paramref name="value" /> parameter cannot be converted to an  because it does not have four entries.</exception>
            public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
            {
                string str;
                int[] bounds;

                if (value is string)
                {
                    // Empty or whitespace-only text yields null rather than an IntValues.
                    str = ((string)value).Trim();
                    if (str.Length == 0)
                    {
                        return null;
                    }
                    if (culture == null)
                    {
                        culture = CultureInfo.CurrentCulture;
                    }
                    // Splits on the first character of the culture's list separator. "1, 2, 3, 4"
                    // under a culture using "," gives four tokens.
                    char sep = culture.TextInfo.ListSeparator[0];
                    string[] tokens = str.Split(sep);
                    bounds = new int[tokens.Length];
                    TypeConverter intConverter = TypeDescriptor.GetConverter(typeof(int));
                    for (int i = 0; i < bounds.Length; ++i)
                    {
                        // Tokens still carry the space that ConvertTo writes after each separator,
                        // and the int converter trims it. Text that is not an integer throws here.
                        bounds[i] = (int)intConverter.ConvertFromString(context, culture, tokens[i]);
                    }
                    // Exactly four tokens are required. "1, 2, 3" or a trailing separator throws
                    // ArgumentException.
                    if (bounds.Length == 4)
                    {
                        return new IntValues(bounds[0], bounds[1], bounds[2], bounds[3]);
                    }
                    throw new ArgumentException("nice try");
                }
                return base.ConvertFrom(context, culture, value);
            }

            /// <summary>Converts the  to the specified type.</summary>
            /// <returns>An  created from converting <paramref name="value" />.</returns>
            /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext" /> that provides a format context. </param>
            /// <param name="culture">A <see cref="T:System.Globalization.CultureInfo" />. </param>
            /// <param name="value">The <see cref="T:System.Object" /> to convert. </param>
            /// <param name="destinationType">The <see cref="T:System.Type" /> to convert the <paramref name="value" /> parameter to. </param>
            /// <exception cref="T:System.ArgumentNullException">The <paramref name="destinationType" /> parameter is null. </exception>
            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
            {
                if (destinationType == null)
                {
                    throw new ArgumentNullException("destinationType");
                }
                if (value is IntValues)
                {
                    if (destinationType == typeof(string))
                    {
                        IntValues v = (IntValues)value;

                        if (culture == null)
                        {
                            culture = CultureInfo.CurrentCulture;
                        }
                        // Joins with the separator plus a space: entries 1, 2, 3, 4 under a ","
                        // culture give "1, 2, 3, 4", which ConvertFrom reads back.
                        String sep = culture.TextInfo.ListSeparator + " ";
                        TypeConverter intConverter = TypeDescriptor.GetConverter(typeof(int));
                        string[] intStrings = new string[4];
                        int nStringsFilled = 0;
                        intStrings[nStringsFilled++] = intConverter.ConvertToString(context, culture, v.One);
                        intStrings[nStringsFilled++] = intConverter.ConvertToString(context, culture, v.Two);
                        intStrings[nStringsFilled++] = intConverter.ConvertToString(context, culture, v.Three);
                        intStrings[nStringsFilled++] = intConverter.ConvertToString(context, culture, v.Four);
                        return string.Join(sep, intStrings);
                    }
                    if (destinationType == typeof(InstanceDescriptor))
                    {
                        IntValues v = (IntValues)value;
                        // The flag picks the constructor, so IntValues(7) is written as new
                        // IntValues(7). Equal but unflagged values get the four-argument form;
                        // both forms rebuild equal values.
                        if (v.IsAllEqual())
                        {
                            return new InstanceDescriptor(typeof(IntValues).GetConstructor(new Type[] { typeof(int) }),
                                                            new object[] { v.All });
                        }
                        return new InstanceDescriptor(typeof(IntValues).GetConstructor(new Type[] { typeof(int),
                                                                                                    typeof(int),
                                                                                                    typeof(int),
                                                                                                    typeof(int) }),
                                                                                                    new object[] { 
                                                                                                    v.One,
                                                                                                    v.Two,
                                                                                                    v.Three,
                                                                                                    v.Four});
                    }
                }
                return base.ConvertTo(context, culture, value, destinationType);
            }

            /// <summary>Re-creates an object that has been modified with a new  value.</summary>
            /// <returns>A  representing the new object created for the modification made.</returns>
            /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext" /> that provides a format context. </param>
            /// <param name="propertyValues">An <see cref="T:System.Collections.IDictionary" /> collection of properties that have new values. </param>
            /// <exception cref="T:System.ArgumentNullException">The <paramref name="context" /> parameter is null. -or-The <paramref name="propertyValues" /> parameter is null. </exception>
            public override object CreateInstance(ITypeDescriptorContext context, System.Collections.IDictionary propertyValues)
            {
                if (context == null)
                {
                    throw new ArgumentNullException("context");
                }
                if (propertyValues == null)
                {
                    throw new ArgumentNullException("propertyValues");
                }

                // The grid works on a boxed copy of the struct, so a new value is built from the
                // edited rows instead of changing the old one.
                IntValues original = (IntValues)context.PropertyDescriptor.GetValue(context.Instance);
                int all = ((int)propertyValues["All"]);
                // A changed All row means the user set All, so it is spread to all four entries.
                // Otherwise the four rows are used and the constructor re-derives the flag. For a
                // mixed original, whose All reads -1, entering -1 counts as no change.
                if (original.All != all)
                {
                    return new IntValues(all);
                }
                // Each key must be present and hold an int, or the cast throws.
                return new IntValues((int)propertyValues["One"],
                                                (int)propertyValues["Two"],
                                                (int)propertyValues["Three"],
                                                (int)propertyValues["Four"]);
            }

            /// <summary>Gets a value indicating whether changing a value on this object requires a call to <see cref="M:System.ComponentModel.TypeConverter.CreateInstance(System.Collections.IDictionary)" /> to create a new value.</summary>
            /// <returns>true if changing a property on this object requires a call to <see cref="M:System.ComponentModel.TypeConverter.CreateInstance(System.Collections.IDictionary)" /> to create a new value; otherwise, false.</returns>
            /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext" /> that provides a format context. </param>
            public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
            {
                // Always true: the struct cannot be edited in place through the grid, so every row
                // change goes through CreateInstance.
                return true;
            }

            /// <summary>Returns a collection of properties for the type of array specified by the value parameter.</summary>
            /// <returns>A <see cref="T:System.ComponentModel.PropertyDescriptorCollection" /> with the properties that are exposed for this data type, or null if there are no properties.</returns>
            /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext" /> that provides a format context. </param>
            /// <param name="value">An <see cref="T:System.Object" /> that specifies the type of array for which to get properties. </param>
            /// <param name="attributes">An array of type <see cref="T:System.Attribute" /> that is used as a filter. </param>
            public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
            {
                // Lists All first, then the entries in order, rather than alphabetically.
                return TypeDescriptor.GetProperties(typeof(IntValues), attributes).Sort(new string[] { "All", "One", "Two", "Three", "Four" });
            }

            /// <summary>Gets a value indicating whether this object supports properties.</summary>
            /// <returns>true because  should be used with the <see cref="M:System.ComponentModel.TypeConverter.GetProperties(System.Object)" /> method.</returns>
            /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext" /> that provides a format context. </param>
            public override bool GetPropertiesSupported(ITypeDescriptorContext context)
            {
                return true;
            }
        }
    }
}
