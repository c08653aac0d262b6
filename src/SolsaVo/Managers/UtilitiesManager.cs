/*
 * Opens utility windows by name from the VellaNo.Utilities.dll library under the executable's
 * folder, keeping at most one window per form id in a static Hashtable. The name DosShell is
 * handled apart from the others: it starts a command prompt instead of opening a window. Get
 * disposes any earlier window for the id before taking either path. utilityForm_FormClosed removes
 * the entry when a window closes, and Count reports how many windows are held.
 */
#region Using Directives

using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Collections;
using System.IO;
using System.Reflection;

using VellaNo.Global;
using VellaNo.Presentation.Windows.Controls;
#endregion

namespace VellaNo.SolsaVo.Managers
{
    public sealed class UtilitiesManager
    {
        #region Private fields

        // Create an empty Hashtable to hold references to open forms
        private static Hashtable _OpenForms;

        #endregion

        #region Constructor
        static UtilitiesManager()
        {
            _OpenForms = new Hashtable();
        }
        #endregion

        #region Method Get
        public static tmpltBase Get(string formName, GlobalRepository.FormMode formMode, short formId)
        {
            try
            {
                // This runs on every call, DosShell included, so asking for the shell under an id
                // that is already in use also disposes that window.
                if (_OpenForms.ContainsKey(formId))
                {
                    ((tmpltBase)_OpenForms[formId]).Dispose();
                    _OpenForms.Remove(formId);
                }

                tmpltBase newForm;

                // The name must match exactly, case included. The shell is cmd.exe from the system
                // folder, started in C:\. Null is returned and nothing is added to the table, so
                // callers must expect null for this name.
                if (formName == "DosShell")
                {
                    newForm = null;

                    Process process = new Process();
                    process.StartInfo.FileName = Environment.SystemDirectory + "\\cmd.exe";
                    process.StartInfo.WorkingDirectory = @"C:\";
                    process.Start();
                    // Dispose frees only the Process object's resources; the shell it started
                    // keeps running.
                    process.Dispose();
                }
                else
                {
                    string dirExecutable = Application.ExecutablePath.Substring(0, Application.ExecutablePath.LastIndexOf(Path.DirectorySeparatorChar));
                    // Subfolders are searched too, and the first match is loaded.
                    string[] fileNames = Directory.GetFiles((dirExecutable), "VellaNo.Utilities.dll", SearchOption.AllDirectories);
                    Assembly SourceAssembly = null;

                    if (fileNames.Length > 0)
                    {
                        SourceAssembly = Assembly.LoadFile(fileNames[0]);
                    }

                    //Create the instance of the Class with parameter
                    object oClass = SourceAssembly.CreateInstance(string.Concat("VellaNo.Presentation.Windows.Utilities.", formName)
                                                    , true
                                                    , BindingFlags.CreateInstance
                                                    , null
                                                    , new object[] { formId }
                                                    , System.Globalization.CultureInfo.CurrentCulture
                                                    , null);

                    // The class is found with case ignored and built with formId as its only
                    // constructor argument; the cast throws if it does not derive from tmpltBase.
                    newForm = (tmpltBase)oClass;
                    newForm.FormClosed += utilityForm_FormClosed;
                    // The close handler is hooked before the window is added, so every tracked
                    // window removes its own entry when it closes.
                    _OpenForms.Add(formId, newForm);
                }

                return newForm;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region Method utilityForm_FormClosed
        private static void utilityForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Get never sets FormId, so the key removed is the id the form keeps from its
                // constructor.
                short formId = ((tmpltBase)sender).FormId;

                if (_OpenForms.ContainsKey(formId))
                {
                    _OpenForms.Remove(formId);
                }
            }
            catch (Exception)
            {
                throw;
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
