// Substituto do motor Unity (stand-in for the Unity engine): Input responde só pelo quadro corrente,
// com o estado que o hospedeiro pôs para esse quadro através do Motor.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        A, D, E, M, P, Q, R, T, Tab, Escape, LeftArrow, RightArrow,
        F2, F6, F7, F8, F9, F10, F11, F12,
        Alpha1, Alpha2, Alpha3, Alpha4, Keypad1, Keypad2, Keypad3, Keypad4
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> seguradas = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> soltas = new HashSet<KeyCode>();
        internal static readonly HashSet<int> botoesSegurados = new HashSet<int>();
        internal static readonly HashSet<int> botoesSoltos = new HashSet<int>();
        internal static float roda;

        public static bool GetKey(KeyCode key) => seguradas.Contains(key);

        public static bool GetKeyUp(KeyCode key) => soltas.Contains(key);

        public static bool GetMouseButton(int button) => botoesSegurados.Contains(button);

        public static bool GetMouseButtonUp(int button) => botoesSoltos.Contains(button);

        public static float GetAxis(string axisName) => axisName == "Mouse ScrollWheel" ? roda : 0f;

        internal static void Limpar()
        {
            seguradas.Clear();
            soltas.Clear();
            botoesSegurados.Clear();
            botoesSoltos.Clear();
            roda = 0f;
        }
    }
}
