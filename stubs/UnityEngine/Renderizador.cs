// Substituto do motor Unity (stand-in for the Unity engine): no lugar do desenho, anota cada mudança
// que um jogador veria (objeto mostrado ou oculto, texto, cor, sprite, material, valor de Animator)
// para o hospedeiro imprimir.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Renderizador
    {
        private static readonly Dictionary<(Object, string), (string antes, string depois)> mudancas = new Dictionary<(Object, string), (string, string)>();
        private static readonly List<(Object objeto, string propriedade)> ordem = new List<(Object, string)>();

        internal static void Notar(Object objeto, string propriedade, string antes, string depois)
        {
            if (mudancas.TryGetValue((objeto, propriedade), out var mudanca))
            {
                mudancas[(objeto, propriedade)] = (mudanca.antes, depois);
                return;
            }
            mudancas[(objeto, propriedade)] = (antes, depois);
            ordem.Add((objeto, propriedade));
        }

        // As mudanças desde a última chamada, uma linha cada, com o valor final.
        public static List<string> Esvaziar()
        {
            List<string> linhas = ordem.Where(c => mudancas[c].antes != mudancas[c].depois)
                    .Select(c => Nome(c.objeto, c.propriedade) + ": " + mudancas[c].depois).ToList();
            mudancas.Clear();
            ordem.Clear();
            return linhas;
        }

        private static string Nome(Object objeto, string propriedade)
        {
            if (objeto is null)
                return propriedade;
            return propriedade == null ? objeto.name : objeto.name + "." + propriedade;
        }
    }
}
