using System.Resources;
using System.Globalization;
using System.Drawing;

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
internal sealed class ImageResources {
    
    private static global::System.Resources.ResourceManager resourceMan;
    
    private static global::System.Globalization.CultureInfo resourceCulture;
    
    internal ImageResources() {
    }
    
    internal static global::System.Resources.ResourceManager GetResourceManager() {
        if (object.ReferenceEquals(resourceMan, null)) {
            global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Valtalia.Resources", typeof(ImageResources).Assembly);
            resourceMan = temp;
        }
        return resourceMan;
    }
    
    internal static global::System.Globalization.CultureInfo GetCulture() {
        return resourceCulture;
    }
    
    internal static void SetCulture(global::System.Globalization.CultureInfo value) {
        resourceCulture = value;
    }
    
    internal static System.Drawing.Bitmap GetMaximize() {
        object obj = GetResourceManager().GetObject("maximize", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetMaximizeActive() {
        object obj = GetResourceManager().GetObject("maximize_active", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetMaximizeGreyHover() {
        object obj = GetResourceManager().GetObject("maximize_grey_hover", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetMaximizeWhite() {
        object obj = GetResourceManager().GetObject("maximize_white", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetMinimize() {
        object obj = GetResourceManager().GetObject("minimize", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetMinimizeActive() {
        object obj = GetResourceManager().GetObject("minimize_active", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetMinimizeGreyHover() {
        object obj = GetResourceManager().GetObject("minimize_grey_hover", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetMenuVDivider() {
        object obj = GetResourceManager().GetObject("menuvdivider", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetMenuVDivider2() {
        object obj = GetResourceManager().GetObject("menuvdivider2", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetMenuVDividerSelectedLeft() {
        object obj = GetResourceManager().GetObject("menuvdivider_selected_left", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetMenuVDividerSelectedRight() {
        object obj = GetResourceManager().GetObject("menuvdivider_selected_right", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetRestore() {
        object obj = GetResourceManager().GetObject("restore", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetRestoreActive() {
        object obj = GetResourceManager().GetObject("restore_active", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetRestoreGreyHover() {
        object obj = GetResourceManager().GetObject("restore_grey_hover", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetRestoreWhite() {
        object obj = GetResourceManager().GetObject("restore_white", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
}
