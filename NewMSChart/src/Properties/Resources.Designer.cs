namespace NewMSChart.Properties {
    /// <summary>
    ///   一個強類型的資源類別，用以尋找當地語系化的字串等等。
    /// </summary>
    // 這個類別是自動產生的，只要您在 VS.NET 中加入或移除成員，
    // 您就必須修改這個檔案。
    // 若要加入或移除成員，請編輯 .ResX 檔，
    // 然後重新執行 [Tools]-[Run Custom Tool] 來重新產生此類別
    // (在 Solution Explorer 中以滑鼠右鍵按一下 .ResX 檔，
    // 然後按一下 [Run Custom Tool])。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   傳回此類別使用的快取的 ResourceManager 執行個體。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("NewMSChart.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   覆寫目前執行緒的 CurrentUICulture 屬性，對象是使用此強類型
        ///   資源類別的所有資源尋找。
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
        ///   類似 System.Drawing.Bitmap 的 System.Drawing.Bitmap 型別的已當地語系化資源。
        /// </summary>
        internal static global::System.Drawing.Bitmap S_MedIcon {
            get {
                object obj = ResourceManager.GetObject("S_MedIcon", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
    }
}
