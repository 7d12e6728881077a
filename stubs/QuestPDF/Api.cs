// Substituto do QuestPDF (que não se pode obter aqui): só os nomes que src/RelatorioPdfGenerator.cs chama,
// escritos a partir desse chamador. Paginação e desenho em Paginacao.cs, com PDFsharp e as fontes do sistema.
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;

namespace QuestPDF.Infrastructure
{
    public interface IContainer { }

    public interface IDocumentContainer
    {
        void Page(Action<QuestPDF.Fluent.PageDescriptor> pagina);
    }

    public class TextStyle
    {
        internal float Tamanho { get; private init; } = 12;
        public TextStyle FontSize(float tamanho) => new() { Tamanho = tamanho };
    }
}

namespace QuestPDF.Helpers
{
    public record PageSize(float Width, float Height);

    public static class PageSizes
    {
        public static PageSize A4 => new(595.4f, 842f);
    }

    // Tons da paleta Material Design.
    public static class Colors
    {
        public const string White = "#FFFFFF";

        public static class Grey
        {
            public const string Medium = "#9E9E9E", Darken1 = "#757575", Darken4 = "#212121", Lighten2 = "#E0E0E0", Lighten4 = "#F5F5F5";
        }

        public static class Blue
        {
            public const string Medium = "#2196F3", Lighten5 = "#E3F2FD";
        }

        public static class Green
        {
            public const string Medium = "#4CAF50", Lighten5 = "#E8F5E9";
        }

        public static class Red
        {
            public const string Medium = "#F44336", Lighten5 = "#FFEBEE";
        }

        public static class Orange
        {
            public const string Medium = "#FF9800", Darken1 = "#FB8C00";
        }
    }
}

namespace QuestPDF.Fluent
{
    public class Document : IDocumentContainer
    {
        internal readonly List<PageDescriptor> Paginas = new();

        public static Document Create(Action<IDocumentContainer> conteudo)
        {
            var documento = new Document();
            conteudo(documento);
            return documento;
        }

        void IDocumentContainer.Page(Action<PageDescriptor> pagina)
        {
            var descritor = new PageDescriptor();
            pagina(descritor);
            Paginas.Add(descritor);
        }

        public void GeneratePdf(string caminho) => Paginacao.GerarPdf(Paginas, caminho);
    }

    public class PageDescriptor
    {
        internal PageSize Tamanho = PageSizes.A4;
        internal float Margem;
        internal string Cor = Colors.White;
        internal TextStyle Estilo = new();
        internal readonly Caixa Cabecalho, Conteudo, Rodape;

        public PageDescriptor()
        {
            Cabecalho = new Caixa(this);
            Conteudo = new Caixa(this);
            Rodape = new Caixa(this);
        }

        public void Size(PageSize tamanho) => Tamanho = tamanho;
        public void Margin(float margem) => Margem = margem;
        public void PageColor(string cor) => Cor = cor;
        public void DefaultTextStyle(Func<TextStyle, TextStyle> estilo) => Estilo = estilo(Estilo);
        public IContainer Header() => Cabecalho;
        public IContainer Content() => Conteudo;
        public IContainer Footer() => Rodape;
    }

    public class ColumnDescriptor
    {
        internal readonly Coluna Coluna = new();
        private readonly Caixa pai;

        internal ColumnDescriptor(Caixa pai) => this.pai = pai;

        public void Spacing(float espaco) => Coluna.Espaco = espaco;

        public IContainer Item()
        {
            var item = pai.Nova();
            Coluna.Itens.Add(item);
            return item;
        }
    }

    public class TableDescriptor
    {
        internal readonly Tabela Tabela = new();
        private readonly Caixa pai;

        internal TableDescriptor(Caixa pai) => this.pai = pai;

        public void ColumnsDefinition(Action<TableColumnsDefinitionDescriptor> colunas) => colunas(new TableColumnsDefinitionDescriptor(Tabela));

        public IContainer Cell()
        {
            var celula = pai.Nova();
            Tabela.Celulas.Add(celula);
            return celula;
        }
    }

    public class TableColumnsDefinitionDescriptor
    {
        private readonly Tabela tabela;

        internal TableColumnsDefinitionDescriptor(Tabela tabela) => this.tabela = tabela;

        public void RelativeColumn(float tamanho = 1) => tabela.Colunas.Add((false, tamanho));
        public void ConstantColumn(float largura) => tabela.Colunas.Add((true, largura));
    }

    public class TextDescriptor
    {
        internal readonly Texto Texto;

        internal TextDescriptor(Texto texto) => Texto = texto;

        public TextSpanDescriptor Span(string? texto)
        {
            var span = new TextSpanDescriptor(texto ?? "");
            Texto.Spans.Add(span);
            return span;
        }
    }

    public class TextSpanDescriptor
    {
        internal readonly string Texto;
        internal float? Tamanho;
        internal bool Negrito;
        internal string Cor = "#000000";

        internal TextSpanDescriptor(string texto) => Texto = texto;

        public TextSpanDescriptor FontSize(float tamanho) { Tamanho = tamanho; return this; }
        public TextSpanDescriptor Bold() { Negrito = true; return this; }
        /// <summary>
        /// In this stub, SemiBold gives the same bold face as Bold. In QuestPDF, semi-bold is a
        /// separate, lighter weight than bold.
        /// </summary>
        public TextSpanDescriptor SemiBold() { Negrito = true; return this; }
        public TextSpanDescriptor FontColor(string cor) { Cor = cor; return this; }
    }

    public static class ContainerExtensions
    {
        private static Caixa Filha(IContainer c, Action<Caixa> definir)
        {
            var filha = ((Caixa)c).Nova();
            definir(filha);
            ((Caixa)c).Filho = filha;
            return filha;
        }

        public static IContainer Padding(this IContainer c, float valor) => Filha(c, f => f.Margens = (valor, valor, valor, valor));
        public static IContainer PaddingVertical(this IContainer c, float valor) => Filha(c, f => f.Margens = (0, valor, 0, valor));
        public static IContainer Border(this IContainer c, float largura) => Filha(c, f => f.Borda = largura);
        public static IContainer Background(this IContainer c, string cor) => Filha(c, f => f.Fundo = cor);
        /// <summary>
        /// Here alignment is only a number copied into boxes created later under this one, and it
        /// shifts each text line within the full width. In QuestPDF, AlignCenter and AlignRight
        /// place the whole child element, sized to its content, inside the space available.
        /// </summary>
        public static IContainer AlignCenter(this IContainer c) => Filha(c, f => f.Alinhamento = 0.5);
        public static IContainer AlignRight(this IContainer c) => Filha(c, f => f.Alinhamento = 1);

        public static IContainer BorderColor(this IContainer c, string cor)
        {
            ((Caixa)c).CorBorda = cor;
            return c;
        }

        public static void Element(this IContainer c, Action<IContainer> elemento) => elemento(c);

        public static void Column(this IContainer c, Action<ColumnDescriptor> coluna)
        {
            var descritor = new ColumnDescriptor((Caixa)c);
            coluna(descritor);
            ((Caixa)c).Filho = descritor.Coluna;
        }

        public static void Table(this IContainer c, Action<TableDescriptor> tabela)
        {
            var descritor = new TableDescriptor((Caixa)c);
            tabela(descritor);
            ((Caixa)c).Filho = descritor.Tabela;
        }

        public static void Text(this IContainer c, Action<TextDescriptor> texto)
        {
            var caixa = (Caixa)c;
            var descritor = new TextDescriptor(new Texto(caixa.Pagina, caixa.Alinhamento));
            texto(descritor);
            caixa.Filho = descritor.Texto;
        }
    }
}
