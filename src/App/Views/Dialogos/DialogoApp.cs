/*
 * Defines the message kinds and confirmation styles offered to the app's dialogs.
 */
namespace GestaoFinanceira;

public enum TipoMensagemApp
{
    Informacao,
    Sucesso,
    Aviso,
    Erro
}

public enum TipoConfirmacaoApp
{
    Normal,
    Aviso,
    Perigo,
    Informacao
}
