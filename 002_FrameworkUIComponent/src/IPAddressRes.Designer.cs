namespace Framework.UIComponent {
    /// <summary>
    ///   一個強型別的資源類別，用以尋找當地語系化的字串等等。
    /// </summary>
    // 這個類別是自動先 StronglyTypedResourceBuilder
    // 類別透過例如 ResGen 或 Visual Studio 這類工具，
    // 從檔案 ipaddr.resx 中用 /str 選項所產生。
    // 若要加入或移除成員，請編輯您的 .ResX 檔，然後
    // 重新執行 ResGen (使用 /str 選項)，或重建 VS 專案。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class IPAddressRes {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal IPAddressRes() {
        }
        
        /// <summary>
        ///   傳回這個類別所使用的快取過的 ResourceManager 執行個體。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Framework.UIComponent.IPAddress.IPAddressRes", typeof(IPAddressRes).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   覆寫目前執行緒的 CurrentUICulture 屬性，對所有
        ///   使用这个強型別資源類別的資源查閱執行。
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

        /// <summary>
        ///   查詢類似 (Bitmap) 的 System.Drawing.Bitmap 類型資源。
        /// </summary>
        internal static System.Drawing.Bitmap IPAddressD {
            get {
                object obj = ResourceManager.GetObject("IPAddressD", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (Bitmap) 的 System.Drawing.Bitmap 類型資源。
        /// </summary>
        internal static System.Drawing.Bitmap IPAddressD1 {
            get {
                object obj = ResourceManager.GetObject("IPAddressD1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (Bitmap) 的 System.Drawing.Bitmap 類型資源。
        /// </summary>
        internal static System.Drawing.Bitmap IPAddressH {
            get {
                object obj = ResourceManager.GetObject("IPAddressH", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (Bitmap) 的 System.Drawing.Bitmap 類型資源。
        /// </summary>
        internal static System.Drawing.Bitmap IPAddressH1 {
            get {
                object obj = ResourceManager.GetObject("IPAddressH1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (Bitmap) 的 System.Drawing.Bitmap 類型資源。
        /// </summary>
        internal static System.Drawing.Bitmap IPAddressN {
            get {
                object obj = ResourceManager.GetObject("IPAddressN", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (Bitmap) 的 System.Drawing.Bitmap 類型資源。
        /// </summary>
        internal static System.Drawing.Bitmap IPAddressN1 {
            get {
                object obj = ResourceManager.GetObject("IPAddressN1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (Bitmap) 的 System.Drawing.Bitmap 類型資源。
        /// </summary>
        internal static System.Drawing.Bitmap IPAddressP {
            get {
                object obj = ResourceManager.GetObject("IPAddressP", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (Bitmap) 的 System.Drawing.Bitmap 類型資源。
        /// </summary>
        internal static System.Drawing.Bitmap IPAddressP1 {
            get {
                object obj = ResourceManager.GetObject("IPAddressP1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
