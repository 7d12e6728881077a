// Parte do substituto do QuestPDF: dispõe os elementos (caixas, colunas, tabelas, texto), parte-os em páginas
// e desenha-os num PDF com PDFsharp, medindo o texto com as métricas das fontes do sistema.
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using QuestPDF.Fluent;
using QuestPDF.Infrastructure;

namespace QuestPDF
{
    // Pedaço que não se parte entre páginas; Espaco é o intervalo antes dele (não conta no topo de uma página).
    internal class Bloco(double altura, Action<XGraphics, double, double> desenhar)
    {
        public double Altura = altura;
        public double Espaco;
        public readonly Action<XGraphics, double, double> Desenhar = desenhar;
    }

    internal abstract class Elemento
    {
        public virtual List<Bloco> Dividir(double largura)
        {
            double altura = Altura(largura);
            return [new Bloco(altura, (g, x, y) => Desenhar(g, new XRect(x, y, largura, altura)))];
        }

        public virtual double Altura(double largura) => Dividir(largura).Sum(b => b.Espaco + b.Altura);

        public virtual void Desenhar(XGraphics g, XRect r)
        {
            double y = r.Y;
            foreach (var bloco in Dividir(r.Width))
            {
                y += bloco.Espaco;
                bloco.Desenhar(g, r.X, y);
                y += bloco.Altura;
            }
        }
    }

    internal class Caixa(PageDescriptor pagina, double alinhamento = 0) : Elemento, IContainer
    {
        public readonly PageDescriptor Pagina = pagina;
        public double Alinhamento = alinhamento;
        public Elemento? Filho;
        public (double Esq, double Topo, double Dir, double Base) Margens;
        public double Borda;
        public string CorBorda = "#000000";
        public string? Fundo;

        public Caixa Nova() => new(Pagina, Alinhamento);

        /// <summary>
        /// In this stub, a box with a border or background is measured and drawn as one block that
        /// never breaks across pages. In QuestPDF, Border and Background content can carry on to
        /// the next page.
        /// </summary>
        private bool Inteira => Borda > 0 || Fundo != null;
        private double LarguraInterior(double largura) => largura - Margens.Esq - Margens.Dir;

        public override List<Bloco> Dividir(double largura)
        {
            if (Inteira || Filho == null)
                return base.Dividir(largura);

            var blocos = Filho.Dividir(LarguraInterior(largura))
                .Select(b => new Bloco(b.Altura, (g, x, y) => b.Desenhar(g, x + Margens.Esq, y)) { Espaco = b.Espaco })
                .ToList();
            if (blocos.Count > 0)
                blocos[0].Espaco += Margens.Topo;
            if (Margens.Base > 0)
                blocos.Add(new Bloco(Margens.Base, (_, _, _) => { }));
            return blocos;
        }

        public override double Altura(double largura) =>
            Margens.Topo + Margens.Base + (Filho?.Altura(LarguraInterior(largura)) ?? 0);

        public override void Desenhar(XGraphics g, XRect r)
        {
            if (Fundo != null)
                g.DrawRectangle(new XSolidBrush(Paginacao.Cor(Fundo)), r);
            Filho?.Desenhar(g, new XRect(r.X + Margens.Esq, r.Y + Margens.Topo,
                LarguraInterior(r.Width), Math.Max(0, r.Height - Margens.Topo - Margens.Base)));
            if (Borda > 0)
                g.DrawRectangle(new XPen(Paginacao.Cor(CorBorda), Borda), r);
        }
    }

    internal class Coluna : Elemento
    {
        public double Espaco;
        public readonly List<Caixa> Itens = new();

        public override List<Bloco> Dividir(double largura)
        {
            var blocos = new List<Bloco>();
            foreach (var item in Itens)
            {
                var doItem = item.Dividir(largura);
                if (blocos.Count > 0 && doItem.Count > 0)
                    doItem[0].Espaco += Espaco;
                blocos.AddRange(doItem);
            }
            return blocos;
        }
    }

    // Cada linha da tabela é um bloco: as linhas seguem para a página seguinte quando a tabela passa do fim.
    internal class Tabela : Elemento
    {
        public readonly List<(bool Constante, double Valor)> Colunas = new();
        public readonly List<Caixa> Celulas = new();

        public override List<Bloco> Dividir(double largura)
        {
            double fixas = Colunas.Where(c => c.Constante).Sum(c => c.Valor);
            double relativas = Colunas.Where(c => !c.Constante).Sum(c => c.Valor);
            var larguras = Colunas
                .Select(c => c.Constante ? c.Valor : (largura - fixas) * c.Valor / relativas)
                .ToArray();

            var blocos = new List<Bloco>();
            for (int inicio = 0; inicio < Celulas.Count; inicio += larguras.Length)
            {
                var linha = Celulas.Skip(inicio).Take(larguras.Length).ToList();
                double altura = linha.Select((c, i) => c.Altura(larguras[i])).Max();
                blocos.Add(new Bloco(altura, (g, x, y) =>
                {
                    for (int i = 0; i < linha.Count; i++)
                    {
                        linha[i].Desenhar(g, new XRect(x, y, larguras[i], altura));
                        x += larguras[i];
                    }
                }));
            }
            return blocos;
        }
    }

    internal class Texto(PageDescriptor pagina, double alinhamento) : Elemento
    {
        public readonly List<TextSpanDescriptor> Spans = new();

        private record Troco(XFont Fonte, string Cor, string Texto, double Largura);

        // Parte os spans em palavras e junta-as em linhas que cabem na largura; palavras da mesma fonte e cor
        // numa linha ficam num só troço.
        private List<List<Troco>> Linhas(double largura)
        {
            var linhas = new List<List<Troco>> { new() };
            double ocupado = 0;
            foreach (var span in Spans)
            {
                var fonte = Paginacao.Fonte(span.Tamanho ?? pagina.Estilo.Tamanho, span.Negrito);
                foreach (System.Text.RegularExpressions.Match palavra in System.Text.RegularExpressions.Regex.Matches(span.Texto, @"\S+\s*|\s+"))
                {
                    var resto = palavra.Value;
                    while (resto.Length > 0)
                    {
                        var parte = resto;
                        while (parte.TrimEnd().Length > 1 && Paginacao.Medir(parte.TrimEnd(), fonte) > largura)
                            parte = parte[..^1];
                        double medida = Paginacao.Medir(parte.TrimEnd(), fonte);
                        if (ocupado > 0 && ocupado + medida > largura)
                        {
                            linhas.Add(new());
                            ocupado = 0;
                        }
                        var linha = linhas[^1];
                        if (linha.Count > 0 && linha[^1].Fonte == fonte && linha[^1].Cor == span.Cor)
                            linha[^1] = linha[^1] with { Texto = linha[^1].Texto + parte };
                        else
                            linha.Add(new Troco(fonte, span.Cor, parte, 0));
                        linha[^1] = linha[^1] with { Largura = Paginacao.Medir(linha[^1].Texto, fonte) };
                        ocupado = linha.Sum(t => t.Largura);
                        resto = resto[parte.Length..];
                    }
                }
            }
            foreach (var linha in linhas.Where(l => l.Count > 0))
                linha[^1] = linha[^1] with { Texto = linha[^1].Texto.TrimEnd(), Largura = Paginacao.Medir(linha[^1].Texto.TrimEnd(), linha[^1].Fonte) };
            return linhas;
        }

        private static double AlturaLinha(List<Troco> linha, double padrao) =>
            linha.Count == 0 ? padrao : linha.Max(t => t.Fonte.GetHeight());

        public override double Altura(double largura)
        {
            double padrao = Paginacao.Fonte(pagina.Estilo.Tamanho, false).GetHeight();
            return Linhas(largura).Sum(l => AlturaLinha(l, padrao));
        }

        public override void Desenhar(XGraphics g, XRect r)
        {
            double padrao = Paginacao.Fonte(pagina.Estilo.Tamanho, false).GetHeight();
            double y = r.Y;
            foreach (var linha in Linhas(r.Width))
            {
                double x = r.X + (r.Width - linha.Sum(t => t.Largura)) * alinhamento;
                double linhaBase = y + (linha.Count == 0 ? 0 : linha.Max(t => t.Fonte.Size * t.Fonte.Metrics.Ascent / t.Fonte.Metrics.UnitsPerEm));
                foreach (var troco in linha)
                {
                    g.DrawString(troco.Texto, troco.Fonte, new XSolidBrush(Paginacao.Cor(troco.Cor)), x, linhaBase);
                    x += troco.Largura;
                }
                y += AlturaLinha(linha, padrao);
            }
        }
    }

    internal static class Paginacao
    {
        private static readonly XGraphics medida;
        private static readonly Dictionary<(double, bool), XFont> fontes = new();

        static Paginacao()
        {
            GlobalFontSettings.FontResolver = new FontesDoSistema();
            medida = XGraphics.CreateMeasureContext(new XSize(2000, 2000), XGraphicsUnit.Point, XPageDirection.Downwards);
        }

        public static XFont Fonte(double tamanho, bool negrito)
        {
            if (!fontes.TryGetValue((tamanho, negrito), out var fonte))
                fontes[(tamanho, negrito)] = fonte = new XFont(FontesDoSistema.Familia, tamanho,
                    negrito ? XFontStyleEx.Bold : XFontStyleEx.Regular, new XPdfFontOptions(PdfFontEncoding.Automatic));
            return fonte;
        }

        public static double Medir(string texto, XFont? fonte) =>
            texto.Length == 0 || fonte == null ? 0 : medida.MeasureString(texto, fonte).Width;

        public static XColor Cor(string hex)
        {
            uint v = Convert.ToUInt32(hex.TrimStart('#'), 16);
            return hex.Length == 7 ? XColor.FromArgb((int)(0xFF000000 | v)) : XColor.FromArgb((int)v);
        }

        public static void GerarPdf(List<PageDescriptor> paginas, string caminho)
        {
            lock (fontes)
            {
                using var pdf = new PdfDocument();
                foreach (var p in paginas)
                {
                    double largura = p.Tamanho.Width - 2 * p.Margem;
                    double alturaCabecalho = p.Cabecalho.Altura(largura), alturaRodape = p.Rodape.Altura(largura);
                    double topo = p.Margem + alturaCabecalho, fundo = p.Tamanho.Height - p.Margem - alturaRodape;

                    XGraphics? g = null;
                    double y = 0;
                    void NovaPagina()
                    {
                        g?.Dispose();
                        var pagina = pdf.AddPage();
                        pagina.Width = XUnit.FromPoint(p.Tamanho.Width);
                        pagina.Height = XUnit.FromPoint(p.Tamanho.Height);
                        g = XGraphics.FromPdfPage(pagina);
                        g.DrawRectangle(new XSolidBrush(Cor(p.Cor)), 0, 0, p.Tamanho.Width, p.Tamanho.Height);
                        p.Cabecalho.Desenhar(g, new XRect(p.Margem, p.Margem, largura, alturaCabecalho));
                        p.Rodape.Desenhar(g, new XRect(p.Margem, fundo, largura, alturaRodape));
                        y = topo;
                    }

                    NovaPagina();
                    foreach (var bloco in p.Conteudo.Dividir(largura))
                    {
                        double espaco = y == topo ? 0 : bloco.Espaco;
                        // In this stub, a block taller than the space between header and footer is
                        // still drawn from the top of a fresh page and runs past the footer.
                        // QuestPDF instead stops with a layout exception when content can never
                        // fit.
                        if (y > topo && y + espaco + bloco.Altura > fundo)
                        {
                            NovaPagina();
                            espaco = 0;
                        }
                        bloco.Desenhar(g!, p.Margem, y + espaco);
                        y += espaco + bloco.Altura;
                    }
                    g!.Dispose();
                }
                pdf.Save(caminho);
            }
        }
    }

    // Regular e negrito de uma fonte sem serifa do sistema: Segoe UI ou Arial em Windows, DejaVu Sans ou
    // Liberation Sans em Linux (/usr/share/fonts).
    internal class FontesDoSistema : IFontResolver
    {
        public const string Familia = "Texto";

        private static readonly (string Normal, string Negrito)[] Pares =
        [
            ("segoeui.ttf", "segoeuib.ttf"), ("arial.ttf", "arialbd.ttf"),
            ("DejaVuSans.ttf", "DejaVuSans-Bold.ttf"), ("LiberationSans-Regular.ttf", "LiberationSans-Bold.ttf"),
        ];

        private readonly Dictionary<string, string> ficheiros;

        public FontesDoSistema()
        {
            string[] pastas =
            [
                Environment.GetFolderPath(Environment.SpecialFolder.Fonts),
                "/usr/share/fonts", "/usr/local/share/fonts",
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local/share/fonts"),
            ];
            ficheiros = pastas.Where(p => p != "" && Directory.Exists(p))
                .SelectMany(p => Directory.EnumerateFiles(p, "*.ttf", SearchOption.AllDirectories))
                .GroupBy(Path.GetFileName, StringComparer.OrdinalIgnoreCase)
                .ToDictionary(f => f.Key!, f => f.First(), StringComparer.OrdinalIgnoreCase);
        }

        public FontResolverInfo? ResolveTypeface(string familia, bool negrito, bool italico) =>
            new(negrito ? "Negrito" : "Normal");

        public byte[]? GetFont(string face)
        {
            var par = Pares.FirstOrDefault(p => ficheiros.ContainsKey(p.Normal));
            string? ficheiro = par.Normal == null
                ? ficheiros.Values.FirstOrDefault()
                : ficheiros[face == "Negrito" && ficheiros.ContainsKey(par.Negrito) ? par.Negrito : par.Normal];
            if (ficheiro == null)
                throw new InvalidOperationException("Não foi encontrada nenhuma fonte TrueType no sistema.");
            return File.ReadAllBytes(ficheiro);
        }
    }
}
