namespace LanbeLia.GetSatisfaction {
    /// <summary>The images of the online community screens (blank placeholders in GetSatisfactionResources.resx).</summary>
    internal class GetSatisfactionResources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("LanbeLia.GetSatisfaction.GetSatisfactionResources", typeof(GetSatisfactionResources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static global::System.Drawing.Bitmap BRALANOR_Logo_small {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("BRALANOR_Logo_small", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap Feedback {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Feedback", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap GsCompleteCheck {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("GsCompleteCheck", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap Problem {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Problem", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap Question {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Question", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap Update {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Update", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap cam_64x64 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("cam_64x64", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap praise {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("praise", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap srch_24x24 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("srch_24x24", resourceCulture)));
            }
        }
    }
}
