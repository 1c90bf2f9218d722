/*
 * Shows a modal message dialog over a full-screen dimming overlay and returns the button the user
 * chose. Every public Show overload builds two forms, the overlay and the MessageForm, giving both
 * the same buttons and icon arguments. It then hands them to the InitMessageBoxForm overload that
 * matches the extra options given. Each InitMessageBoxForm shows the overlay modelessly,
 * optionally owned by the caller's window, and fills in the text, title, button titles and
 * hotkeys. It then runs the MessageForm modally with the overlay as owner, captures its
 * DialogResult once it closes, and disposes both forms, so no state outlives a call.
 */
using System;
using System.Windows.Forms;

namespace Calmebex.MessageBoxForm
{
    /// <summary>
    /// Holds only static methods and no fields; each call creates and disposes its own pair of
    /// forms.
    /// </summary>
    public class ExtMessageBox
    {
        /// <summary>
        /// Uses the parameterless constructors of both forms and an empty caption, so the title
        /// falls back to the fixed default; for Show("Saved") the dialog shows Saved under that
        /// default title.
        /// </summary>
        public static DialogResult Show(String text)
        {
            ExtMessageBoxForm msgbf = new ExtMessageBoxForm();
            global::MessageBoxForm.MessageForm f = new global::MessageBoxForm.MessageForm();
            return InitMessageBoxForm(text, "", msgbf, f);
        }


        /// <summary>
        /// Same as Show(text), but the overlay is shown owned by owner, so it stays above that
        /// window.
        /// </summary>
        public static DialogResult Show(IWin32Window owner, String text)
        {
            ExtMessageBoxForm msgbf = new ExtMessageBoxForm();
            global::MessageBoxForm.MessageForm f = new global::MessageBoxForm.MessageForm();
            return InitMessageBoxForm(owner, text, "", msgbf, f);
        }

        public static DialogResult Show(String text, String caption)
        {
            ExtMessageBoxForm msgbf = new ExtMessageBoxForm();
            global::MessageBoxForm.MessageForm f = new global::MessageBoxForm.MessageForm();
            return InitMessageBoxForm(text, caption, msgbf, f);
        }

        public static DialogResult Show(IWin32Window owner, String text, String caption)
        {
            ExtMessageBoxForm msgbf = new ExtMessageBoxForm();
            global::MessageBoxForm.MessageForm f = new global::MessageBoxForm.MessageForm();
            return InitMessageBoxForm(owner, text, caption, msgbf, f);
        }

        /// <summary>
        /// buttons goes to both constructors and is not otherwise read here; the value returned is
        /// whatever DialogResult the MessageForm ends with.
        /// </summary>
        public static DialogResult Show(String text, String caption, MessageBoxButtons buttons)
        {
            ExtMessageBoxForm msgbf = new ExtMessageBoxForm(buttons);
            global::MessageBoxForm.MessageForm f = new global::MessageBoxForm.MessageForm(buttons);
            return InitMessageBoxForm(text, caption, msgbf, f);
        }

        public static DialogResult Show(IWin32Window owner, String text, String caption, MessageBoxButtons buttons)
        {
            ExtMessageBoxForm msgbf = new ExtMessageBoxForm(buttons);
            global::MessageBoxForm.MessageForm f = new global::MessageBoxForm.MessageForm(buttons);
            return InitMessageBoxForm(owner, text, caption, msgbf, f);
        }

        /// <summary>
        /// Adds icon to both constructors; the caption still falls back to the default title when
        /// it is null or empty.
        /// </summary>
        public static DialogResult Show(String text, String caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            ExtMessageBoxForm msgbf = new ExtMessageBoxForm(buttons, icon);
            global::MessageBoxForm.MessageForm f = new global::MessageBoxForm.MessageForm(buttons, icon);
            return InitMessageBoxForm(text, caption, msgbf, f);
        }

        public static DialogResult Show(IWin32Window owner, String text, String caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            ExtMessageBoxForm msgbf = new ExtMessageBoxForm(buttons, icon);
            global::MessageBoxForm.MessageForm f = new global::MessageBoxForm.MessageForm(buttons, icon);
            return InitMessageBoxForm(owner, text, caption, msgbf, f);
        }

        /// <summary>
        /// Overloads that take buttonTitles but no caption pass an empty caption, so the default
        /// title is used; the array reaches SetTitle only when it is not null.
        /// </summary>
        public static DialogResult Show(String text, MessageBoxButtons buttons, String[] buttonTitles)
        {
            ExtMessageBoxForm msgbf = new ExtMessageBoxForm(buttons);
            global::MessageBoxForm.MessageForm f = new global::MessageBoxForm.MessageForm(buttons);
            return InitMessageBoxForm(text, "", buttonTitles, msgbf, f);
        }

        public static DialogResult Show(IWin32Window owner, String text, MessageBoxButtons buttons, String[] buttonTitles)
        {
            ExtMessageBoxForm msgbf = new ExtMessageBoxForm(buttons);
            global::MessageBoxForm.MessageForm f = new global::MessageBoxForm.MessageForm(buttons);
            return InitMessageBoxForm(owner, text, "", buttonTitles, msgbf, f);
        }

        /// <summary>
        /// With both buttonTitles and hotkeys, the six-argument InitMessageBoxForm also assigns
        /// hotkeys to SetHotKeys before the dialog opens.
        /// </summary>
        public static DialogResult Show(String text, MessageBoxButtons buttons, String[] buttonTitles, Keys[] hotkeys)
        {
            ExtMessageBoxForm msgbf = new ExtMessageBoxForm(buttons);
            global::MessageBoxForm.MessageForm f = new global::MessageBoxForm.MessageForm(buttons);
            return InitMessageBoxForm(text, "", buttonTitles, hotkeys, msgbf, f);
        }

        public static DialogResult Show(IWin32Window owner, String text, MessageBoxButtons buttons, String[] buttonTitles, Keys[] hotkeys)
        {
            ExtMessageBoxForm msgbf = new ExtMessageBoxForm(buttons);
            global::MessageBoxForm.MessageForm f = new global::MessageBoxForm.MessageForm(buttons);
            return InitMessageBoxForm(owner, text, "", buttonTitles, hotkeys, msgbf, f);
        }

        public static DialogResult Show(String text, String caption, MessageBoxButtons buttons, String[] buttonTitles)
        {
            ExtMessageBoxForm msgbf = new ExtMessageBoxForm(buttons);
            global::MessageBoxForm.MessageForm f = new global::MessageBoxForm.MessageForm(buttons);
            return InitMessageBoxForm(text, caption, buttonTitles, msgbf, f);
        }

        public static DialogResult Show(IWin32Window owner, String text, String caption, MessageBoxButtons buttons, String[] buttonTitles)
        {
            ExtMessageBoxForm msgbf = new ExtMessageBoxForm(buttons);
            global::MessageBoxForm.MessageForm f = new global::MessageBoxForm.MessageForm(buttons);
            return InitMessageBoxForm(owner, text, caption, buttonTitles, msgbf, f);
        }

        /// <summary>
        /// No button titles are given here, so null is passed for buttonTitles; SetTitle is then
        /// skipped and only the hotkeys are applied.
        /// </summary>
        public static DialogResult Show(String text, String caption, MessageBoxButtons buttons, Keys[] hotkeys)
        {
            ExtMessageBoxForm msgbf = new ExtMessageBoxForm(buttons);
            global::MessageBoxForm.MessageForm f = new global::MessageBoxForm.MessageForm(buttons);
            return InitMessageBoxForm(text, caption, null, hotkeys, msgbf, f);
        }

        /// <summary>
        /// Owner variant of the hotkeys-only overload: null titles, and the overlay is owned by
        /// owner.
        /// </summary>
        public static DialogResult Show(IWin32Window owner, String text, String caption, MessageBoxButtons buttons, Keys[] hotkeys)
        {
            ExtMessageBoxForm msgbf = new ExtMessageBoxForm(buttons);
            global::MessageBoxForm.MessageForm f = new global::MessageBoxForm.MessageForm(buttons);
            return InitMessageBoxForm(owner, text, caption, null, hotkeys, msgbf, f);
        }

        public static DialogResult Show(String text, String caption, MessageBoxButtons buttons, String[] buttonTitles, Keys[] hotkeys)
        {
            ExtMessageBoxForm msgbf = new ExtMessageBoxForm(buttons);
            global::MessageBoxForm.MessageForm f = new global::MessageBoxForm.MessageForm(buttons);
            return InitMessageBoxForm(text, caption, buttonTitles, hotkeys, msgbf, f);
        }

        public static DialogResult Show(IWin32Window owner, String text, String caption, MessageBoxButtons buttons, String[] buttonTitles, Keys[] hotkeys)
        {
            ExtMessageBoxForm msgbf = new ExtMessageBoxForm(buttons);
            global::MessageBoxForm.MessageForm f = new global::MessageBoxForm.MessageForm(buttons);
            return InitMessageBoxForm(owner, text, caption, buttonTitles, hotkeys, msgbf, f);
        }

        /// <summary>
        /// Icon plus custom button titles; the icon goes only to the constructors, and the titles
        /// go to SetTitle.
        /// </summary>
        public static DialogResult Show(String text, String caption, MessageBoxButtons buttons, MessageBoxIcon icon, String[] buttonTitles)
        {
            ExtMessageBoxForm msgbf = new ExtMessageBoxForm(buttons, icon);
            global::MessageBoxForm.MessageForm f = new global::MessageBoxForm.MessageForm(buttons, icon);
            return InitMessageBoxForm(text, caption, buttonTitles, msgbf, f);
        }

        public static DialogResult Show(IWin32Window owner, String text, String caption, MessageBoxButtons buttons, MessageBoxIcon icon, String[] buttonTitles)
        {
            ExtMessageBoxForm msgbf = new ExtMessageBoxForm(buttons, icon);
            global::MessageBoxForm.MessageForm f = new global::MessageBoxForm.MessageForm(buttons, icon);
            return InitMessageBoxForm(owner, text, caption, buttonTitles, msgbf, f);
        }

        /// <summary>
        /// Icon plus hotkeys without titles, again passing null for buttonTitles.
        /// </summary>
        public static DialogResult Show(String text, String caption, MessageBoxButtons buttons, MessageBoxIcon icon, Keys[] hotkeys)
        {
            ExtMessageBoxForm msgbf = new ExtMessageBoxForm(buttons, icon);
            global::MessageBoxForm.MessageForm f = new global::MessageBoxForm.MessageForm(buttons, icon);
            return InitMessageBoxForm(text, caption, null, hotkeys, msgbf, f);
        }

        public static DialogResult Show(IWin32Window owner, String text, String caption, MessageBoxButtons buttons, MessageBoxIcon icon, Keys[] hotkeys)
        {
            ExtMessageBoxForm msgbf = new ExtMessageBoxForm(buttons, icon);
            global::MessageBoxForm.MessageForm f = new global::MessageBoxForm.MessageForm(buttons, icon);
            return InitMessageBoxForm(owner, text, caption, null, hotkeys, msgbf, f);
        }

        /// <summary>
        /// The fullest overload without an owner: buttons and icon reach the forms through their
        /// constructors, while titles and hotkeys go through InitMessageBoxForm.
        /// </summary>
        public static DialogResult Show(String text, String caption, MessageBoxButtons buttons, MessageBoxIcon icon, String[] buttonTitles, Keys[] hotkeys)
        {
            ExtMessageBoxForm msgbf = new ExtMessageBoxForm(buttons, icon);
            global::MessageBoxForm.MessageForm f = new global::MessageBoxForm.MessageForm(buttons, icon);
            return InitMessageBoxForm(text, caption, buttonTitles, hotkeys, msgbf, f);
        }

        public static DialogResult Show(IWin32Window owner, String text, String caption, MessageBoxButtons buttons, MessageBoxIcon icon, String[] buttonTitles, Keys[] hotkeys)
        {
            ExtMessageBoxForm msgbf = new ExtMessageBoxForm(buttons, icon);
            global::MessageBoxForm.MessageForm f = new global::MessageBoxForm.MessageForm(buttons, icon);
            return InitMessageBoxForm(owner, text, caption, buttonTitles, hotkeys, msgbf, f);
        }

        /// <summary>
        /// Core sequence shared, with small variations, by all six InitMessageBoxForm overloads:
        /// show the overlay, fill the dialog, block in ShowDialog, capture the result, then dispose
        /// both forms.
        /// </summary>
        private static DialogResult InitMessageBoxForm(String text, String caption, ExtMessageBoxForm msgbf, global::MessageBoxForm.MessageForm f)
        {
            // Show is modeless and returns at once; the overlay must be visible before ShowDialog
            // so that it already covers the screen when the dialog appears above it.
            msgbf.Show();
            f.label1.Text = text;
            // A null or empty caption both select the fixed default title; only a non-empty
            // caption replaces it.
            f.labTitle.Text = !String.IsNullOrEmpty(caption) ? caption : "信息提示";
            // Blocks until the dialog closes; passing the overlay as owner keeps the dialog above
            // the topmost overlay instead of behind it.
            f.ShowDialog(msgbf);
            // Read before Dispose so that the return value comes from the dialog while it is still
            // alive.
            DialogResult result = f.DialogResult;
            // ShowDialog does not dispose a form when it closes, so both forms are disposed here,
            // the dialog first and then the overlay that owned it.
            f.Dispose();
            msgbf.Dispose();
            return result;
        }

        /// <summary>
        /// Same as the caption-only core, except that the overlay is owned by owner.
        /// </summary>
        private static DialogResult InitMessageBoxForm(IWin32Window owner, String text, String caption, ExtMessageBoxForm msgbf, global::MessageBoxForm.MessageForm f)
        {
            // Show(owner) makes the overlay an owned window of the caller's form, so it stays
            // above that form.
            msgbf.Show(owner);
            f.label1.Text = text;
            f.labTitle.Text = !String.IsNullOrEmpty(caption) ? caption : "信息提示";
            f.ShowDialog(msgbf);
            DialogResult result = f.DialogResult;
            f.Dispose();
            msgbf.Dispose();
            return result;
        }
        /// <summary>
        /// Adds custom button titles to the core sequence.
        /// </summary>
        private static DialogResult InitMessageBoxForm(String text, String caption, String[] buttonTitles, ExtMessageBoxForm msgbf, global::MessageBoxForm.MessageForm f)
        {
            msgbf.Show();
            f.label1.Text = text;
            f.labTitle.Text = !String.IsNullOrEmpty(caption) ? caption : "信息提示";
            // The null check lets callers that supply only hotkeys pass null for the titles; an
            // empty array is not filtered out and still reaches SetTitle.
            if (buttonTitles != null) f.SetTitle(buttonTitles);
            f.ShowDialog(msgbf);
            DialogResult result = f.DialogResult;
            f.Dispose();
            msgbf.Dispose();
            return result;
        }
        /// <summary>
        /// Owner-aware version of the button-titles sequence.
        /// </summary>
        private static DialogResult InitMessageBoxForm(IWin32Window owner, String text, String caption, String[] buttonTitles, ExtMessageBoxForm msgbf, global::MessageBoxForm.MessageForm f)
        {
            msgbf.Show(owner);
            f.label1.Text = text;
            f.labTitle.Text = !String.IsNullOrEmpty(caption) ? caption : "信息提示";
            if (buttonTitles != null) f.SetTitle(buttonTitles);
            f.ShowDialog(msgbf);
            DialogResult result = f.DialogResult;
            f.Dispose();
            msgbf.Dispose();
            return result;
        }

        /// <summary>
        /// The most complete sequence without an owner, used by both the titles-plus-hotkeys and
        /// the hotkeys-only overloads.
        /// </summary>
        private static DialogResult InitMessageBoxForm(String text, String caption, String[] buttonTitles, Keys[] hotkeys, ExtMessageBoxForm msgbf, global::MessageBoxForm.MessageForm f)
        {

            msgbf.Show();
            f.label1.Text = text;
            f.labTitle.Text = !String.IsNullOrEmpty(caption) ? caption : "信息提示";
            if (buttonTitles != null) f.SetTitle(buttonTitles);
            // Unlike buttonTitles, hotkeys is assigned without a null check, so whatever the
            // caller passed, null included, reaches SetHotKeys.
            f.SetHotKeys = hotkeys;
            f.ShowDialog(msgbf);
            DialogResult result = f.DialogResult;
            f.Dispose();
            msgbf.Dispose();
            return result;
        }
        /// <summary>
        /// Owner-aware counterpart of the preceding method, with the same order of steps.
        /// </summary>
        private static DialogResult InitMessageBoxForm(IWin32Window owner, String text, String caption, String[] buttonTitles, Keys[] hotkeys, ExtMessageBoxForm msgbf, global::MessageBoxForm.MessageForm f)
        {

            msgbf.Show(owner);
            f.label1.Text = text;
            f.labTitle.Text = !String.IsNullOrEmpty(caption) ? caption : "信息提示";
            if (buttonTitles != null) f.SetTitle(buttonTitles);
            // Assigned before ShowDialog, since by the time it returns the dialog has already
            // closed.
            f.SetHotKeys = hotkeys;
            f.ShowDialog(msgbf);
            DialogResult result = f.DialogResult;
            f.Dispose();
            msgbf.Dispose();
            return result;
        }

    }
}
