using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Script de controle da barra de progresso da coleta de items para prosseguir com o jogo
/// </summary>
public class SliderValuePass : MonoBehaviour
{

    private Text progress;

    // Start is called before the first frame update
    void Start()
    {

        // Must sit on the same GameObject as a Text component, otherwise UpdateProgress has
        // nothing to write to.
        progress = GetComponent<Text>();
    }

    /// <summary>
    /// Expects a 0–1 fraction, e.g. 0.456 becomes "46%".
    /// </summary>
    public void UpdateProgress(float content)
    {

        progress.text = Mathf.Round(content * 100) + "%";

    }


}
