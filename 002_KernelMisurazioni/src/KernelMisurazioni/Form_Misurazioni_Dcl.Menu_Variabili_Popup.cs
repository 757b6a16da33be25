/*
 * Rebuilds the form's variable context menu each time it opens, filling it with localized captions
 * picked from the focused text box, a few form flags and the current entity type. When TipoMenu
 * matches localized text 1775, the whole job goes to Frm_Mis_MenuVarStrip_Popup, and the menu it
 * returns replaces MenuVarStrip. Otherwise the items are cleared and rebuilt in stages: a
 * focus-dependent first group, a fixed entry 1159, an optional entry 1154, and then measurement
 * captions. Each measurement caption joins a localized label to a literal token such as $Area$.
 * The token set comes from an exact match on TipoEnt, or from TxNomeFrm containing
 * Confronto_Ep_Strati. The header box, the global Elemento_IFC flag and unknown entity types each
 * cut the build short at a different stage.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB.Plumbing;

namespace KernelMisurazioni
{
    public partial class Form_Misurazioni_Dcl : Form
    {
        #region Contextual Menu
        /// <summary>
        /// The menu is rebuilt from scratch on every popup, so items from the previous opening
        /// never survive into the next one. The handler reads only form fields, text boxes and
        /// labels, never sender or e, so calling it by hand gives the same result as the event.
        /// </summary>
        private void MenuVarStrip_Popup(object sender, EventArgs e)
        {
            // The test compares against translated text, so TipoMenu must hold the string for 1775
            // in the active language. A value set under another language, or with different
            // spacing or case, falls through to the manual build below.
            if (TipoMenu == Kernel_Lingua.cl.Str(1775))
            {
                // The helper receives the current strip, the menu kind, Tipo, the header, the
                // variable type, TipoEnt and false. Its return value replaces MenuVarStrip. The
                // return right after it keeps the manual build below from clearing or adding to
                // that result.
                MenuVarStrip = Frm_Mis_MenuVarStrip_Popup(MenuVarStrip, TipoMenu, Tipo, Intestazione_Menu, Tipo_Variabile, TipoEnt, false);
                return;
            }
            //Cancello tutta la voci del menu a comparsa
            MenuVarStrip.Items.Clear();

            // Focus on the header box selects a short list. The same focus test at the start of
            // the checks below ends the method, so the header menu never gets entry 1159, entry
            // 1154 from the later test, or any $...$ token.
            if (TxIntestazione.Focused == true)
            {
                // Entries 1831 to 1834 also end the first group built for the other boxes, so both
                // menus show these four captions in the same order.
                MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1831));
                MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1832));
                MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1833));
                MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1834));
                // WinForms menus turn a caption that is only "-" into a separator line, so this
                // splits the four entries from entry 1154. The same convention is used for every
                // "-" below.
                MenuVarStrip.Items.Add("-");
                // Entry 1154 is added here with no further condition, unlike the guarded copy
                // added later for the other boxes.
                MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1154));
            }
            else
            {
                // Any other focus, including no text box focused at all, starts with entries 1826
                // to 1829 and then a caption built from localized text 5024.
                MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1826));
                MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1827));
                MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1828));
                MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1829));
                // Here the label is followed by the literal @Int () rather than a $Name$ token,
                // and it appears in every non-header menu built by this path.
                MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(5024) + " @Int ()");
                MenuVarStrip.Items.Add("-");
                // Entry 1830 opens the second group, which then repeats the header menu's 1831 to
                // 1834 sequence.
                MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1830));
                MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1831));
                MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1832));
                MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1833));
                MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1834));
            }

            // Records whether one of the editable boxes tested below has focus. Only a true flag
            // lets entry 1154 be offered further down.
            bool Elimina_Casella = false;

            // The header branch above has already built its whole list, so this return ends the
            // method there. The flag set just before it is never read in that case.
            if (TxIntestazione.Focused == true) { if (TxIntestazione != null) { Elimina_Casella = true; } return; }
            // TxDescrizione, TxParUg, TxLunghezza, TxLarghezza and TxHPeso each set the same flag.
            // If none of them has focus, for example when the menu opens over another control, the
            // flag stays false and entry 1154 is not offered.
            if (TxDescrizione.Focused == true) { if (TxDescrizione != null) { Elimina_Casella = true; } }
            if (TxParUg.Focused == true) { if (TxParUg != null) { Elimina_Casella = true; } }
            if (TxLunghezza.Focused == true) { if (TxLunghezza != null) { Elimina_Casella = true; } }
            if (TxLarghezza.Focused == true) { if (TxLarghezza != null) { Elimina_Casella = true; } }
            if (TxHPeso.Focused == true) { if (TxHPeso != null) { Elimina_Casella = true; } }

            // Every menu that gets this far receives entry 1159 after a separator, before any
            // condition on Tipo, IFC or entity type is checked.
            MenuVarStrip.Items.Add("-");
            MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1159));

            // Entry 1154 needs five conditions at once: Tipo is not 'A', the entity label differs
            // from localized text 546, the flag is set, Tipo is not 'M', and the form name lacks
            // Confronto_Ep_Strati. The label test trims both sides and lowers their case under the
            // current culture, so " Abc " and "abc" count as equal and block the entry.
            if (Tipo != 'A' && lblSpecificaEntita.Text.Trim().ToLower() != Kernel_Lingua.cl.Str(546).Trim().ToLower())
            {
                // A focused editable box alone is not enough: with Tipo 'M' or a form name
                // containing Confronto_Ep_Strati the entry stays out even when the flag is true.
                if (Elimina_Casella == true && Tipo != 'M' && TxNomeFrm.Text.Contains(Kernel_Lingua.cl.Confronto_Ep_Strati) == false)
                {
                    MenuVarStrip.Items.Add("-");
                    MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1154));
                }
            }

            // With the global Elemento_IFC flag set, the menu stops after entry 1159 and the
            // optional 1154, so no $...$ token is offered whatever TipoEnt holds.
            if (KernelDichiarazioni.Dichiarazioni_Globali.Elemento_IFC == true) { return; }
            // A form name containing Confronto_Ep_Strati skips the TipoEnt switch entirely and
            // offers only thickness, area and volume. The labels 1860, 1862 and 1852 are the ones
            // the Muri and Materiali cases use for these tokens.
            if (TxNomeFrm.Text.Contains(Kernel_Lingua.cl.Confronto_Ep_Strati) == true)
            {
                MenuVarStrip.Items.Add("-");
                MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1860) + " $Sp$");
                MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1862) + " $Area$");
                MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1852) + " $Volume$");
            }
            else
            {
                // TipoEnt is matched exactly and case-sensitively against the literal category
                // names, and there is no default. An unlisted value, or a name with different
                // spacing or case, adds nothing, and the menu ends with entry 1159 and possibly
                // 1154.
                switch (TipoEnt)
                {
                    //CAD
                    case "Linea":
                        // The CAD cases all open with the same eight captions after a separator:
                        // colour, layer, line type, line type scale, line weight, transparency,
                        // link and $Sp$, with $Sp$ under label 1842. Only the tokens after a
                        // second separator differ from shape to shape.
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1835) + " $Colore$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1836) + " $Layer$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1837) + " $TipoDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1838) + " $ScalaTipoDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1839) + " $SpessoreDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1840) + " $Trasparenza$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1841) + " $Collegamento$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1842) + " $Sp$");
                        MenuVarStrip.Items.Add("-");
                        // A single line offers only $Lung$ with label 1843, the label most length
                        // tokens below also use.
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1843) + " $Lung$");
                        break;
                    case "Polilinea 2D":
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1835) + " $Colore$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1836) + " $Layer$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1837) + " $TipoDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1838) + " $ScalaTipoDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1839) + " $SpessoreDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1840) + " $Trasparenza$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1841) + " $Collegamento$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1842) + " $Sp$");
                        MenuVarStrip.Items.Add("-");
                        // Both polyline cases add $Area$ before $Lung$, so the area token is
                        // offered even for shapes that may be open. Any change to one polyline
                        // case has to be repeated in the other to keep them equal.
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1844) + " $Area$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1843) + " $Lung$");
                        break;
                    case "Polilinea 3D":
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1835) + " $Colore$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1836) + " $Layer$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1837) + " $TipoDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1838) + " $ScalaTipoDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1839) + " $SpessoreDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1840) + " $Trasparenza$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1841) + " $Collegamento$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1842) + " $Sp$");
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1844) + " $Area$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1843) + " $Lung$");
                        break;
                    // Spline 2D matches the line case: no area token, only $Lung$.
                    case "Spline 2D":
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1835) + " $Colore$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1836) + " $Layer$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1837) + " $TipoDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1838) + " $ScalaTipoDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1839) + " $SpessoreDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1840) + " $Trasparenza$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1841) + " $Collegamento$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1842) + " $Sp$");
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1843) + " $Lung$");
                        break;
                    case "Cerchio":
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1835) + " $Colore$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1836) + " $Layer$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1837) + " $TipoDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1838) + " $ScalaTipoDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1839) + " $SpessoreDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1840) + " $Trasparenza$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1841) + " $Collegamento$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1842) + " $Sp$");
                        MenuVarStrip.Items.Add("-");
                        // The circle offers area, radius, diameter and circumference with labels
                        // 1844 to 1847. The ellipse case reuses 1847 for circumference but gives
                        // $Rg$ and $Dm$ the different labels 1853 and 1854.
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1844) + " $Area$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1845) + " $Rg$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1846) + " $Dm$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1847) + " $Circonferenza$");
                        break;
                    case "Arco":
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1835) + " $Colore$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1836) + " $Layer$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1837) + " $TipoDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1838) + " $ScalaTipoDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1839) + " $SpessoreDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1840) + " $Trasparenza$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1841) + " $Collegamento$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1842) + " $Sp$");
                        MenuVarStrip.Items.Add("-");
                        // The arc reuses the $Lung$ token but takes its label from 1848 instead of
                        // 1843, so the caption text differs from the line case while the token
                        // stays the same.
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1848) + " $Lung$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1845) + " $Rg$");
                        break;
                    case "Regione 2D":
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1835) + " $Colore$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1836) + " $Layer$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1837) + " $TipoDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1838) + " $ScalaTipoDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1839) + " $SpessoreDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1840) + " $Trasparenza$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1841) + " $Collegamento$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1842) + " $Sp$");
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1844) + " $Area$");
                        // Regione 2D pairs $Area$ with the perimeter token $Prm$ under label 1849.
                        // The same pairing comes back for Locali, Vani, Pavimenti, Aree and
                        // several other cases below.
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1849) + " $Prm$");
                        break;
                    case "Blocco":
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1835) + " $Colore$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1836) + " $Layer$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1837) + " $TipoDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1838) + " $ScalaTipoDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1839) + " $SpessoreDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1840) + " $Trasparenza$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1841) + " $Collegamento$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1842) + " $Sp$");
                        MenuVarStrip.Items.Add("-");
                        // Blocks get a single name token, $NomeBlocco$, instead of a measure, so a
                        // block menu has no length, area or volume entry.
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1850) + " $NomeBlocco$");
                        break;
                    case "Solido 3D":
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1835) + " $Colore$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1836) + " $Layer$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1837) + " $TipoDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1838) + " $ScalaTipoDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1839) + " $SpessoreDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1840) + " $Trasparenza$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1841) + " $Collegamento$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1842) + " $Sp$");
                        MenuVarStrip.Items.Add("-");
                        // The solid's area uses label 1851 rather than the 1844 used by flat
                        // shapes. Its volume uses 1852, as every other $Volume$ caption does
                        // except the Tetti case.
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1851) + " $Area$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1852) + " $Volume$");
                        break;
                    case "Ellisse":
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1835) + " $Colore$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1836) + " $Layer$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1837) + " $TipoDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1838) + " $ScalaTipoDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1839) + " $SpessoreDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1840) + " $Trasparenza$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1841) + " $Collegamento$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1842) + " $Sp$");
                        MenuVarStrip.Items.Add("-");
                        // The ellipse lists area and circumference before radius and diameter, the
                        // reverse of the circle's order, so the two menus place the same tokens
                        // differently.
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1844) + " $Area$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1847) + " $Circonferenza$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1853) + " $Rg$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1854) + " $Dm$");
                        break;
                    case "Tratteggio":
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1835) + " $Colore$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1836) + " $Layer$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1837) + " $TipoDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1838) + " $ScalaTipoDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1839) + " $SpessoreDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1840) + " $Trasparenza$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1841) + " $Collegamento$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1842) + " $Sp$");
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1844) + " $Area$");
                        // The hatch adds its name token, $NomeTratteggio$, after the area, so a
                        // hatch menu offers both a measure and a name.
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1855) + " $NomeTratteggio$");
                        break;
                    // Points get only the eight shared captions with no second separator, and
                    // Faccia 3D below does the same.
                    case "Punto":
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1835) + " $Colore$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1836) + " $Layer$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1837) + " $TipoDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1838) + " $ScalaTipoDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1839) + " $SpessoreDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1840) + " $Trasparenza$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1841) + " $Collegamento$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1842) + " $Sp$");
                        break;

                    case "Faccia 3D":
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1835) + " $Colore$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1836) + " $Layer$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1837) + " $TipoDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1838) + " $ScalaTipoDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1839) + " $SpessoreDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1840) + " $Trasparenza$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1841) + " $Collegamento$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1842) + " $Sp$");
                        break;

                    // This case and the six after it, Definizione Percorso, Superfice, Condotta,
                    // Giunto, Apparecchiatura and Pozzetto, end with a separator after the shared
                    // block and add no geometry token. Their menus therefore end on a separator
                    // line.
                    case "Condotta in pressione":
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1835) + " $Colore$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1836) + " $Layer$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1837) + " $TipoDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1838) + " $ScalaTipoDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1839) + " $SpessoreDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1840) + " $Trasparenza$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1841) + " $Collegamento$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1842) + " $Sp$");
                        MenuVarStrip.Items.Add("-");
                        break;
                    case "Definizione Percorso":
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1835) + " $Colore$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1836) + " $Layer$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1837) + " $TipoDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1838) + " $ScalaTipoDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1839) + " $SpessoreDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1840) + " $Trasparenza$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1841) + " $Collegamento$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1842) + " $Sp$");
                        MenuVarStrip.Items.Add("-");
                        break;
                    case "Superfice":
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1835) + " $Colore$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1836) + " $Layer$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1837) + " $TipoDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1838) + " $ScalaTipoDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1839) + " $SpessoreDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1840) + " $Trasparenza$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1841) + " $Collegamento$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1842) + " $Sp$");
                        MenuVarStrip.Items.Add("-");
                        break;
                    case "Condotta":
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1835) + " $Colore$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1836) + " $Layer$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1837) + " $TipoDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1838) + " $ScalaTipoDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1839) + " $SpessoreDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1840) + " $Trasparenza$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1841) + " $Collegamento$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1842) + " $Sp$");
                        MenuVarStrip.Items.Add("-");
                        break;
                    case "Giunto":
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1835) + " $Colore$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1836) + " $Layer$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1837) + " $TipoDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1838) + " $ScalaTipoDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1839) + " $SpessoreDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1840) + " $Trasparenza$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1841) + " $Collegamento$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1842) + " $Sp$");
                        MenuVarStrip.Items.Add("-");
                        break;
                    case "Apparecchiatura":
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1835) + " $Colore$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1836) + " $Layer$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1837) + " $TipoDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1838) + " $ScalaTipoDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1839) + " $SpessoreDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1840) + " $Trasparenza$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1841) + " $Collegamento$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1842) + " $Sp$");
                        MenuVarStrip.Items.Add("-");
                        break;
                    case "Pozzetto":
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1835) + " $Colore$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1836) + " $Layer$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1837) + " $TipoDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1838) + " $ScalaTipoDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1839) + " $SpessoreDiLinea$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1840) + " $Trasparenza$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1841) + " $Collegamento$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1842) + " $Sp$");
                        MenuVarStrip.Items.Add("-");
                        break;

                    //MURATURA
                    case "Locali":
                        // From here on the cases skip the shared CAD block. Each starts with one
                        // separator and lists only its own tokens. Locali and Vani offer the same
                        // five tokens in the same order but label $H$ and $NProg$ differently:
                        // 1857 and 1856 here, 1859 and 1858 for Vani.
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1857) + " $H$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1844) + " $Area$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1849) + " $Prm$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1856) + " $NProg$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1852) + " $Volume$");
                        break;
                    case "Vani":
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1859) + " $H$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1844) + " $Area$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1849) + " $Prm$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1858) + " $NProg$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1852) + " $Volume$");
                        break;
                    case "Muri":
                        MenuVarStrip.Items.Add("-");
                        // Walls split their tokens into three groups with separators: length,
                        // thickness and height; then net area and volume under labels 1862 and
                        // 1852; then the gross tokens $Arealorda$ and $Volumelordo$ under labels
                        // 2086 and 2087.
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1843) + " $Lung$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1860) + " $Sp$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1861) + " $H$");
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1862) + " $Area$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1852) + " $Volume$");
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(2086) + " $Arealorda$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(2087) + " $Volumelordo$");
                        break;
                    case "Materiali":
                        MenuVarStrip.Items.Add("-");
                        // Materiali offers the same three tokens, with the same labels, as the
                        // Confronto_Ep_Strati branch above.
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1860) + " $Sp$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1862) + " $Area$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1852) + " $Volume$");
                        break;
                    case "Porte":
                        MenuVarStrip.Items.Add("-");
                        // Doors and windows share $Larg$, $H$, $Area$ and $HDav$, but each uses
                        // its own labels for everything except area. Windows also add $SogLargE$
                        // between area and $HDav$.
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1863) + " $Larg$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1864) + " $H$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1844) + " $Area$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1865) + " $HDav$");
                        break;
                    case "Finestre":
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1866) + " $Larg$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1867) + " $H$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1844) + " $Area$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1868) + " $SogLargE$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1869) + " $HDav$");
                        break;
                    case "Aperture":
                        MenuVarStrip.Items.Add("-");
                        // Aperture reuses the generic width, height and thickness labels 1880,
                        // 1861 and 1860 that the structural and curtain-wall cases also use.
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1880) + " $Larg$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1861) + " $H$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1860) + " $Sp$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1844) + " $Area$");
                        MenuVarStrip.Items.Add("Volume $Volume$");
                        break;
                    // Pavimenti and Solette build identical lists, with thickness under label
                    // 1870. A change to one does not reach the other.
                    case "Pavimenti":
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1844) + " $Area$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1849) + " $Prm$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1870) + " $Sp$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1852) + " $Volume$");
                        break;
                    case "Solette":
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1844) + " $Area$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1849) + " $Prm$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1870) + " $Sp$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1852) + " $Volume$");
                        break;
                    case "Solido topografico":
                        MenuVarStrip.Items.Add("-");
                        // Solido topografico offers area, perimeter and volume but no thickness,
                        // unlike the floor and slab cases.
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1844) + " $Area$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1849) + " $Prm$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1852) + " $Volume$");
                        break;
                    case "Tetti":
                        MenuVarStrip.Items.Add("-");
                        // Roofs use their own labels for $H$, $Sp$, $Lung$ and $Volume$ (1872,
                        // 1871, 1874 and 1873), while the area keeps the shared 1844. A separator
                        // puts length and volume in a second group.
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1872) + " $H$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1844) + " $Area$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1871) + " $Sp$");
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1874) + " $Lung$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1873) + " $Volume$");
                        break;
                    case "Scale":
                        MenuVarStrip.Items.Add("-");
                        // Stairs offer width and height plus three tokens found only here,
                        // $SogSpesE$, $SogLungE$ and $NAlz$, each under its own label from 1875 to
                        // 1879.
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1875) + " $Larg$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1876) + " $H$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1877) + " $SogSpesE$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1878) + " $SogLungE$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1879) + " $NAlz$");
                        break;
                    case "Ringhiere":
                        MenuVarStrip.Items.Add("-");
                        // Ringhiere and Rampe inclinate each offer a single token: length for
                        // railings, width for ramps.
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1843) + " $Lung$");
                        break;
                    case "Rampe inclinate":
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1880) + " $Larg$");
                        break;

                    //STRUTTURA
                    case "Pilastri":
                        // Pilastri and Pilastri strutturali both offer area under label 1881. The
                        // structural case adds $H$ and moves area to the end, so the two lists
                        // differ in both content and order.
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1881) + " $Area$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1843) + " $Lung$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1880) + " $Larg$");
                        break;
                    case "Verde":
                        MenuVarStrip.Items.Add("-");
                        // Verde offers only a height token, under its own label 1882.
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1882) + " $H$");
                        break;

                    case "Pilastri strutturali":
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1843) + " $Lung$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1880) + " $Larg$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1861) + " $H$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1881) + " $Area$");
                        break;
                    case "Bordi solaio":
                        MenuVarStrip.Items.Add("-");
                        // Bordi solaio and Telaio strutturale pair length with the 1881 area
                        // label, and the frame case also adds volume.
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1843) + " $Lung$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1881) + " $Area$");
                        break;
                    case "Fondazioni strutturali":
                        MenuVarStrip.Items.Add("-");
                        // Structural foundations get the longest non-CAD list here: length, width,
                        // thickness, area, perimeter and volume.
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1843) + " $Lung$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1880) + " $Larg$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1860) + " $Sp$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1844) + " $Area$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1849) + " $Prm$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1852) + " $Volume$");
                        break;
                    case "Telaio strutturale":
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1843) + " $Lung$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1881) + " $Area$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1852) + " $Volume$");
                        break;
                    case "Sistemi di travi strutturali":
                        MenuVarStrip.Items.Add("-");
                        // Beam systems reuse $NProg$ and $Sp$ under their own labels and add
                        // $SpFi$, $SpMa$ and $SpSg$, with labels 1883 to 1887 in order.
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1883) + " $NProg$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1884) + " $Sp$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1885) + " $SpFi$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1886) + " $SpMa$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1887) + " $SpSg$");
                        break;

                    //ARCHITETTONICO
                    case "Controsoffitti":
                        MenuVarStrip.Items.Add("-");
                        // Controsoffitti adds a height token under label 1888 ahead of the same
                        // area, perimeter, thickness and volume tokens used by Intradossi tetto.
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1888) + " $H$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1844) + " $Area$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1849) + " $Prm$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1860) + " $Sp$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1852) + " $Volume$");
                        break;
                    case "Passerelle":
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1843) + " $Lung$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1880) + " $Larg$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1861) + " $H$");
                        break;

                    //CANALIZZAZIONI
                    case "Condotto":
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1843) + " $Lung$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1880) + " $Larg$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1861) + " $H$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1846) + " $Dm$");
                        // Besides the single tokens, ducts get a caption whose token part is a
                        // formula: twice the width plus twice the height, times the length. With
                        // $Larg$ 0.5, $H$ 0.3 and $Lung$ 10 it reads (1.0 + 0.6) × 10 = 16. The
                        // flexible duct case below has no such entry.
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(2053) + " [[($Larg$*2)+($H$*2)]*$Lung$]");
                        break;

                    case "Condotto flessibile":
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1843) + " $Lung$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1880) + " $Larg$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1861) + " $H$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1846) + " $Dm$");
                        break;

                    //IDRAULICO
                    case "Tubazione":
                        // Tubazione, Tubazioni, Tubazioni flessibili and Tubi protettivi build the
                        // same two captions, length and diameter, in separate cases. Editing one
                        // leaves the other three unchanged.
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1843) + " $Lung$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1846) + " $Dm$");
                        break;

                    case "Tubazioni":
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1843) + " $Lung$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1846) + " $Dm$");
                        break;

                    case "Tubazioni flessibili":
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1843) + " $Lung$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1846) + " $Dm$");
                        break;

                    case "Tubi protettivi":
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1843) + " $Lung$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1846) + " $Dm$");
                        break;

                    //ARCH - FACCI CONT
                    case "Pannelli di facciata continua":
                        // Curtain wall panels offer width, height, area and volume. Mullions below
                        // swap width and height for length.
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1880) + " $Larg$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1861) + " $H$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1844) + " $Area$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1852) + " $Volume$");
                        break;
                    case "Montanti della facciata continua":
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1843) + " $Lung$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1844) + " $Area$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1852) + " $Volume$");
                        break;

                    //ARCH - TETTI
                    case "Fasce":
                        // Fasce, Grondaie, Linee, Estrusioni muro, Scanalature and Raccordi tubo
                        // protettivo each offer only length under label 1843.
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1843) + " $Lung$");
                        break;
                    case "Grondaie":
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1843) + " $Lung$");
                        break;
                    case "Intradossi tetto":
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1844) + " $Area$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1849) + " $Prm$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1860) + " $Sp$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1852) + " $Volume$");
                        break;

                    case "Linee":
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1843) + " $Lung$");
                        break;
                    case "Estrusioni muro":
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1843) + " $Lung$");
                        break;

                    case "Scanalature":
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1843) + " $Lung$");
                        break;
                    case "Raccordi tubo protettivo":
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1843) + " $Lung$");
                        break;
                    // Stratigrafia offers the wall-like set of length, height, thickness, area and
                    // volume. Its area label is 1844, not the 1862 used by Muri.
                    case "Stratigrafia":
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1843) + " $Lung$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1861) + " $H$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1860) + " $Sp$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1844) + " $Area$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1852) + " $Volume$");
                        break;

                    // Piattaforme mirrors Solido topografico: area, perimeter and volume.
                    case "Piattaforme":
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1844) + " $Area$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1849) + " $Prm$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1852) + " $Volume$");
                        break;
                    // An empty TipoEnt is listed on purpose but adds nothing, leaving the menu as
                    // it was before the switch.
                    case "":
                        break;
                    // Aree offers only area and perimeter, and Piastre below offers only
                    // thickness.
                    case "Aree":
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1844) + " $Area$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1849) + " $Prm$");
                        break;
                    case "Piastre":
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1860) + " $Sp$");
                        break;
                    // Muri sovrapposti offers length, height and the wall area label 1862, but
                    // none of the volume or gross tokens that Muri has.
                    case "Muri sovrapposti":
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1843) + " $Lung$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1861) + " $H$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1862) + " $Area$");
                        break;

                    //ISOLAMENTI
                    case "Isolamenti condotti":
                        // The three insulation and lining cases, for ducts and for pipes, share
                        // one list: length, area under label 1862, and volume.
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1843) + " $Lung$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1862) + " $Area$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1852) + " $Volume$");
                        break;
                    case "Rivestimenti condotti":
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1843) + " $Lung$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1862) + " $Area$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1852) + " $Volume$");
                        break;

                    case "Isolamenti tubazioni":
                        MenuVarStrip.Items.Add("-");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1843) + " $Lung$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1862) + " $Area$");
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(1852) + " $Volume$");
                        break;
                }
            }
        }
        #endregion
    }
}
