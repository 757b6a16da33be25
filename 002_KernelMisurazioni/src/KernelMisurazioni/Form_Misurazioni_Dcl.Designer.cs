namespace KernelMisurazioni
{
	using KernelDichiarazioni;
	using Kernel_Lingua;
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;

	public partial class Form_Misurazioni_Dcl : Form
	{
		private void FiltraGriglia()
		{
			int Idx = 0;
			int IdxSel = 0;
			int H = 20;
			try
			{
				// Mono sizes a one-line text box by its font and draws no cell text in rows 0.8 of its height.
				H = this.TxNomeFrm.Height;
			}
			catch
			{
				H = this.TxNomeFrm.Height;
			}

			int N = this.GridFormule.Rows.Count - 1;
			this.RVar.FlCarGriglia = true;

			if (this.GridFormule.Rows.Count >= 1)
			{
				this.GridFormule.Rows[0].Visible = false;
			}
			if (this.GridFormule.Rows.Count <= 1)
			{
				this.TxNomeFrm.Text = "";
				this.TxNomeFrm.Tag = -1;
				this.TxNoteFrm.Text = "";
				this.TxTariffa.Text = "";
				this.TxTariffa.Tag = -1;
				this.TxDescSintetica.Text = "";
				this.TxDescBreve.Text = "";
				this.TxDescEstesa.Text = "";
				this.TxUnMis.Text = "";
				this.TxPrezzo.Text = "0,00";

				this.TxDescrizione.Text = "";
				this.TxIntestazione.Text = "";
				this.TxParUg.Text = "";
				this.TxLunghezza.Text = "";
				this.TxCondizioni.Text = "";
				this.TxLarghezza.Text = "";
				this.TxHPeso.Text = "";
				this.rbCostruzioni.Checked = true;
				this.rbDemolizioni.Checked = false;
				this.ChkDetrazione_Strato.Checked = false;
				return;
			}

			if (this.TgBtnFiltro.Checked)
			{
				N = 0;
				Idx = 1;
				while (Idx < this.GridFormule.Rows.Count)
				{
					if (this.GridFormule[1, Idx].Style.BackColor == this.rrd.COL_BIANCO)
					{
						this.GridFormule.Rows[Idx].Height = 0;
						this.GridFormule.Rows[Idx].Visible = false;
					}
					else
					{
						if (this.GridFormule[1, Idx].Style.ForeColor != this.rrd.COL_NERO && this.GridFormule[1, Idx].Style.ForeColor != Dichiarazioni_Globali.AssegnaColore(null, "Detrazioni"))
						{
							this.GridFormule.Rows[Idx].Height = 0;
							this.GridFormule.Rows[Idx].Visible = false;
						}
						else
						{
							if (IdxSel == 0)
							{
								IdxSel = Idx;
							}
							N = N + 1;
							this.GridFormule.Rows[Idx].Height = H;
							this.GridFormule.Rows[Idx].Visible = true;
							this.GridFormule.ColumnHeadersHeight = H;
						}
					}
					Idx++;
				}
			}
			else
			{
				Idx = 1;
				while (Idx < this.GridFormule.Rows.Count)
				{
					this.GridFormule.Rows[Idx].Height = H;
					this.GridFormule.Rows[Idx].Visible = true;
					this.GridFormule.Rows[0].Height = H;
					this.GridFormule.ColumnHeadersHeight = H;
					Idx++;
				}

				IdxSel = 1;
			}

			if (N > 7 && N < this.GridFormule.Rows.Count)
			{
				IdxSel = this.TgBtnFiltro.Checked ? this.GridFormule.Rows.GetLastRow(DataGridViewElementStates.Visible) : N;
			}

			this.RVar.FlCarGriglia = false;
			if (IdxSel > 0)
			{
				this.GridFormule.Rows[IdxSel].Selected = true;
				this.SelezRiga(IdxSel);
			}
			else
			{
				this.TxNomeFrm.Text = "";
				this.TxNomeFrm.Tag = -1;
				this.TxNoteFrm.Text = "";
				this.TxTariffa.Text = "";
				this.TxTariffa.Tag = -1;
				this.TxDescSintetica.Text = "";
				this.TxDescBreve.Text = "";
				this.TxDescEstesa.Text = "";
				this.TxUnMis.Text = "";
				this.TxPrezzo.Text = "0,00";

				this.TxDescrizione.Text = "";
				this.TxIntestazione.Text = "";
				this.TxParUg.Text = "";
				this.TxLunghezza.Text = "";
				this.TxCondizioni.Text = "";
				this.TxLarghezza.Text = "";
				this.TxHPeso.Text = "";
				this.rbCostruzioni.Checked = true;
				this.rbDemolizioni.Checked = false;
				this.ChkDetrazione_Strato.Checked = false;
			}
			this.GridFormule.Refresh();
		}

		private void SetEditRigoText(string aStr)
		{
			string NomeFrm = this.TxNomeFrm.Text.Trim();


			if (TipoMenu == cl.Str(1775))
			{
                KernelDichiarazioni.RRD_Revit.Mat_Spessore_Strato = 0;
                KernelDichiarazioni.RRD_Revit.Mat_Spessore_Muro  = 0;
                KernelDichiarazioni.RRD_Revit.Mat_Qta_Strati  = 0;
                KernelDichiarazioni.RRD_Revit.Mat_Prog_Strato  = 0;
                KernelDichiarazioni.RRD_Revit.Mat_Id_Materiale  = 0;
                KernelDichiarazioni.RRD_Revit.Mat_Nome_Materiale  = "";
                KernelDichiarazioni.RRD_Revit.Mat_Funzione_Strato  = "";

                string StrDsc = "";
                ElencoMaterialiAssociati = "";
                int iii;
                for (iii = 1; iii < this.GridFormule.RowCount;  iii++)
                {
                    try
                    {
                        StrDsc = this.GridFormule[Form_Misurazioni_Dcl.IDX_COL_NOME, iii].Value.ToString().Trim();
                        if (StrDsc != "" && StrDsc.Length > cl.Confronto_Ep_Strati.Length && StrDsc.Substring(0, cl.Confronto_Ep_Strati.Length).ToUpper() == cl.Confronto_Ep_Strati.ToUpper())
                        {
                            ElencoMaterialiAssociati = ElencoMaterialiAssociati + " " + StrDsc;
                        }

                    }
                    catch
                    {
                    }
                }


				string StrNomeId = "";
				int IdMat = 0;
				char Tipo = Form_Misurazioni_Dcl.Tipo;

				try
				{
					StrNomeId = aStr.Trim();
					if (StrNomeId.LastIndexOf(cl.Str(1811)) > 0)
					{
						StrNomeId.Substring(0, StrNomeId.LastIndexOf(" - " + cl.Str(1811))).Trim();
						StrNomeId = StrNomeId.Substring(StrNomeId.IndexOf("' - (Id: ") + 9).Trim();
						if (StrNomeId.IndexOf("-") > 0)
						{
							StrNomeId = StrNomeId.Substring(0, StrNomeId.IndexOf(" -")).Trim();
						}
						else
						{
							StrNomeId = StrNomeId.Replace(")", "").Trim();
						}
						IdMat = System.Convert.ToInt32(StrNomeId);
                        if (aStr.IndexOf(cl.Str(5020)) > -1)
                        {
						    if (NomeFrm != "" && !NomeFrm.Contains("(Global)"))
                            {
                                if (Tipo == 'F')
                                {
                                    MessageBox.Show(cl.Str(5031), cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                else
                                {
                                    MessageBox.Show(cl.Str(5032), cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }

                                return;
						    }
                            else
                            {
                                Tipo = 'M';
                            }
                        }
                        else
                        {
						    if (NomeFrm != "" && NomeFrm.Contains("(Global)"))
                            {
                                if (Tipo == 'F')
                                {
                                    MessageBox.Show(cl.Str(5033), cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                else
                                {
                                    MessageBox.Show(cl.Str(5034), cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }

                                return;
						    }
					    }

						Form_Misurazioni_Dcl.Tipo_Variabile = "$Vol$";
						if (this.TxUnMis.Text.Trim() == "")
							this.TxUnMis.Text = "m3";

						if (this.TxParUg.Text.Trim() == "")
						{
						    this.TxParUg.Text = Form_Misurazioni_Dcl.Tipo_Variabile.Trim();

							if (this.TxUnMis.Text.ToLower() == "m2" || this.TxUnMis.Text.ToLower() == "mq" || this.TxUnMis.Text.ToLower() == "m²")
							{
								Form_Misurazioni_Dcl.Tipo_Variabile = "$Area$";
								this.TxParUg.Text = Form_Misurazioni_Dcl.Tipo_Variabile.Trim();
							}
							if (this.TxUnMis.Text.ToLower() == "m3" || this.TxUnMis.Text.ToLower() == "mc" || this.TxUnMis.Text.ToLower() == "m³")
							{
								Form_Misurazioni_Dcl.Tipo_Variabile = "$Vol$";
								this.TxParUg.Text = Form_Misurazioni_Dcl.Tipo_Variabile.Trim();
							}
						}

						this.TxDescrizione.Text = "$NomeFam$ ($NMat$ - " + cl.Str(1811) + ")";
						this.CmbMultirigo.Text = cl.Str(1761);
						this.CmbSegno.Text = cl.Str(1759);


                        if (Tipo == 'M')
                        { 
                            this.TxNomeFrm.Text = cl.Confronto_Ep_Strati + IdMat.ToString().Trim() + "$) (Global)";
                        }
                        else
                        {
                            this.TxNomeFrm.Text = cl.Confronto_Ep_Strati + IdMat.ToString().Trim() + "$)"; 
                        }
                        this.AggiornaStatoControlli(false);
                    }
					else
                    {
                        if (aStr.IndexOf(cl.Str(5020)) > -1)
                        {
                            Tipo = 'M';
                        }
                        StrNomeId = StrNomeId.Substring(StrNomeId.IndexOf("' - (Id: ") + 9).Trim();
                        if (StrNomeId.IndexOf("-") > 0)
                        {
                            StrNomeId = StrNomeId.Substring(0, StrNomeId.IndexOf(" -")).Trim();
                        }
                        else
                        {
                            StrNomeId = StrNomeId.Replace(")", "").Trim();
                        }
                        Form_Misurazioni_Dcl.Tipo_Variabile = "$Vol$";
                        if (this.TxUnMis.Text.Trim() == "")
                            this.TxUnMis.Text = "m3";
                        if (this.TxParUg.Text.Trim() == "")
                        {
                            this.TxParUg.Text = Form_Misurazioni_Dcl.Tipo_Variabile.Trim();

                            if (this.TxUnMis.Text.ToLower() == "m2" || this.TxUnMis.Text.ToLower() == "mq" || this.TxUnMis.Text.ToLower() == "m²")
                            {
                                Form_Misurazioni_Dcl.Tipo_Variabile = "$Area$";
                                this.TxParUg.Text = Form_Misurazioni_Dcl.Tipo_Variabile.Trim();
                            }
                            if (this.TxUnMis.Text.ToLower() == "m3" || this.TxUnMis.Text.ToLower() == "mc" || this.TxUnMis.Text.ToLower() == "m³")
                            {
                                Form_Misurazioni_Dcl.Tipo_Variabile = "$Vol$";
                                this.TxParUg.Text = Form_Misurazioni_Dcl.Tipo_Variabile.Trim();
                            }
                        }
                        IdMat = System.Convert.ToInt32(StrNomeId);
                        this.TxDescrizione.Text = "$NomeFam$ ($NMat$)";
                        this.CmbMultirigo.Text = cl.Str(1761);
                        this.CmbSegno.Text = cl.Str(1759);
                        if (Tipo == 'M')
                        {
                            if (NomeFrm != "" && !NomeFrm.Contains("(Global)"))
                            {
                                MessageBox.Show(cl.Str(5032), cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);

                                return;
                            }
                            this.TxNomeFrm.Text = cl.Confronto_Ep_Strati + IdMat.ToString().Trim() + "$) (Global)";
                        }
                        else
                        {
                            if (NomeFrm != "" && NomeFrm.Contains("(Global)"))
                            {
                                if (Tipo == 'F')
                                {
                                    MessageBox.Show(cl.Str(5033), cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                else
                                {
                                    MessageBox.Show(cl.Str(5034), cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }

                                return;
                            }
                            this.TxNomeFrm.Text = cl.Confronto_Ep_Strati + IdMat.ToString().Trim() + "$)";
                        }
                        this.AggiornaStatoControlli(false);
                    }


                }
				catch (Exception)
				{
					MessageBox.Show(this, cl.Str(1805), cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
					Form_Misurazioni_Dcl.TipoMenu = "";
					return;
				}
            }
            else
            {
                TextBox txt = null;

                bool OkSel = false;
                if (this.TxIntestazione.Focused)
                {
                    txt = this.TxIntestazione;
                    OkSel = true;
                }
                if (this.TxDescrizione.Focused)
                {
                    txt = this.TxDescrizione;
                    OkSel = true;
                }
                if (this.TxParUg.Focused)
                {
                    txt = this.TxParUg;
                    OkSel = true;
                }
                if (this.TxLunghezza.Focused)
                {
                    txt = this.TxLunghezza;
                    OkSel = true;
                }
                if (this.TxLarghezza.Focused)
                {
                    txt = this.TxLarghezza;
                    OkSel = true;
                }
                if (this.TxHPeso.Focused)
                {
                    txt = this.TxHPeso;
                    OkSel = true;
                }



                if (OkSel)
                {
                    if (aStr.IndexOf("[[($", 0) > 0)
                    {
                        txt.SelectedText = aStr.Substring(aStr.IndexOf("[[($", 0));
                    }
                    else
                    if (aStr.IndexOf("$", 0) > 0)
                    {
                        txt.SelectedText = " " + aStr.Substring(aStr.IndexOf("$", 0));
                    }
                    else
                    if (aStr.IndexOf("@", 0) > 0)
                    {
                        txt.SelectedText = " " + aStr.Substring(aStr.IndexOf("@", 0));
                    }
                    else
                    if (aStr.IndexOf("()", 0) > 0 && aStr.Trim().Length < 4)
                    {
                        txt.SelectedText = " ()";
                    }
                    else
                    if (aStr.IndexOf("[]", 0) > 0)
                    {
                        txt.SelectedText = " []";
                    }
                    else
                    if (aStr.IndexOf("+", 0) > 0)
                    {
                        txt.SelectedText = " +";
                    }
                    else
                    if (aStr.IndexOf("-", 0) > 0)
                    {
                        txt.SelectedText = " -";
                    }
                    else
                    if (aStr.IndexOf("*", 0) > 0)
                    {
                        txt.SelectedText = " *";
                    }
                    else
                    if (aStr.IndexOf("/", 0) > 0)
                    {
                        txt.SelectedText = " /";
                    }
                    else
                    if (aStr.IndexOf("^", 0) > 0)
                    {
                        txt.SelectedText = " ^";
                    }
                }
            }
            return;
		}

		public void InitGridFormule()
		{
            try
            {
                if (this.GridFormule.Columns.Count > 0)
                {
                    Dichiarazioni_Globali.LAR_COL_TARIFFA = this.GridFormule.Columns["COL_TARIFFA"].Width;
                    Dichiarazioni_Globali.LAR_COL_DESC = this.GridFormule.Columns["COL_DESC"].Width;
                    Dichiarazioni_Globali.LAR_COL_NOME = this.GridFormule.Columns["COL_NOME"].Width;
                }
                this.GridFormule.Rows.Clear();
                this.GridFormule.Columns.Clear();
                this.RVar.FlCarGriglia = true;
                this.GridFormule.Columns.Add("COL_TARIFFA", cl.Str(1766));
                this.GridFormule.Columns["COL_TARIFFA"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.GridFormule.Columns["COL_TARIFFA"].Resizable = DataGridViewTriState.True;
                this.GridFormule.Columns["COL_TARIFFA"].Frozen = false;
                this.GridFormule.Columns["COL_TARIFFA"].ReadOnly = true;

                this.GridFormule.Columns.Add("COL_DESC", cl.Str(1767));
                this.GridFormule.Columns["COL_DESC"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.GridFormule.Columns["COL_DESC"].Resizable = DataGridViewTriState.True;
                this.GridFormule.Columns["COL_DESC"].Frozen = false;
                this.GridFormule.Columns["COL_DESC"].ReadOnly = true;
                this.GridFormule.Columns.Add("COL_NOME", cl.Str(1007));
                this.GridFormule.Columns["COL_NOME"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.GridFormule.Columns["COL_NOME"].Resizable = DataGridViewTriState.True;
                this.GridFormule.Columns["COL_NOME"].Frozen = false;
                this.GridFormule.Columns["COL_NOME"].ReadOnly = true;

                this.GridFormule.Columns.Add("COL_MUL", "");
                this.GridFormule.Columns["COL_MUL"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.GridFormule.Columns["COL_MUL"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                this.GridFormule.Columns["COL_MUL"].Resizable = DataGridViewTriState.False;
                this.GridFormule.Columns["COL_MUL"].Frozen = false;
                this.GridFormule.Columns["COL_MUL"].Width = 18;
                this.GridFormule.Columns["COL_MUL"].ReadOnly = true;

                this.GridFormule.Columns.Add("COL_STI", "");
                this.GridFormule.Columns["COL_STI"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.GridFormule.Columns["COL_STI"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                this.GridFormule.Columns["COL_STI"].Resizable = DataGridViewTriState.False;
                this.GridFormule.Columns["COL_STI"].Frozen = false;
                this.GridFormule.Columns["COL_STI"].Width = 18;
                this.GridFormule.Columns["COL_STI"].ReadOnly = true;


                this.GridFormule.Columns.Add("COL_IDEP", "");
                this.GridFormule.Columns["COL_IDEP"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.GridFormule.Columns["COL_IDEP"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                this.GridFormule.Columns["COL_IDEP"].Frozen = false;
                this.GridFormule.Columns["COL_IDEP"].Visible = false;
                this.GridFormule.Columns["COL_IDEP"].Width = this.GridFormule.Columns["COL_IDEP"].MinimumWidth; // Mono throws below MinimumWidth, .NET clamps to it

                
                this.GridFormule.Columns.Add("COL_IDFRM", "");
                this.GridFormule.Columns["COL_IDFRM"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.GridFormule.Columns["COL_IDFRM"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                this.GridFormule.Columns["COL_IDFRM"].Frozen = false;
                this.GridFormule.Columns["COL_IDFRM"].Visible = false;
                this.GridFormule.Columns["COL_IDFRM"].Width = this.GridFormule.Columns["COL_IDFRM"].MinimumWidth; // Mono throws below MinimumWidth, .NET clamps to it



                this.GridFormule.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
                if (Dichiarazioni_Globali.LAR_COL_TARIFFA != 0)
                {
                    this.GridFormule.Columns["COL_TARIFFA"].Width = Dichiarazioni_Globali.LAR_COL_TARIFFA;
                }
                if (Dichiarazioni_Globali.LAR_COL_DESC != 0)
                {
                    this.GridFormule.Columns["COL_DESC"].Width = Dichiarazioni_Globali.LAR_COL_DESC;
                }
                if (Dichiarazioni_Globali.LAR_COL_NOME != 0)
                {
                    this.GridFormule.Columns["COL_NOME"].Width = Dichiarazioni_Globali.LAR_COL_NOME;
                }


                this.GridFormule.Rows.Add();
            }
            catch
            {
            }
            this.RVar.FlCarGriglia = false;
        }
	}
}
