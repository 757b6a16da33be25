// Records of the measurement tables (Dichiarazioni_Globali.TblEP, TblFrm, TblCmpt, TblPiani,
// TblIc). They are in the global namespace because their callers name them unqualified from
// the namespaces Kernel, KernelDichiarazioni and KernelMisurazioni alike.

/// <summary>
/// A price-list item.
/// </summary>
public struct RecEP
{
    public long IdEP;
    public string Tariffa;
    public string DesSintetica;
    public string DesBreve;
    public string DesEstesa;
    public string UnMisura;
    public string Prezzo1;
    public string TipoFormato;
    public string Versione;
    public string FileNameDocumento;
}

/// <summary>
/// A measurement rule, linked to a price-list item by IdEP.
/// </summary>
public struct RecFormula
{
    public long IdFrm;
    public long IdEP;
    public string NomeFrm;
    public string Commento;
    public string Descrizione;
    public string PartiUguali;
    public string Lunghezza;
    public string Larghezza;
    public string HPeso;
    public string TipoEntita;
    public string Fase;
    public string Intestazione;
    public string Condizioni;
    public bool FlagNeg;
    public bool Multiriga;
    public bool Detrazione_Strato;
}

/// <summary>
/// The link of an element (IdEnt numeric: its id) or of a family (IdEnt: its name) to a rule;
/// TipoEnt is the entity type (category) of the rule.
/// </summary>
public struct RecCmpt
{
    public long IdFrm;
    public string IdEnt;
    public string TipoEnt;
    public int NumProgMis;
}

public struct RecPiano
{
    public string NomePiano;
}

public struct Matrice_IC
{
}
