#region Using Directives

using System;
using System.Windows.Forms;
using System.Collections;

using VellaNo.Global;
using VellaNo.Presentation.Windows.Controls;
#endregion

#region VellaNo.SolsaVo.Managers
namespace VellaNo.SolsaVo.Managers
{
    /// <summary>
    /// Keeps at most one report window per form id.
    /// </summary>
    class ReportsManager
    {
        #region Private fields

        // Create an empty Hashtable to hold references to open forms
        private static Hashtable _OpenForms;

        #endregion

        #region Constructor
        static ReportsManager()
        {
            try
            {
                _OpenForms = new Hashtable();
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        /// <summary>
        /// Only form id 0 is accepted. Any other id throws NotImplementedException after an
        /// existing window under that id has been disposed and removed. The instance made first is
        /// then discarded.
        /// </summary>
        public tmpltReport Get(GlobalRepository.FormMode formMode, int transactionCode, short formId)
        {
            // Create a default new  form instance
            tmpltReport newForm = new tmpltReport();

            // hook a delegate to check if the form is closed it can be removed from the hashtable 
            newForm.FormClosed += reportForm_FormClosed;

            try
            {
                if (_OpenForms.ContainsKey(formId))
                {
                    ((tmpltReport)_OpenForms[formId]).Dispose();
                    _OpenForms.Remove(formId);
                }

                // Add a case here for each report form that is supported.
                switch (formId)
                {
                    case 0:
                        break;
                    default:
                        throw new NotImplementedException("This report form does not currently exist.");
                }

                // add the new form into the hashtable 
                _OpenForms.Add(formId, newForm);

                return newForm;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Removes the closed report's entry, keyed by the FormId the window reports.
        /// </summary>
        private void reportForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            short formId = ((tmpltReport)sender).FormId;

            if (_OpenForms.ContainsKey(formId))
            {
                _OpenForms.Remove(formId);
            }
        }

        public int Count
        {
            get { return _OpenForms.Count; }
        }
    }
}
#endregion
