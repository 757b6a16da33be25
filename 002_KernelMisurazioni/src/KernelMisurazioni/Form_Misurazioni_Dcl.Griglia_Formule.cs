/*
 * Fills the formula grid of the measurement form from the global formula table and resets its edit
 * panel. CaricaGrigliaFormule walks Dichiarazioni_Globali.TblFrm and decides, for each entry,
 * whether it gets a row. The decision uses the form's Tipo, the association lookups in rrd and the
 * component table TblCmpt; each added row is then coloured and filled with name, tariff,
 * description, single/multi-row, source-code and id columns plus tooltips. RVar.FlCarGriglia is
 * raised while a row is filled and FiltraGriglia runs after the loop. LeggiMaterialeDaRevit turns
 * a numeric element id into the element's name for material tooltips, and BtnAnnulla_Click clears
 * the inputs, reloads the grid and reselects the previous row position.
 */
using System;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using KernelDichiarazioni;

namespace KernelMisurazioni
{
	public partial class Form_Misurazioni_Dcl : System.Windows.Forms.Form
	{
		/// <summary>
		/// Rebuilds GridFormule from scratch: InitGridFormule runs first, then at most one row per
		/// TblFrm entry, then FiltraGriglia. A row is shown when the entry's category matches the
		/// translated combo, the combo shows Str(1779), ClTgSt is set, or xFg is set by a component
		/// or global-material match; otherwise a prefixed material formula can still get a row in
		/// the black-background style.
		/// </summary>
		public void CaricaGrigliaFormule()
		{
			// d is 1-based: the loop reads TblFrm[1] through TblFrm[MaxFrm] inclusive, so slot 0
			// is never read.
			long d;
			// ts is the code written to the IDX_COL_STI column: "F", "I", "M", or empty when
			// nothing sets it.
			string ts = "";
			int i = 0;
			// Foreground and background applied to the cells of the row being built; reset to
			// black on white for each entry.
			System.Drawing.Color fC;
			System.Drawing.Color bC;
          long xF;
            // ClTgSt marks a formula whose name starts with Kernel_Lingua.cl.Confronto_Ep_Strati
            // and must be shown even when its category doesn't match the combo.
            bool ClTgSt = false;
            // ClMt is reused for several strings: the formula name, its Pulisci_Formula result,
            // and the text read back from the name cell.
            string ClMt = "";

			InitGridFormule();

			for(d=1; d<=KernelDichiarazioni.Dichiarazioni_Globali.MaxFrm; d++)
			{
				xF=-1;
				// Entries with IdFrm of zero or less are skipped entirely, with no row and no
				// colour work.
				if(KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[d].IdFrm > 0)
				{
					fC=rrd.COL_NERO;
					bC=rrd.COL_BIANCO;
                    // FlagNeg formulas keep their background but take the "Detrazioni" foreground
                    // colour.
                    if (KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[d].FlagNeg)
                        fC = KernelDichiarazioni.Dichiarazioni_Globali.AssegnaColore(null, "Detrazioni");

                    ts = "";

                    // The switch picks the background colour from the association lookups, where a
                    // result of -1 means no association.
                    switch(Tipo)
					{
						// 'E': the "Misurazioni" background is used when rrd.TrovaAssociazione
						// finds the formula associated with IdEnt.
						case 'E':

                            if (rrd.TrovaAssociazione(IdEnt, KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[d].IdFrm)!=-1)
                                bC = KernelDichiarazioni.Dichiarazioni_Globali.AssegnaColore(null, "Misurazioni");

							if(rrd.TrovaAssociazione(NomeFam, KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[d].IdFrm)!=-1)
                                ts="F";

							break;
						// 'F': an association with the family NomeFam gives the "Misurazioni"
						// background.
						case 'F':

							if(rrd.TrovaAssociazione(NomeFam, KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[d].IdFrm)!=-1)
							{
								bC=KernelDichiarazioni.Dichiarazioni_Globali.AssegnaColore(null, "Misurazioni");
                                ts="F";
							}

                            // This check runs after the family check, so a material or global
                            // formula ends with the "Stratificazioni" background even if it is
                            // also associated.
                            if (KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[d].TipoEntita == "Materiali" || 
                                KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[d].TipoEntita == "Materiale globale" ||
                                KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[d].NomeFrm.Contains("(Global)"))
                            {
                                bC = KernelDichiarazioni.Dichiarazioni_Globali.AssegnaColore(null, "Stratificazioni");
                                ts = "M";
                            }


							break;
						case 'M':

							// 'M': every formula gets the "Stratificazioni" background.
							bC = KernelDichiarazioni.Dichiarazioni_Globali.AssegnaColore(null, "Stratificazioni");
							ts = "M";

							break;
					}

					ClTgSt=false;
                    ClMt = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[d].NomeFrm;

                    // Case-insensitive prefix test: the name must be strictly longer than
                    // Confronto_Ep_Strati and begin with it; the length check keeps Substring from
                    // throwing on short names. The same test recurs below.
                    if (ClMt != "" && ClMt.Length > Kernel_Lingua.cl.Confronto_Ep_Strati.Length && ClMt.Substring(0, Kernel_Lingua.cl.Confronto_Ep_Strati.Length).ToUpper() == Kernel_Lingua.cl.Confronto_Ep_Strati.ToUpper())
                    {
                        // Tipo 'F' with the combo on Str(1780) shows every such prefixed formula.
                        if (Tipo == 'F' && CmbTipoEntita.Text.Trim().ToLower() == Kernel_Lingua.cl.Str(1780).ToLower())
                            ClTgSt = true;

                        if (Tipo == 'E')
                        {
                            // Host categories are compared in their Italian, English, Spanish,
                            // German and French labels; for these the flag comes from
                            // LeggiMaterialeIsolato on the formula name.
                            if (TipoEnt == "Dividi superficie" || TipoEnt == "Split Face" || TipoEnt == "Face splitter" || TipoEnt == "Dividir cara" || TipoEnt == "Fläche trennen" ||
                                TipoEnt == "Muri" || TipoEnt == "Walls" || TipoEnt == "Muros" || TipoEnt == "Wände" ||
                                TipoEnt == "Pavimenti" || TipoEnt == "Solette" || TipoEnt == "Floors" || TipoEnt == "Suelos" || TipoEnt == "Geschossdecken" ||
                                TipoEnt == "Fondazioni strutturali" || TipoEnt == "Fondations" || TipoEnt == "Fundamente" || TipoEnt == "Structural Foundations" || TipoEnt == "Cimentación estructural" ||
                                TipoEnt == "Controsoffitti" || TipoEnt == "Ceilings" || TipoEnt == "Techos" || TipoEnt == "Decken" ||
                                TipoEnt == "Tetti" || TipoEnt == "Roofs" || TipoEnt == "Cubiertas" || TipoEnt == "Dächer" ||
                                TipoEnt == "Murs" || TipoEnt == "Sols" || TipoEnt == "Plafonds" || TipoEnt == "Toit" || TipoEnt == "Scinder la face")
                                ClTgSt = LeggiMaterialeIsolato(ClMt);
                        }
                    }

                    // For Tipo 'M' the combo text is forced to "Materiale" on every processed
                    // entry.
                    if (Tipo == 'M')
                        CmbTipoEntita.Text = "Materiale";

					bool xFg=false;
					string TipoEn="";
					// This category is compared with ComboTipoEntita_Tradotta below; Tipo 'M'
					// replaces it with "Materiale globale".
					string Tipo_Entita_Griglia=KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[d].TipoEntita;
					// TipoEn is the entity key matched against TblCmpt.IdEnt: the family name for
					// 'F' and 'M', IdEnt otherwise.
					if(Tipo=='F')
					{
						TipoEn=NomeFam;
					}
					else if(Tipo=='M')
					{
						TipoEn=NomeFam;
                        // For 'M', ClTgSt and xFg are cleared here, so visibility depends only on
                        // the checks that follow.
                        ClTgSt = false;
                        xFg=false;
                        Tipo_Entita_Griglia = "Materiale globale";
                    }
					else
						TipoEn=IdEnt;

                    // "(Global)" formulas are decided by LeggiMaterialeIsolato on the name; all
                    // others by searching the component table.
                    if (KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[d].NomeFrm.Contains("(Global)"))
                    {
                        // ClMt still holds the untrimmed NomeFrm set above.
                        xFg = LeggiMaterialeIsolato(ClMt);

                        if (Tipo == 'M')
                        {
                            ClMt = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[d].NomeFrm;
                            
                            // For 'M', a prefixed global name is cleaned with Pulisci_Formula and
                            // compared with IdEnt. A match gives the Stratificazioni background
                            // and anything else plain white, overriding the switch colour; xFg
                            // forces the row to show either way.
                            if (ClMt != "" && ClMt.Length > Kernel_Lingua.cl.Confronto_Ep_Strati.Length && ClMt.Substring(0, Kernel_Lingua.cl.Confronto_Ep_Strati.Length).ToUpper() == Kernel_Lingua.cl.Confronto_Ep_Strati.ToUpper())
                            {

                                ClMt = KernelDichiarazioni.Dichiarazioni_Globali.Pulisci_Formula(ClMt);

                                xFg = true;

                                if (ClMt == IdEnt)
                                    bC = KernelDichiarazioni.Dichiarazioni_Globali.AssegnaColore(null, "Stratificazioni");
                                else
                                    bC = rrd.COL_BIANCO;

                            }
                        }
                    }
                    else
                    {
                        // Linear scan of TblCmpt[0..MaxCmpt] inclusive for an entry with the same
                        // IdFrm, TipoEnt and entity key.
                        for (long ix = 0; ix <= KernelDichiarazioni.Dichiarazioni_Globali.MaxCmpt; ix++)
                        {
                            if (KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[ix].IdFrm == KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[d].IdFrm && KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[ix].TipoEnt == TipoEnt && KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[ix].IdEnt == TipoEn)
                            {
                                xFg = true;
                                // Moving ix past MaxCmpt ends the loop after the first hit, like a
                                // break.
                                ix = KernelDichiarazioni.Dichiarazioni_Globali.MaxCmpt + 1;
                            }
                        }
                    }

					// Any one of the four conditions is enough to add the row; Str(1779) on the
					// combo shows every formula.
					if(Tipo_Entita_Griglia.Trim() == ComboTipoEntita_Tradotta() || CmbTipoEntita.Text.Trim() == Kernel_Lingua.cl.Str(1779) || ClTgSt || xFg)
					{
						// RVar.FlCarGriglia is raised while this row is added and filled, and
						// lowered after its last cell.
						RVar.FlCarGriglia = true;

						GridFormule.Rows.Add();
						i = GridFormule.Rows.Count - 1;

						// New rows start with zero height; FiltraGriglia runs after the loop.
						GridFormule.Rows[i].Height=0;
						// The tariff and description columns below are read from
						// Dichiarazioni_Globali.TrovEP after this lookup by IdEP, so the lookup
						// must stay before them.
						xF=rrd.TrovaEPId(KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[d].IdEP);

                        string strTmp = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[d].NomeFrm.Trim();
                        string xCondizioni = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[d].Condizioni.Trim();
                        string strTool = "";
                        string strNueva = "";

                        try
                        {
                            // MEP names carry text between "$$I_MEP$" and "$$F_MEP$". The part
                            // before the first "|", minus its last character, becomes the heading,
                            // and the rest is split on "|" into lines ending in " mm". Example:
                            // "$$I_MEP$ A1 |10|20$$F_MEP$" trims to "A1 |10|20" and gives "A1", a
                            // blank line, "10 mm", then "20".
                            if (strTmp.IndexOf("$$I_MEP$") > -1)
                            {
                                strTool = strTmp;
                                strTool = strTool.Replace("$$I_MEP$", "");
                                strTool = strTool.Replace("$$F_MEP$", "");
                                strTool = strTool.Trim();

                                // A name without "|" makes Substring throw; the empty catch below
                                // swallows it, and the tooltip keeps the marker-stripped text.
                                string strEP = strTool.Substring(0, strTool.IndexOf("|") - 1);
                                strTool = strTool.Substring(strTool.IndexOf("|") + 1);

                                strTool = strEP + "\n\n" + strTool.Replace("|", " mm" + Environment.NewLine);
                            }

                            // Unlike the start-of-name test above, this one finds the prefix
                            // anywhere in the name. The material line is appended after any MEP
                            // text.
                            if (strTmp != "" && strTmp.ToUpper().Contains(Kernel_Lingua.cl.Confronto_Ep_Strati.ToUpper()))
                            {
                                ClMt = KernelDichiarazioni.Dichiarazioni_Globali.Pulisci_Formula(strTmp);
                                if (ClMt != "")
                                {
                                    if (strTool.Trim() == "")
                                        strTool = "Materiale:\n\n" + LeggiMaterialeDaRevit(ClMt);
                                    else
                                        strTool = strTool + "\nMateriale:\n\n" + LeggiMaterialeDaRevit(ClMt);
                                }
                            }

                            string strTmp1 = "";

                            // Non-empty conditions are formatted by Scomponi_Tool_Tip and appended
                            // under the Str(5035) heading, separated by a blank line when text
                            // already exists.
                            if (xCondizioni.Trim() != "")
                            {
                                strTmp1 = Scomponi_Tool_Tip(xCondizioni);
                                if (strTmp1 != "")
                                {
                                    if (strTool.Trim() == "")
                                        strTool = Kernel_Lingua.cl.Str(5035) + strTmp1;
                                    else
                                        strTool = strTool + "\n\n" + Kernel_Lingua.cl.Str(5035) + strTmp1;

                                }
                            }

                        }
                        catch (Exception)
                        {
                        }

                        if (strNueva != "")
                            strTmp = strNueva;

						// Tipo 'A' with the show-all entry replaces any tooltip with the formula's
						// category.
						if(Tipo == 'A' && CmbTipoEntita.Text == Kernel_Lingua.cl.Str(1779))
                        {
                            strTool = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[d].TipoEntita;
                        }

                        GridFormule[IDX_COL_NOME, i].Value = strTmp;
						GridFormule[IDX_COL_NOME, i].Style.ForeColor=fC;

                        // ClMt is reread from the name cell, which holds the trimmed name, for the
                        // prefix test below.
                        ClMt = GridFormule[IDX_COL_NOME, i].Value.ToString();

						// ts is set again from Tipo, replacing the switch's value: 'F' gives "F",
						// 'E' gives "I" and 'M' gives "M"; other Tipo values leave it empty.
						if (Tipo == 'F')
							ts = "F";
						else if (Tipo == 'E')
							ts = "I";
                        else if (Tipo == 'M')
                            ts = "M";

                        // Outside Tipo 'M', a prefixed name always ends as "M" with the
                        // Stratificazioni background, overriding the association colours.
                        if (ClMt != "" && ClMt.Length > Kernel_Lingua.cl.Confronto_Ep_Strati.Length && ClMt.Substring(0, Kernel_Lingua.cl.Confronto_Ep_Strati.Length).ToUpper() == Kernel_Lingua.cl.Confronto_Ep_Strati.ToUpper() && Tipo != 'M')
                        { 
                            bC = KernelDichiarazioni.Dichiarazioni_Globali.AssegnaColore(null, "Stratificazioni");
                            ts = "M";
                        }


                        GridFormule[IDX_COL_NOME, i].Style.BackColor = bC;
						GridFormule[IDX_COL_NOME, i].Style.Alignment=DataGridViewContentAlignment.MiddleCenter;

						GridFormule[IDX_COL_TARIFFA, i].Value=KernelDichiarazioni.Dichiarazioni_Globali.TrovEP.Tariffa;
						GridFormule[IDX_COL_TARIFFA, i].Style.ForeColor=fC;
						GridFormule[IDX_COL_TARIFFA, i].Style.BackColor=bC;
						GridFormule[IDX_COL_TARIFFA, i].Style.Alignment=DataGridViewContentAlignment.MiddleCenter;

						GridFormule[IDX_COL_DESC, i].Value=KernelDichiarazioni.Dichiarazioni_Globali.TrovEP.DesSintetica;
						GridFormule[IDX_COL_DESC, i].Style.ForeColor=fC;
						GridFormule[IDX_COL_DESC, i].Style.BackColor=bC;
						GridFormule[IDX_COL_DESC, i].Style.Alignment=DataGridViewContentAlignment.MiddleCenter;

                        DataGridViewCell myCell = null;

                        // The same tooltip goes on the name, tariff and description cells, and the
                        // toolTip1 delays are set each time.
                        if (strTool != "")
                        {
                            toolTip1.InitialDelay = 50;
                            toolTip1.AutoPopDelay = 50000;
                            myCell = GridFormule.Rows[i].Cells[IDX_COL_DESC];
                            myCell.ToolTipText = strTool;
                            myCell = GridFormule.Rows[i].Cells[IDX_COL_NOME];
                            myCell.ToolTipText = strTool;
                            myCell = GridFormule.Rows[i].Cells[IDX_COL_TARIFFA];
                            myCell.ToolTipText = strTool;

                        }

                        // MUL column holds "M" for multi-row formulas and "S" otherwise, each with
                        // its own tooltip.
                        if (KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[d].Multiriga)
						{
							GridFormule[IDX_COL_MUL, i].Value="M";
                            myCell = GridFormule.Rows[i].Cells[IDX_COL_MUL];
                            myCell.ToolTipText = Kernel_Lingua.cl.Str(1761);
                        }

						else
						{
							GridFormule[IDX_COL_MUL, i].Value="S";
                            myCell = GridFormule.Rows[i].Cells[IDX_COL_MUL];
                            myCell.ToolTipText = Kernel_Lingua.cl.Str(1762);
                        }

						GridFormule[IDX_COL_MUL, i].Style.ForeColor=fC;
                        GridFormule[IDX_COL_MUL, i].Style.BackColor =bC;
						GridFormule[IDX_COL_MUL, i].Style.Alignment=DataGridViewContentAlignment.MiddleCenter;

                        myCell = GridFormule.Rows[i].Cells[IDX_COL_STI];
                        GridFormule[IDX_COL_STI, i].Value = ts;

                        // The STI tooltip follows ts; an empty ts leaves the cell without a
                        // tooltip.
                        if (ts == "F")
                            myCell.ToolTipText = Kernel_Lingua.cl.Str(5037);
                        else if (ts == "I")
                            myCell.ToolTipText = Kernel_Lingua.cl.Str(5038);
                        else if (ts == "M")
                            myCell.ToolTipText = Kernel_Lingua.cl.Str(5039);

                        GridFormule[IDX_COL_STI, i].Style.ForeColor = fC;
                        GridFormule[IDX_COL_STI, i].Style.BackColor = bC;
                        GridFormule[IDX_COL_STI, i].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                        // Both ids are stored as strings, coloured but not aligned.
                        GridFormule[IDX_COL_IDEP, i].Value=KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[d].IdEP.ToString();
						GridFormule[IDX_COL_IDEP, i].Style.ForeColor=fC;
						GridFormule[IDX_COL_IDEP, i].Style.BackColor=bC;

						GridFormule[IDX_COL_IDFRM, i].Value=KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[d].IdFrm.ToString();
						GridFormule[IDX_COL_IDFRM, i].Style.ForeColor=fC;
						GridFormule[IDX_COL_IDFRM, i].Style.BackColor=bC;

						RVar.FlCarGriglia = false;
					}
					else if(Tipo == 'M' || Tipo == 'F' || Tipo == 'I')
					{
                        ClMt = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[d].NomeFrm;
                        if (ClMt != "" && ClMt.Length > Kernel_Lingua.cl.Confronto_Ep_Strati.Length && ClMt.Substring(0, Kernel_Lingua.cl.Confronto_Ep_Strati.Length).ToUpper() == Kernel_Lingua.cl.Confronto_Ep_Strati.ToUpper())
                        {
                            if (Tipo_Entita_Griglia == "Materiali" || 
                                Tipo_Entita_Griglia == "Materiale globale" ||
                                KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[d].NomeFrm.Contains("(Global)"))
                            {
                                RVar.FlCarGriglia = true;

                                GridFormule.Rows.Add();
                                i = GridFormule.Rows.Count - 1;

                                GridFormule.Rows[i].DefaultCellStyle.ForeColor = KernelDichiarazioni.Dichiarazioni_Globali.AssegnaColore(null, "Stratificazioni");
                                GridFormule.Rows[i].DefaultCellStyle.BackColor = rrd.COL_NERO;
                                GridFormule.Rows[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                                xF = rrd.TrovaEPId(KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[d].IdEP);

                                string strTmp = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[d].NomeFrm.Trim();
                                string strTool = "";
                                // Builds the material tooltip by removing the prefix and
                                // "(Global)", trimming, then dropping the last two characters. The
                                // remainder must hold at least two characters, since Substring
                                // with a negative length throws and this branch has no catch.
                                if (strTmp != "" && strTmp.Substring(0, Kernel_Lingua.cl.Confronto_Ep_Strati.Length).ToUpper() == Kernel_Lingua.cl.Confronto_Ep_Strati.ToUpper())
                                {
                                    strTmp = strTmp.Substring(Kernel_Lingua.cl.Confronto_Ep_Strati.Length);
                                    strTmp = strTmp.Replace("(Global)", "").Trim();
                                    strTmp = strTmp.Substring(0, strTmp.Length - 2);
                                    if (strTmp != "")
                                    {
                                        if (strTool.Trim() == "")
                                            strTool = "Materiale:\n\n" + LeggiMaterialeDaRevit(strTmp);
                                        else
                                            strTool = strTool + "\nMateriale:\n\n" + LeggiMaterialeDaRevit(strTmp);
                                    }
                                }

                                // The name cell gets the raw, untrimmed NomeFrm here, unlike the
                                // trimmed name in the main branch.
                                GridFormule[IDX_COL_NOME, i].Value = ClMt;

                                GridFormule[IDX_COL_DESC, i].Value = KernelDichiarazioni.Dichiarazioni_Globali.TrovEP.DesSintetica;
                                GridFormule[IDX_COL_TARIFFA, i].Value = KernelDichiarazioni.Dichiarazioni_Globali.TrovEP.Tariffa;

                                GridFormule[IDX_COL_IDEP, i].Value = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[d].IdEP.ToString();

                                GridFormule[IDX_COL_IDFRM, i].Value = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[d].IdFrm.ToString();

                                if (KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[d].Multiriga)
                                {
                                    GridFormule[IDX_COL_MUL, i].Value = "M";
                                    GridFormule.Rows[i].Cells[IDX_COL_MUL].ToolTipText = Kernel_Lingua.cl.Str(1761);
                                }
                                else
                                {
                                    GridFormule[IDX_COL_MUL, i].Value = "S";
                                    GridFormule.Rows[i].Cells[IDX_COL_MUL].ToolTipText = Kernel_Lingua.cl.Str(1762);
                                }

                                // Rows in this branch are always coded "M"; the material tooltip,
                                // when present, replaces the STI tooltip as well.
                                GridFormule[IDX_COL_STI, i].Value = "M";
                                GridFormule.Rows[i].Cells[IDX_COL_STI].ToolTipText = Kernel_Lingua.cl.Str(5039);

                                if (strTool != "")
                                {
                                    toolTip1.InitialDelay = 50;
                                    toolTip1.AutoPopDelay = 50000;
                                    GridFormule.Rows[i].Cells[IDX_COL_DESC].ToolTipText = strTool;
                                    GridFormule.Rows[i].Cells[IDX_COL_NOME].ToolTipText = strTool;
                                    GridFormule.Rows[i].Cells[IDX_COL_TARIFFA].ToolTipText = strTool;
                                    GridFormule.Rows[i].Cells[IDX_COL_STI].ToolTipText = strTool;
                                }

                                RVar.FlCarGriglia = false;
                            }
                        }

					}

                }


                try
                {

                }
                catch
                {

                }

            }

			// FiltraGriglia runs once, after every row exists.
			GridFormule.Update();

            FiltraGriglia();

        }

        /// <summary>
        /// Reads Verifica as an Int32 element id and returns that element's Name from
        /// KernelDichiarazioni.RRD.Revit.Doc. Any failure, such as non-numeric text, no element for
        /// the id or no document, returns Verifica unchanged, so "abc" comes back as "abc".
        /// </summary>
        public static string LeggiMaterialeDaRevit(string Verifica)
        {
            try
            {
                ElementId xElement = new ElementId(Convert.ToInt32(Verifica));

                return KernelDichiarazioni.RRD.Revit.Doc.GetElement(xElement).Name;
            }
            catch(Exception)
            {
                return Verifica;
            }
        }

		/// <summary>
		/// Cancel handler: remembers the selected row position and clears the edit fields and edit
		/// mode. It then reloads the grid, rebuilds the button and checkbox state for the current
		/// category, and reselects that position.
		/// </summary>
		private void BtnAnnulla_Click(object sender, EventArgs e)
		{
            int i;
            i = 0;

            // Finds the first row whose column-1 cell is both selected and visible, leaving i at 0
            // if none is. Moving j past the count ends the loop.
            for (int j = 0; j < GridFormule.Rows.Count; j++)
            {
                if (GridFormule[1, j].Selected && GridFormule[1, j].Visible)
                {
                    i = j;
                    j = GridFormule.Rows.Count + 1;
                }
            }

            TxNomeFrm.Text = "";
			TxNoteFrm.Text = "";
			TxTariffa.Text = "";
			TxDescSintetica.Text = "";
			TxDescBreve.Text = "";
			TxDescEstesa.Text = "";
			TxUnMis.Text = "";
			TxPrezzo.Text = "";
			TxDescrizione.Text = "";
			TxIntestazione.Text = "";
			TxParUg.Text = "";
			TxLunghezza.Text = "";
			TxCondizioni.Text = "";
			TxLarghezza.Text = "";
			TxHPeso.Text = "";
			rbCostruzioni.Checked = true;
			rbDemolizioni.Checked = false;
			ChkDetrazione_Strato.Checked = false;
			TxNomeFrm.Tag = -1;
			TxTariffa.Tag = -1;

			// Edit mode is switched off before EnableEdit reads it back through get_FEdit.
			set_FEdit(false);

			EnableEdit(get_FEdit(), Tipo);
			FlModifica = false;

			// The grid is reloaded only after the fields are cleared and edit mode is off.
			CaricaGrigliaFormule();

			if (Tipo == 'A')
				CmbTipoEntita.Enabled = true;

			// Window, door and opening categories in several languages, plus any name containing
			// "apertura", show the detraction button, labelled Str(1824) or Str(1825) according to
			// VerificaDetrazione. Every other category hides the button and shows
			// ChkDetrazione_Strato.
			if (CmbTipoEntita.Text.Trim().ToLower() == "finestre" || CmbTipoEntita.Text.Trim().ToLower() == "windows" || CmbTipoEntita.Text.Trim().ToLower() == "ventanas" || CmbTipoEntita.Text.Trim().ToLower() == "fenster"
				|| CmbTipoEntita.Text.Trim().ToLower() == "porte" || CmbTipoEntita.Text.Trim().ToLower() == "doors" || CmbTipoEntita.Text.Trim().ToLower() == "puertas" || CmbTipoEntita.Text.Trim().ToLower() == "türen"
				|| CmbTipoEntita.Text.Trim().ToLower() == "portes" || CmbTipoEntita.Text.Trim().ToLower() == "fenêtres" || CmbTipoEntita.Text.Trim().ToLower() == "aperture" || CmbTipoEntita.Text.Trim().ToLower().Contains("apertura"))
			{
				if (KernelDichiarazioni.Dichiarazioni_Globali.VerificaDetrazione(TxTariffa.Text))
					BtnDetrazione.Text = Kernel_Lingua.cl.Str(1824);
				else
					BtnDetrazione.Text = Kernel_Lingua.cl.Str(1825);

				BtnDetrazione.Enabled = true;
				BtnDetrazione.Visible = true;
			}
			else
			{
				BtnDetrazione.Enabled = false;
				BtnDetrazione.Visible = false;
				ChkDetrazione_Strato.Visible = true;
			}

			// ChkDetrazione_Strato stays enabled only for wall categories; "Wände" is compared as
			// typed because only the other labels are upper-cased first.
			if (CmbTipoEntita.Text.Trim().ToUpper() != "MURI" && 
                CmbTipoEntita.Text.Trim().ToUpper() != "MUROS" && 
                CmbTipoEntita.Text.Trim().ToUpper() != "WALLS" && 
                CmbTipoEntita.Text.Trim() != "Wände" && 
                CmbTipoEntita.Text.Trim().ToUpper() != "MURS")
				ChkDetrazione_Strato.Enabled = false;

            // The stored MEP selection and value range are cleared before Aggiorna_Tool_Tip runs.
            Elenco_Misure_Mep_Selezionate = "";
            Range_Valori_Selezionati = "";

            Aggiorna_Tool_Tip();

            // When BtnIngrandisci reads "R", its click handler is invoked directly with null
            // arguments.
            if (BtnIngrandisci.Text == "R")
                BtnIngrandisci_Click(null, null);

            Leggi_Criterio_Ordinamento();

            // Reselects by the position found before the reload, so after the reload that index
            // may hold a different formula.
            SelezRiga(i);

        }

        private void DisabilitaListino()
		{
		}
    }
}
