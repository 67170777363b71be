/*
 * Sets a GameObject's MeshRenderer material from one of two inspector-filled arrays, one of liquid
 * materials and one of default materials, chosen by a content name or by the object's own name.
 */
using UnityEngine;

public class BancoTexturas : MonoBehaviour
{
    public Material[] materiais = new Material[5];
    //index 0 = liquidoAzul; 1 = sangue;
    public Material[] materiaisPadroes = new Material[5];

    /// <summary>
    /// Any name other than the two listed leaves the material unchanged.
    /// </summary>
    public void RetornaTextura(GameObject objeto, string nome) {
        if (nome == "liquidoAzul") {
            objeto.GetComponent<MeshRenderer>().material = materiais[0];
        } else if (nome == "sangue") {
            objeto.GetComponent<MeshRenderer>().material = materiais[1];
        }
    }

    public void RetornaTexturaPadrao(GameObject objeto) {
        if (objeto.name.Contains("liquido")) {
            objeto.GetComponent<MeshRenderer>().material = materiaisPadroes[0];
            
        } else if (objeto.name == "ponteira") {
            objeto.GetComponent<MeshRenderer>().material = materiaisPadroes[1];
        }
    }
}
