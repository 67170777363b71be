// O hospedeiro: faz a parte do motor que não é dele (as cenas e os comandos do jogador).
// Carrega "Crime", ou a cena do argumento, e lê um comando por linha da entrada padrão; depois de
// cada comando imprime as mudanças na tela que ele causou, com o valor final.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Each input line becomes Motor calls plus input for one or more frames. A fixed number of extra
/// frames then run, so the printed changes include what the scripts did in response.
/// </summary>
public static class Hospedeiro
{
    /// <summary>
    /// Extra frames after each command: 5 × Motor.passo = 0.1 s of game time. "espera" subtracts
    /// them so its total matches the requested time.
    /// </summary>
    private const int quadrosDepois = 5;

    public static void Main(string[] args)
    {
        Imprimir(Iniciar(args.Length > 0 ? args[0] : "Crime"));
        string linha;
        // Stops at end of input, or as soon as Application.Quit sets Motor.encerrado.
        while (!Motor.encerrado && (linha = Console.ReadLine()) != null)
        {
            // Blank lines and lines starting with "#" are skipped without echo. Other lines are
            // echoed trimmed, and their output follows indented by two spaces.
            if (linha.Trim().Length == 0 || linha.TrimStart().StartsWith("#"))
                continue;
            Console.WriteLine("> " + linha.Trim());
            Imprimir(Executar(linha));
        }
    }

    private static void Imprimir(List<string> linhas)
    {
        foreach (string linha in linhas)
            Console.WriteLine("  " + linha);
    }

    /// <summary>
    /// Scenes must be registered before Motor.Iniciar looks one up. The first frame runs every
    /// Start, and the other five let the first Updates act before changes are drained.
    /// </summary>
    public static List<string> Iniciar(string cena)
    {
        Cenas.Registrar();
        Motor.Iniciar(cena);
        Quadros(1 + quadrosDepois);
        return Renderizador.Esvaziar();
    }

    /// <summary>
    /// A command that fails validation returns its single error line and runs no frames. Otherwise
    /// the command's own frames run, then quadrosDepois more, and every visible change since the
    /// last drain is returned.
    /// </summary>
    public static List<string> Executar(string linha)
    {
        string[] partes = linha.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (partes.Length == 0 || partes[0].StartsWith("#"))
            return new List<string>();
        string erro = Comando(partes);
        if (erro != null)
            return new List<string> { erro };
        Quadros(quadrosDepois);
        return Renderizador.Esvaziar();
    }

    /// <summary>
    /// Arguments are checked before the switch, so a bad key or object name costs no frame. Returns
    /// null on success or the error text.
    /// </summary>
    private static string Comando(string[] p)
    {
        KeyCode tecla = default;
        GameObject a = null, b = null;
        if ((p[0] == "tecla" || p[0] == "segura") && (p.Length < 2 || !Enum.TryParse(p[1], out tecla)))
            return "tecla desconhecida: " + (p.Length > 1 ? p[1] : "");
        // "mira" with no name leaves a null, so Motor.Mirar clears the target and the next frame
        // sends OnMouseExit to the previous one.
        if ((p[0] == "toca" || p[0] == "solta" || (p[0] == "mira" && p.Length > 1)) && (a = Objeto(p[1])) == null)
            return "objeto desconhecido: " + p[1];
        if (p[0] == "toca" && (p.Length < 3 || (b = Objeto(p[2])) == null))
            return "objeto desconhecido: " + (p.Length > 2 ? p[2] : "");
        switch (p[0])
        {
            case "mira":
                Motor.Mirar(a);
                Quadros(1);
                return null;
            case "tecla":
                // One frame in which the key is both held and released, so GetKey and GetKeyUp are
                // both true.
                Quadro(new[] { tecla }, new[] { tecla });
                return null;
            case "segura":
                // "segura D 0.5" holds D for 0.5 / 0.02 = 25 frames; one more frame then reports
                // it released but no longer held.
                for (int i = 0; i < QuadrosEm(p[2]); i++)
                    Quadro(new[] { tecla });
                Quadro(soltas: new[] { tecla });
                return null;
            case "clique":
                int botao = int.Parse(p[1]);
                Quadro(botoes: new[] { botao });
                return null;
            case "roda":
                // Only the sign counts: "roda 3" gives 0.1, "roda -7" gives -0.1 and "roda 0"
                // gives 0, each for a single frame.
                Quadro(roda: 0.1f * Math.Sign(int.Parse(p[1])));
                return null;
            case "toca":
                Motor.Tocar(a, b);
                Quadros(1);
                return null;
            case "solta":
                Motor.Soltar(a);
                Quadros(1);
                return null;
            case "espera":
                // "espera 1" runs 50 - 5 = 45 frames here plus the 5 from Executar, 50 in all.
                // Under 0.1 s the count is negative, this loop runs none, and 5 frames still pass.
                Quadros(QuadrosEm(p[1]) - quadrosDepois);
                return null;
            case "cena":
                if (p.Length < 2 || !Motor.TemCena(p[1]))
                    return "cena desconhecida: " + (p.Length > 1 ? p[1] : "");
                // Loads at once rather than at the end of a frame the way SceneManager.LoadScene
                // does; the one frame after it runs the new scene's Start calls.
                Motor.CarregarCena(p[1]);
                Quadros(1);
                return null;
        }
        return "comando desconhecido: " + p[0];
    }

    private static GameObject Objeto(string nome)
    {
        // Several objects can share a name. An active one wins, otherwise the first match, so a
        // hidden panel can still be targeted.
        return Motor.Objetos.FirstOrDefault(o => o.name == nome && o.activeInHierarchy)
                ?? Motor.Objetos.FirstOrDefault(o => o.name == nome);
    }

    private static int QuadrosEm(string segundos)
    {
        // Seconds always use a dot as the decimal separator, whatever the system culture; 0.1
        // gives 5 frames.
        return (int)Math.Round(float.Parse(segundos, CultureInfo.InvariantCulture) / Motor.passo);
    }

    private static void Quadro(KeyCode[] seguradas = null, KeyCode[] soltas = null, int[] botoes = null, float roda = 0f)
    {
        // Each clicked button is passed as both held and released, so GetMouseButton and
        // GetMouseButtonUp are true in the same frame. Null arrays become empty, so nothing is
        // pressed.
        Motor.DefinirEntrada(seguradas ?? new KeyCode[0], soltas ?? new KeyCode[0], botoes ?? new int[0], botoes ?? new int[0], roda);
        Motor.Quadro();
    }

    private static void Quadros(int n)
    {
        // Stops as soon as Motor.encerrado is set, so frames left after Application.Quit are not
        // run.
        for (int i = 0; i < n && !Motor.encerrado; i++)
            Quadro();
    }
}
