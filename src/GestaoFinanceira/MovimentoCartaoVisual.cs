/*
 * Holds one record as ready-to-display strings, pairing the shown text for movement type, method
 * and state with a matching code, plus a partial-payment flag.
 */
namespace GestaoFinanceira;

public class MovimentoCartaoVisual
{
    /// <summary>
    /// Every string property starts as empty, so it reads as "" rather than null unless something
    /// assigns null.
    /// </summary>
    public string Data { get; set; } = "";
    public string TipoMovimentoTexto { get; set; } = "";
    public string TipoMovimentoCodigo { get; set; } = "";
    public string Descricao { get; set; } = "";
    public string Categoria { get; set; } = "";
    public string MetodoTexto { get; set; } = "";
    public string MetodoCodigo { get; set; } = "";
    public string EstadoTexto { get; set; } = "";
    public string EstadoCodigo { get; set; } = "";
    public string Valor { get; set; } = "";
    public string ValorSubtexto { get; set; } = "";
    /// <summary>
    /// Defaults to false when not set.
    /// </summary>
    public bool TemPagamentoParcial { get; set; }
}
