namespace Ixmevik {
    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "14.0.0.0")]
    internal sealed class Globals {
        private Globals() {
        }

        private static SpecDocument _SpecDocument;
        internal static SpecDocument SpecDocument {
            get {
                return _SpecDocument;
            }
            set {
                if ((_SpecDocument == null)) {
                    _SpecDocument = value;
                }
                else {
                    throw new System.NotSupportedException();
                }
            }
        }

        private static Microsoft.Office.Tools.Word.ApplicationFactory _factory;
        internal static Microsoft.Office.Tools.Word.ApplicationFactory Factory {
            get {
                return _factory;
            }
            set {
                if ((_factory == null)) {
                    _factory = value;
                }
                else {
                    throw new System.NotSupportedException();
                }
            }
        }

        private static ThisRibbonCollection _ThisRibbonCollection;
        internal static ThisRibbonCollection Ribbons {
            get {
                if ((_ThisRibbonCollection == null)) {
                    _ThisRibbonCollection = new ThisRibbonCollection(Globals.Factory.GetRibbonFactory());
                }
                return _ThisRibbonCollection;
            }
        }
    }
}
