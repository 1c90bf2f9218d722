namespace Calmebex.PosUI.Properties
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;
    using System.Runtime.CompilerServices;

    [CompilerGenerated, DebuggerNonUserCode, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager manager = new ResourceManager("Calmebex.PosUI.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = manager;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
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

        internal static Bitmap _821_m
        {
            get
            {
                object obj2 = ResourceManager.GetObject("821_m", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap background_lock
        {
            get
            {
                object obj2 = ResourceManager.GetObject("background_lock", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap backupdata
        {
            get
            {
                object obj2 = ResourceManager.GetObject("backupdata", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap barcode
        {
            get
            {
                object obj2 = ResourceManager.GetObject("barcode", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap button
        {
            get
            {
                object obj2 = ResourceManager.GetObject("button", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap button_0061b2
        {
            get
            {
                object obj2 = ResourceManager.GetObject("button_0061b2", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap button_1a8240
        {
            get
            {
                object obj2 = ResourceManager.GetObject("button_1a8240", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap button_23b659
        {
            get
            {
                object obj2 = ResourceManager.GetObject("button_23b659", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap button_9d9d9d
        {
            get
            {
                object obj2 = ResourceManager.GetObject("button_9d9d9d", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap button_b3b3b3
        {
            get
            {
                object obj2 = ResourceManager.GetObject("button_b3b3b3", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap button_balance
        {
            get
            {
                object obj2 = ResourceManager.GetObject("button_balance", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap button_d29e67
        {
            get
            {
                object obj2 = ResourceManager.GetObject("button_d29e67", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap button_footertool
        {
            get
            {
                object obj2 = ResourceManager.GetObject("button_footertool", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap button_righttool
        {
            get
            {
                object obj2 = ResourceManager.GetObject("button_righttool", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap button_toolmore
        {
            get
            {
                object obj2 = ResourceManager.GetObject("button_toolmore", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap button1195db
        {
            get
            {
                object obj2 = ResourceManager.GetObject("button1195db", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap commonset
        {
            get
            {
                object obj2 = ResourceManager.GetObject("commonset", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap dataclear
        {
            get
            {
                object obj2 = ResourceManager.GetObject("dataclear", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap datatoexcel
        {
            get
            {
                object obj2 = ResourceManager.GetObject("datatoexcel", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap delete_04
        {
            get
            {
                object obj2 = ResourceManager.GetObject("delete_04", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap DownKey
        {
            get
            {
                object obj2 = ResourceManager.GetObject("DownKey", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap enter
        {
            get
            {
                object obj2 = ResourceManager.GetObject("enter", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap hide_ptype
        {
            get
            {
                object obj2 = ResourceManager.GetObject("hide_ptype", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap hotkeyset
        {
            get
            {
                object obj2 = ResourceManager.GetObject("hotkeyset", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap icon_keyboard
        {
            get
            {
                object obj2 = ResourceManager.GetObject("icon_keyboard", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap icon_keyboard_press
        {
            get
            {
                object obj2 = ResourceManager.GetObject("icon_keyboard_press", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap keyboard
        {
            get
            {
                object obj2 = ResourceManager.GetObject("keyboard", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap keyboard_56x26
        {
            get
            {
                object obj2 = ResourceManager.GetObject("keyboard_56x26", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap keyboard_key
        {
            get
            {
                object obj2 = ResourceManager.GetObject("keyboard_key", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap keyboard_key_caps
        {
            get
            {
                object obj2 = ResourceManager.GetObject("keyboard_key_caps", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap keyboard_key_caps_press
        {
            get
            {
                object obj2 = ResourceManager.GetObject("keyboard_key_caps_press", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap keyboard_key_del
        {
            get
            {
                object obj2 = ResourceManager.GetObject("keyboard_key_del", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap keyboard_key_del_press
        {
            get
            {
                object obj2 = ResourceManager.GetObject("keyboard_key_del_press", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap keyboard_key_enter
        {
            get
            {
                object obj2 = ResourceManager.GetObject("keyboard_key_enter", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap keyboard_key_enter_press
        {
            get
            {
                object obj2 = ResourceManager.GetObject("keyboard_key_enter_press", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap keyboard_key_press
        {
            get
            {
                object obj2 = ResourceManager.GetObject("keyboard_key_press", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap keyboard_key_space
        {
            get
            {
                object obj2 = ResourceManager.GetObject("keyboard_key_space", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap keyboard_key_space_press
        {
            get
            {
                object obj2 = ResourceManager.GetObject("keyboard_key_space_press", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap lock_bg
        {
            get
            {
                object obj2 = ResourceManager.GetObject("lock_bg", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap lockico
        {
            get
            {
                object obj2 = ResourceManager.GetObject("lockico", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap login
        {
            get
            {
                object obj2 = ResourceManager.GetObject("login", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap login_logo
        {
            get
            {
                object obj2 = ResourceManager.GetObject("login_logo", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap loginButton
        {
            get
            {
                object obj2 = ResourceManager.GetObject("loginButton", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap loginButton_highlight
        {
            get
            {
                object obj2 = ResourceManager.GetObject("loginButton_highlight", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap logo_l
        {
            get
            {
                object obj2 = ResourceManager.GetObject("logo_l", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap logo_Lock
        {
            get
            {
                object obj2 = ResourceManager.GetObject("logo_Lock", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap main_enter
        {
            get
            {
                object obj2 = ResourceManager.GetObject("main_enter", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap main_form_press_button
        {
            get
            {
                object obj2 = ResourceManager.GetObject("main_form_press_button", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap ofday
        {
            get
            {
                object obj2 = ResourceManager.GetObject("ofday", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap panel_back
        {
            get
            {
                object obj2 = ResourceManager.GetObject("panel_back", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap password
        {
            get
            {
                object obj2 = ResourceManager.GetObject("password", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap peripheralset
        {
            get
            {
                object obj2 = ResourceManager.GetObject("peripheralset", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap peripheralset2
        {
            get
            {
                object obj2 = ResourceManager.GetObject("peripheralset2", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap person
        {
            get
            {
                object obj2 = ResourceManager.GetObject("person", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap restoredata
        {
            get
            {
                object obj2 = ResourceManager.GetObject("restoredata", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap Scale
        {
            get
            {
                object obj2 = ResourceManager.GetObject("Scale", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap show_ptype
        {
            get
            {
                object obj2 = ResourceManager.GetObject("show_ptype", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap ssssa
        {
            get
            {
                object obj2 = ResourceManager.GetObject("ssssa", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap start_a8
        {
            get
            {
                object obj2 = ResourceManager.GetObject("start_a8", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap sys_button_close
        {
            get
            {
                object obj2 = ResourceManager.GetObject("sys_button_close", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap sys_button_max
        {
            get
            {
                object obj2 = ResourceManager.GetObject("sys_button_max", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap sys_button_min
        {
            get
            {
                object obj2 = ResourceManager.GetObject("sys_button_min", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap sys_button_restore
        {
            get
            {
                object obj2 = ResourceManager.GetObject("sys_button_restore", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap title_bar_menu
        {
            get
            {
                object obj2 = ResourceManager.GetObject("title_bar_menu", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap upatedatetime
        {
            get
            {
                object obj2 = ResourceManager.GetObject("upatedatetime", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap UpKey
        {
            get
            {
                object obj2 = ResourceManager.GetObject("UpKey", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap uploadset
        {
            get
            {
                object obj2 = ResourceManager.GetObject("uploadset", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap vip
        {
            get
            {
                object obj2 = ResourceManager.GetObject("vip", resourceCulture);
                return (Bitmap)obj2;
            }
        }
    }
}
