namespace Framework.UIComponent
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ComboBoxRes {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ComboBoxRes() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Framework.UIComponent.Combobox.ComboBoxRes", typeof(ComboBoxRes).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static System.Drawing.Bitmap Combox_Arrow_D {
            get {
                object obj = ResourceManager.GetObject("Combox_Arrow_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Combox_Arrow_D1 {
            get {
                object obj = ResourceManager.GetObject("Combox_Arrow_D1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Combox_Arrow_H {
            get {
                object obj = ResourceManager.GetObject("Combox_Arrow_H", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Combox_Arrow_H1 {
            get {
                object obj = ResourceManager.GetObject("Combox_Arrow_H1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Combox_Arrow_N {
            get {
                object obj = ResourceManager.GetObject("Combox_Arrow_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Combox_Arrow_N1 {
            get {
                object obj = ResourceManager.GetObject("Combox_Arrow_N1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Combox_Arrow_P {
            get {
                object obj = ResourceManager.GetObject("Combox_Arrow_P", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Combox_Arrow_P1 {
            get {
                object obj = ResourceManager.GetObject("Combox_Arrow_P1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Combox_D_L {
            get {
                object obj = ResourceManager.GetObject("Combox_D_L", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Combox_D_L1 {
            get {
                object obj = ResourceManager.GetObject("Combox_D_L1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Combox_D_M {
            get {
                object obj = ResourceManager.GetObject("Combox_D_M", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Combox_D_M1 {
            get {
                object obj = ResourceManager.GetObject("Combox_D_M1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Combox_D_R {
            get {
                object obj = ResourceManager.GetObject("Combox_D_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Combox_D_R1 {
            get {
                object obj = ResourceManager.GetObject("Combox_D_R1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Combox_H_L {
            get {
                object obj = ResourceManager.GetObject("Combox_H_L", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Combox_H_L1 {
            get {
                object obj = ResourceManager.GetObject("Combox_H_L1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Combox_H_M {
            get {
                object obj = ResourceManager.GetObject("Combox_H_M", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Combox_H_M1 {
            get {
                object obj = ResourceManager.GetObject("Combox_H_M1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Combox_H_R {
            get {
                object obj = ResourceManager.GetObject("Combox_H_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Combox_H_R1 {
            get {
                object obj = ResourceManager.GetObject("Combox_H_R1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Combox_N_L {
            get {
                object obj = ResourceManager.GetObject("Combox_N_L", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Combox_N_L1 {
            get {
                object obj = ResourceManager.GetObject("Combox_N_L1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Combox_N_M {
            get {
                object obj = ResourceManager.GetObject("Combox_N_M", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Combox_N_M1 {
            get {
                object obj = ResourceManager.GetObject("Combox_N_M1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Combox_N_R {
            get {
                object obj = ResourceManager.GetObject("Combox_N_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Combox_N_R1 {
            get {
                object obj = ResourceManager.GetObject("Combox_N_R1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Combox_P_L {
            get {
                object obj = ResourceManager.GetObject("Combox_P_L", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Combox_P_L1 {
            get {
                object obj = ResourceManager.GetObject("Combox_P_L1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Combox_P_M {
            get {
                object obj = ResourceManager.GetObject("Combox_P_M", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Combox_P_M1 {
            get {
                object obj = ResourceManager.GetObject("Combox_P_M1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Combox_P_R {
            get {
                object obj = ResourceManager.GetObject("Combox_P_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Combox_P_R1 {
            get {
                object obj = ResourceManager.GetObject("Combox_P_R1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
