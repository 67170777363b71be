/*
 * Runs the laboratory menu panel. It behaves like InterfacesCrime, but the paged section is tab 1.
 * It locks the mouse through Personagem.travarMouse, and full reading sets
 * Avaliador.leuSaibaMaisInteiroLab. M toggles the panel and counts openings, Escape closes it, Tab
 * cycles tabs, and arrows or A/D page with wraparound.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour {

    public GameObject painelMenu;
    public GameObject[] secoes;
    public GameObject[] secoesSaibaMais;
    private bool painelEstaAtivo;
    private int abaAtual;
    private int abaSaibaMaisAtual;
    /// <summary>
    /// Net count of page turns: right adds one, left subtracts one. It is never reset here, even
    /// when the panel closes, so the count accumulates across openings.
    /// </summary>
    private int qtPaginas;
    // Start is called before the first frame update
    void Start () {
        painelMenu.SetActive (false);
    }

    // Update is called once per frame
    void Update () {
        if (painelEstaAtivo) {
            Personagem.travarMouse = true;
            ControlarAba ();
            if (abaAtual == 1) {
                // The reading flag is set only when the net turn count equals the page count
                // exactly. For example, 3 pages need 3 more right presses than left presses, or 3
                // more left than right.
                if (Mathf.Abs (qtPaginas) == secoesSaibaMais.Length) {
                    Avaliador.leuSaibaMaisInteiroLab = true;
                }
                // The check above runs before this frame's key, so the flag is set on the frame
                // after the count reaches the page total.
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

            // Reaching tab 1 counts a Saiba Mais visit before the wrap. With only one section,
            // abaAtual becomes 1, is counted, and wraps straight back to 0.
            if (Input.GetKeyUp (KeyCode.Tab)) {
                abaAtual++;
                if (abaAtual == 1) {
                    Avaliador.qtCliquesSaibaMais++;
                }
                if (abaAtual >= secoes.Length) {
                    abaAtual = 0;
                }
            }
        } else {
            Personagem.travarMouse = false;
            abaSaibaMaisAtual = 0;
            abaAtual = 0;
        }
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
    /// Shows only the section at abaAtual. Pages are toggled only while tab 1 is showing.
    /// </summary>
    public void ControlarAba () {
        for (int i = 0; i < secoes.Length; i++) {
            if (abaAtual == i) {
                secoes[i].SetActive (true);
            } else {
                secoes[i].SetActive (false);
            }
        }
        if (abaAtual == 1) {
            for (int i = 0; i < secoesSaibaMais.Length; i++) {
                if (abaSaibaMaisAtual == i) {
                    secoesSaibaMais[i].SetActive (true);
                } else {
                    secoesSaibaMais[i].SetActive (false);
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
    /// Has the same effect as DesativarPainel, with the steps in reverse order.
    /// </summary>
    public void FecharMenu () {
        painelEstaAtivo = false;
        painelMenu.SetActive (false);
    }

}
