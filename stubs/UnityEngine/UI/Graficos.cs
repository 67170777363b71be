// Substituto do motor Unity (stand-in for the Unity engine): UnityEngine.UI, só Text e Image.
namespace UnityEngine.UI
{
    /// <summary>
    /// Each setter passes a changed color, text or sprite to Renderizador.Notar before storing it,
    /// which Unity's UI classes do not do.
    /// </summary>
    public class Graphic : Component
    {
        private Color cor = Color.white;

        public Color color
        {
            get => cor;
            set
            {
                if (!cor.Equals(value))
                    Renderizador.Notar(this, "cor", cor.ToString(), value.ToString());
                cor = value;
            }
        }
    }

    public class Text : Graphic
    {
        private string texto = "";

        public string text
        {
            get => texto;
            set
            {
                if (texto != value)
                    Renderizador.Notar(this, null, Citar(texto), Citar(value));
                texto = value;
            }
        }

        private static string Citar(string texto)
        {
            return texto == null ? "null" : "\"" + texto.Replace("\n", "\\n") + "\"";
        }
    }

    public class Image : Graphic
    {
        private Sprite imagem;

        public Sprite sprite
        {
            get => imagem;
            set
            {
                if (imagem != value)
                    Renderizador.Notar(this, "sprite", imagem?.name, value?.name);
                imagem = value;
            }
        }
    }
}
