/*
 * Runs an in-game menu panel that M toggles and Escape closes. While the panel is open it locks
 * the mouse through PersonagemScript.travarMouse and shows only the tab at abaAtual among secoes.
 * Tab cycles through the tabs, and on tab 2 the arrow or A/D keys page through secoesSaibaMais
 * with wraparound. Reading progress and click counts are written to static fields on Avaliador.
 * While the panel is closed, the tab and page reset to 0 every frame, so reopening always starts
 * at the first tab.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class InterfacesCrime : MonoBehaviour {

    public GameObject painelMenu;
    public GameObject[] secoes;
    public GameObject[] secoesSaibaMais;
    private bool painelEstaAtivo;
    /// <summary>
    /// Index into secoes. It is reset to 0 each frame while the panel is closed.
    /// </summary>
    private int abaAtual;
    /// <summary>
    /// Index into secoesSaibaMais, kept within 0..Length-1 by wraparound.
    /// </summary>
    private int abaSaibaMaisAtual;

    private int qtPaginas;

    // Start is called before the first frame update
    void Start () {
        painelMenu.SetActive (false);
    }

    // Update is called once per frame
    void Update () {
        // ControlarAba runs before this frame's key handling, so a tab or page change made by a
        // key press is shown on the next frame. The flag check also sees the count from before
        // this frame's key.
        if (painelEstaAtivo) {
            PersonagemScript.travarMouse = true;
            ControlarAba ();
            if (abaAtual == 2) {
                // Set only when net turns, right or left, equal the page count exactly; qtPaginas
                // persists for the component's lifetime.
                if (Mathf.Abs (qtPaginas) == secoesSaibaMais.Length) {
                    Avaliador.leuOCrime = true;
                }
                // Paging wraps around. For example, with 3 pages, pressing Left on page 0 goes to
                // page 2, and qtPaginas drops by one either way.
                if (Input.GetKeyUp (KeyCode.LeftArrow) || Input.GetKeyUp (KeyCode.A)) {
                    abaSaibaMaisAtual--;
                    qtPaginas--;
                    if (abaSaibaMaisAtual < 0) {
                        abaSaibaMaisAtual = secoesSaibaMais.Length - 1;
                    }
                } else if (Input.GetKeyUp (KeyCode.RightArrow) || Input.GetKeyUp (KeyCode.D)) {
                    abaSaibaMaisAtual++;
                    qtPaginas++;
                    if (abaSaibaMaisAtual >= secoesSaibaMais.Length) {
                        abaSaibaMaisAtual = 0;
                    }
                }
            }

            // The checks run before the wrap. With two sections, reaching abaAtual 2 still counts
            // a click on qtCliquesSaibaMais before it resets to 0. Reaching tab 1 sets
            // leuSaibaMaisInteiroCrime.
            if (Input.GetKeyUp (KeyCode.Tab)) {
                abaAtual++;

                if (abaAtual == 1) {
                    Avaliador.leuSaibaMaisInteiroCrime = true;
                } else if (abaAtual == 2) {
                    Avaliador.qtCliquesSaibaMais++;
                }
                if (abaAtual >= secoes.Length) {
                    abaAtual = 0;
                }
            }

        } else {
            PersonagemScript.travarMouse = false;
            abaSaibaMaisAtual = 0;
            abaAtual = 0;
        }
        // Only openings are counted in qtCliquesMenu; closing with M or Escape is not counted.
        if (Input.GetKeyUp (KeyCode.M)) {
            if (painelEstaAtivo) {
                DesativarPainel ();
            } else {
                AtivarPainel ();
                Avaliador.qtCliquesMenu++;
            }
        }
        if (Input.GetKeyUp (KeyCode.Escape)) {
            DesativarPainel ();
        }
    }
    

    /// <summary>
    /// Activates only the section at abaAtual and deactivates the rest. The page loop runs only on
    /// tab 2, so pages keep their active state while other tabs are shown.
    /// </summary>
    public void ControlarAba () {
        for (int i = 0; i < secoes.Length; i++) {
            if (abaAtual == i) {
                secoes [i].SetActive (true);
            } else {
                secoes [i].SetActive (false);
            }
        }
        if (abaAtual == 2) {
            for (int i = 0; i < secoesSaibaMais.Length; i++) {
                if (abaSaibaMaisAtual == i) {
                    secoesSaibaMais [i].SetActive (true);
                } else {
                    secoesSaibaMais [i].SetActive (false);
                }
            }
        }

    }

    public void AtivarPainel () {
        painelMenu.SetActive (true);
        painelEstaAtivo = true;
    }
    public void DesativarPainel () {
        painelMenu.SetActive (false);
        painelEstaAtivo = false;
    }

    /// <summary>
    /// Has the same effect as DesativarPainel, with the two steps in reverse order.
    /// </summary>
    public void FecharMenu () {
        painelEstaAtivo = false;
        painelMenu.SetActive (false);
    }

}
