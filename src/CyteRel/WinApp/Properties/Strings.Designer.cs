namespace CyteRel.WinApp.Properties {
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal partial class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CyteRel.WinApp.Properties.Strings", typeof(Strings).Assembly);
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
        
        /// <summary>
        ///   Looks up a localized string similar to with case sensitive.
        /// </summary>
        internal static string CaseSensitive {
            get {
                return ResourceManager.GetString("CaseSensitive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Division by zero. Check formulae for &quot;{0}&quot; field..
        /// </summary>
        internal static string DivisionByZeroError {
            get {
                return ResourceManager.GetString("DivisionByZeroError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Empty field detected. Field cannot be empty (&quot;{0}&quot;)..
        /// </summary>
        internal static string EmptyFieldError {
            get {
                return ResourceManager.GetString("EmptyFieldError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name cannot be empty!.
        /// </summary>
        internal static string EmptyNameError {
            get {
                return ResourceManager.GetString("EmptyNameError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &apos;{0}&apos; is not a valid number..
        /// </summary>
        internal static string Error_NotANumber {
            get {
                return ResourceManager.GetString("Error_NotANumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The number is too large. Maximum allowed value is {0}..
        /// </summary>
        internal static string Error_NumberOverflow {
            get {
                return ResourceManager.GetString("Error_NumberOverflow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The detail &quot;{0}&quot; is used more than once. Labels may not print correctly..
        /// </summary>
        internal static string ErrorDetail {
            get {
                return ResourceManager.GetString("ErrorDetail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Words cannot end/start with 2 zeros ( L0R0 )..
        /// </summary>
        internal static string EVI_L0R0 {
            get {
                return ResourceManager.GetString("EVI_L0R0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Words cannot end/start with zero translation by zero( L0R0 )..
        /// </summary>
        internal static string EVI_L0R01 {
            get {
                return ResourceManager.GetString("EVI_L0R01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Words cannot end with 2 letters without translation ( L1R1 )..
        /// </summary>
        internal static string EVI_L1R1 {
            get {
                return ResourceManager.GetString("EVI_L1R1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} and {1} edges. Cannot change edge E1R0..
        /// </summary>
        internal static string EVINF_GE {
            get {
                return ResourceManager.GetString("EVINF_GE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} and {1} edges. Cannot change edge E1R0..
        /// </summary>
        internal static string EVINF_GT {
            get {
                return ResourceManager.GetString("EVINF_GT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to insensitive case.
        /// </summary>
        internal static string IgnoreCase {
            get {
                return ResourceManager.GetString("IgnoreCase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The expression is invalid. Cannot calculate &quot;{0}&quot; field..
        /// </summary>
        internal static string InvalidExpressionError {
            get {
                return ResourceManager.GetString("InvalidExpressionError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Barcode front and back different (L/R), recommended L{0}R{0}..
        /// </summary>
        internal static string LabelProblemBackBarcode {
            get {
                return ResourceManager.GetString("LabelProblemBackBarcode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Barcode missed..
        /// </summary>
        internal static string LabelProblemBarcode {
            get {
                return ResourceManager.GetString("LabelProblemBarcode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Detail number not in a range 1..64 (replaced by 00).
        /// </summary>
        internal static string LabelProblemDetailNumber {
            get {
                return ResourceManager.GetString("LabelProblemDetailNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to main program &quot;{0}&quot;: This piece have no label template for {1}mm..
        /// </summary>
        internal static string LabelProblemOtherTemplate {
            get {
                return ResourceManager.GetString("LabelProblemOtherTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Missing &apos;]&apos; in expression &quot;{0}&quot;. Evaluation of field aborted..
        /// </summary>
        internal static string MissedClosingBracked {
            get {
                return ResourceManager.GetString("MissedClosingBracked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No operator in expression &quot;{0}&quot;..
        /// </summary>
        internal static string MissedOperator {
            get {
                return ResourceManager.GetString("MissedOperator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number out of range (&quot;{0})&quot;..
        /// </summary>
        internal static string NumberSign {
            get {
                return ResourceManager.GetString("NumberSign", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid numeric format &apos;{0}&apos;. Cannot calculate &quot;{1}&quot; field..
        /// </summary>
        internal static string ParseNumberError {
            get {
                return ResourceManager.GetString("ParseNumberError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nothing found.
        /// </summary>
        internal static string SearchNothingFound {
            get {
                return ResourceManager.GetString("SearchNothingFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error.
        /// </summary>
        internal static string TitleError {
            get {
                return ResourceManager.GetString("TitleError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Message.
        /// </summary>
        internal static string TitleMessage {
            get {
                return ResourceManager.GetString("TitleMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warning.
        /// </summary>
        internal static string TitleWarning {
            get {
                return ResourceManager.GetString("TitleWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to _Unnamed.
        /// </summary>
        internal static string Unnamed {
            get {
                return ResourceManager.GetString("Unnamed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to .
        /// </summary>
        internal static string WordOnly {
            get {
                return ResourceManager.GetString("WordOnly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to * .
        /// </summary>
        internal static string WordPart {
            get {
                return ResourceManager.GetString("WordPart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to XML files (*.xml)|*.xml.
        /// </summary>
        internal static string XmlOnlyDialogFilter {
            get {
                return ResourceManager.GetString("XmlOnlyDialogFilter", resourceCulture);
            }
        }
    }
}
