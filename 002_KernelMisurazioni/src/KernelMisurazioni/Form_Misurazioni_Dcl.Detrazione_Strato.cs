/*
 * Validates the layer-deduction checkbox when the chosen entity type is walls, named in one of
 * several languages. If deduction is off and the name holds the layer comparison text, an error is
 * shown, the box is turned back on and false is returned. Otherwise, when a message is requested,
 * it asks the user to confirm turning deduction off or shows a notice about turning it on, then
 * returns true.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Kernel_Lingua;
using Microsoft.VisualBasic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace KernelMisurazioni
{
    public partial class Form_Misurazioni_Dcl : System.Windows.Forms.Form
    {
        private bool Verifica_Detrazione_Strato(bool Messaggio)
        {
            if (CmbTipoEntita.Text.Trim().ToUpper() == "MURI" || CmbTipoEntita.Text.Trim().ToUpper() == "MUROS" || CmbTipoEntita.Text.Trim().ToUpper() == "WALLS" || CmbTipoEntita.Text.Trim()=="Wände" || CmbTipoEntita.Text.Trim().ToUpper() == "MURS")
            {
                if (!ChkDetrazione_Strato.Checked)
                {
                    string NomeFin = TxNomeFrm.Text.Trim();
                    // The name must be strictly longer than the comparison text, so a name exactly
                    // equal to it skips this check.
                    if (NomeFin != "" && NomeFin.Length > cl.Confronto_Ep_Strati.Length)
                    {
                        if (NomeFin.Substring(0, cl.Confronto_Ep_Strati.Length).ToUpper() == cl.Confronto_Ep_Strati.ToUpper())
                        {
                            MessageBox.Show(this, cl.Str(1706) + " ElvoLor.", cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            ChkDetrazione_Strato.Checked = true;
                            return false;
                        }

                        if (NomeFin.ToUpper().Contains(cl.Confronto_Ep_Strati.ToUpper()))
                        {
                            MessageBox.Show(this, cl.Str(1706) + " ElvoLor.", cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            ChkDetrazione_Strato.Checked = true;
                            return false;
                        }
                    }
                }


                if (Messaggio)
                {
                    if (!ChkDetrazione_Strato.Checked)
                    {
                        // No is the default button, so accepting the default turns deduction back
                        // on, and the method still returns true.
                        if (MessageBox.Show(this, cl.Str(1707), cl.Str(101), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                        {
                            ChkDetrazione_Strato.Checked = true;
                        }
                    }
                    else
                    {
                        // The flag is set after the first notice, so later calls skip the notice
                        // unless something resets the flag.
                        if (!Avviso_Attivazione_Detrazioni)
                        {
                            MessageBox.Show(this, cl.Str(1708) + " ElvoLor.", cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }

                        Avviso_Attivazione_Detrazioni = true;
                    }
                }
            }
            return true;
        }
    }
}
