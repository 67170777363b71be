// Substituto do motor Unity (stand-in for the Unity engine): os tipos de valor, os recursos e os
// componentes simples que os scripts usam. O que um jogador veria passa pelo Renderizador.
using System;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;

        public static float Distance(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero => new Vector2(0, 0);
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b) : this(r, g, b, 1f)
        {
        }

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color green => new Color(0f, 1f, 0f, 1f);
        public static Color red => new Color(1f, 0f, 0f, 1f);
        public static Color blue => new Color(0f, 0f, 1f, 1f);
        public static Color white => new Color(1f, 1f, 1f, 1f);
        public static Color yellow => new Color(1f, 0.92156863f, 0.015686275f, 1f);
        public static Color grey => new Color(0.5f, 0.5f, 0.5f, 1f);
        public static Color gray => grey;

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
        }
    }

    public static class Mathf
    {
        public static float Round(float f)
        {
            return (float)Math.Round(f);
        }

        public static int Abs(int value)
        {
            return Math.Abs(value);
        }
    }

    public static class Time
    {
        public static float timeScale { get; set; } = 1f;

        /// <summary>
        /// Every frame lasts exactly Motor.passo times timeScale, so deltaTime is 0.02 at timeScale
        /// 1 and 0 when paused. In Unity it is the measured length of the last frame.
        /// </summary>
        public static float deltaTime => Motor.passo * timeScale;
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public delegate void LogCallback(string condition, string stackTrace, LogType type);

    public static class Application
    {
        public static event LogCallback logMessageReceived;

        public static void Quit()
        {
            // Only marks the motor as ended: the current frame still finishes and the host loop
            // then stops. Unity ignores Quit in the editor.
            Motor.encerrado = true;
        }

        // O registro do jogador vai para a saída de erro.
        internal static void Registrar(string mensagem, string pilha, LogType tipo)
        {
            Console.Error.WriteLine(tipo == LogType.Log ? mensagem : tipo + ": " + mensagem + "\n" + pilha);
            logMessageReceived?.Invoke(mensagem, pilha, tipo);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Application.Registrar(message?.ToString() ?? "Null", string.Empty, LogType.Log);
        }

        public static void LogException(Exception exception)
        {
            Application.Registrar(exception.GetType().Name + ": " + exception.Message, exception.StackTrace, LogType.Exception);
        }
    }

    public enum CursorLockMode { None, Locked, Confined }

    public enum CursorMode { Auto, ForceSoftware }

    public static class Cursor
    {
        private static bool estaVisivel = true;

        public static CursorLockMode lockState { get; set; }

        public static bool visible
        {
            get => estaVisivel;
            set
            {
                if (estaVisivel != value)
                    Renderizador.Notar(null, "Cursor", estaVisivel ? "visível" : "oculto", value ? "visível" : "oculto");
                estaVisivel = value;
            }
        }

        /// <summary>
        /// Empty body: the cursor image never changes, unlike Unity, which replaces it with the
        /// given texture at the hotspot.
        /// </summary>
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode)
        {
        }
    }

    public class Camera : Component
    {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
    }

    public class Collider : Component
    {
    }

    public class BoxCollider : Collider
    {
    }

    public class MeshCollider : Collider
    {
    }

    public class Material : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class Texture2D : Object
    {
    }

    public class MeshRenderer : Component
    {
        private Material atual;

        public Material material
        {
            get => atual;
            set
            {
                if (atual != value)
                    Renderizador.Notar(this, "material", atual?.name, value?.name);
                atual = value;
            }
        }
    }

    public class Animator : Component
    {
        private readonly System.Collections.Generic.Dictionary<string, int> valores = new System.Collections.Generic.Dictionary<string, int>();

        public void SetInteger(string name, int value)
        {
            valores.TryGetValue(name, out int antes);
            Renderizador.Notar(this, name, antes.ToString(CultureInfo.InvariantCulture), value.ToString(CultureInfo.InvariantCulture));
            valores[name] = value;
        }
    }
}
