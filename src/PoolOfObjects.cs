/*
 * Keeps references to the lab's scene objects; instanciarExtracao fills them all by tag, replacing
 * whatever the inspector assigned.
 */
using UnityEngine;

public class PoolOfObjects : MonoBehaviour
{
    //Variaveis para armazenar a pipeta e objetos nela
    public GameObject pipetaMao;
    public GameObject ponteiraMao;

    public GameObject pipetaMesa;
    public GameObject portaPipetaMesa;
    public GameObject amostra;
    /// <summary>
    /// These preset sizes do not bind: instanciarExtracao replaces each array with the tag search
    /// result, whose length is the number of matching objects found.
    /// </summary>
    public GameObject[] liquidoAmostra = new GameObject[3];

    public GameObject[] microTuboExternoMesa = new GameObject[4];
    public GameObject[] microTuboMesa = new GameObject[4];
    public GameObject microTuboMao;
    public GameObject portaMicrotubos;

    public GameObject[] solucao = new GameObject[3];

    public GameObject[] swabMesa = new GameObject[3];
    public GameObject swabMao;

    public GameObject[] swabAlgodaoMesa = new GameObject[3];
    public GameObject swabAlgodaoMao;
    public GameObject[] swabAlgodaoMicrotubo = new GameObject[3];
    public GameObject portaSwab;

    public GameObject termociclador;

    public GameObject centrifuga;
    public GameObject[] microTubosCentrifuga;

    public GameObject microTuboVortex;
    public GameObject vortex;

    public GameObject termoBloco;
    public GameObject[] mtTermoBloco;

    public GameObject espectro;
    public GameObject mtEspectro;
    public GameObject laminaEspectro;





    /// <summary>
    /// Unity's tag searches return only active objects, so objects hidden at call time are left
    /// out; a single lookup gives null when none match and an array lookup gives an empty array.
    /// Calling it again refreshes every field.
    /// </summary>
    public void instanciarExtracao()
    {

        pipetaMesa = GameObject.FindGameObjectWithTag("PipetaMesa");
        pipetaMao = GameObject.FindGameObjectWithTag("PipetaMao");
        ponteiraMao = GameObject.FindGameObjectWithTag("Ponteira");
        portaPipetaMesa = GameObject.FindGameObjectWithTag("PortaPipeta");
        amostra = GameObject.FindGameObjectWithTag("Amostra");
        // Array results come in an order this code does not control, so an index here need not
        // match any numbering on the models.
        liquidoAmostra = GameObject.FindGameObjectsWithTag("texturaSangue");
        portaMicrotubos = GameObject.FindGameObjectWithTag("PortaMicroTubo");
        microTuboExternoMesa = GameObject.FindGameObjectsWithTag("ex");
        // Microtubo and ex are separate tags, so these two tube arrays hold different objects and
        // may differ in length.
        microTuboMesa = GameObject.FindGameObjectsWithTag("Microtubo");
        // Same tag Personagem.Start searches for, so both end up with the same in-hand tube when
        // only one object carries it.
        microTuboMao = GameObject.FindGameObjectWithTag("MicrotuboMao");
        solucao = GameObject.FindGameObjectsWithTag("Solucao");
        swabMesa = GameObject.FindGameObjectsWithTag("SwabMesa");
        swabMao = GameObject.FindGameObjectWithTag("SwabMao");
        swabAlgodaoMesa = GameObject.FindGameObjectsWithTag("Algodao");
        swabAlgodaoMao = GameObject.FindGameObjectWithTag("AlgodaoMao");
        swabAlgodaoMicrotubo = GameObject.FindGameObjectsWithTag("AlgodaoMesa");
        portaSwab = GameObject.FindGameObjectWithTag("PortaSwab");


        termociclador = GameObject.FindGameObjectWithTag("termociclador");

        centrifuga = GameObject.FindGameObjectWithTag("centrifuga");
        microTubosCentrifuga = GameObject.FindGameObjectsWithTag("mtCentrifuga");

        vortex = GameObject.FindGameObjectWithTag("vortex");
        microTuboVortex = GameObject.FindGameObjectWithTag("mtVortex");


        termoBloco = GameObject.FindGameObjectWithTag("termobloco");
        mtTermoBloco = GameObject.FindGameObjectsWithTag("mtTermoBloco");

        espectro = GameObject.FindGameObjectWithTag("Espectro");
        laminaEspectro = GameObject.FindGameObjectWithTag("LaminaEspectro");
        mtEspectro = GameObject.FindGameObjectWithTag("MtEspectro");
    }
}
