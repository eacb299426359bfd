/// <summary>
///   A strongly-typed resource class, for looking up localized strings, etc.
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
internal sealed class Resources2 {
    
    private static global::System.Resources.ResourceManager resourceMan;
    
    private static global::System.Globalization.CultureInfo resourceCulture;
    
    internal Resources2() {
    }
    
    /// <summary>
    ///   Returns the cached ResourceManager instance used by this class.
    /// </summary>
    internal static global::System.Resources.ResourceManager GetResourceManager() {
        if (object.ReferenceEquals(resourceMan, null)) {
            global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("GALNONIX.CommonControls.Properties.Resources", typeof(Resources2).Assembly);
            resourceMan = temp;
        }
        return resourceMan;
    }
    
    /// <summary>
    ///   Returns the culture used for resource lookups by this class.
    /// </summary>
    internal static global::System.Globalization.CultureInfo GetResourceCulture() {
        return resourceCulture;
    }
    
    /// <summary>
    ///   Overrides the current thread's CurrentUICulture property for all
    ///   resource lookups using this strongly typed resource class.
    /// </summary>
    internal static void SetResourceCulture(global::System.Globalization.CultureInfo value) {
        resourceCulture = value;
    }
    
    /// <summary>
    ///   Searches for a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap GetIcoReset() {
        object obj = GetResourceManager().GetObject("ico_Reset", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Searches for a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap GetIco12x12Blank() {
        object obj = GetResourceManager().GetObject("ico12x12_blank", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Searches for a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap GetIco12x12BulletArrowDownFiltered() {
        object obj = GetResourceManager().GetObject("ico12x12_bullet_arrow_down_Filtered", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Searches for a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap GetIco12x12BulletArrowDownNormal01() {
        object obj = GetResourceManager().GetObject("ico12x12_bullet_arrow_down_Normal_01", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Searches for a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap GetIco12x12BulletArrowUpFiltered() {
        object obj = GetResourceManager().GetObject("ico12x12_bullet_arrow_up_Filtered", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Searches for a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap GetIco12x12BulletArrowUpNormal01() {
        object obj = GetResourceManager().GetObject("ico12x12_bullet_arrow_up_Normal_01", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Searches for a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap GetIco12x12CalendarHighlighted() {
        object obj = GetResourceManager().GetObject("ico12x12Calendar_Highlighted", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Searches for a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap GetIco12x12CalendarNormal01() {
        object obj = GetResourceManager().GetObject("ico12x12Calendar_Normal_01", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Searches for a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap GetIco12x12DeleteNormal01() {
        object obj = GetResourceManager().GetObject("ico12x12Delete_Normal_01", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Searches for a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap GetIco12x12DeleteNormalXIcons8All() {
        object obj = GetResourceManager().GetObject("ico12x12Delete_Normal_x_Icons8_All", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
}
