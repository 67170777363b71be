// Substituto do motor Unity (stand-in for the Unity engine): a troca de cena acontece no fim do quadro.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Motor.cenaPendente = sceneName;
        }

        // A cena carregada por LoadScene já substitui a anterior inteira.
        public static void UnloadSceneAsync(string sceneName)
        {
        }
    }
}
