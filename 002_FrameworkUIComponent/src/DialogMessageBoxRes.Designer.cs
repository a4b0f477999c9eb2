namespace Framework.UIComponent
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class DialogMessageBoxRes
    {
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal DialogMessageBoxRes()
        {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Framework.UIComponent.DialogMessageBox.DialogMessageBoxRes", typeof(DialogMessageBoxRes).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
        
        internal static string Cancel_cs
        {
            get
            {
                return ResourceManager.GetString("Cancel_cs", resourceCulture);
            }
        }
        
        internal static string Cancel_da
        {
            get
            {
                return ResourceManager.GetString("Cancel_da", resourceCulture);
            }
        }
        
        internal static string Cancel_de
        {
            get
            {
                return ResourceManager.GetString("Cancel_de", resourceCulture);
            }
        }
        
        internal static string Cancel_el
        {
            get
            {
                return ResourceManager.GetString("Cancel_el", resourceCulture);
            }
        }
        
        internal static string Cancel_en
        {
            get
            {
                return ResourceManager.GetString("Cancel_en", resourceCulture);
            }
        }
        
        internal static string Cancel_es
        {
            get
            {
                return ResourceManager.GetString("Cancel_es", resourceCulture);
            }
        }
        
        internal static string Cancel_fi
        {
            get
            {
                return ResourceManager.GetString("Cancel_fi", resourceCulture);
            }
        }
        
        internal static string Cancel_fr
        {
            get
            {
                return ResourceManager.GetString("Cancel_fr", resourceCulture);
            }
        }
        
        internal static string Cancel_hu
        {
            get
            {
                return ResourceManager.GetString("Cancel_hu", resourceCulture);
            }
        }
        
        internal static string Cancel_it
        {
            get
            {
                return ResourceManager.GetString("Cancel_it", resourceCulture);
            }
        }
        
        internal static string Cancel_ja
        {
            get
            {
                return ResourceManager.GetString("Cancel_ja", resourceCulture);
            }
        }
        
        internal static string Cancel_nl
        {
            get
            {
                return ResourceManager.GetString("Cancel_nl", resourceCulture);
            }
        }
        
        internal static string Cancel_no
        {
            get
            {
                return ResourceManager.GetString("Cancel_no", resourceCulture);
            }
        }
        
        internal static string Cancel_pl
        {
            get
            {
                return ResourceManager.GetString("Cancel_pl", resourceCulture);
            }
        }
        
        internal static string Cancel_pt
        {
            get
            {
                return ResourceManager.GetString("Cancel_pt", resourceCulture);
            }
        }
        
        internal static string Cancel_ru
        {
            get
            {
                return ResourceManager.GetString("Cancel_ru", resourceCulture);
            }
        }
        
        internal static string Cancel_sv
        {
            get
            {
                return ResourceManager.GetString("Cancel_sv", resourceCulture);
            }
        }
        
        internal static string Cancel_tr
        {
            get
            {
                return ResourceManager.GetString("Cancel_tr", resourceCulture);
            }
        }
        
        internal static string Cancel_zh_CHS
        {
            get
            {
                return ResourceManager.GetString("Cancel_zh_CHS", resourceCulture);
            }
        }
        
        internal static string Cancel_zh_CHT
        {
            get
            {
                return ResourceManager.GetString("Cancel_zh_CHT", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap IconE
        {
            get
            {
                object obj = ResourceManager.GetObject("IconE", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap IconI
        {
            get
            {
                object obj = ResourceManager.GetObject("IconI", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap IconQ
        {
            get
            {
                object obj = ResourceManager.GetObject("IconQ", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap IconW
        {
            get
            {
                object obj = ResourceManager.GetObject("IconW", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string No_cs
        {
            get
            {
                return ResourceManager.GetString("No_cs", resourceCulture);
            }
        }
        
        internal static string No_da
        {
            get
            {
                return ResourceManager.GetString("No_da", resourceCulture);
            }
        }
        
        internal static string No_de
        {
            get
            {
                return ResourceManager.GetString("No_de", resourceCulture);
            }
        }
        
        internal static string No_el
        {
            get
            {
                return ResourceManager.GetString("No_el", resourceCulture);
            }
        }
        
        internal static string No_en
        {
            get
            {
                return ResourceManager.GetString("No_en", resourceCulture);
            }
        }
        
        internal static string No_es
        {
            get
            {
                return ResourceManager.GetString("No_es", resourceCulture);
            }
        }
        
        internal static string No_fi
        {
            get
            {
                return ResourceManager.GetString("No_fi", resourceCulture);
            }
        }
        
        internal static string No_fr
        {
            get
            {
                return ResourceManager.GetString("No_fr", resourceCulture);
            }
        }
        
        internal static string No_hu
        {
            get
            {
                return ResourceManager.GetString("No_hu", resourceCulture);
            }
        }
        
        internal static string No_it
        {
            get
            {
                return ResourceManager.GetString("No_it", resourceCulture);
            }
        }
        
        internal static string No_ja
        {
            get
            {
                return ResourceManager.GetString("No_ja", resourceCulture);
            }
        }
        
        internal static string No_nl
        {
            get
            {
                return ResourceManager.GetString("No_nl", resourceCulture);
            }
        }
        
        internal static string No_no
        {
            get
            {
                return ResourceManager.GetString("No_no", resourceCulture);
            }
        }
        
        internal static string No_pl
        {
            get
            {
                return ResourceManager.GetString("No_pl", resourceCulture);
            }
        }
        
        internal static string No_pt
        {
            get
            {
                return ResourceManager.GetString("No_pt", resourceCulture);
            }
        }
        
        internal static string No_ru
        {
            get
            {
                return ResourceManager.GetString("No_ru", resourceCulture);
            }
        }
        
        internal static string No_sv
        {
            get
            {
                return ResourceManager.GetString("No_sv", resourceCulture);
            }
        }
        
        internal static string No_tr
        {
            get
            {
                return ResourceManager.GetString("No_tr", resourceCulture);
            }
        }
        
        internal static string No_zh_CHS
        {
            get
            {
                return ResourceManager.GetString("No_zh_CHS", resourceCulture);
            }
        }
        
        internal static string No_zh_CHT
        {
            get
            {
                return ResourceManager.GetString("No_zh_CHT", resourceCulture);
            }
        }
        
        internal static string OK_cs
        {
            get
            {
                return ResourceManager.GetString("OK_cs", resourceCulture);
            }
        }
        
        internal static string OK_da
        {
            get
            {
                return ResourceManager.GetString("OK_da", resourceCulture);
            }
        }
        
        internal static string OK_de
        {
            get
            {
                return ResourceManager.GetString("OK_de", resourceCulture);
            }
        }
        
        internal static string OK_el
        {
            get
            {
                return ResourceManager.GetString("OK_el", resourceCulture);
            }
        }
        
        internal static string OK_en
        {
            get
            {
                return ResourceManager.GetString("OK_en", resourceCulture);
            }
        }
        
        internal static string OK_es
        {
            get
            {
                return ResourceManager.GetString("OK_es", resourceCulture);
            }
        }
        
        internal static string OK_fi
        {
            get
            {
                return ResourceManager.GetString("OK_fi", resourceCulture);
            }
        }
        
        internal static string OK_fr
        {
            get
            {
                return ResourceManager.GetString("OK_fr", resourceCulture);
            }
        }
        
        internal static string OK_hu
        {
            get
            {
                return ResourceManager.GetString("OK_hu", resourceCulture);
            }
        }
        
        internal static string OK_it
        {
            get
            {
                return ResourceManager.GetString("OK_it", resourceCulture);
            }
        }
        
        internal static string OK_ja
        {
            get
            {
                return ResourceManager.GetString("OK_ja", resourceCulture);
            }
        }
        
        internal static string OK_nl
        {
            get
            {
                return ResourceManager.GetString("OK_nl", resourceCulture);
            }
        }
        
        internal static string OK_no
        {
            get
            {
                return ResourceManager.GetString("OK_no", resourceCulture);
            }
        }
        
        internal static string OK_pl
        {
            get
            {
                return ResourceManager.GetString("OK_pl", resourceCulture);
            }
        }
        
        internal static string OK_pt
        {
            get
            {
                return ResourceManager.GetString("OK_pt", resourceCulture);
            }
        }
        
        internal static string OK_ru
        {
            get
            {
                return ResourceManager.GetString("OK_ru", resourceCulture);
            }
        }
        
        internal static string OK_sv
        {
            get
            {
                return ResourceManager.GetString("OK_sv", resourceCulture);
            }
        }
        
        internal static string OK_tr
        {
            get
            {
                return ResourceManager.GetString("OK_tr", resourceCulture);
            }
        }
        
        internal static string OK_zh_CHS
        {
            get
            {
                return ResourceManager.GetString("OK_zh_CHS", resourceCulture);
            }
        }
        
        internal static string OK_zh_CHT
        {
            get
            {
                return ResourceManager.GetString("OK_zh_CHT", resourceCulture);
            }
        }
        
        internal static string Retry_cs
        {
            get
            {
                return ResourceManager.GetString("Retry_cs", resourceCulture);
            }
        }
        
        internal static string Retry_da
        {
            get
            {
                return ResourceManager.GetString("Retry_da", resourceCulture);
            }
        }
        
        internal static string Retry_de
        {
            get
            {
                return ResourceManager.GetString("Retry_de", resourceCulture);
            }
        }
        
        internal static string Retry_el
        {
            get
            {
                return ResourceManager.GetString("Retry_el", resourceCulture);
            }
        }
        
        internal static string Retry_en
        {
            get
            {
                return ResourceManager.GetString("Retry_en", resourceCulture);
            }
        }
        
        internal static string Retry_es
        {
            get
            {
                return ResourceManager.GetString("Retry_es", resourceCulture);
            }
        }
        
        internal static string Retry_fi
        {
            get
            {
                return ResourceManager.GetString("Retry_fi", resourceCulture);
            }
        }
        
        internal static string Retry_fr
        {
            get
            {
                return ResourceManager.GetString("Retry_fr", resourceCulture);
            }
        }
        
        internal static string Retry_hu
        {
            get
            {
                return ResourceManager.GetString("Retry_hu", resourceCulture);
            }
        }
        
        internal static string Retry_it
        {
            get
            {
                return ResourceManager.GetString("Retry_it", resourceCulture);
            }
        }
        
        internal static string Retry_ja
        {
            get
            {
                return ResourceManager.GetString("Retry_ja", resourceCulture);
            }
        }
        
        internal static string Retry_nl
        {
            get
            {
                return ResourceManager.GetString("Retry_nl", resourceCulture);
            }
        }
        
        internal static string Retry_no
        {
            get
            {
                return ResourceManager.GetString("Retry_no", resourceCulture);
            }
        }
        
        internal static string Retry_pl
        {
            get
            {
                return ResourceManager.GetString("Retry_pl", resourceCulture);
            }
        }
        
        internal static string Retry_pt
        {
            get
            {
                return ResourceManager.GetString("Retry_pt", resourceCulture);
            }
        }
        
        internal static string Retry_ru
        {
            get
            {
                return ResourceManager.GetString("Retry_ru", resourceCulture);
            }
        }
        
        internal static string Retry_sv
        {
            get
            {
                return ResourceManager.GetString("Retry_sv", resourceCulture);
            }
        }
        
        internal static string Retry_tr
        {
            get
            {
                return ResourceManager.GetString("Retry_tr", resourceCulture);
            }
        }
        
        internal static string Retry_zh_CHS
        {
            get
            {
                return ResourceManager.GetString("Retry_zh_CHS", resourceCulture);
            }
        }
        
        internal static string Retry_zh_CHT
        {
            get
            {
                return ResourceManager.GetString("Retry_zh_CHT", resourceCulture);
            }
        }
        
        internal static string Yes_cs
        {
            get
            {
                return ResourceManager.GetString("Yes_cs", resourceCulture);
            }
        }
        
        internal static string Yes_da
        {
            get
            {
                return ResourceManager.GetString("Yes_da", resourceCulture);
            }
        }
        
        internal static string Yes_de
        {
            get
            {
                return ResourceManager.GetString("Yes_de", resourceCulture);
            }
        }
        
        internal static string Yes_el
        {
            get
            {
                return ResourceManager.GetString("Yes_el", resourceCulture);
            }
        }
        
        internal static string Yes_en
        {
            get
            {
                return ResourceManager.GetString("Yes_en", resourceCulture);
            }
        }
        
        internal static string Yes_es
        {
            get
            {
                return ResourceManager.GetString("Yes_es", resourceCulture);
            }
        }
        
        internal static string Yes_fi
        {
            get
            {
                return ResourceManager.GetString("Yes_fi", resourceCulture);
            }
        }
        
        internal static string Yes_fr
        {
            get
            {
                return ResourceManager.GetString("Yes_fr", resourceCulture);
            }
        }
        
        internal static string Yes_hu
        {
            get
            {
                return ResourceManager.GetString("Yes_hu", resourceCulture);
            }
        }
        
        internal static string Yes_it
        {
            get
            {
                return ResourceManager.GetString("Yes_it", resourceCulture);
            }
        }
        
        internal static string Yes_ja
        {
            get
            {
                return ResourceManager.GetString("Yes_ja", resourceCulture);
            }
        }
        
        internal static string Yes_nl
        {
            get
            {
                return ResourceManager.GetString("Yes_nl", resourceCulture);
            }
        }
        
        internal static string Yes_no
        {
            get
            {
                return ResourceManager.GetString("Yes_no", resourceCulture);
            }
        }
        
        internal static string Yes_pl
        {
            get
            {
                return ResourceManager.GetString("Yes_pl", resourceCulture);
            }
        }
        
        internal static string Yes_pt
        {
            get
            {
                return ResourceManager.GetString("Yes_pt", resourceCulture);
            }
        }
        
        internal static string Yes_ru
        {
            get
            {
                return ResourceManager.GetString("Yes_ru", resourceCulture);
            }
        }
        
        internal static string Yes_sv
        {
            get
            {
                return ResourceManager.GetString("Yes_sv", resourceCulture);
            }
        }
        
        internal static string Yes_tr
        {
            get
            {
                return ResourceManager.GetString("Yes_tr", resourceCulture);
            }
        }
        
        internal static string Yes_zh_CHS
        {
            get
            {
                return ResourceManager.GetString("Yes_zh_CHS", resourceCulture);
            }
        }
        
        internal static string Yes_zh_CHT
        {
            get
            {
                return ResourceManager.GetString("Yes_zh_CHT", resourceCulture);
            }
        }
    }
}
