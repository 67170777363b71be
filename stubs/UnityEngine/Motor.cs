// Substituto do motor Unity (stand-in for the Unity engine): o laço de quadros que chama as mensagens
// dos scripts pelo nome (Start, Update, OnMouseOver, OnMouseExit, OnTriggerEnter, OnTriggerExit),
// a mira da câmera, os contatos entre objetos e a troca de cenas. É a parte que o hospedeiro usa.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Motor
    {
        public const float passo = 0.02f;

        internal static readonly List<GameObject> objetos = new List<GameObject>();
        private static readonly List<Component> componentes = new List<Component>();
        private static readonly HashSet<Component> iniciados = new HashSet<Component>();
        private static readonly List<Object> aDestruir = new List<Object>();
        private static readonly Dictionary<string, Action> cenas = new Dictionary<string, Action>();
        private static readonly Dictionary<GameObject, GameObject> contatos = new Dictionary<GameObject, GameObject>();
        private static readonly List<(GameObject alvo, string mensagem, GameObject outro)> gatilhos = new List<(GameObject, string, GameObject)>();
        private static readonly Dictionary<(Type, string), MethodInfo> metodos = new Dictionary<(Type, string), MethodInfo>();
        private static GameObject mirado;
        private static GameObject miradoAntes;
        internal static string cenaPendente;

        public static bool encerrado { get; internal set; }

        public static IEnumerable<GameObject> Objetos => objetos;

        internal static void Registrar(GameObject objeto) => objetos.Add(objeto);

        internal static void Registrar(Component componente) => componentes.Add(componente);

        internal static void Destruir(Object obj) => aDestruir.Add(obj);

        public static void RegistrarCena(string nome, Action construir) => cenas[nome] = construir;

        public static bool TemCena(string nome) => cenas.ContainsKey(nome);

        // Começa o motor de novo (Time.timeScale 1, sem Quit) e carrega a cena.
        public static void Iniciar(string cena)
        {
            encerrado = false;
            Time.timeScale = 1f;
            Cursor.visible = true;
            Input.Limpar();
            CarregarCena(cena);
        }

        // Os objetos da cena anterior se vão; os campos estáticos ficam, como no motor.
        public static void CarregarCena(string nome)
        {
            foreach (GameObject objeto in objetos)
                objeto.destruido = true;
            foreach (Component componente in componentes)
                componente.destruido = true;
            objetos.Clear();
            componentes.Clear();
            iniciados.Clear();
            contatos.Clear();
            gatilhos.Clear();
            mirado = miradoAntes = null;
            cenaPendente = null;
            cenas[nome]();
            Renderizador.Esvaziar();
        }

        public static void Mirar(GameObject alvo)
        {
            mirado = alvo;
            if (alvo != null)
                Camera.main.transform.position = alvo.transform.position;
        }

        // a toca b: o contato anterior de a termina antes. O pai de cada um recebe as mensagens
        // do filho, como um rigidbody recebe as dos colisores filhos.
        public static void Tocar(GameObject a, GameObject b)
        {
            Soltar(a);
            contatos[a] = b;
            Avisar(a, "OnTriggerEnter", b);
        }

        public static void Soltar(GameObject a)
        {
            if (contatos.Remove(a, out GameObject b))
                Avisar(a, "OnTriggerExit", b);
        }

        private static void Avisar(GameObject a, string mensagem, GameObject b)
        {
            foreach ((GameObject alvo, GameObject outro) in new[] { (a, b), (b, a) })
            {
                gatilhos.Add((alvo, mensagem, outro));
                // Only the direct parent gets the copy, whether or not it has a Rigidbody. In
                // Unity the copy goes to the object holding the attached Rigidbody, which can be
                // any ancestor.
                if (alvo.transform.parent != null)
                    gatilhos.Add((alvo.transform.parent.gameObject, mensagem, outro));
            }
        }

        // A entrada do próximo quadro: teclas e botões seguros, soltos e a roda do mouse.
        public static void DefinirEntrada(IEnumerable<KeyCode> seguradas, IEnumerable<KeyCode> soltas, IEnumerable<int> botoesSegurados, IEnumerable<int> botoesSoltos, float roda)
        {
            Input.Limpar();
            Input.seguradas.UnionWith(seguradas);
            Input.soltas.UnionWith(soltas);
            Input.botoesSegurados.UnionWith(botoesSegurados);
            Input.botoesSoltos.UnionWith(botoesSoltos);
            Input.roda = roda;
        }

        public static void Quadro()
        {
            List<Component> lista = componentes.ToList();
            foreach (Component componente in lista)
            {
                if (!iniciados.Contains(componente) && Ativo(componente))
                {
                    iniciados.Add(componente);
                    Chamar(componente, "Start");
                }
            }

            foreach ((GameObject alvo, string mensagem, GameObject outro) in gatilhos.ToList())
                Enviar(alvo, mensagem, outro.GetComponent<Collider>() ?? outro.AddComponent<BoxCollider>());
            gatilhos.Clear();

            if (miradoAntes != null && miradoAntes != mirado)
                Enviar(miradoAntes, "OnMouseExit");
            miradoAntes = mirado;
            // OnMouseOver goes to the aimed object every frame whether or not it has a Collider.
            // Unity sends it only while the mouse is over one of the object's colliders.
            if (mirado != null)
                Enviar(mirado, "OnMouseOver");

            foreach (Component componente in lista)
            {
                if (iniciados.Contains(componente) && Ativo(componente))
                    Chamar(componente, "Update");
            }

            FimDoQuadro();
        }

        private static void FimDoQuadro()
        {
            Input.Limpar();
            foreach (Object obj in aDestruir)
            {
                if (obj is GameObject objeto)
                {
                    objetos.Remove(objeto);
                    foreach (Component componente in objeto.componentes)
                        componente.destruido = true;
                }
                obj.destruido = true;
            }
            componentes.RemoveAll(c => c.destruido);
            aDestruir.Clear();

            if (cenaPendente != null)
            {
                if (cenas.ContainsKey(cenaPendente))
                    CarregarCena(cenaPendente);
                else
                    Application.Registrar("Scene '" + cenaPendente + "' couldn't be loaded", string.Empty, LogType.Error);
                cenaPendente = null;
            }
        }

        private static bool Ativo(Component componente)
        {
            return !componente.destruido && componente.gameObject.activeInHierarchy;
        }

        private static void Enviar(GameObject alvo, string mensagem, params object[] argumentos)
        {
            if (alvo.destruido || !alvo.activeInHierarchy)
                return;
            foreach (Component componente in alvo.componentes.ToList())
                Chamar(componente, mensagem, argumentos);
        }

        // Uma exceção numa mensagem vai para o registro e o quadro continua, como no motor.
        private static void Chamar(Component componente, string mensagem, params object[] argumentos)
        {
            Type tipo = componente.GetType();
            if (!metodos.TryGetValue((tipo, mensagem), out MethodInfo metodo))
                metodos[(tipo, mensagem)] = metodo = tipo.GetMethod(mensagem, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                        null, argumentos.Length == 0 ? Type.EmptyTypes : new[] { typeof(Collider) }, null);
            if (metodo == null || componente.destruido)
                return;
            try
            {
                metodo.Invoke(componente, argumentos);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }
    }
}
