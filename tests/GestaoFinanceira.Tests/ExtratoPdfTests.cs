/*
 * Checks that the PDF statement generator writes a document that can be read back. A helper builds
 * a statement with a chosen number of numbered movements and renders it to a temporary file. It
 * then reopens the file with PdfSharp and collects every string operand from each page's content
 * stream. The two tests assert on the page count and on that text: a short table that fits on one
 * page, and a long one that must continue onto another page.
 */
using PdfSharp.Pdf;
using PdfSharp.Pdf.Content;
using PdfSharp.Pdf.Content.Objects;
using PdfSharp.Pdf.IO;

namespace GestaoFinanceira.Tests;

public class ExtratoPdfTests
{
    /// <summary>
    /// Movements are numbered from 1 to movimentos and alternate by parity: odd numbers are
    /// Recebimento and even ones are Despesa. With 0 the list is empty, because Enumerable.Range(1,
    /// 0) yields nothing.
    /// </summary>
    private static ExtratoRelatorio Extrato(int movimentos) => new()
    {
        Titulo = "Extrato de Janeiro",
        NomeUtilizador = "Ana",
        TipoExtrato = "Completo",
        Periodo = "Período: 01/01/2025 - 31/01/2025",
        DataEmissao = "01-02-2025",
        TotalRecebido = "1.200,00 €",
        TotalGasto = "300,00 €",
        Saldo = "900,00 €",
        Pendentes = "0,00 €",
        PorReceber = "50,00 €",
        Movimentos = Enumerable.Range(1, movimentos).Select(i => new MovimentoRecente
        {
            Data = "05/01/2025",
            Tipo = i % 2 == 0 ? "Despesa" : "Recebimento",
            Descricao = $"Movimento numero {i}",
            Categoria = "Geral",
            OrigemDestino = "Banco",
            Estado = "Pago",
            Valor = "10,00 €"
        }).ToList()
    };

    private static (int Paginas, string Texto) LerPdf(ExtratoRelatorio extrato)
    {
        // The GUID gives each call its own file, so one render never reads another's output.
        string caminho = Path.Combine(Path.GetTempPath(), $"extrato_{Guid.NewGuid():N}.pdf");
        RelatorioPdfGenerator.GerarPdf(extrato, caminho);
        using var pdf = PdfReader.Open(caminho, PdfDocumentOpenMode.Import);
        var texto = new System.Text.StringBuilder();
        // Walks the content tree recursively. Each string is added on its own line, and sequences
        // and operator operands are descended into. Any other object type is skipped, so text is
        // only found where it appears as a literal string.
        void Juntar(CObject objeto)
        {
            if (objeto is CString s) texto.Append(s.Value).Append('\n');
            else if (objeto is CSequence seq) foreach (var o in seq) Juntar(o);
            else if (objeto is COperator op) foreach (var o in op.Operands) Juntar(o);
        }
        foreach (var pagina in pdf.Pages)
            Juntar(ContentReader.ReadContent(pagina));
        return (pdf.PageCount, texto.ToString());
    }

    [Fact]
    public void GerarPdf_EscreveTituloEMovimentos()
    {
        // Three rows fit on a single page, so the test expects exactly one.
        var (paginas, texto) = LerPdf(Extrato(3));

        Assert.Equal(1, paginas);
        Assert.Contains("Extrato de Janeiro", texto);
        Assert.Contains("Movimento numero 1", texto);
        Assert.Contains("Movimento numero 3", texto);
    }

    [Fact]
    public void GerarPdf_TabelaLongaContinuaNaPaginaSeguinte()
    {
        // Eighty rows force a second page. The test checks row 80 to show the table carries on
        // rather than being cut off.
        var (paginas, texto) = LerPdf(Extrato(80));

        Assert.True(paginas > 1);
        Assert.Contains("Movimento numero 80", texto);
    }
}
