namespace Framework.UIComponent {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class MainTabRes {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal MainTabRes() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Framework.UIComponent.MainTab.MainTabRes", typeof(MainTabRes).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static System.Drawing.Bitmap MainTab_D_L {
            get {
                object obj = ResourceManager.GetObject("MainTab_D_L", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MainTab_D_M {
            get {
                object obj = ResourceManager.GetObject("MainTab_D_M", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MainTab_D_R {
            get {
                object obj = ResourceManager.GetObject("MainTab_D_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MainTab_F_L {
            get {
                object obj = ResourceManager.GetObject("MainTab_F_L", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MainTab_F_L1 {
            get {
                object obj = ResourceManager.GetObject("MainTab_F_L1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MainTab_F_M {
            get {
                object obj = ResourceManager.GetObject("MainTab_F_M", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MainTab_F_M1 {
            get {
                object obj = ResourceManager.GetObject("MainTab_F_M1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MainTab_F_R {
            get {
                object obj = ResourceManager.GetObject("MainTab_F_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MainTab_F_R1 {
            get {
                object obj = ResourceManager.GetObject("MainTab_F_R1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MainTab_H_L {
            get {
                object obj = ResourceManager.GetObject("MainTab_H_L", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MainTab_H_L1 {
            get {
                object obj = ResourceManager.GetObject("MainTab_H_L1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MainTab_H_M {
            get {
                object obj = ResourceManager.GetObject("MainTab_H_M", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MainTab_H_M1 {
            get {
                object obj = ResourceManager.GetObject("MainTab_H_M1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MainTab_H_R {
            get {
                object obj = ResourceManager.GetObject("MainTab_H_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MainTab_H_R1 {
            get {
                object obj = ResourceManager.GetObject("MainTab_H_R1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MainTab_N_L {
            get {
                object obj = ResourceManager.GetObject("MainTab_N_L", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MainTab_N_M {
            get {
                object obj = ResourceManager.GetObject("MainTab_N_M", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MainTab_N_R {
            get {
                object obj = ResourceManager.GetObject("MainTab_N_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MainTab_P_L {
            get {
                object obj = ResourceManager.GetObject("MainTab_P_L", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MainTab_P_L1 {
            get {
                object obj = ResourceManager.GetObject("MainTab_P_L1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MainTab_P_M {
            get {
                object obj = ResourceManager.GetObject("MainTab_P_M", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MainTab_P_M1 {
            get {
                object obj = ResourceManager.GetObject("MainTab_P_M1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MainTab_P_R {
            get {
                object obj = ResourceManager.GetObject("MainTab_P_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MainTab_P_R1 {
            get {
                object obj = ResourceManager.GetObject("MainTab_P_R1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
