namespace Advance_Credit_Order.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Advance_Credit_Order.Properties.Resources", typeof(Resources).Assembly);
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

        internal static byte[] DejaVuSansMono {
            get {
                object obj = ResourceManager.GetObject("DejaVuSansMono", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] DejaVuSansMono_Bold {
            get {
                object obj = ResourceManager.GetObject("DejaVuSansMono_Bold", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] DejaVuSansMono_BoldOblique {
            get {
                object obj = ResourceManager.GetObject("DejaVuSansMono_BoldOblique", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] DejaVuSansMono_Oblique {
            get {
                object obj = ResourceManager.GetObject("DejaVuSansMono_Oblique", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] LiberationMono_Bold {
            get {
                object obj = ResourceManager.GetObject("LiberationMono_Bold", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] LiberationMono_BoldItalic {
            get {
                object obj = ResourceManager.GetObject("LiberationMono_BoldItalic", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] LiberationMono_Italic {
            get {
                object obj = ResourceManager.GetObject("LiberationMono_Italic", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] LiberationMono_Regular {
            get {
                object obj = ResourceManager.GetObject("LiberationMono_Regular", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] Merchant_Copy {
            get {
                object obj = ResourceManager.GetObject("Merchant_Copy", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] Merchant_Copy_Doublesize {
            get {
                object obj = ResourceManager.GetObject("Merchant_Copy_Doublesize", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] Merchant_Copy_Wide {
            get {
                object obj = ResourceManager.GetObject("Merchant_Copy_Wide", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] Monaco {
            get {
                object obj = ResourceManager.GetObject("Monaco", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] Monaco_Regular {
            get {
                object obj = ResourceManager.GetObject("Monaco_Regular", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] OCR_A {
            get {
                object obj = ResourceManager.GetObject("OCR_A", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] ocr_a_bt {
            get {
                object obj = ResourceManager.GetObject("ocr_a_bt", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] OCR_A_Regular {
            get {
                object obj = ResourceManager.GetObject("OCR_A_Regular", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] OCR_ABT {
            get {
                object obj = ResourceManager.GetObject("OCR_ABT", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] ocr_aregular {
            get {
                object obj = ResourceManager.GetObject("ocr_aregular", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] OCRB {
            get {
                object obj = ResourceManager.GetObject("OCRB", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] OCRB_Medium {
            get {
                object obj = ResourceManager.GetObject("OCRB_Medium", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] OCRB_Regular {
            get {
                object obj = ResourceManager.GetObject("OCRB_Regular", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] OcrB2 {
            get {
                object obj = ResourceManager.GetObject("OcrB2", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] SVBasicManual {
            get {
                object obj = ResourceManager.GetObject("SVBasicManual", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] SVBasicManual_Bold {
            get {
                object obj = ResourceManager.GetObject("SVBasicManual_Bold", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] typewcond_bold {
            get {
                object obj = ResourceManager.GetObject("typewcond_bold", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] typewcond_demi {
            get {
                object obj = ResourceManager.GetObject("typewcond_demi", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] typewcond_regular {
            get {
                object obj = ResourceManager.GetObject("typewcond_regular", resourceCulture);
                return ((byte[])(obj));
            }
        }
    }
}
