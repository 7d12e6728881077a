/*
 * Declares a four-member enum; members take values zero through three in order.
 */
namespace GestaoFinanceira.Models.Saude;

public enum SaudePerfilUtilizador
{
    /// <summary>
    /// Zero, so an unset field of this enum reads as Simples.
    /// </summary>
    Simples,
    Recorrente,
    Intensivo,
    Personalizado
}
