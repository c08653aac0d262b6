#region Using Directives

using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

using VellaNo.Global;

#endregion

#region VellaNo.SolsaVo.Managers
namespace VellaNo.SolsaVo.Managers
{
    /// <summary>
    /// Keeps at most one browse window per form id. The table maps the boxed short form id to the
    /// open window, so every lookup must pass a short: an int with the same value is a different
    /// key.
    /// </summary>
    public class BrowseManager
    {
        #region Private fields

        // Create an empty Hashtable to hold references to open forms
        private static Hashtable _OpenForms;

        #endregion

        #region Constructor
        static BrowseManager()
        {
            _OpenForms = new Hashtable();
        }
        #endregion

        /// <summary>
        /// Runs when a browse window closes, so its form id is free for the next Get. The key comes
        /// from the window's own FormId, so that value must still match the id it was stored under.
        /// </summary>
        private static void browseForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            short formId = ((Presentation.Windows.Controls.winfBrowse)sender).FormId;

            if (_OpenForms.ContainsKey(formId))
            {
                _OpenForms.Remove(formId);
            }
        }

        /// <summary>
        /// A window already open under this form id is disposed and replaced. Two calls with the
        /// same id therefore give two different instances, and only the second stays tracked.
        /// Showing the window is left to the caller.
        /// </summary>
        public static Presentation.Windows.Controls.winfBrowse Get(short formId, string title, string formName, DataRow currentSetupRow)
        {
            try
            {
                // Check whether a form with the same form id already exists in the Hashtable, 
                // remove the form if it already exists and then reopen it.
                if (_OpenForms.ContainsKey(formId))
                {
                    ((Presentation.Windows.Controls.winfBrowse)_OpenForms[formId]).Dispose();
                    _OpenForms.Remove(formId);
                }

                // If we have reached this far it means that either the form has not been opened earlier or 
                // was already opened and eventually removed from the Hashtable. In either case create a new form instance.
                Presentation.Windows.Controls.winfBrowse newForm = new Presentation.Windows.Controls.winfBrowse(title, formName, currentSetupRow);

                // hook a delegate to check if the form is closed it can be removed from the hashtable 
                newForm.FormClosed += browseForm_FormClosed;
                // Set before the window can close, because the close handler reads FormId to find
                // the entry to remove.
                newForm.FormId = formId;

                // add the new form into the hashtable 
                _OpenForms.Add(formId, newForm);

                return newForm;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static bool Exists(short formId)
        {
            try
            {
                return _OpenForms.ContainsKey(formId);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public int Count
        {
            get { return _OpenForms.Count; }
        }
    }
}
#endregion
