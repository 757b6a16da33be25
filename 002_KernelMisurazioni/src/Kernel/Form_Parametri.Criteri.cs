/*
 * Moves the filter criteria between the string Dichiarazioni_Globali.XmlIC and five group tabs of
 * six criterion pages each. Controlli_Gruppo finds a group's controls by name suffix.
 * Leggi_Criteri fills those controls from the XML and returns the first checked parameter name.
 * Scrivi_Criteri rebuilds the XML from the controls, and BtnOk_Click stores that XML only while
 * the criteria tabs are visible.
 */
using System;
using System.Windows.Forms;
using KernelDichiarazioni;

namespace Kernel
{
    public partial class Form_Parametri : System.Windows.Forms.Form
    {
        /// <summary>
        /// The controls of criteria group n (1-5) in the order of the XmlIC tags: checkbox, name,
        /// then the value boxes of C1 (VpMin, VpMax), C2 (Vp), C3-C6 (Vp).
        /// </summary>
        private Control[][] Controlli_Gruppo(int n)
        {
            // Searches all nested controls for the name plus the group suffix and takes the first
            // match; for example, n = 3 turns "Txt_Range" into "Txt_Range_3".
            Control Trova(string Nome) => Controls.Find(Nome + "_" + n, true)[0];
            // Row index c holds criterion tag C(c+1); reading and writing both depend on this row
            // order and on the C2 row keeping its radio buttons at positions 3 and 4.
            return new Control[][]
            {
                new[] { Trova("ChkCriterioMinMax"), Trova("Txt_Range"), Trova("Txt_Range_Min"), Trova("Txt_Range_Max") },
                new[] { Trova("ChkCriterioAlfaNumerico"), Trova("Txt_Parametro_Alfanumerico"), Trova("Txt_Valore_Alfanumerico"), Trova("Rb_Nome_Parametro_Alfanumerico_Uguale"), Trova("Rb_Nome_Parametro_Alfanumerico_Diverso") },
                new[] { Trova("ChkCriterioMinore"), Trova("Txt_Parametro_Minore"), Trova("Txt_Valore_Minore") },
                new[] { Trova("ChkCriterioMaggiore"), Trova("Txt_Parametro_Maggiore"), Trova("Txt_Valore_Maggiore") },
                new[] { Trova("ChkCriterioContiene"), Trova("Txt_Parametro_Contiene"), Trova("Txt_Valore_Contiene") },
                new[] { Trova("ChkCriterioNon_Contiene"), Trova("Txt_Parametro_Non_Contiene"), Trova("Txt_Valore_Non_Contiene") }
            };
        }

        /// <summary>
        /// Fills the criteria pages from XmlIC, cutting each group at its C2..C6 tags as
        /// Form_Misurazioni_Dcl.Scomponi_Tool_Tip reads it; returns the first parameter name found.
        /// </summary>
        private string Leggi_Criteri(string Xml)
        {
            string Primo = "";
            for (int n = 1; n < 6; n++)
            {
                string Gruppo = Dichiarazioni_Globali.TrovaInXml("G" + n, Xml);
                // A missing group comes back as "0", and its controls then keep what they already
                // show.
                if (Gruppo == "0") continue;
                Control[][] Criteri = Controlli_Gruppo(n);
                for (int c = 0; c < 6; c++)
                {
                    string Tag = "C" + (c + 1);
                    // Criteria are read in C1..C6 order, so once a tag is absent, that criterion
                    // and every later one in the group keep their current values.
                    if (Gruppo.IndexOf("<" + Tag + ">") < 0) break;
                    // Every criterion repeats the Np and Vp tags, so dropping the text before this
                    // tag leaves this criterion's own Np and Vp as the earliest ones in Gruppo.
                    Gruppo = Gruppo.Substring(Gruppo.IndexOf("<" + Tag + ">"));
                    Control[] Ctl = Criteri[c];
                    ((CheckBox)Ctl[0]).Checked = Dichiarazioni_Globali.TrovaInXml(Tag, Gruppo).ToLower() == "true";
                    Ctl[1].Text = Testo_Xml(Dichiarazioni_Globali.TrovaInXml("Np", Gruppo));
                    if (c == 0)
                    {
                        Ctl[2].Text = Testo_Xml(Dichiarazioni_Globali.TrovaInXml("VpMin", Gruppo));
                        Ctl[3].Text = Testo_Xml(Dichiarazioni_Globali.TrovaInXml("VpMax", Gruppo));
                    }
                    else
                    {
                        Ctl[2].Text = Testo_Xml(Dichiarazioni_Globali.TrovaInXml("Vp", Gruppo));
                    }
                    if (c == 1)
                    {
                        ((RadioButton)Ctl[3]).Checked = Dichiarazioni_Globali.TrovaInXml("Uguale", Gruppo).ToLower() == "true";
                        ((RadioButton)Ctl[4]).Checked = Dichiarazioni_Globali.TrovaInXml("Diverso", Gruppo).ToLower() == "true";
                    }
                    // Groups 1..5 and their criteria are scanned in tag order, so the first
                    // checked criterion sets Primo and no later one replaces it.
                    if (Primo == "" && ((CheckBox)Ctl[0]).Checked) Primo = Ctl[1].Text.Trim();
                }
            }
            // Empty when no criterion that was read is checked.
            return Primo;
        }

        // TrovaInXml gives "0" for a missing tag.
        private static string Testo_Xml(string Testo)
        {
            // Any text equal to "0" becomes an empty box, whether the tag was missing or held 0.
            return Testo == "0" ? "" : Testo;
        }

        /// <summary>
        /// The criteria pages as XmlIC: G1..G5, each with C1 (Np, VpMin, VpMax), C2 (Np, Uguale,
        /// Diverso, Vp) and C3..C6 (Np, Vp).
        /// </summary>
        private string Scrivi_Criteri()
        {
            string Xml = "";
            for (int n = 1; n < 6; n++)
            {
                Control[][] Criteri = Controlli_Gruppo(n);
                string Gruppo = "";
                // All six criteria of all five groups are written, checked or not, so reading can
                // restore every page; for example, an unchecked Minore page with name H and value
                // 10 gives <C3>false</C3><Np>H</Np><Vp>10</Vp>.
                for (int c = 0; c < 6; c++)
                {
                    Control[] Ctl = Criteri[c];
                    string Tag = "C" + (c + 1);
                    // Lower-case true/false matches the comparison made when reading.
                    Gruppo += "<" + Tag + ">" + ((CheckBox)Ctl[0]).Checked.ToString().ToLower() + "</" + Tag + "><Np>" + Ctl[1].Text.Trim() + "</Np>";
                    if (c == 0)
                        Gruppo += "<VpMin>" + Ctl[2].Text.Trim() + "</VpMin><VpMax>" + Ctl[3].Text.Trim() + "</VpMax>";
                    else if (c == 1)
                        Gruppo += "<Uguale>" + ((RadioButton)Ctl[3]).Checked.ToString().ToLower() + "</Uguale><Diverso>" + ((RadioButton)Ctl[4]).Checked.ToString().ToLower() + "</Diverso><Vp>" + Ctl[2].Text.Trim() + "</Vp>";
                    else
                        Gruppo += "<Vp>" + Ctl[2].Text.Trim() + "</Vp>";
                }
                Xml += "<G" + n + ">" + Gruppo + "</G" + n + ">";
            }
            // Five G elements side by side, with no enclosing root.
            return Xml;
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            // While the criteria tabs are hidden, XmlIC is left as it was.
            if (Tab_Gruppi_Criteri.Visible == true)
            {
                Dichiarazioni_Globali.XmlIC = Scrivi_Criteri();
            }
        }
    }
}
