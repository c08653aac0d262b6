/*
 * Opens transaction windows such as invoices, orders, notes and vouchers, building them through
 * reflection from an add-on library chosen by project name. It keeps at most one window per form
 * id in a static Hashtable. Get disposes any earlier window for the id, creates the new one, sets
 * its document type from the row's MaterialMovement code and records the login-transaction entry
 * through BLLGlobalFunction. It then wires the close and reload events and registers the window.
 * transactionForm_FormClosed removes the entry when the window closes, and Exists and Count read
 * the same table.
 */
#region Using Directives

using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using VellaNo.Global;
using VellaNo.Presentation.Windows.Controls;
using VellaNo.Business.Logic;

#endregion

#region VellaNo.SolsaVo.Managers
namespace VellaNo.SolsaVo.Managers
{
    /// <summary>
    /// Keeps at most one transaction window per form id. Each window comes from the add-on library
    /// named after projectName, "VellaNo.&lt;projectName&gt;.dll".
    /// </summary>
    public class TransactionManager
    {
        #region Private fields

        // Create an empty Hashtable to hold references to open forms
        private static Hashtable _OpenForms;

        #endregion

        #region Constructor
        static TransactionManager()
        {
            // Runs once before any member is used, so _OpenForms is ready for the first Get.
            _OpenForms = new Hashtable();
        }
        #endregion

        #region Method transactionForm_FormClosed
        private static void transactionForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // The entry is found by the form's own FormId, so it only matches if the form
                // reports the same short value Get used as the key.
                short formId = ((tmpltTransaction)sender).FormId;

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

        #region Method Get
        public static tmpltTransaction Get(string projectName, string formName, GlobalRepository.FormMode formMode, decimal loginDetailsTransactionId, short formId, DataRow currentDataRow, tmpltTransaction.ReloadEventHandler reloadMethod, bool refreshForm)
        {
            try
            {
                // Keys are boxed shorts, so an int with the same value would not match. An
                // existing window for this id is disposed rather than reused.
                if (_OpenForms.ContainsKey(formId))
                {
                    ((tmpltTransaction)_OpenForms[formId]).Dispose();
                    _OpenForms.Remove(formId);
                }

                tmpltTransaction newForm;

                string dirExecutable = Application.ExecutablePath.Substring(0, Application.ExecutablePath.LastIndexOf(Path.DirectorySeparatorChar));
                // Subfolders of the executable's folder are searched too, and the first match is
                // loaded; for example, projectName "Sales" looks for VellaNo.Sales.dll.
                string[] fileNames = Directory.GetFiles((dirExecutable), "VellaNo." + projectName + ".dll", SearchOption.AllDirectories);
                Assembly SourceAssembly = null;

                if (fileNames.Length > 0)
                {
                    SourceAssembly = Assembly.LoadFile(fileNames[0]);
                }
                else
                {
                    // With no library found the call fails here, before anything is added to the
                    // table, although any earlier window for this id has already been disposed.
                    throw new NotImplementedException();
                }
                //Create the instance of the Class with parameter
                object oClass = SourceAssembly.CreateInstance(string.Concat("VellaNo.Presentation.Windows.", projectName, ".", formName)
                                                , true
                                                , BindingFlags.CreateInstance
                                                , null
                                                , new object[] { GlobalRepository.FormMode.New, 0, formId }
                                                , System.Globalization.CultureInfo.CurrentCulture
                                                , null);

                // The class name is VellaNo.Presentation.Windows, then projectName, then formName,
                // matched with case ignored. Its constructor must fit the three values passed, and
                // the cast throws if the type does not derive from tmpltTransaction.
                newForm = (tmpltTransaction)oClass;

                // Convert.ToChar needs a single character here; a longer string throws
                // FormatException. Each letter picks one document type, for example 'S' gives
                // SalesInvoice and 'P' gives PaymentVoucher. Any other letter throws before the
                // window is registered.
                switch (Convert.ToChar(currentDataRow["MaterialMovement"]))
                {
                    case 'B':
                        newForm.DocumentType = tmpltTransaction.TypeofDocument.BookingOrder;
                        break;
                    case 'C':
                        newForm.DocumentType = tmpltTransaction.TypeofDocument.CreditNote;
                        break;
                    case 'D':
                        newForm.DocumentType = tmpltTransaction.TypeofDocument.DebitNote;
                        break;
                    case 'F':
                        newForm.DocumentType = tmpltTransaction.TypeofDocument.PurchaseInvoice;
                        break;
                    case 'I':
                        newForm.DocumentType = tmpltTransaction.TypeofDocument.ReceiptVoucher;
                        break;
                    case 'N':
                        newForm.DocumentType = tmpltTransaction.TypeofDocument.PurchaseOrder;
                        break;
                    case 'O':
                        newForm.DocumentType = tmpltTransaction.TypeofDocument.SalesOrder;
                        break;
                    case 'S':
                        newForm.DocumentType = tmpltTransaction.TypeofDocument.SalesInvoice;
                        break;
                    case 'P':
                        newForm.DocumentType = tmpltTransaction.TypeofDocument.PaymentVoucher;
                        break;
                    default:
                        throw new NotImplementedException();
                }

                // The login-transaction record is written in one of two ways: as an Entry with the
                // caller's id, which the window keeps, or as a Modify with 0, where the window
                // keeps the id the call returns.
                if (refreshForm)
                {
                    // Any base form other than ManageLogBook takes the Entry path.
                    if (Convert.ToInt16(currentDataRow["BaseFormId"]) != Convert.ToInt16(GlobalRepository.FormId.ManageLogBook))
                    {
                        BLLGlobalFunction.InsertorUpdateInLoginDetailsTransaction(formId, loginDetailsTransactionId, GlobalRepository.FormAction.Entry);
                        newForm.LoginDetailsTransactionId = loginDetailsTransactionId;
                    }
                    else
                    {
                        // Only ManageLogBook reaches this point, so the first test always holds
                        // and SessionObjects alone decides: null means Entry with the caller's id,
                        // otherwise Modify.
                        if (Convert.ToInt16(currentDataRow["BaseFormId"]) == Convert.ToInt16(GlobalRepository.FormId.ManageLogBook) && GlobalRepository.SessionObjects == null)
                        {
                            BLLGlobalFunction.InsertorUpdateInLoginDetailsTransaction(formId, loginDetailsTransactionId, GlobalRepository.FormAction.Entry);
                            newForm.LoginDetailsTransactionId = loginDetailsTransactionId;
                        }
                        else
                        {
                            newForm.LoginDetailsTransactionId = BLLGlobalFunction.InsertorUpdateInLoginDetailsTransaction(formId, 0, GlobalRepository.FormAction.Modify);
                        }
                    }
                }
                else
                {
                    // Without refreshForm the Modify path is always taken, whatever the base form.
                    newForm.LoginDetailsTransactionId = BLLGlobalFunction.InsertorUpdateInLoginDetailsTransaction(formId, 0, GlobalRepository.FormAction.Modify);
                }
                
                // This is stored after the login record is written, so a failed write leaves the
                // window neither configured nor tracked.
                newForm.SetupRow = currentDataRow;

                // hook a delegate to check if the form is closed it can be removed from the hashtable 
                newForm.FormClosed += transactionForm_FormClosed;
                // The caller's handler is wrapped in a new ReloadEventHandler, so raising Reload
                // on the window runs reloadMethod.
                newForm.Reload += new tmpltTransaction.ReloadEventHandler(reloadMethod.Invoke);
                // The window keeps the project and form names it was built from.
                newForm.ProjectName = projectName;
                newForm.FormName = formName;

                // add the new form into the hashtable 
                _OpenForms.Add(formId, newForm);

                // Registration comes last, so only windows that are fully set up are tracked; the
                // window is returned without being shown.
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

        #region Property Count
        public static int Count
        {
            get { return _OpenForms.Count; }
        }
        #endregion
    }
}
#endregion
