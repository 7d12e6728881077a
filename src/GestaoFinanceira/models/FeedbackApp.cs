/*
 * Feedback payload with a star rating, app name and version, user name and email, free-text
 * comment and improvement notes, and OS and language details. Strings start empty and Estrelas
 * starts at zero.
 */
namespace GestaoFinanceira.Models
{
    public class FeedbackApp
    {
        public int Estrelas { get; set; }
        public string NomeApp { get; set; } = "";
        public string VersaoApp { get; set; } = "";
        public string NomeUtilizador { get; set; } = "";
        public string EmailUtilizador { get; set; } = "";
        public string Comentario { get; set; } = "";
        public string Melhorias { get; set; } = "";
        public string SistemaOperativo { get; set; } = "";
        public string Idioma { get; set; } = "";
        public string AppKey { get; set; } = "";
    }
}
