// As duas cenas, construídas em código no lugar dos arquivos de cena do motor, com o que os
// scripts procuram: etiquetas, nomes, quantidades e componentes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each scene builder creates its objects with Objeto or Objetos, which spread them along the x
/// axis through the shared counter lugar. It then passes components to Preencher, so public fields
/// of the types in tiposDoInspetor hold blank objects before the motor runs any Start.
/// </summary>
public static class Cenas
{
    /// <summary>
    /// Preencher fills a public field only when its type is one of these six, or, for an array,
    /// when its element type is. Fields of any other type keep whatever the component itself set.
    /// </summary>
    private static readonly Type[] tiposDoInspetor = { typeof(GameObject), typeof(Text), typeof(Image), typeof(Sprite), typeof(Material), typeof(Texture2D) };
    /// <summary>
    /// Next free slot for Objeto. Each builder resets it to 0, so a scene's first object lands at x
    /// = 10 whichever scene was loaded before.
    /// </summary>
    private static int lugar;

    /// <summary>
    /// Only stores the two builders under their names; nothing is built until Motor loads a scene.
    /// Registering again under the same name replaces the earlier builder.
    /// </summary>
    public static void Registrar()
    {
        Motor.RegistrarCena("Crime", Crime);
        Motor.RegistrarCena("Laboratorio", Laboratorio);
    }

    private static void Crime()
    {
        lugar = 0;
        // Camera.main looks up the object tagged "MainCamera" and takes its Camera, so Motor.Mirar
        // can move the camera only if both the tag and the component are there.
        GameObject camera = Objeto("camera", "MainCamera");
        camera.AddComponent<Camera>();
        // Preencher runs after AddComponent, so values set by the component's constructor or field
        // initializers are kept and only null fields get blanks.
        Preencher(camera.AddComponent<PersonagemScript>());

        GameObject ui = Objeto("UIControlador", "UIControlador");
        Preencher(ui.AddComponent<BarraIcone>());
        Preencher(ui.AddComponent<NPCs>());
        Item item = ui.AddComponent<Item>();
        // The fourteen item objects are assigned before Preencher, which then finds a non-null
        // array with no null slots and leaves it alone. Each item takes the next slot of lugar
        // after UIControlador.
        item.itens = new[] { "faca", "cigarro", "saliva", "unha", "talheres", "copo", "prato", "garrafa", "celular", "livro", "chaves", "carteira", "controle", "almofada" }
                .Select(nome => Objeto(nome)).ToArray();
        // A null array field named textoItensVerticais gets ten blank elements. A null array field
        // with no entry in this list matches the default tuple and comes back with length 0.
        Preencher(item, ("textoItensVerticais", 10));
        Preencher(ui.AddComponent<InterfacesCrime>(), ("secoes", 3), ("secoesSaibaMais", 3));

        // These components are not passed to Preencher, so their public fields stay as the classes
        // leave them.
        GameObject progresso = Objeto("progresso");
        progresso.AddComponent<Text>();
        progresso.AddComponent<SliderValuePass>();
        Objeto("ventilador").AddComponent<JustRotate>();
    }

    // Na ordem em que o motor deve iniciá-los: o Start de Personagem antes do de Missao.
    private static void Laboratorio()
    {
        // Reset so positions start again from x = 10 even when this scene follows Crime.
        lugar = 0;
        GameObject camera = Objeto("camera", "MainCamera");
        camera.AddComponent<Camera>();
        Preencher(camera.AddComponent<Personagem>());
        Objeto("microtuboMao", "MicrotuboMao");
        // Objetos numbers names from 1, so this gives mtPCRMao1 to mtPCRMao4, all with the same
        // tag.
        Objetos("mtPCRMao", "mtPCRMao", 4);

        GameObject ui = Objeto("UIControlador", "UIControlador");
        Interfaces interfaces = ui.AddComponent<Interfaces>();
        Preencher(interfaces);
        // No size is passed to Preencher here, so imagensSolucoes must already hold at least seven
        // slots when the component is created. A null array would come back empty and the first
        // index would be out of range.
        string[] imagens = { "SolucaoLiseCelular", "SolucaoPrecipitacao", "SolucaoLiseProteica", "SolucaoRNAse", "SolucaoIsopropanol", "SolucaoEthanol", "SolucaoReidratacaoDNA" };
        // Renaming replaces the "Interfaces.imagensSolucoes[i]" names Preencher gave: slot 0
        // becomes "SolucaoLiseCelular", and so on in array order.
        for (int i = 0; i < imagens.Length; i++)
            interfaces.imagensSolucoes[i].name = imagens[i];
        Preencher(ui.AddComponent<Quest>());
        Preencher(ui.AddComponent<Avaliador>());
        Preencher(ui.AddComponent<Menu>(), ("secoes", 3), ("secoesSaibaMais", 3));
        Preencher(ui.AddComponent<UIFinalizacao>());

        GameObject missao = Objeto("Missao");
        BancoTexturas banco = missao.AddComponent<BancoTexturas>();
        Preencher(banco);
        // The names are set right after Preencher and before any frame runs, so every Start
        // already sees them. As with imagensSolucoes, materiais and materiaisPadroes need at least
        // two slots each.
        banco.materiais[0].name = "liquidoAzul";
        banco.materiais[1].name = "sangue";
        banco.materiaisPadroes[0].name = "liquido";
        banco.materiaisPadroes[1].name = "ponteira";
        missao.AddComponent<Missao>();

        Objeto("pipetaMesa", "PipetaMesa");
        Objeto("pipeta", "PipetaMao");
        Objeto("portaPipeta", "PortaPipeta");
        // The ponteira renderer starts with materiaisPadroes[1], renamed "ponteira" above. The
        // change this records is discarded because Motor.CarregarCena empties the Renderizador
        // after the builder, so only later changes are printed.
        Objeto("ponteira", "Ponteira").AddComponent<MeshRenderer>().material = banco.materiaisPadroes[1];
        Objeto("amostra", "Amostra");
        Objeto("sangue1_cheio", "texturaSangue");
        Objeto("sangue2_quatro", "texturaSangue");
        Objeto("sangue3_tres", "texturaSangue");
        Objeto("portaMicrotubos", "PortaMicroTubo");
        // Eight tubes tagged "ex". Their liquids are separate objects tagged "Microtubo", each
        // starting with materiaisPadroes[0].
        Objetos("microtubo", "ex", 8);
        foreach (GameObject liquido in Objetos("liquidoMicrotubo", "Microtubo", 8))
            liquido.AddComponent<MeshRenderer>().material = banco.materiaisPadroes[0];
        Objetos("algodaoMicrotubo", "AlgodaoMesa", 8);

        string[] liquidos = { "SolucaoLiseCelular", "SolucaoPrecipitacao", "SolucaoLiseProteica", "SolucaoRNAse", "SolucaoIsopropanol", "SolucaoEthanol", "SolucaoReidratacaoDNA", "SolucaoMIXPCR" };
        for (int i = 0; i < liquidos.Length; i++)
        {
            // Vial i, tagged "Solucao", pairs with liquidos[i]. This array has one more entry than
            // imagens, so solucao7 holds SolucaoMIXPCR.
            GameObject frasco = Objeto("solucao" + i, "Solucao");
            Transform liquido = Objeto(liquidos[i]).transform;
            // The world position is saved and written back because setting parent keeps
            // localPosition, which the position getter then adds to the vial's position. Example:
            // a vial in slot k sits at x = 10 + 3k and its liquid at 13 + 3k. Without the restore
            // the liquid would read 23 + 6k; with it, its local x is 3 and its world x stays 13 +
            // 3k.
            Vector3 posicao = liquido.position;
            // The parent link also matters at run time: Motor forwards the liquid's trigger
            // messages to the vial, and the liquid is active only while the vial is.
            liquido.parent = frasco.transform;
            liquido.position = posicao;
        }

        Objetos("swab", "SwabMesa", 3);
        Objetos("algodao", "Algodao", 3);
        Objeto("swabMao", "SwabMao");
        Objeto("algodaoMao", "AlgodaoMao");
        Objeto("portaSwab", "PortaSwab");
        Objeto("lixeira", "Lixeira").AddComponent<Lixeira>();
        Objeto("portaPonteira", "PortaPonteira");
        Objeto("termociclador", "termociclador").AddComponent<Animator>();
        Objeto("placaTermociclador", "placaTermociclador");
        Objetos("mtTermociclador", "mtTermociclador", 4);
        Objeto("centrifuga", "centrifuga").AddComponent<Animator>();
        Objetos("mtCentrifuga", "mtCentrifuga", 5);
        Objeto("vortex", "vortex");
        Objeto("mtVortex", "mtVortex");
        Objeto("termobloco", "termobloco");
        Objetos("mtTermoBloco", "mtTermoBloco", 10);
        Objeto("espectro", "Espectro");
        Objeto("laminaEspectro", "LaminaEspectro");
        Objeto("mtEspectro", "MtEspectro");
        Objeto("equipamentosExtracao", "EquipamentosExtracao");
    }

    // Cada objeto da cena num lugar só seu, a mais de 2 de qualquer outro.
    private static GameObject Objeto(string nome, string tag = "Untagged")
    {
        GameObject objeto = new GameObject(nome) { tag = tag };
        // x = 10 + 3 * lugar, then lugar grows by one. The first object of a scene sits at x = 10,
        // the second at 13, the fifth at 22; y and z stay 0.
        objeto.transform.position = new Vector3(10 + 3 * lugar++, 0, 0);
        return objeto;
    }

    private static GameObject[] Objetos(string nome, string tag, int quantidade)
    {
        // Objetos("swab", "SwabMesa", 3) gives swab1, swab2 and swab3 in three consecutive slots.
        // A quantity of 0 gives an empty array and uses no slot.
        return Enumerable.Range(1, quantidade).Select(i => Objeto(nome + i, tag)).ToArray();
    }

    // Os campos que o inspetor do motor preenche ganham objetos em branco chamados "Classe.campo"
    // ou "Classe.campo[i]"; um painel (GameObject) leva uma Image e começa oculto, até o código mostrá-lo.
    private static void Preencher(Component componente, params (string campo, int tamanho)[] tamanhos)
    {
        // Only public instance fields are visited; properties and non-public fields are never
        // filled.
        foreach (FieldInfo campo in componente.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            // For an array field the element type decides, so a Text[] field is filled and a
            // string[] field is not.
            Type tipo = campo.FieldType.IsArray ? campo.FieldType.GetElementType() : campo.FieldType;
            if (!tiposDoInspetor.Contains(tipo))
                continue;
            // The runtime class name is used, so a field of ItemBase seen through Item is named
            // "Item.campo".
            string nome = componente.GetType().Name + "." + campo.Name;
            if (!campo.FieldType.IsArray)
            {
                // A field that is already non-null keeps its value; only null gets a blank.
                campo.SetValue(componente, campo.GetValue(componente) ?? EmBranco(tipo, nome));
                continue;
            }
            // An existing array keeps its length. A null one is created with the size from
            // tamanhos, matched by field name; if a name is given twice, the first match wins.
            Array lista = (Array)campo.GetValue(componente) ?? Array.CreateInstance(tipo, tamanhos.FirstOrDefault(t => t.campo == campo.Name).tamanho);
            for (int i = 0; i < lista.Length; i++)
                lista.SetValue(lista.GetValue(i) ?? EmBranco(tipo, nome + "[" + i + "]"), i);
            // Writing the array back changes something only when it was just created; an existing
            // array was already filled in place.
            campo.SetValue(componente, lista);
        }
    }

    /// <summary>
    /// Text and Image each get their own new, active GameObject named like the field, because a
    /// component's name is read from its object. Sprite, Material and Texture2D are created
    /// directly through their parameterless constructors.
    /// </summary>
    private static object EmBranco(Type tipo, string nome)
    {
        if (tipo == typeof(GameObject))
        {
            GameObject painel = new GameObject(nome);
            painel.AddComponent<Image>();
            painel.SetActive(false);
            return painel;
        }
        if (tipo == typeof(Text))
            return new GameObject(nome).AddComponent<Text>();
        if (tipo == typeof(Image))
            return new GameObject(nome).AddComponent<Image>();
        UnityEngine.Object recurso = (UnityEngine.Object)Activator.CreateInstance(tipo);
        recurso.name = nome;
        return recurso;
    }
}
