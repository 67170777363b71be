// Os comandos que um jogador repete na bancada, para os testes do laboratório.
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Builds the command strings that the test classes pass to Fazer, each helper returning a flat
/// array. Small pieces (equipping the pipette, fitting a fresh tip, picking up and returning a
/// tube) are repeated per tube number inside the equipment helpers. PrimeiraLista and ListaFinal
/// chain those stages over the sample tubes and the new tubes, and Pcr reuses Sobrenadante. Solucao
/// and Sobrenadante start and end with Pipeta, so the pipette ends each of them in the state it
/// started in.
/// </summary>
public static class Bancada
{
    /// <summary>
    /// amostras are the tubes filled by Amostras. novos receive the supernatant at the end of
    /// PrimeiraLista and are the only tubes used by ListaFinal and Pcr.
    /// </summary>
    public static readonly int[] amostras = { 1, 2, 3, 4 };
    public static readonly int[] novos = { 5, 6, 7, 8 };

    public static string[] Tabs(int n)
    {
        return Enumerable.Repeat("tecla Tab", n).ToArray();
    }

    public static string[] NovaPonteira()
    {
        // The old tip is touched to the bin and dropped with click 0 before click 1 fits a new one
        // at the holder.
        return new[] { "toca ponteira lixeira", "clique 0", "mira portaPonteira", "clique 1", "solta ponteira" };
    }

    public static string[] Pipeta()
    {
        return new[] { "mira portaPipeta", "tecla E" };
    }

    public static string[] Pegar(int tubo)
    {
        return new[] { "mira microtubo" + tubo, "tecla E" };
    }

    public static string[] Devolver()
    {
        return new[] { "mira portaMicrotubos", "tecla E" };
    }

    // Uma ponteira nova tira a solução do frasco e põe em cada tubo.
    public static string[] Solucao(string liquido, int[] tubos)
    {
        // One tip serves every tube: draw with click 0 at the bottle, dispense with click 1 at the
        // tube. For example, Solucao("X", {1, 2}) gives 2 + 5 + 2·4 + 2 = 17 commands.
        var c = new List<string>(Pipeta().Concat(NovaPonteira()));
        foreach (int t in tubos)
            c.AddRange(new[] { "toca ponteira " + liquido, "clique 0", "toca ponteira microtubo" + t, "clique 1" });
        return c.Concat(Pipeta()).ToArray();
    }

    public static string[] Termobloco(int[] tubos)
    {
        var c = new List<string>();
        foreach (int t in tubos)
            c.AddRange(Pegar(t).Concat(new[] { "mira termobloco", "tecla E" }));
        // The 10.2 s wait outlasts the run: the tests see the timer still shown at 9.4 s and
        // hidden by 10.0 s.
        c.AddRange(new[] { "tecla R", "espera 10.2" });
        foreach (int t in tubos)
            c.AddRange(new[] { "mira termobloco", "tecla E" }.Concat(Devolver()));
        return c.ToArray();
    }

    public static string[] Centrifuga(int[] tubos)
    {
        // T is pressed before loading, around the R that starts the 10.2 s run and once more at
        // the end.
        var c = new List<string> { "mira centrifuga", "tecla T" };
        foreach (int t in tubos)
            c.AddRange(Pegar(t).Concat(new[] { "mira centrifuga", "tecla E" }));
        c.AddRange(new[] { "tecla T", "tecla R", "espera 10.2", "tecla T" });
        foreach (int t in tubos)
            c.AddRange(new[] { "tecla E" }.Concat(Devolver()).Concat(new[] { "mira centrifuga" }));
        c.Add("tecla T");
        return c.ToArray();
    }

    public static string[] Vortex(int[] tubos)
    {
        // R is held for 5.1 s because the tests show that a 4.8 s hold records no Vortex step.
        return tubos.SelectMany(t => Pegar(t).Concat(new[] { "mira vortex", "tecla E", "segura R 5.1", "tecla E" }).Concat(Devolver())).ToArray();
    }

    // Tira o sobrenadante de cada tubo, com uma ponteira nova, e o põe no tubo de destino, se houver.
    public static string[] Sobrenadante(int[] tubos, int[] destinos = null)
    {
        // destinos, when given, must be at least as long as tubos. Without it, the drawn liquid
        // stays in the tip until the next NovaPonteira drops it in the bin.
        var c = new List<string>(Pipeta());
        for (int i = 0; i < tubos.Length; i++)
        {
            c.AddRange(NovaPonteira().Concat(new[] { "toca ponteira microtubo" + tubos[i], "clique 0" }));
            if (destinos != null)
                c.AddRange(new[] { "toca ponteira microtubo" + destinos[i], "clique 1" });
        }
        // The trailing NovaPonteira drops the last used tip, so the pipette is put away with a
        // clean one.
        return c.Concat(NovaPonteira()).Concat(Pipeta()).ToArray();
    }

    // As amostras nos tubos 1 a 4: o sangue com a pipeta, os três swabs com o botão direito.
    public static string[] Amostras()
    {
        var c = new List<string>(Pipeta().Concat(NovaPonteira()));
        c.AddRange(new[] { "toca ponteira amostra", "clique 0", "toca ponteira microtubo1", "clique 1" });
        c.AddRange(Pipeta());
        for (int s = 1; s <= 3; s++)
            c.AddRange(new[] { "mira swab" + s, "tecla E", "mira microtubo" + (s + 1), "clique 1", "mira portaSwab", "tecla E" });
        return c.ToArray();
    }

    public static string[] PrimeiraLista()
    {
        // The stages follow the extraction order. The last Sobrenadante moves tubes 1–4 into 5–8,
        // which ListaFinal continues.
        return new[] {
            Amostras(), Solucao("SolucaoLiseCelular", amostras), Termobloco(amostras), Centrifuga(amostras), Sobrenadante(amostras),
            Vortex(amostras), Solucao("SolucaoLiseProteica", amostras), Solucao("SolucaoPrecipitacao", amostras), Vortex(amostras),
            Centrifuga(amostras), Solucao("SolucaoRNAse", amostras), Sobrenadante(amostras, novos) }.SelectMany(c => c).ToArray();
    }

    public static string[] ListaFinal()
    {
        return new[] {
            Solucao("SolucaoIsopropanol", novos), Centrifuga(novos), Sobrenadante(novos), Solucao("SolucaoEthanol", novos),
            Centrifuga(novos), Solucao("SolucaoReidratacaoDNA", novos) }.SelectMany(c => c).ToArray();
    }

    public static string[] Espectro(int tubo)
    {
        // The 5.2 s wait covers the spectrophotometer reading before E takes the tube out.
        return Pegar(tubo).Concat(new[] { "mira espectro", "tecla E", "tecla R", "espera 5.2", "tecla E" }).Concat(Devolver()).ToArray();
    }

    // O PCR: o sobrenadante das amostras e o MIX PCR nos tubos novos, a placa e o termociclador.
    public static string[] Pcr()
    {
        // SkipLast(2) drops the closing "mira portaPipeta", "tecla E" of Sobrenadante, so the
        // pipette stays in hand with the fresh tip. That tip then carries the MIX PCR into all
        // four new tubes.
        var c = new List<string>(Sobrenadante(amostras, novos).SkipLast(2));
        foreach (int t in novos)
            c.AddRange(new[] { "toca ponteira SolucaoMIXPCR", "clique 0", "toca ponteira microtubo" + t, "clique 1" });
        c.AddRange(Pipeta());
        foreach (int t in novos)
            c.AddRange(Pegar(t).Concat(new[] { "mira placaTermociclador", "tecla E" }));
        // The plate is picked up with R, then put into the thermocycler between two T presses, and
        // a second R starts the 10.2 s run.
        c.AddRange(new[] { "tecla R", "mira termociclador", "tecla T", "tecla E", "tecla T", "tecla R", "espera 10.2" });
        return c.ToArray();
    }
}
