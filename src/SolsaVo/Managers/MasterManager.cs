/*
 * Opens master-data windows by building them by name, through reflection, from the
 * VellaNo.Masters.dll library found under the executable's folder. It keeps at most one window per
 * form id in a static Hashtable. Get disposes any window already held for the id, creates the new
 * one, gives it the setup row and login transaction id, hooks its close event and registers it.
 * masterForm_FormClosed drops the entry when the window closes, and Exists and Count read the same
 * table.
 */
#region Using Directives

using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using VellaNo.Global;
using VellaNo.Presentation.Windows.Controls;

#endregion

#region VellaNo.SolsaVo.Managers
namespace VellaNo.SolsaVo.Managers
{
    public class MasterManager
    {
        #region Private fields

        // Create an empty Hashtable to hold references to open forms
        private static Hashtable _OpenForms;

        #endregion

        #region Constructor
        static MasterManager()
        {
            // Runs once before the first use of any member, so the table exists before Get, Exists
            // or Count touch it.
            _OpenForms = new Hashtable();
        }
        #endregion

        #region Method Get
        public static tmpltMaster Get(string formName, GlobalRepository.FormMode formMode, decimal uniqueMasterId, short formId, DataRow currentSetupRow, bool checklock, decimal loginDetailsTransactionId)
        {
            try
            {
                // Keys are boxed short values, so a lookup only matches when given a short; an int
                // with the same number is a different key. An earlier window for the id is
                // disposed, not reused, so every call hands back a fresh one.
                if (_OpenForms.ContainsKey(formId))
                {
                    ((tmpltMaster)_OpenForms[formId]).Dispose();
                    _OpenForms.Remove(formId);
                }

                tmpltMaster newForm;
                // This is the folder of the running executable, cut at the last directory separator of its
                // path.
                string dirExecutable = Application.ExecutablePath.Substring(0, Application.ExecutablePath.LastIndexOf(Path.DirectorySeparatorChar));
                // AllDirectories also searches subfolders; if several copies are found, the first
                // path returned is loaded.
                string[] fileNames = Directory.GetFiles((dirExecutable), "VellaNo.Masters.dll", SearchOption.AllDirectories);
                Assembly SourceAssembly = null;

                if (fileNames.Length > 0)
                {
                    SourceAssembly = Assembly.LoadFile(fileNames[0]);
                }

                //Create the instance of the Class with parameter
                object oClass = SourceAssembly.CreateInstance(string.Concat("VellaNo.Presentation.Windows.Masters.", formName)
                                                , true
                                                , BindingFlags.CreateInstance
                                                , null
                                                , new object[] { formMode, uniqueMasterId, formId, checklock }
                                                , System.Globalization.CultureInfo.CurrentCulture
                                                , null);

                // The class is found by its full name with case ignored, and its constructor is
                // chosen to fit the four values formMode, uniqueMasterId, formId and checklock;
                // the cast throws if the type does not derive from tmpltMaster.
                newForm = (tmpltMaster)oClass;

                // These are set after construction, so the form's constructor does not yet have
                // them.
                newForm.SetupRow = currentSetupRow;
                newForm.LoginDetailsTransactionId = loginDetailsTransactionId;

                // hook a delegate to check if the form is closed it can be removed from the hashtable 
                newForm.FormClosed += masterForm_FormClosed;

                // add the new form into the hashtable 
                _OpenForms.Add(formId, newForm);

                // The window is returned without being shown; showing it is left to the caller.
                return newForm;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region Method Exists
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
        #endregion

        #region Method masterForm_FormClosed
        private static void masterForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Get never sets FormId, so the key removed is the id the form keeps from its
            // constructor arguments.
            short formId = ((tmpltMaster)sender).FormId;

            if (_OpenForms.ContainsKey(formId))
            {
                _OpenForms.Remove(formId);
            }
        }
        #endregion

        #region Property Count
        public static int Count
        {
            get { return _OpenForms.Count; }
        }
        #endregion
    }
}
#endregion
