/*
 * Drives one sample tube in the scene. Each frame it shows or hides the sample interface,
 * depending on whether the tube is targeted. It then carries out one extraction or injection that
 * other code requested through SetPodeExtrair or SetPodeInjetar. Inicializar must run first,
 * because it finds the interface controller and attaches the Amostra and trigger components that
 * the other methods read. Each volume change refreshes which of three liquid-level objects is
 * visible.
 */
using UnityEngine;

public class ControladorAmostra : MonoBehaviour
{
    public GameObject objAmostra;
    public GameObject[] liquidoAmostra;
    private Amostra amostra;
    private bool podeExtrair = false;
    private bool podeInjetar = false;
    private BancoTexturas bancoTexturas;
    private Interfaces interfaces;

   private void Update()
   {
        ControlarInterface();
        // Each request flag is cleared after one use, so one request causes exactly one unit of
        // change.
        if(this.podeExtrair == true) {
            this.Extrair();
            this.podeExtrair = false;

        }

        if(this.podeInjetar == true) {
            this.Injetar();
            this.podeInjetar = false;
        }
   }

   public void ControlarInterface()
   {
        if(this.objAmostra.GetComponent<trigger>().getAlvo())
        {
            interfaces.AtivarAmostra();
        } else {
            interfaces.DesativarAmostra();
        }
   }

   
    public bool VerificarExtracao() {
        // Only a collider named "ponteira" touching the tube counts; Amostra decides whether there
        // is volume to spare.
        if (this.objAmostra.GetComponent<trigger>().getColisor() == "ponteira" && amostra.VerificarExtracao()) {
            return true;
        }
        return false;
    }

    public bool VerificarInjecao() {
        if (this.objAmostra.GetComponent<trigger>().getColisor() == "ponteira" && amostra.VerificarInjecao()) {
            return true;
        }
        return false;
    }

    public void Extrair() {
        this.amostra.Extrair();
        this.controlarTextura();

    }

    public void Injetar() {
        this.amostra.Injetar();
        this.controlarTextura();
    }

    /// <summary>
    /// Keeps one level object visible: volume 5 shows index 0, 4 shows index 1, and 3 or less shows
    /// index 2. A volume above 5 changes nothing.
    /// </summary>
    private void controlarTextura() {

        if (this.amostra.GetVolumeDisponivel() == 5) {

            this.liquidoAmostra[0].SetActive(true);
            this.liquidoAmostra[1].SetActive(false);
            this.liquidoAmostra[2].SetActive(false);

        }else if(this.amostra.GetVolumeDisponivel() == 4) {

            this.liquidoAmostra[0].SetActive(false);
            this.liquidoAmostra[1].SetActive(true);
            this.liquidoAmostra[2].SetActive(false);
        
        }else if(this.amostra.GetVolumeDisponivel() <= 3) {

            this.liquidoAmostra[0].SetActive(false);
            this.liquidoAmostra[1].SetActive(false);
            this.liquidoAmostra[2].SetActive(true);

        }
    
    }

    public void Inicializar(GameObject objAmostra, BancoTexturas bancoTexturas, GameObject liquido3, 
            GameObject liquido4, GameObject liquido5) {
        
        this.interfaces = GameObject.FindGameObjectWithTag("UIControlador").GetComponent<Interfaces>();

        // The three level objects go into a new array and are sorted by name, so their order
        // follows object names rather than parameter order.
        this.liquidoAmostra = new GameObject[3];

        this.liquidoAmostra[0] = liquido3;
        this.liquidoAmostra[1] = liquido4;
        this.liquidoAmostra[2] = liquido5;

        this.Ordenar(this.liquidoAmostra);

        this.objAmostra = objAmostra;
        amostra = this.objAmostra.AddComponent<Amostra>();
        this.objAmostra.AddComponent<trigger>();
        this.bancoTexturas = bancoTexturas;
    }

    public void SetPodeExtrair(bool podeExtrair) {
        this.podeExtrair = podeExtrair;
    }

    public void SetPodeInjetar(bool podeInjetar) {
        this.podeInjetar = podeInjetar;
    }

    /// <summary>
    /// Compares every pair and swaps when the name at k sorts before the name at i. Traced on names
    /// C, A, B, the array ends as A, B, C.
    /// </summary>
    private void Ordenar(GameObject[] objeto) {
        for (int k = 0; k < objeto.Length; k++) {
            for (int i = 0; i < objeto.Length; i++) {
                int resultado = string.Compare(objeto[k].name, objeto[i].name);
                if (resultado == -1) {// -1 obj1 < obj2
                    GameObject aux = objeto[k];
                    objeto[k] = objeto[i];
                    objeto[i] = aux;
                }
            }
        }
    }

}
