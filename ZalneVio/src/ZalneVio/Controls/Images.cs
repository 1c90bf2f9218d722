/*
 * Gives typed access to the bitmaps embedded in Images.resx. One ResourceManager, created on first
 * use, serves every property. Each property asks it for one fixed name under the optional Culture
 * and casts the object to Bitmap. Nothing is stored per image, so each property read calls
 * GetObject again.
 */
namespace ZalneVio.Controls
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// 控件使用的图片资源（Images.resx）。ResouceHelper也按名称从这里取图（enter、focus）。
    /// </summary>
    [CompilerGenerated, DebuggerNonUserCode, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class Images
    {
        /// <summary>
        /// Stays null until the ResourceManager getter first runs; any image property triggers
        /// that.
        /// </summary>
        private static ResourceManager resourceMan;
        /// <summary>
        /// Null unless Culture is set; GetObject with a null culture uses the current thread's UI
        /// culture.
        /// </summary>
        private static CultureInfo resourceCulture;

        /// <summary>
        /// All members are static, so an instance adds nothing.
        /// </summary>
        internal Images()
        {
        }

        /// <summary>
        /// EditorBrowsable Advanced hides this member from the default IntelliSense list; it stays
        /// callable.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                // ReferenceEquals avoids any overloaded equality. Concurrent first reads may each
                // build a manager and the last one stored is kept; both read the same resources.
                if (object.ReferenceEquals(resourceMan, null))
                {
                    // The base name must match the embedded resource name exactly; if no resource
                    // set can be found, GetObject throws MissingManifestResourceException instead
                    // of returning null.
                    resourceMan = new ResourceManager("ZalneVio.Controls.Images", typeof(Images).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            // The field is static, so setting Culture changes every later image read in the
            // process.
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static Bitmap back
        {
            get
            {
                // GetObject returns null when this name has no entry, so a missing image gives a
                // null Bitmap, not an exception.
                object obj = ResourceManager.GetObject("back", resourceCulture);
                // An entry stored under this name that is not a Bitmap makes the cast throw
                // InvalidCastException.
                return (Bitmap)obj;
            }
        }

        /// <summary>
        /// Each button_ property looks up only the string it passes. That string, not the property
        /// name, must match the resx key; if the key changes alone, the property returns null.
        /// </summary>
        internal static Bitmap button_10b5c2
        {
            get
            {
                object obj = ResourceManager.GetObject("button_10b5c2", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap button_1d85e0
        {
            get
            {
                object obj = ResourceManager.GetObject("button_1d85e0", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap button_235f4f
        {
            get
            {
                object obj = ResourceManager.GetObject("button_235f4f", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap button_30c8d1
        {
            get
            {
                object obj = ResourceManager.GetObject("button_30c8d1", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap button_38957b
        {
            get
            {
                object obj = ResourceManager.GetObject("button_38957b", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap button_3fa405
        {
            get
            {
                object obj = ResourceManager.GetObject("button_3fa405", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap button_4a9ce0
        {
            get
            {
                object obj = ResourceManager.GetObject("button_4a9ce0", resourceCulture);
                return (Bitmap)obj;
            }
        }

        /// <summary>
        /// Same lookup as the other button_ entries; the name is used only as a key here.
        /// </summary>
        internal static Bitmap button_504d4d
        {
            get
            {
                object obj = ResourceManager.GetObject("button_504d4d", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap button_5abc20
        {
            get
            {
                object obj = ResourceManager.GetObject("button_5abc20", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap button_757575
        {
            get
            {
                object obj = ResourceManager.GetObject("button_757575", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap button_808080
        {
            get
            {
                object obj = ResourceManager.GetObject("button_808080", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap button_b3b3b3
        {
            get
            {
                object obj = ResourceManager.GetObject("button_b3b3b3", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap button_ca800a
        {
            get
            {
                object obj = ResourceManager.GetObject("button_ca800a", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap button_df9822
        {
            get
            {
                object obj = ResourceManager.GetObject("button_df9822", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap button_f25265
        {
            get
            {
                object obj = ResourceManager.GetObject("button_f25265", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap button_f2838f
        {
            get
            {
                object obj = ResourceManager.GetObject("button_f2838f", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap button_f2a03a
        {
            get
            {
                object obj = ResourceManager.GetObject("button_f2a03a", resourceCulture);
                return (Bitmap)obj;
            }
        }

        /// <summary>
        /// Fetched on its own, with nothing here linking it to button_ptype_press; each is a
        /// separate entry.
        /// </summary>
        internal static Bitmap button_ptype
        {
            get
            {
                object obj = ResourceManager.GetObject("button_ptype", resourceCulture);
                return (Bitmap)obj;
            }
        }

        /// <summary>
        /// A read of this property does not affect button_ptype, and the reverse holds too.
        /// </summary>
        internal static Bitmap button_ptype_press
        {
            get
            {
                object obj = ResourceManager.GetObject("button_ptype_press", resourceCulture);
                return (Bitmap)obj;
            }
        }

        /// <summary>
        /// The case_icon_ group uses the same lookup, with no check on image size or format;
        /// whatever Bitmap the entry holds is returned.
        /// </summary>
        internal static Bitmap case_icon_allinpay
        {
            get
            {
                object obj = ResourceManager.GetObject("case_icon_allinpay", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap case_icon_bankcard
        {
            get
            {
                object obj = ResourceManager.GetObject("case_icon_bankcard", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap case_icon_casrd
        {
            get
            {
                object obj = ResourceManager.GetObject("case_icon_casrd", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap case_icon_coupon
        {
            get
            {
                object obj = ResourceManager.GetObject("case_icon_coupon", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap case_icon_moeny
        {
            get
            {
                object obj = ResourceManager.GetObject("case_icon_moeny", resourceCulture);
                return (Bitmap)obj;
            }
        }

        /// <summary>
        /// Each case_icon_ key maps to exactly one property, and a property resolves only its own
        /// key.
        /// </summary>
        internal static Bitmap case_icon_money
        {
            get
            {
                object obj = ResourceManager.GetObject("case_icon_money", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap case_icon_weichat
        {
            get
            {
                object obj = ResourceManager.GetObject("case_icon_weichat", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap case_icon_zhifubao
        {
            get
            {
                object obj = ResourceManager.GetObject("case_icon_zhifubao", resourceCulture);
                return (Bitmap)obj;
            }
        }

        /// <summary>
        /// down and up are independent entries; neither is derived from the other, for example by
        /// rotation.
        /// </summary>
        internal static Bitmap down
        {
            get
            {
                object obj = ResourceManager.GetObject("down", resourceCulture);
                return (Bitmap)obj;
            }
        }

        /// <summary>
        /// Also fetched by name elsewhere, so this resx key must stay unchanged even if the
        /// property is renamed.
        /// </summary>
        internal static Bitmap enter
        {
            get
            {
                object obj = ResourceManager.GetObject("enter", resourceCulture);
                return (Bitmap)obj;
            }
        }

        /// <summary>
        /// The chevron pair is looked up the same way as the rest, with the culture override
        /// applied.
        /// </summary>
        internal static Bitmap ic_chevron_left
        {
            get
            {
                object obj = ResourceManager.GetObject("ic_chevron_left", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap ic_chevron_right
        {
            get
            {
                object obj = ResourceManager.GetObject("ic_chevron_right", resourceCulture);
                return (Bitmap)obj;
            }
        }

        /// <summary>
        /// The property reads exactly the key it is named after; renaming one requires renaming the
        /// other.
        /// </summary>
        internal static Bitmap pregress
        {
            get
            {
                object obj = ResourceManager.GetObject("pregress", resourceCulture);
                return (Bitmap)obj;
            }
        }

        /// <summary>
        /// Last of the lookups; every property here follows the same GetObject-then-cast pattern
        /// and shares the one manager.
        /// </summary>
        internal static Bitmap up
        {
            get
            {
                object obj = ResourceManager.GetObject("up", resourceCulture);
                return (Bitmap)obj;
            }
        }
    }
}
