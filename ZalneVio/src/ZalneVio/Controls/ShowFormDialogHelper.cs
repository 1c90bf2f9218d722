/*
 * Shows one form modally, owned by a separate form frm, and gathers its results when it closes. If
 * the dialog ends with OK, the shown form's own public instance fields are copied into ResultData.
 * FormOk is raised afterwards, whatever the result was. Construct the helper, call ShowForm, then
 * call Dispose, which disposes only frm.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;

namespace ZalneVio.Controls
{
    public class ShowFormDialogHelper
    {
        private Form ShowFrm;
        private Form MainFrm;

        CoverForm frm;
        public DialogResult DialogResult = DialogResult.OK;
        public Dictionary<string, object> ResultData = new Dictionary<string, object>();

        public delegate void FormOkHandler();
        public event FormOkHandler FormOk;

        public ShowFormDialogHelper(Form _showFrm)
        {
            // A null form is replaced by a new empty Form, so ShowForm still has something to
            // show.
            if (_showFrm == null)
                _showFrm = new Form();

            frm = new CoverForm();
            ShowFrm = _showFrm;
            ShowFrm.FormClosed += new FormClosedEventHandler(ShowFrm_FormClosed);
            FormOk += new FormOkHandler(ShowFormDialogHelper_FormOk);
        }

        private void ShowFormDialogHelper_FormOk()
        {

        }
        public ShowFormDialogHelper(Form _mainFrm,Form _showFrm):this(_showFrm)
        {
            MainFrm = _mainFrm;
        }

        private void ShowFrm_FormClosed(object sender, FormClosedEventArgs e)
        {
            DialogResult = ShowFrm.DialogResult;
            if (DialogResult == DialogResult.OK)
            {
                // DeclaredOnly keeps only fields declared on the shown form's own class, so a
                // public field Name becomes ResultData["Name"], and inherited Form fields are
                // skipped.
                FieldInfo[] FieldList = ShowFrm.GetType().GetFields(
                    BindingFlags.Public |
                    BindingFlags.Instance |
                    BindingFlags.DeclaredOnly);

                foreach (FieldInfo field in FieldList)
                    ResultData[field.Name] = field.GetValue(ShowFrm);
            }

            if (FormOk != null)
                FormOk();

            if (MainFrm != null)
            {
                MainFrm.Activate();
            }
            
        }
        public void ShowForm()
        {
            if (MainFrm != null)
            {
                frm.Show(MainFrm);
            }
            else frm.Show();

            // Blocks until ShowFrm closes, and by then ShowFrm_FormClosed has already filled
            // ResultData and raised FormOk.
            ShowFrm.ShowDialog(frm);
        }

        public void Dispose()
        {
            frm.Dispose();
        }


    }
}
