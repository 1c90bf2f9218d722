/*
 * Wires keyboard shortcuts into a WinForms form: callers register plain keys with no-argument
 * delegates and modifier combinations with delegates that take the pressed key text, then
 * InitializeInvoke hooks the form's KeyDown and KeyPress. KeyDown resets the current key record,
 * runs any pending refresh and the Alt+F4 check, then OnCall looks up the delegate and invokes it.
 * OnCall and KeyPress share the NoKeyPress flag. When KeyDown matched a hotkey, or a blocked Tab,
 * the following KeyPress is marked handled. Both delegate tables stay null until their first
 * registration, and keys in the exclude list are logged and refused.
 */
namespace Calmebex.PosBLL
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Calmebex.PosModel;
    using Calmebex.Enums;
    using Calmebex.PosDAL.DALFactory;
    using System.Text;
    using Calmebex.AppUtils.Logging;

    /// <summary>
    /// 默认的热键初始器
    /// </summary>
    public partial class HotKey
    {
        /// <summary>
        /// Form whose key events are hooked; must be set, through the constructor or FormObj,
        /// before InitializeInvoke.
        /// </summary>
        private Form formObj;
        /// <summary>
        /// Plain-key table, keyed on KeyDownField equality; null until the first RegisterHotKey.
        /// </summary>
        private Dictionary<KeyDownField, HotKeyMethod> methodList;
        /// <summary>
        /// Modifier-combination table; null until the first RegisterCombineHotKey, and searched
        /// linearly by GetParamMethod rather than by key lookup.
        /// </summary>
        private Dictionary<KeyDownField, HotKeyParmMethod> paramMethodList;
        /// <summary>
        /// Registration attempts for keys found here by IndexOf are logged and dropped, so the list
        /// must be filled before registering.
        /// </summary>
        private List<KeyDownField> excludeKeyList = new List<KeyDownField>();

        /// <summary>
        /// Key record for the current press; recreated at each KeyDown and filled in by OnCall.
        /// </summary>
        private KeyDownField keyDownField;
        /// <summary>
        /// Set by OnCall when the press matched a delegate or was a blocked Tab; KeyPress reads it
        /// to swallow the character, then clears it.
        /// </summary>
        private bool NoKeyPress;

        public HotKey() { }
        public HotKey(Form form) 
        {
            this.formObj = form;
        }

        public Form FormObj
        {
            get { return formObj; }
            set { formObj = value; }
        }

        /// <summary>
        /// Backing field for EventArgs, set by OnCall just before a delegate runs.
        /// </summary>
        private KeyEventArgs Evnt;
        /// <summary>
        /// Lets an invoked delegate read the KeyEventArgs of the press that triggered it.
        /// </summary>
        public KeyEventArgs EventArgs
        {
            get { return Evnt; }
            private set { Evnt = value; }
        }
        
        /// <summary>
        /// 自定义快捷键参数委托列表
        /// </summary>
        public Dictionary<KeyDownField, HotKeyParmMethod> ParamMethodList
        {
            get { return paramMethodList; }
        }

        /// <summary>
        /// 自定义快捷键委托列表
        /// </summary>
        public Dictionary<KeyDownField, HotKeyMethod> MethodList
        {
            get { return methodList; }
        }

        /// <summary>
        /// 限制的热键列表
        /// </summary>
        public List<KeyDownField> ExcludeKeyList
        {
            get { return excludeKeyList; }
            set { excludeKeyList = value; }
        }

        /// <summary>
        /// When true, the next KeyDown calls RefreshForm once and then resets this to false.
        /// </summary>
        private bool isNeedRefresh;
        /// <summary>
        /// 是否需要刷新,默认不刷新
        /// </summary>
        public bool IsNeedRefresh
        {
            get { return isNeedRefresh; }
            set { isNeedRefresh = value; }
        }

        private HotKeyMethod refreshForm;
        /// <summary>
        /// 刷新窗体上的控件
        /// </summary>
        public HotKeyMethod RefreshForm
        {
            get { return refreshForm; }
            set { refreshForm = value; }
        }

        private bool isEnabled;
        /// <summary>
        /// When true, KeyDown stops after the Alt+F4 check and KeyPress does nothing, so no hotkey
        /// fires.
        /// </summary>
        public bool IsEnabled
        {
            get { return isEnabled; }
            set { isEnabled = value; }
        }

        /// <summary>
        /// 作为FROM默认的热键初始化
        /// </summary>
        public virtual void InitializeInvoke()
        {
            // Tab stops are cleared only if IsTabInvalid is already true, so that property must be
            // set before this call.
            ControlTabStop(formObj);
            // Makes the form receive key events before the focused child control does.
            formObj.KeyPreview = true;
            // Unsubscribing first means repeated calls leave exactly one KeyDown handler attached.
            formObj.KeyDown -= KeyDown;
            formObj.KeyDown += KeyDown;

            formObj.KeyPress -= KeyPress;
            formObj.KeyPress += KeyPress;
        }

        /// <summary>
        /// 注册简单快捷键。
        /// </summary>
        /// <param name="key">按键</param>
        /// <param name="method">指定调用</param>
        public void RegisterHotKey(Keys key, HotKeyMethod method)
        {
            // A Modifier of 0 places the key in the plain-key table that OnCall searches when no
            // modifier is held.
            KeyDownField obj = new KeyDownField
            {
                Modifier = 0,
                KeyCode = key,
                DisplayKey = GetDisplayKey(key)
            };

            RegisterHotKey(obj, method);
        }
        
        public void RegisterHotKey(Keys[] keyList, HotKeyMethod method)
        {
            // A null or empty array registers nothing; otherwise each key gets the same delegate.
            if (keyList == null) return;
            if (keyList.Length <= 0) return;

            foreach (Keys key in keyList)
            {
                RegisterHotKey(key, method);
            }
        }

        public void RegisterCombineHotKey(KeyDownField obj, HotKeyParmMethod method)
        {
            // Uses KeyDownField equality; the log text shows the modifier name, when there is one,
            // followed by the key code.
            if (excludeKeyList.IndexOf(obj) >= 0)
            {
                StringBuilder sb = new StringBuilder();
                if (obj.Modifier != 0)
                {
                    sb.Append(System.Enum.GetName(typeof(KeyModifiers), obj.Modifier));
                    sb.Append(" + ");
                }
                sb.Append(obj.KeyCode.ToString());

                Log.Debug(string.Format("注册失败：当前的{0}热键被禁止注册!", sb.ToString()));
                return;
            }

            if (paramMethodList == null) paramMethodList = new Dictionary<KeyDownField, HotKeyParmMethod>();
            // Removing an existing entry before adding means the last registration for a key wins
            // instead of Add throwing.
            if (paramMethodList.ContainsKey(obj))
            {
                paramMethodList.Remove(obj);
            }

            paramMethodList.Add(obj, method);
        }

        public void RegisterHotKey(KeyDownField obj, HotKeyMethod method)
        {
            if (excludeKeyList.IndexOf(obj) >= 0)
            {
                StringBuilder sb = new StringBuilder();
                if (obj.Modifier != 0)
                {
                    sb.Append(System.Enum.GetName(typeof(KeyModifiers), obj.Modifier));
                    sb.Append(" + ");
                }
                sb.Append(obj.KeyCode.ToString());

                Log.Debug(string.Format("注册失败：当前的{0}热键被禁止注册!", sb.ToString()));
                return;
            }

            // The table is created lazily, so MethodList reads null until something is registered.
            if (methodList == null) methodList = new Dictionary<KeyDownField, HotKeyMethod>();
            if (methodList.ContainsKey(obj))
            {
                methodList.Remove(obj);
            }

            methodList.Add(obj, method);
        }

        public virtual void KeyDown(object sender, KeyEventArgs e)
        {
            // A fresh record keeps values from the previous press out of this lookup.
            keyDownField = new KeyDownField();
            if (IsNeedRefresh)
            {
                // Runs before the hotkey lookup, so the controls are refreshed before any delegate
                // fires.
                RefreshForm();
                IsNeedRefresh = false;
            }

            AltF4Cancel(sender, e);
            // The Alt+F4 check above still runs while IsEnabled is true.
            if (IsEnabled) return;

            OnCall(sender, e);
        }

        public virtual void KeyPress(object sender, KeyPressEventArgs e)
        {
            if (IsEnabled) return;

            // The KeyPress that follows a matched KeyDown is swallowed, so the hotkey's character
            // does not reach the focused control.
            if(NoKeyPress)
            {
                keyDownField = new KeyDownField();
                NoKeyPress = false;
                e.Handled = true;
            }
        }

        private void OnCall(object sender, KeyEventArgs e)
        {
            keyDownField.KeyCode = e.KeyCode;
            // Modifiers is a set of Keys flags; any held modifier makes this non-zero and sends
            // the press to the combination table.
            keyDownField.Modifier = (int)e.Modifiers;
            keyDownField.DisplayKey = GetDisplayKey(e.KeyCode);

            if (keyDownField.Modifier == 0)
            {
                if (methodList == null) return;
                HotKeyMethod method;
                // The lookup result feeds both TabCancel and the KeyPress suppression, even when
                // the stored delegate is null.
                NoKeyPress = methodList.TryGetValue(keyDownField, out method);

                // May also set NoKeyPress for an unregistered Tab when IsTabInvalid is true.
                TabCancel(sender, e);
                if (!NoKeyPress) return;

                if (method == null) return;
                EventArgs = e;
                
                method();
            }
            else
            {
                // Builds the combined text, such as modifier display + "+" + key display, that
                // GetParamMethod compares against.
                keyDownField.AllDisplayKeys = string.Format("{0}+{1}", GetDisplayKey(e.Modifiers),
                                                         keyDownField.DisplayKey);
                if (ParamMethodList == null) return;
                HotKeyParmMethod parammethod;
                NoKeyPress = GetParamMethod(keyDownField, out parammethod);

                TabCancel(sender, e);
                if (!NoKeyPress) return;

                if (parammethod == null) return;
                EventArgs = e;

                // The delegate receives the combined key text with "Num" removed, the same form
                // used for matching.
                parammethod(keyDownField.AllDisplayKeys.Replace("Num", "").Replace("NumPad", ""));
            }
        }

        private bool GetParamMethod(KeyDownField keyDownField, out HotKeyParmMethod parammethod)
        {
            parammethod = null;
            // First match wins. Only the pressed key's texts have "Num" stripped, so registered
            // entries must store their AllDisplayKeys and DisplayKey already in that form to
            // match.
            foreach (KeyValuePair<KeyDownField, HotKeyParmMethod> indx in ParamMethodList)
            {
                if (indx.Key.AllDisplayKeys == keyDownField.AllDisplayKeys.Replace("Num", "").Replace("NumPad", "")
                    && indx.Key.Modifier == keyDownField.Modifier
                    && indx.Key.DisplayKey == keyDownField.DisplayKey.Replace("Num", "").Replace("NumPad", ""))
                {
                    parammethod = indx.Value;
                    return true;
                }
            }

            return false;
        }

        private string GetControlName(string control)
        {
            // Case-insensitive: "control" or "ctrl" become "Ctrl"; any other text is returned
            // unchanged.
            if (control.ToLower() == "control" || control.ToLower() == "ctrl") return "Ctrl";
            else return control;
        }

        /// <summary>
        /// 禁止TAB
        /// </summary>
        public bool IsTabInvalid { get; set; }

        /// <summary>
        /// Recursively clears TabStop on every descendant control, but not on the control passed
        /// in.
        /// </summary>
        protected void ControlTabStop(Control control)
        {
            if (!IsTabInvalid) return;
            if (control.Controls.Count <= 0) return;

            foreach (Control c in control.Controls)
            {
                c.TabStop = false;
                ControlTabStop(c);
            }
        }

        private void TabCancel(object sender, KeyEventArgs e)
        {
            if(!NoKeyPress)
            {
                // Flags Tab only when no hotkey matched, so its KeyPress is swallowed like a
                // hotkey's.
                NoKeyPress = IsTabInvalid && e.KeyCode == Keys.Tab;
            }
        }

        /// <summary>
        /// 是否禁用Alt + F4退出快捷键
        /// </summary>
        public bool IsCancelAltF4 { get; set; }

        private void AltF4Cancel(object sender, KeyEventArgs e)
        {
            if (!IsCancelAltF4) return;
            // Needs Alt to be the only modifier; Alt+Shift+F4, for example, is not marked handled.
            if (e.KeyCode == Keys.F4 && e.Modifiers == Keys.Alt)
            {
                e.Handled = true;
            }
        }


    }
}
