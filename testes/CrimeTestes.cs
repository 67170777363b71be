/*
 * Runs the Crime scene through Jogo. The tests feed commands to Fazer and check the returned
 * display lines, or call BarraIcone, SliderValuePass and the ventilator Transform directly. They
 * cover the dialogues of the two NPCs, collecting evidence into the icon bar or the side list,
 * Rosa's reactions to what was collected, the F2 switch to Laboratorio and the pausing menu.
 * Collection and menu counters are read back from Avaliador's static fields.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CrimeTestes : Jogo
{
    private string[] Tabs(int n)
    {
        return Enumerable.Repeat("tecla Tab", n).ToArray();
    }

    [Fact]
    public void RodneyFalaSeisLinhasDepoisRosaNoveECadaPainelFecha()
    {
        Iniciar("Crime");

        // Five Tabs end Rodney's lines; the sixth swaps his panel for Rosa's and shows her first
        // line.
        var rodney = Fazer(Tabs(5));
        var troca = Fazer("tecla Tab");
        var rosa = Fazer(Tabs(9));

        Assert.Equal("NPCs.textoRodney: \"Tenha um bom trabalho! Nos encontramos novamente quando as evidencias forem analisadas.\"", rodney.Last());
        Assert.Equal(new[] { "NPCs.painelRodney: oculto", "NPCs.painelRosa: visível" }, troca.Take(2));
        Assert.StartsWith("NPCs.textoRosa: \"Olá, meu nome é Rosa", troca[2]);
        Assert.Equal("NPCs.textoRosa: \"Agora é com você! Bom trabalho!\"", rosa[^2]);
        Assert.Equal("NPCs.painelRosa: oculto", rosa.Last());
        SemExcecao();
    }

    [Fact]
    public void MirarMostraOTituloEOCliqueColetaUmaVez()
    {
        Iniciar("Crime");

        Assert.Contains("Item.textoTitulo: \"Sangue na Faca\"", Fazer("mira faca"));
        // The second click on the same knife adds nothing, so coleta holds only the first click's
        // lines.
        var coleta = Fazer("clique 0", "clique 0");
        Assert.Contains("Item.textoTitulo: \"Fio de Cabelo da Unha\"", Fazer("mira unha"));
        Assert.Contains("Item.textoTitulo: \"TALHERES\"", Fazer("clique 0", "mira talheres"));
        // Cutlery goes to the vertical list, not to an icon slot.
        var lateral = Fazer("clique 0", "clique 0");

        Assert.Equal(new[] { "BarraIcone.icones[0]: visível", "BarraIcone.icones[0].sprite: BarraIcone.imagensIcones[0]",
                "BarraIcone.itens[0].cor: RGBA(0.000, 1.000, 0.000, 1.000)", "BarraIcone.textoItens[0]: \"Sangue\"" }, coleta);
        Assert.Equal(new[] { "Item.textoItensVerticais[0]: \"talheres\"" }, lateral);
        Assert.Equal(new object[] { "faca", "unha", "talheres" }, Avaliador.itensColetados.ToArray());
        SemExcecao();
    }

    [Fact]
    public void TresItensForaDasCaixasTrazemOAvisoDeRosaUmaVez()
    {
        Iniciar("Crime");
        // Fifteen Tabs (5 + 1 + 9) get through both dialogues.
        Fazer(Tabs(15));

        var aviso = Fazer("mira talheres", "clique 0", "mira copo", "clique 0", "mira prato", "clique 0");
        Fazer(Tabs(2));
        // A fourth non-box item brings no NPC lines, so the warning is given once.
        var quarto = Fazer("mira garrafa", "clique 0", "tecla Tab");

        Assert.Contains("NPCs.textoRosa: \"Pelo visto você está coletando alguns ítens que não contém material biológico suficiente.\"", aviso);
        Assert.DoesNotContain(quarto, l => l.StartsWith("NPCs."));
        SemExcecao();
    }

    [Fact]
    public void AsQuatroCaixasTrazemAsFalasFinaisEF2CarregaOLaboratorio()
    {
        Iniciar("Crime");
        Fazer(Tabs(15));

        // F2 does nothing while one of the four box items is still missing.
        var antes = Fazer("mira faca", "clique 0", "mira cigarro", "clique 0", "mira saliva", "clique 0", "tecla F2");
        var falas = Fazer("mira unha", "clique 0", "tecla Tab", "tecla Tab");
        var lab = Fazer("tecla F2");

        Assert.DoesNotContain(antes, l => l.StartsWith("Quest."));
        Assert.Contains("NPCs.textoRosa: \"Parabéns, pelo visto você coletou todos os ítens necessários.\"", falas);
        Assert.Equal("NPCs.painelRosa: oculto", falas.Last());
        Assert.Contains("Quest.textoNPC: \"Bem-vindo(a) ao Laboratório de Genética e Biologia Molecular.\"", lab);
        Assert.NotNull(GameObject.FindGameObjectWithTag("UIControlador").GetComponent<Quest>());
        Assert.Equal(4, Avaliador.itensColetados.Count);
        SemExcecao();
    }

    [Fact]
    public void MenuAbrePausaPaginaOCasoEConta()
    {
        Iniciar("Crime");

        var abre = Fazer("tecla M");
        var pausa = (Time.timeScale, Cursor.lockState);
        // The counts below are checked after these keys end on page 2.
        var paginas = Fazer("tecla Tab", "tecla Tab", "tecla D", "tecla D", "tecla D", "tecla A");
        var fecha = Fazer("tecla Escape");

        Assert.Contains("InterfacesCrime.painelMenu: visível", abre);
        Assert.Equal((0f, CursorLockMode.None), pausa);
        Assert.Equal(new[] { "InterfacesCrime.secoesSaibaMais[0]: oculto", "InterfacesCrime.secoesSaibaMais[2]: visível" }, paginas.TakeLast(2));
        Assert.Contains("InterfacesCrime.painelMenu: oculto", fecha);
        Assert.Equal((1f, CursorLockMode.Locked), (Time.timeScale, Cursor.lockState));
        Assert.Equal((1, 1, true, true), (Avaliador.qtCliquesMenu, Avaliador.qtCliquesSaibaMais, Avaliador.leuSaibaMaisInteiroCrime, Avaliador.leuOCrime));
        SemExcecao();
    }

    [Fact]
    public void ProgressoEmPorcentoEGiroQueParaNaPausa()
    {
        Iniciar("Crime");
        Transform ventilador = No<Transform>("ventilador");

        // 0.456 is shown rounded as "46%".
        No<SliderValuePass>("progresso").UpdateProgress(0.456f);
        float antes = ventilador.eulerAngles.z;
        Fazer("espera 2");
        // 30° over 2 s; once the menu pauses, the angle stays the same through the next second.
        float girado = ventilador.eulerAngles.z - antes;
        Fazer("tecla M");
        float pausado = ventilador.eulerAngles.z;
        Fazer("espera 1");

        Assert.Equal("46%", No<Text>("progresso").text);
        Assert.Equal(30f, girado, 0.01f);
        Assert.Equal(pausado, ventilador.eulerAngles.z);
    }

    [Fact]
    public void BarraSoCompletaComAsQuatroCaixasENomesExatos()
    {
        Iniciar("Crime");
        BarraIcone barra = No<BarraIcone>("UIControlador");

        // Names must match exactly: "Faca" is refused and "sangue" is accepted.
        bool maiuscula = barra.AdicionarItem("Faca");
        bool sangue = barra.AdicionarItem("sangue");
        barra.AdicionarItem("faca");
        barra.AdicionarItem("cigarro");
        barra.AdicionarItem("saliva");
        bool tresCaixas = barra.VerificarCompletouTudo();
        barra.AdicionarItem("unha");

        Assert.False(maiuscula);
        Assert.True(sangue);
        Assert.False(tresCaixas);
        Assert.True(barra.VerificarCompletouTudo());
        // Five accepted names (sangue, faca, cigarro, saliva, unha) bring indice to 5; the refused
        // "Faca" does not count.
        Assert.Equal(5, barra.indice);
    }

    [Fact]
    public void MenuDoCrimeSoLeOCasoComTresPaginasLiquidasEVoltaAPrimeiraSecao()
    {
        Iniciar("Crime");

        // A is pressed before the three D presses, the reverse of the order in the other menu
        // test, and leuOCrime stays false.
        Fazer("tecla M", "tecla Tab", "tecla Tab", "tecla A", "tecla D", "tecla D", "tecla D");
        bool leu = Avaliador.leuOCrime;
        // Tab brings the menu back from section 2 to section 0.
        var volta = Fazer("tecla Tab").Where(l => l.StartsWith("InterfacesCrime"));

        Assert.False(leu);
        Assert.Equal(new[] { "InterfacesCrime.secoes[0]: visível", "InterfacesCrime.secoes[2]: oculto" }, volta);
        Assert.Equal(1, Avaliador.qtCliquesSaibaMais);
    }
}
