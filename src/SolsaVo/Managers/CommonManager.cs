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
    class CommonManager
    {
        #region Private fields

        // Create an empty Hashtable to hold references to open forms
        private static Hashtable _OpenForms;

        #endregion

        #region Constructor
        static CommonManager()
        {
            _OpenForms = new Hashtable();
        }
        #endregion

        /// <summary>
        /// Only form id 318 is accepted. Any other id throws NotImplementedException, but only
        /// after an existing window under that id has been disposed and removed. The new instance
        /// made first is then never stored.
        /// </summary>
        public tmpltBase Get(GlobalRepository.FormMode formMode, int transactionCode, short formId)
        {
            // Create a default new  form instance
            tmpltBase newForm = new tmpltBase();

            // hook a delegate to check if the form is closed it can be removed from the hashtable 
            newForm.FormClosed += baseForm_FormClosed;

            try
            {
                if (_OpenForms.ContainsKey(formId))
                {
                    ((tmpltBase)_OpenForms[formId]).Dispose();
                    _OpenForms.Remove(formId);
                }

                // Each supported id needs its own case here. The default case rejects everything
                // else.
                switch (formId)
                {
                    case 318:
                        newForm.FormId = formId;
                        break;
                    default:
                        throw new NotImplementedException("This form does not currently exist.");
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
        /// Removes the closed window's entry by the FormId it reports. If that id is not in the
        /// table, nothing happens.
        /// </summary>
        private void baseForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            short formId = ((tmpltBase)sender).FormId;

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
